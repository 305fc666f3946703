/*
 * Shows an ability tree's icon, its name and a list of its ability names, with a first button that
 * is always shown and an optional second one. Deploy hides the element and hit fields and builds
 * the body from the ability names. It shows button 2 only when onPress2 is given, and both button
 * setters fix the width at 260.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreePopUp : KJPopUpContent {

	[SerializeField] Text headerField;
	[SerializeField] Text bodyField;
	[SerializeField] Text elementField;
	[SerializeField] Text hitField;
	[SerializeField] KJUIProxy buttonProxy1;
	[SerializeField] KJUIProxy buttonProxy2;
	[SerializeField] Image abilityImage;
	[SerializeField] KJUIGradient elementImage;

	AbilityTreePool abilityTree;

	KJMenuButton button1;
	KJMenuButton button2;

	void Awake() {
		button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
		button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
	}

	public static TreePopUp Deploy( AbilityTreePool abilityTree, string button1 = "", KJ.VoidDelegate onPress1 = null, string button2 = "", KJ.VoidDelegate onPress2 = null ) {
		TreePopUp popUp = KJPopUp.GetNew<TreePopUp>("TreePopUp");

		// Each ability name is followed by four spaces, so "Fire" and "Ice" give "Fire    Ice
		// ".
		string aList = string.Empty;
		popUp.hitField.enabled = false;
		popUp.elementField.enabled = false;
		Debug.Log(abilityTree.UID);
		// The icon is looked up through the pool singleton by the tree's UID, not through the
		// instance passed in.
		popUp.abilityImage.sprite = KJSingleton<AbilityTreePool>.Singleton.IconTree(abilityTree.UID);
		foreach(Ability a in abilityTree.abilityList){
			aList = aList + a.name + "    ";
		}
		popUp.SetText(abilityTree.name, aList);
		popUp.button1.gameObject.SetActive(true);
		popUp.SetButton1(button1, onPress1);
		// Visibility depends on onPress2 alone; a title given without an action leaves button 2
		// hidden and unconfigured.
		popUp.button2.gameObject.SetActive(onPress2 != null);
		if (onPress2 != null)
			popUp.SetButton2(button2, onPress2);

		KJPopUp.Deploy( popUp );
		return popUp;
	}

	public void SetText(string header,string body){
		headerField.text = header;
		bodyField.text = body;
	}

	public void SetBodyColor(Color color) {
		bodyField.color = color;
	}

	public void SetButton1(string title,KJ.VoidDelegate onPress){
		button1.label = title;
		button1.sideLabel = false;
		button1.hasPrice = false;
		button1.sizeX = 260;

		button1.Calibrate();
		button1.ButtonCore.SetActionDelegate(onPress);
	}

	public void SetButton2(string title,KJ.VoidDelegate onPress){
		button2.label = title;
		button2.sideLabel = false;
		button2.hasPrice = false;
		button2.sizeX = 260;

		button2.Calibrate();
		button2.ButtonCore.SetActionDelegate(onPress);
	}
}
