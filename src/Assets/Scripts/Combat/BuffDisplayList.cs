/*
 * Lays out one PanelBuff per buff in a horizontal row, reusing panel instances; the serialized
 * panel is both the clone template and the first entry.
 */
using UnityEngine;
using System.Collections.Generic;

// Row of buff icons on the unit panel; each PanelBuff opens its BuffPopUp.
public class BuffDisplayList : MonoBehaviour
{
	[SerializeField]
	PanelBuff panelBuff;
	
	[SerializeField]
	float gap = 50f;
	
	List<PanelBuff> panelList = new List<PanelBuff>();
	
	void Awake()
	{
		panelList.Add(panelBuff);
		panelBuff.gameObject.SetActive(false);
	}
	
	public void Deploy(List<Buff> buffs)
	{
		// Runs to the larger of the two counts, so panels left over from an earlier, longer list
		// are hidden.
		for (int i = 0; i < buffs.Count || i < panelList.Count; i++)
		{
			if (i == panelList.Count)
			{
				panelList.Add(Instantiate(panelBuff.gameObject).GetComponent<PanelBuff>());
				panelList[i].transform.SetParent(transform, false);
			}
			
			if (i < buffs.Count)
			{
				panelList[i].name = buffs[i].name;
				// Example: with gap 50, the third buff (i = 2) sits at x = 100.
				panelList[i].Calibrate(buffs[i], new Vector2(i * gap, 0));
			}
			else
			{
				panelList[i].gameObject.SetActive(false);
			}
		}
	}
}
