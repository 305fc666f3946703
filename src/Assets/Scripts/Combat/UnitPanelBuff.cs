/*
 * Row in a swipe list that shows one buff's name, description, charge count and icon. Initialize
 * must run before CalibrateData, since CalibrateData indexes the list it stores. The cast requires
 * a List<Buff> and throws for any other list type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UnitPanelBuff : KJSwipeObject
{
	[SerializeField]
	Text buffName;
		
	[SerializeField]
	Text buffDesc;
	
	[SerializeField]
	Text buffCharges;
	
	[SerializeField]
	Image buffIcon;
	
	List<Buff> buffList;
	
	public override void CalibratePosition(Vector2 position)
	{
		transform.localScale = Vector2.one;
		transform.localPosition = position;
	}
	
	public override void CalibrateData(int index)
	{
		Buff buff = buffList[index];
		
		buffName.text = buff.name;
		buffDesc.text = buff.Description;
		// Charges are shown only when positive; otherwise the field is blanked so the row does not
		// keep an earlier value.
		if (buff.currentCharges > 0)
		{
			buffCharges.text = buff.currentCharges.ToString();
		}
		
		else
		{
			buffCharges.text = string.Empty;
		}
		
		buffIcon.sprite = buff.sprite;
		
		base.CalibrateData(index);
	}
	
	public override void Initialize(System.Collections.IList iList)
	{
		buffList = (List<Buff>) iList;
	}
	
	
}
