/*
 * Icon for one buff that opens a BuffPopUp for that buff when tapped. Calibrate must run before
 * OnTap so the buff is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PanelBuff : MonoBehaviour
{
	[SerializeField]
	Image buffIcon;
	
	List<Buff> buffList;
	
	Buff buff;

	/// <summary>
	/// This overload also moves the icon; the other one keeps its current position.
	/// </summary>
	public void Calibrate(Buff buff, Vector2 position)
	{
		this.buff = buff;
		buffIcon.sprite = buff.sprite;
		transform.localPosition = position;
		gameObject.SetActive(true);
	}
	
	public void Calibrate(Buff buff)
	{
		this.buff = buff;
		buffIcon.sprite = buff.sprite;
		gameObject.SetActive(true);
	}
	
	public void OnTap()
	{
		BuffPopUp.Deploy(buff);
	}
}
