/*
 * Builds and shows a generic popup with an uppercased header, a body text and up to two buttons,
 * each styled by a ButtonColor. Deploy gets a new instance by prefab name and fills the text. It
 * configures both buttons, then collapses to one centered button when the second has no action,
 * before handing the popup to KJPopUp.Deploy. The setters read button1 and button2, which only
 * Awake assigns, so Awake must have run on the instance before they are called.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StandardPopup : KJPopUpContent {
	/// <summary>
	/// White only swaps the button sprite; the other three also set the label's gradient colors.
	/// </summary>
	public enum ButtonColor{
		White,
		Yellow,
		Green,
		Red
	}

	[SerializeField] Text headerField;
	[SerializeField] Text bodyField;
	[SerializeField] KJUIProxy buttonProxy1;
	[SerializeField] KJUIProxy buttonProxy2;

	[SerializeField] Sprite whiteButtonSprite;
	[SerializeField] Sprite yellowButtonSprite;
	[SerializeField] Sprite greenButtonSprite;
	[SerializeField] Sprite redButtonSprite;
	
	ButtonColor button1Color;
	ButtonColor button2Color;
	
	KJMenuButton button1;
	KJMenuButton button2;

	/// <summary>
	/// Resolves the button components through the proxies' linked objects; every setter and
	/// CenterButtons depend on these two references.
	/// </summary>
	void Awake() {
		button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
		button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
	}

	/// <summary>
	/// With the defaults, onPress2 is null, so CenterButtons hides button 2 and moves button 1 to x
	/// = 0. CenterButtons must run after SetButton2, because it tests the delegate that SetButton2
	/// stores.
	/// </summary>
	public static StandardPopup Deploy( string header, string body, string button1 = "", KJ.VoidDelegate onPress1 = null, string button2 = "", KJ.VoidDelegate onPress2 = null, ButtonColor button1Color = ButtonColor.White, ButtonColor button2Color = ButtonColor.White ) {
		StandardPopup popUp = KJPopUp.GetNew<StandardPopup>("StandardPopup");
		popUp.SetText(header, body);
		popUp.SetButton1(button1, onPress1 , button1Color);
		popUp.SetButton2(button2, onPress2 , button2Color);
		popUp.CenterButtons();

		KJPopUp.Deploy( popUp );
		return popUp;
	}

	/// <summary>
	/// Header and body must be non-null, since both are dereferenced. Bodies under 100 characters
	/// are centered and longer ones left-aligned: a 99-character body centers, while a
	/// 100-character body aligns left.
	/// </summary>
	public void SetText(string header,string body){
		headerField.text = header.ToUpper();
		bodyField.text = body;

		if (body.Length < 100) {
			bodyField.alignment = TextAnchor.MiddleCenter;
		}
		else{
			bodyField.alignment = TextAnchor.MiddleLeft;	
		}
	}

	/// <summary>
	/// White leaves gradientColor untouched, so the label keeps whatever gradient it already had;
	/// the other cases need a non-null gradientColor.
	/// </summary>
	public void SetColor (ButtonColor color, KJMenuButton button, GradientColor gradientColor){
		switch (color) {
		case ButtonColor.White:
			button.buttonGraphic.sprite = whiteButtonSprite;
			break;
		case ButtonColor.Green:
			button.buttonGraphic.sprite = greenButtonSprite;
			gradientColor.firstColor = Formula.greenFirstColor;
			gradientColor.secondColor = Formula.greenSecoundColor;
			break;
		case ButtonColor.Red:
			button.buttonGraphic.sprite = redButtonSprite;
			gradientColor.firstColor = Formula.redFirstColor;
			gradientColor.secondColor = Formula.redSeoundColor;
			break;
		case ButtonColor.Yellow:
			button.buttonGraphic.sprite = yellowButtonSprite;
			gradientColor.firstColor = Formula.yellowFirstColor;
			gradientColor.secondColor = Formula.yellowSecoundColor;
			break;
		}
	}

	/// <summary>
	/// The label, the flags and the fixed 220 width are assigned before Calibrate; the delegate
	/// stored on button 2's core by SetButton2 is what CenterButtons later tests.
	/// </summary>
	public void SetButton1(string title,KJ.VoidDelegate onPress, ButtonColor color){
		button1.label = title;
		button1.sideLabel = false;
		button1.hasPrice = false;
		button1.sizeX = 220;
		button1.Calibrate();
		button1.ButtonCore.SetActionDelegate(onPress);
		SetColor(color, button1, button1.bodyText.GetComponent<GradientColor>());
	}

	public void SetButton2(string title,KJ.VoidDelegate onPress, ButtonColor color){
		button2.label = title;
		button2.sideLabel = false;
		button2.hasPrice = false;
		button2.sizeX = 220;
		SetColor(color, button2, button2.bodyText.GetComponent<GradientColor>());
		button2.Calibrate();
		button2.ButtonCore.SetActionDelegate(onPress);
	}

	/// <summary>
	/// Only button 2's action is checked, so a popup without a first action still shows button 1.
	/// </summary>
	void CenterButtons(){
		if (button2.ButtonCore.actionVoidDelegate == null){
			KJMath.SetX(button1, 0);
			button2.gameObject.SetActive(false);
		}
	}
}
