/*
 * Shows a two-button popup that displays only a header; the body argument is accepted but never
 * displayed. Deploy sets the header and configures both buttons, then hides whichever button has
 * no action, centering button 1 when button 2 is gone. Button widths and colors are left as the
 * prefab has them.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatInfoPopup : KJPopUpContent {

	[SerializeField] Text headerField;
	[SerializeField] KJUIProxy buttonProxy1;
	[SerializeField] KJUIProxy buttonProxy2;
	
	KJMenuButton button1;
	KJMenuButton button2;

	void Awake() {
		button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
		button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
	}

	public static StatInfoPopup Deploy( string header, string body, string button1 = "", KJ.VoidDelegate onPress1 = null, string button2 = "", KJ.VoidDelegate onPress2 = null ) {
		StatInfoPopup popUp = KJPopUp.GetNew<StatInfoPopup>("StatInfoPopup");
		popUp.SetText(header, body);
		popUp.SetButton1(button1, onPress1);
		popUp.SetButton2(button2, onPress2);
		popUp.CenterButtons();

		KJPopUp.Deploy( popUp );
		return popUp;
	}

	/// <summary>
	/// Only the header is written, unchanged in case; body is ignored.
	/// </summary>
	public void SetText(string header,string body){
		headerField.text = header;
	}

	public void SetButton1(string title,KJ.VoidDelegate onPress){
		button1.label = title;
		button1.sideLabel = false;
		button1.hasPrice = false;
		button1.Calibrate();
		button1.ButtonCore.SetActionDelegate(onPress);
	}

	public void SetButton2(string title,KJ.VoidDelegate onPress){
		button2.label = title;
		button2.sideLabel = false;
		button2.hasPrice = false;
		button2.Calibrate();
		button2.ButtonCore.SetActionDelegate(onPress);
	}

	/// <summary>
	/// The two checks are independent. With no actions at all, both buttons are hidden. With only
	/// onPress2, button 1 is hidden and button 2 stays where it is.
	/// </summary>
	void CenterButtons(){
		if (button2.ButtonCore.actionVoidDelegate == null){
			KJMath.SetX(button1, 0);
			button2.gameObject.SetActive(false);
		}
		if (button1.ButtonCore.actionVoidDelegate == null) {
			button1.gameObject.SetActive (false);
		}
	}
}
