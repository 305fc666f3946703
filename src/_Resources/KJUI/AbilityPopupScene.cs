/*
 * Builds and shows a popup that describes one ability. Deploy gets a fresh instance from KJPopUp,
 * fills in the icon, the element-coloured gradients, the hit chance, the level and the cooldown,
 * and appends a gold-coloured next-level line to the description. It then passes the header, body
 * and condition text to SetText, wires up to two optional buttons, and hands the popup to
 * KJPopUp.Deploy. Deploy, SetButton1 and SetButton2 all use button1 and button2, which Awake
 * resolves from the proxy references.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityPopupScene : KJPopUpContent {

	[SerializeField] Text headerField;
	[SerializeField] Text bodyField;

	[SerializeField] Text elementField;
	[SerializeField] Text hitField;
	[SerializeField] Text conditionBodyText;
	[SerializeField] Text cdLabel;
	[SerializeField] Text levelLabel;

	[SerializeField] KJUIProxy buttonProxy1;
	[SerializeField] KJUIProxy buttonProxy2;

	// ability icon
	[SerializeField] Image abilityImage;

	[SerializeField] KJUIGradient elementImage;
	
	[SerializeField] KJUIGradient text1;

    [SerializeField] KJUIGradient text2;

    [SerializeField] Color upgradeTextColor;

    Ability ability;

	KJMenuButton button1;
	KJMenuButton button2;

	/// <summary>
	/// Looks up the KJMenuButton behind each proxy; button1 and button2 stay null until this runs,
	/// and every button call below would throw without them.
	/// </summary>
	void Awake() {
		button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
		button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
	}

	public static AbilityPopupScene Deploy(Ability ability, string button1 = "", KJ.VoidDelegate onPress1 = null, string button2 = "", KJ.VoidDelegate onPress2 = null) {
		AbilityPopupScene popup = KJPopUp.GetNew<AbilityPopupScene>("AbilityPopupScene");

        popup.abilityImage.sprite = ability.sprite;

		// The element, text1 and text2 gradients all get the same pair of element colours, the top
		// one with true and the bottom one with false.
		popup.elementImage.topColor = Formula.ElementTextColor(ability.element, true);
		popup.elementImage.bottomColor = Formula.ElementTextColor(ability.element, false);
		popup.elementField.text = ability.element.ToString();

		popup.text1.topColor = Formula.ElementTextColor(ability.element, true);
		popup.text1.bottomColor = Formula.ElementTextColor(ability.element, false);
		popup.text2.topColor = Formula.ElementTextColor(ability.element, true);
		popup.text2.bottomColor = Formula.ElementTextColor(ability.element, false);

		// HitChance is handled as a fraction: 0.756 becomes 75.6, and "F0" rounds that to "Hit:
		// 76%".
		popup.hitField.text = "Hit: " + (ability.HitChance * 100).ToString("F0") + "%";
		popup.levelLabel.text = "Level: " + ability.power.Level;

		// A cooldown of zero or less leaves the label blank instead of showing "CD: 0 TURNS".
		if (ability.cooldownMax > 0){
			popup.cdLabel.text = "CD: " + ability.cooldownMax.ToString() + " TURNS";
		} else {
			popup.cdLabel.text = string.Empty;
		}

		popup.ability = ability;


        string bodyText = ability.Description;
        // upgradable text
        string upgradeAbililtyInfoText = "\n\nNext Level: +30 Damage";

        // The rich-text colour tag draws the appended line in gold-yellow, but only if bodyField
        // has rich text enabled.
        upgradeAbililtyInfoText = "<color=#FFCC00>" + upgradeAbililtyInfoText + "</color>";
        bodyText += upgradeAbililtyInfoText;


		// The upgrade line is always appended, so body is never empty here and SetText always
		// takes its non-empty branch.
		popup.SetText(ability.name, bodyText, ability.ConditionDesciption);

		// Whether a button is shown depends only on its callback; a label with a null callback
		// still hides the button.
		if (onPress1 != null) {
			popup.button1.gameObject.SetActive(true);
			popup.SetButton1(button1, onPress1);
		} else { 
			popup.button1.gameObject.SetActive(false);
		}

		if (onPress2 != null) {
			popup.button2.gameObject.SetActive(true);
			popup.SetButton2(button2, onPress2);
		} else { 
			popup.button2.gameObject.SetActive(false);
			// With no second button, button1 is moved to x = 0 so the single button is centred,
			// and it keeps its y. If button1 was hidden above, this has no visible effect.
			popup.button1.gameObject.transform.localPosition = new Vector2(0, popup.button1.gameObject.transform.localPosition.y);
		}

		KJPopUp.Deploy(popup);
		return popup;
	}

	/// <summary>
	/// An empty body puts the condition text into the main body field in green and keeps the
	/// separate condition field hidden. Otherwise the condition field is shown only when
	/// conditionBody has text. A null body or conditionBody throws on Length.
	/// </summary>
	public void SetText(string header, string body, string conditionBody){
		
		headerField.text = header;
		conditionBodyText.gameObject.SetActive(false);
		if (body.Length == 0){
			bodyField.text = conditionBody;
			bodyField.color = Color.green;
		} else {
			bodyField.text = body;
			if(conditionBody.Length > 0) {
				conditionBodyText.gameObject.SetActive(true);
				conditionBodyText.text = conditionBody;
				conditionBodyText.color = Color.green;
			}
		}
	}
	
	public void SetBodyColor(Color color) {
		bodyField.color = color;
	}

	/// <summary>
	/// Label, side-label, price flag and the fixed width of 260 are all set before Calibrate, so
	/// the button is laid out with these values; the press callback is attached afterwards.
	/// </summary>
	public void SetButton1(string title, KJ.VoidDelegate onPress) {
		button1.label = title;
		button1.sideLabel = false;
		button1.hasPrice = false;
		button1.sizeX = 260;
		button1.Calibrate();

		button1.ButtonCore.SetActionDelegate(onPress);
	}

	public void SetButton2(string title, KJ.VoidDelegate onPress) {
		button2.label = title;
		button2.sideLabel = false;
		button2.hasPrice = false;
		button2.sizeX = 260;
		button2.Calibrate();
		button2.ButtonCore.SetActionDelegate(onPress);
	}
}
