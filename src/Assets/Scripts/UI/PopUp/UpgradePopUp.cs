/*
 * Builds the ability upgrade popup. Deploy fetches a popup instance, fills the element colours,
 * level, cooldown and power preview from the Ability, wires a single button and shows the player's
 * ability points. SetText and SetMechText compare the current value with the value after one more
 * level, taking the first per-level mechanic that is positive. Awake must have resolved the button
 * components from their proxies before Deploy uses them.
 */
using UnityEngine;
using UnityEngine.UI;
using Sonny;

public class UpgradePopUp : KJPopUpContent
{
	[SerializeField] private Text headerField;
    [SerializeField] private Text elementField;
    [SerializeField] private Text hitField;
    [SerializeField] private Text cdLabel;
    [SerializeField] private Text level;
    [SerializeField] private Text mechField;
    [SerializeField] private Text prePowerField;
    [SerializeField] private Text postPowerField;
    [SerializeField] private Text preMech;
    [SerializeField] private Text postMech;
    [SerializeField] private Text body;
    [SerializeField] private GameObject mechPanel;
    [SerializeField] private GameObject powerPanel;
    [SerializeField] private KJUIProxy buttonProxy1;
    [SerializeField] private KJUIProxy buttonProxy2;
    [SerializeField] private Image abilityImage;
    [SerializeField] private KJUIGradient elementImage;
    [SerializeField] private Color darkColor;
    [SerializeField] private Color lightColor;
    [SerializeField] private Sprite evoButtonSprite;
    [SerializeField] private GameObject resourcePanel;
    [SerializeField] private Text abilityPoint;

    /// <summary>
    /// The ability currently shown; SetText and SetMechText read it.
    /// </summary>
    private Ability ability;
    private KJMenuButton button1;
    private KJMenuButton button2;
    private float textOffset = 30f;
    private float cooldownOffset = -13f;

	void Awake()
	{
		// Buttons are reached through proxies, so each KJMenuButton lives on the linked object
		// rather than on this popup.
		button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
		button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
        isCommon = false;
	} 
	public static UpgradePopUp Deploy(Ability ability, string button1 = "", KJ.VoidDelegate onPress1 = null)
    { 
        UpgradePopUp panel = KJPopUp.GetNew<UpgradePopUp>("UpgradePopUp");

		//Images
		panel.abilityImage.sprite = ability.sprite;
        panel.elementImage.topColor = Formula.ElementTextColor(ability.element, true);
        panel.elementImage.bottomColor = Formula.ElementTextColor(ability.element, false);
        panel.elementField.color = Formula.ElementTextColor(ability.element, true);

		//Texts
		panel.elementField.text = ability.element.ToString().ToUpper();

        // Non-upgradable abilities show a maximum of 1, as in "LEVEL 1 / 1"; upgradable ones use
        // the manager's cap, such as "LEVEL 3 / 5" with a cap of 5.
        int maxLevel = ability.canUpgrade ? Profile.Singleton.abilityManager.maxLevelAbility : 1;
		panel.level.text = "LEVEL " + ability.power.Level + " / " + maxLevel.ToString();
        panel.hitField.text = string.Empty;

        // The cooldown label's y is reset to 0 on each deploy.
        KJMath.SetY(panel.cdLabel.transform, 0f);
		if (ability.cooldownMax > 0) {
            panel.cdLabel.text = ability.cooldownMax.ToString() + " TURN COOLDOWN";
		} 
        else {
            panel.cdLabel.text = "NO COOLDOWN";
        }		

		//Ability
		panel.ability = ability;
		panel.SetText();

		//Buttons
		panel.button2.gameObject.SetActive(false);
        // Only the first button is used; it is centred horizontally and given the evolve sprite,
        // and Update runs again after the sprite swap.
        panel.button1.gameObject.SetActive(true);
        panel.SetButton1(button1, onPress1);
        panel.button1.gameObject.transform.localPosition = new Vector2(0f, panel.button1.gameObject.transform.localPosition.y);
		panel.button1.buttonGraphic.sprite = panel.evoButtonSprite;
        panel.button1.Update();
        // Passing false means the resource panel is always shown here, with the current ability
        // points.
        panel.SetResourcePanel(false);

		KJPopUp.Deploy(panel);
        return panel;
    }

    private void SetResourcePanel(bool isCombat)
	{
		resourcePanel.SetActive(!isCombat);
        if( !isCombat)
        {
			abilityPoint.text = Profile.AbilityPoints + string.Empty;
        }
	}

