/*
 * Fills a new "BuffPopUp" with the buff's name, description, status and icon. It then wires the
 * single OK button to close the popup and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffPopUp : KJPopUpContent
{
	[SerializeField]
	Text headerField;
	
	[SerializeField]
	Text bodyField;
	
	[SerializeField]
	Text statusField;
	
	[SerializeField]
	Image buffIcon;
	
	[SerializeField]
	KJMenuButton button;
	
	public static void Deploy(Buff buff)
	{
		BuffPopUp popup = KJPopUp.GetNew<BuffPopUp>("BuffPopUp");
		
		popup.headerField.text = buff.name.ToUpper();
		popup.bodyField.text = buff.Description;
		// Example: duration 2 and no charges gives "2 TURNS" after Trim; both zero gives an empty
		// line.
		popup.statusField.text = ((buff.duration > 0 ? buff.duration + " TURNS " : string.Empty) + (buff.currentCharges > 0 ? buff.currentCharges + " CHARGES" : string.Empty)).Trim();
		popup.buffIcon.sprite = buff.sprite;
		
		popup.button.label = "OK";
		popup.button.Calibrate();
		popup.button.ButtonCore.SetActionDelegate(KJPopUp.Close);
		
		KJPopUp.Deploy(popup);
	}
}