	public void SetText()
    {
        // Both panels are hidden first so a reused popup does not keep the previous ability's
        // layout.
        mechPanel.gameObject.SetActive(false);
        powerPanel.gameObject.SetActive(false);
		body.text = string.Empty;
		if (ability.canUpgrade)
        {
            powerPanel.gameObject.SetActive(true);
            Ability ability = new Ability(); 
            ability.CopyFrom(this.ability);
            prePowerField.text = this.ability.power.Final + string.Empty;
            // The next-level power is the final value times FactorLevel; for example, Final 100
            // with FactorLevel 1.1 shows 100, then 110.
            postPowerField.text = this.ability.power.Final * this.ability.power.FactorLevel + string.Empty;
            SetMechText();		
		}
		else
		{
			body.text = "Unable to upgrade.";
		}
	}

    private void SetMechText()
    {
        // Branches are tried in order, and only the first positive per-level stat is shown; if
        // none matches, mechField keeps whatever text and state it had.
        if (ability.procChancePerLv > 0)
        {
            preMech.text = (int)ability.mechanic.condition.CompareValue + "%";
            // Proc chance adds the per-level amount once to the truncated base and does not scale
            // it by level; a base of 20 with 5 per level shows 20%, then 25%.
            postMech.text = (int)ability.mechanic.condition.CompareValue + ability.procChancePerLv + "%";
            mechField.text = "ProcChance";
            mechField.gameObject.SetActive(true);    
        }
        else if (ability.criBonusPerLv > 0)
        {
            // Flat is multiplied by 100 and truncated, then the per-level bonus is scaled by
            // level. Example: Flat 0.05 and criBonusPerLv 2 at level 3 give 5 + 6 = 11% now and 5
            // + 8 = 13% next.
            int preValue = (int)(ability.critChanceMod.Flat * 100) + (ability.criBonusPerLv * (ability.level)); 
            int postValue = (int)(ability.critChanceMod.Flat * 100) + (ability.criBonusPerLv * (ability.level + 1)); 
            preMech.text = preValue + "%";
            postMech.text = postValue + "%";
            mechField.text = "Critical Bonus";
            mechField.gameObject.SetActive(true);    
        }
        else if (ability.critChancePerLv > 0)
        {
            int preValue = (int)(ability.critChanceMod.Flat * 100) + (ability.critChancePerLv * (ability.level)); 
            int postValue = (int)(ability.critChanceMod.Flat * 100) + (ability.critChancePerLv * (ability.level + 1)); 
            preMech.text = preValue + "%";
            postMech.text = postValue + "%";
            mechField.text = "Critical Chance";
            mechField.gameObject.SetActive(true);        
        }
        else if (ability.critDamagePerLv > 0)
        {
            int preValue = (int)(ability.critDamageMod.Flat * 100) + (ability.critDamagePerLv * (ability.level)); 
            int postValue = (int)(ability.critDamageMod.Flat * 100) + (ability.critDamagePerLv * (ability.level + 1)); 
            preMech.text = preValue + "%";
            postMech.text = postValue + "%";
            mechField.text = "Critical Damage";
            mechField.gameObject.SetActive(true);        
        }
        else if (ability.defenseToPowerPerLv > 0)
        {
            int preValue = (int)(ability.defenseToPowerMod.Flat * 100) + (ability.defenseToPowerPerLv * (ability.level)); 
            int postValue = (int)(ability.defenseToPowerMod.Flat * 100) + (ability.defenseToPowerPerLv * (ability.level + 1)); 
            preMech.text = preValue + "%";
            postMech.text = postValue + "%";
            mechField.text = "Defense to Power";
            mechField.gameObject.SetActive(true);        
        }
        else if (ability.speedToPowerPerLv > 0)
        {
            int preValue = (int)(ability.speedToPowerMod.Flat * 100) + (ability.speedToPowerPerLv * (ability.level)); 
            int postValue = (int)(ability.speedToPowerMod.Flat * 100) + (ability.speedToPowerPerLv * (ability.level + 1)); 
            preMech.text = preValue + "%";
            postMech.text = postValue + "%";
            mechField.text = "Speed to Power";
            mechField.gameObject.SetActive(true);        
        }
    }

    public void SetButton1(string title, KJ.VoidDelegate onPress)
    {
        button1.label = title;
        button1.sideLabel = false;
        button1.hasPrice = false;
        // Width is fixed at 260 and the price and side label are turned off before Update redraws;
        // the delegate becomes the press action.
        button1.sizeX = 260;
        button1.Update();
        button1.ButtonCore.SetActionDelegate(onPress);
    }

    /// <summary>
    /// Same setup as SetButton1 for the second button, which Deploy keeps hidden.
    /// </summary>
    public void SetButton2(string title, KJ.VoidDelegate onPress)
    {
        button2.label = title;
        button2.sideLabel = false;
        button2.hasPrice = false;
        button2.sizeX = 260;
        button2.Update();	
        button2.ButtonCore.SetActionDelegate(onPress);
    }
}
