/*
 * Builds and shows a detail popup for one Ability. The static Deploy gets a fresh instance and
 * fills in the sprite, element colors, level, hit chance, cooldown, description and an optional
 * next-level upgrade line. It then sets up to two action buttons and the ability-point panel
 * before handing the popup to KJPopUp.Deploy. Deploy uses button1 and button2, which Awake
 * resolves from their proxies, so Awake must run first. SetText reads the ability field, so Deploy
 * assigns popup.ability before calling it. Button visibility is decided in several passes in
 * Deploy, and later passes override earlier ones.
 */
using UnityEngine;
using UnityEngine.UI;
public class AbilityPopup: KJPopUpContent
{
    [SerializeField] Text headerField;
    [SerializeField] Text bodyField;
    [SerializeField] Text elementField;
    [SerializeField] Text hitField;
    [SerializeField] Text conditionBodyText;
    [SerializeField] Text evoText;
    [SerializeField] Text cdLabel;

    [SerializeField] Text level;

    Ability ability;

    [SerializeField] KJUIProxy buttonProxy1;
    [SerializeField] KJUIProxy buttonProxy2;

    KJMenuButton button1;
    KJMenuButton button2;
    [SerializeField] Image abilityImage;
    [SerializeField] KJUIGradient elementImage;
    /// <summary>
    /// SetText uses darkColor and lightColor to tint the body or condition text, picking by whether
    /// the ability is highlighted (or, for condition text, passive). upgradeColor tints the
    /// next-level line.
    /// </summary>
    [SerializeField] Color darkColor;
    [SerializeField] Color lightColor;
    [SerializeField] Color upgradeColor;
    /// <summary>
    /// SetYellowButton swaps this sprite onto a button.
    /// </summary>
    [SerializeField] Sprite evoButtonSprite;
    /// <summary>
    /// Shown only outside combat, where abilityPoint holds the player's ability point count.
    /// </summary>
    [SerializeField] GameObject resourcePanel;
    [SerializeField] Text abilityPoint;

    float textOffset = 30;
    /// <summary>
    /// Y position of the cooldown label in combat, where the hit-chance line is also shown. Outside
    /// combat the label sits at 0.
    /// </summary>
    float cooldownOffset = -13;

    /// <summary>
    /// Resolves the two menu buttons from their proxies. Deploy, SetButton1 and SetButton2 all use
    /// these references. isCommon is an inherited flag, since this class does not declare it.
    /// </summary>
    void Awake()
    {
        button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
        button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
        isCommon = false;
    }

    /// <summary>
    /// Empty labels and null callbacks mean no button. button1 shows only when onPress1 is set.
    /// button2 shows only when onPress2 is set and the ability is not a passive viewed in combat.
    /// The labels "Evolve", "Learn" and "Upgrade" get extra handling. isCombat turns on the
    /// hit-chance line and hides both the upgrade preview and the resource panel.
    /// </summary>
    public static AbilityPopup Deploy(Ability ability, string button1 = "", KJ.VoidDelegate onPress1 = null, string button2 = "", KJ.VoidDelegate onPress2 = null, bool isCombat = false)
    {
        AbilityPopup popup = KJPopUp.GetNew<AbilityPopup>("AbilityPopup");

        popup.abilityImage.sprite = ability.sprite;

        Debug.Log(ability.element.ToString());
        popup.elementImage.topColor = Formula.ElementTextColor(ability.element, true);
        popup.elementImage.bottomColor = Formula.ElementTextColor(ability.element, false);
        popup.elementField.color = Formula.ElementTextColor(ability.element, true);
        popup.elementField.text = ability.element.ToString().ToUpper();

        // Abilities that cannot upgrade report a cap of 1, so the header reads e.g. "LEVEL 1 / 1".
        int maxLevel = ability.canUpgrade ? Profile.Singleton.abilityManager.maxLevelAbility : 1;
        popup.level.text = "LEVEL " + ability.power.Level + " / " + maxLevel;

        if (isCombat)
        {
            // HitChance is a fraction: 0.857 becomes 85.7, and F0 rounds it to "86%".
            popup.hitField.text = "HIT CHANCE " +  (ability.HitChance * 100).ToString("F0") + "%";

            popup.cdLabel.transform.SetY(popup.cooldownOffset);
        }
        else
        {
            popup.hitField.text = string.Empty;
            popup.cdLabel.transform.SetY(0);
        }

        // Any cooldownMax of zero or below reads "NO COOLDOWN".
        if (ability.cooldownMax > 0)
        {
            popup.cdLabel.text = ability.cooldownMax.ToString() + " TURN COOLDOWN";
        }
        else
        {
            popup.cdLabel.text = "NO COOLDOWN";
        }

        popup.ability = ability;
        string body = ability.Description;

        // The upgrade preview appears only for upgradable abilities with a nonzero DisplayLevel,
        // outside combat, and below the ability manager's level cap.
        bool showUpgrade = ability.canUpgrade && (ability.DisplayLevel != 0);
        if (showUpgrade && !isCombat && ability.level < Profile.Singleton.abilityManager.maxLevelAbility)
        {
            Buff buff;
            // val holds the gain from the current level to the next, and each case below computes
            // it. valStr shows its absolute value rounded to a whole number; the sign comes from
            // the "+" added after the switch. If upgradeType matches no case, valStr stays "0"
            // with no unit.
            float val = 0;
            string valStr = Mathf.Abs(val).ToString("F0");
            switch (ability.upgradeType)
            {
                case AbilityData.UpgradeType.Damage:
                    // The gain is final power times the factor's excess over 1, e.g. Final 200 and
                    // FactorLevel 1.1 give "20 Damage".
                    val = ability.power.Final * (ability.power.FactorLevel - 1);

                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += " Damage";
                    break;
                case AbilityData.UpgradeType.Healing:
                    if (ability.IsPassive)
                    {
                        // A passive ability reads its per-level curve from a Buff built from the
                        // pool entry keyed by passiveBuffUDID. The difference of Var1 between
                        // level+1 and level is then scaled by final power.
                        buff = new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict[ability.passiveBuffUDID], ability.unit, ability.element, 1);
                        val = buff.reaction.Var1(ability.level + 1) - buff.reaction.Var1(ability.level);
                        val *= ability.power.Final;
                    }
                    else
                    {
                        val = ability.power.Final * (ability.power.FactorLevel - 1);
                    }
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += " Healing";
                    break;
                case AbilityData.UpgradeType.Power:
                    val = ability.power.Final * (ability.power.FactorLevel - 1);
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += " Power";
                    break;
                case AbilityData.UpgradeType.ProcChance:
                    if (ability.IsPassive)
                    {
                        buff = new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict[ability.passiveBuffUDID], ability.unit, ability.element, 1);
                        // The buff's per-level proc chance is a fraction, so 0.05 prints as "5%
                        // Proc Chance". The active-ability value is used without scaling.
                        val = buff.procChance_pLvl;
                        val *= 100;
                    }
                    else
                    {
                        val = ability.procChancePerLv;
                    }
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += "% Proc Chance";
                    break;
                case AbilityData.UpgradeType.CritChance:
                    if (ability.IsPassive)
                    {
                        buff = new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict[ability.passiveBuffUDID], ability.unit, ability.element, 1);
                        val = buff.critMod_pLvl;
                        val *= 100;
                    }
                    else
                    {
                        // When the two per-level crit values are equal, including both zero, the
                        // gain comes from the mechanic's Var1 curve times 100. Otherwise the
                        // larger of the two is shown as is.
                        if (ability.criBonusPerLv == ability.critChancePerLv)
                        {
                            val = ability.mechanic.reaction.Var1(ability.level + 1) - ability.mechanic.reaction.Var1(ability.level);
                            val *= 100;
                        }
                        else if (ability.critChancePerLv > ability.criBonusPerLv)
                        {
                            val = ability.critChancePerLv;
                        }
                        else
                        {
                            val = ability.criBonusPerLv;
                        }
                    }
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += "% Crit Chance";
                    break;
                case AbilityData.UpgradeType.CritDamage:
                    val = ability.critDamagePerLv;
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += "% Crit Damage";
                    break;
                case AbilityData.UpgradeType.DefenseToPower:
                    val = ability.defenseToPowerPerLv;
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += "% Defense To Power";
                    break;
                case AbilityData.UpgradeType.EffectPower:
                    // Builds the passive buff with no IsPassive check. The first positive
                    // per-level modifier, in the order below, wins. If none is positive,
                    // MALEVOLENTAURA uses its Var3 curve difference and any other buff uses its
                    // Var1 difference.
                    buff = new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict[ability.passiveBuffUDID], ability.unit, ability.element, 1);
                    if (buff.critDamageMod_pLvl > 0)
                    {
                        val = buff.critDamageMod_pLvl;
                    }
                    else if (buff.critMod_pLvl > 0)
                    {
                        val = buff.critMod_pLvl;
                    }
                    else if (buff.damageTakenMod_pLvl > 0)
                    {
                        val = buff.damageTakenMod_pLvl;
                    }
                    else if (buff.defenseMod_pLvl > 0)
                    {
                        val = buff.defenseMod_pLvl;
                    }
                    else if (buff.healTakenMod_pLvl > 0)
                    {
                        val = buff.healTakenMod_pLvl;
                    }
                    else if (buff.hitMod_pLvl > 0)
                    {
                        val = buff.hitMod_pLvl;
                    }
                    else if (buff.powerMod_pLvl > 0)
                    {
                        val = buff.powerMod_pLvl;
                    }
                    else if (buff.procChance_pLvl > 0)
                    {
                        val = buff.procChance_pLvl;
                    }
                    else if (buff.speedMod_pLvl > 0)
                    {
                        val = buff.speedMod_pLvl;
                    }
                    else if (ability.passiveBuffUDID == "MALEVOLENTAURA")
                    {
                        Debug.Log("Fragment " + buff.reaction.Var3(ability.level + 1));

                        val = buff.reaction.Var3(ability.level + 1) - buff.reaction.Var3(ability.level);
                    }
                    else
                    {
                        val = buff.reaction.Var1(ability.level + 1) - buff.reaction.Var1(ability.level);
                    }

                    // Every branch result is scaled as a fraction, so a modifier of 0.15 prints as
                    // "15% Effect Power".
                    val *= 100;
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += "% Effect Power";
                    break;
                case AbilityData.UpgradeType.Focus:
                    if (ability.IsPassive)
                    {
                        buff = new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict[ability.passiveBuffUDID], ability.unit, ability.element, 1);
                        // The FRAGMENT buff carries its focus gain on Var3 rather than Var1.
                        if (ability.passiveBuffUDID == "FRAGMENT")
                        {
                            val = buff.reaction.Var3(ability.level + 1) - buff.reaction.Var3(ability.level);
                        }
                        else
                        {
                            val = buff.reaction.Var1(ability.level + 1) - buff.reaction.Var1(ability.level);
                        }
                        val *= 100;
                    }
                    else
                    {
                        val = ability.mechanic.reaction.Var1(ability.level + 1) - ability.mechanic.reaction.Var1(ability.level);
                        val *= 100;
                    }
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += " Focus";
                    break;
                case AbilityData.UpgradeType.SpeedToPower:
                    val = ability.speedToPowerPerLv;
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += "% Speed To Power";
                    break;
                case AbilityData.UpgradeType.LessDamageTaken:
                    if (ability.IsPassive)
                    {
                        buff = new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict[ability.passiveBuffUDID], ability.unit, ability.element, 1);
                        val = buff.reaction.Var1(ability.level + 1) - buff.reaction.Var1(ability.level);
                        val *= ability.power.Final;
                    }
                    valStr = Mathf.Abs(val).ToString("F0");
                    valStr += " Less Damage Taken";
                    break;
                case AbilityData.UpgradeType.ModifySelfFocus:

                    val = ability.modifySelfFocusPerLv;
                    // Only the displayed text is scaled by 100, so a per-level value of 0.1 prints
                    // as "10 Focus" while val keeps 0.1.
                    valStr = Mathf.Abs(val * 100).ToString("F0");
                    valStr += " Focus";
                    break;
            }


            valStr = BoldTag(valStr);

            // Gives a blank line followed by e.g. "Next Level: +20 Damage", wrapped in a rich-text
            // color tag built from upgradeColor's hex.
            string upgradeString = "\n\nNext Level: " + "+" + valStr;
            upgradeString = ColorTag(upgradeString, KJColor.ColorToHex(popup.upgradeColor));

            body += upgradeString; 

        }


        // SetText uses popup.ability, set above, for its colors. An empty description makes the
        // condition text take the body's place.
        popup.SetText(ability.name, body, ability.ConditionDesciption); 


        // The checks run in order, so a passive label replaces "Basic Attack". An evolution is
        // appended after " - " when a label exists, e.g. "Passive Ability - Evolved with X"; alone
        // it reads "Evolved with X".
        string evoString = string.Empty;

        if (ability.abilityType == AbilityData.AbilityType.Strike)
        {
            evoString = "Basic Attack";
        }
        if (ability.IsPassive)
        {
            evoString = "Passive Ability";
        }
        if (ability.evolution != null)
        {
            if (!string.IsNullOrEmpty(evoString))
            {
                evoString += " - ";
            }
            evoString += "Evolved with " + ability.evolution.name;
        }
        popup.evoText.text = evoString;

        // Both buttons start hidden. Each block below turns them on or off, and whichever block
        // runs last decides the final state.
        popup.button1.gameObject.SetActive(false);
        popup.button2.gameObject.SetActive(false);

        if (onPress1 != null)
        {
            popup.button1.gameObject.SetActive(true);
            popup.SetButton1(button1, onPress1); 
            // In combat, button2 is turned on here even if onPress2 is null. The check below hides
            // it again when onPress2 is null or the ability is passive.
            if (isCombat)
            {
                if (ability.IsPassive)
                {
                    popup.button1.gameObject.SetActive(false);
                }
                else
                {
                    // Registers button1's core as the interaction target of the "T7_TapEvolve"
                    // tutorial step.
                    KJSingleton<TutorialPool>.Singleton.SetInteractLink("T7_TapEvolve", popup.button1.ButtonCore);
                }
                popup.button2.gameObject.SetActive(true);
                popup.SetButton2(button2, onPress2);
            }
        }
        else
        {
            popup.button1.gameObject.SetActive(false);
        }

        // When button2 ends up hidden, button1 moves to x 0, keeping its y, so the one remaining
        // button is centered.
        if (onPress2 != null && (!ability.IsPassive || !isCombat))
        {
            popup.button2.gameObject.SetActive(true);
            popup.SetButton2(button2, onPress2);
        }
        else
        {
            popup.button2.gameObject.SetActive(false);
            popup.button1.gameObject.transform.localPosition = new Vector2(0, popup.button1.gameObject.transform.localPosition.y);
        }
        // Evolve needs at least 100 evolve points. Below that, button1 is hidden and button2 is
        // centered instead; at 100 or more, button1 gets the yellow style.
        if (button1 == "Evolve")
        {
            if (ability.unit.EvolvePoints.Value < 100f)
            {
                popup.button2.transform.localPosition = new Vector2(0, popup.button2.transform.localPosition.y);
                popup.button1.gameObject.SetActive(false);
            }
            else
            {
                popup.SetYellowButton(popup.button1); 
            }

        }
        if (button1 == "Learn")
        {
            popup.SetYellowButton(popup.button1);

            // Registers the Learn button as the target of the "T4_TapLearn" tutorial step.
            KJSingleton<TutorialPool>.Singleton.SetInteractLink("T4_TapLearn", popup.button1.ButtonCore);
        }
        if (button2 == "Upgrade")
        {
            popup.SetYellowButton(popup.button2);


        }


        // Runs each button's Update after all the label, sprite and position changes above,
        // whether or not the button is active.
        popup.button1.Update();
        popup.button2.Update();


        popup.SetResourcePanel(isCombat);


        // The popup is shown and the same instance returned, so callers can still adjust it, e.g.
        // with SetBodyColor.
        KJPopUp.Deploy(popup);
        return popup;
    }


    /// <summary>
    /// Gives a button the evolve sprite and a yellow label gradient. Its bodyText must carry a
    /// GradientColor component, since the GetComponent result is used directly.
    /// </summary>
    public void SetYellowButton(KJMenuButton button)
    {
        button.buttonGraphic.sprite = evoButtonSprite;
        var gradientColor = button.bodyText.GetComponent<GradientColor>();
        gradientColor.firstColor = Formula.yellowFirstColor;
        gradientColor.secondColor = Formula.yellowSecoundColor;
    }

    /// <summary>
    /// Wraps text in a Unity rich-text color tag. colorHex is passed without "#", e.g. "FF0000"
    /// gives "&lt;color=#FF0000&gt;text&lt;/color&gt;".
    /// </summary>
    static string ColorTag(string inputString, string colorHex = "FFFFFF")
    {
        string color = "<color=#" + colorHex + ">";
        return color + inputString + "</color>";
    }

    static string BoldTag(string inputString)
    {
        return inputString;
    }

    /// <summary>
    /// In combat the panel is hidden and the count is left untouched. Outside combat it shows
    /// Profile.AbilityPoints.
    /// </summary>
    void SetResourcePanel(bool isCombat)
    {
        resourcePanel.SetActive(!isCombat);
        if (!isCombat)
        {
            abilityPoint.text = Profile.AbilityPoints.ToString();
        }
    }

    public void SetBodyColor(Color color)
    {
        bodyField.color = color;
    }

    /// <summary>
    /// With an empty body, the condition text moves into bodyField and is tinted light only when
    /// the ability is highlighted. Otherwise the condition gets its own field, is tinted light for
    /// highlighted or passive abilities, and stays hidden when empty. Needs ability set first and
    /// non-null strings, since Length is read.
    /// </summary>
    public void SetText(string header, string body, string conditionBody)
    {
        headerField.text = header.ToUpper();

        conditionBodyText.gameObject.SetActive(false);
        if (body.Length == 0)
        {
            bodyField.text = conditionBody;
            if (ability.isHighlighted)
            {
                bodyField.color = lightColor;
            }
            else
            {
                bodyField.color = darkColor;
            }
        }
        else
        {
            bodyField.text = body;
            if (conditionBody.Length > 0)
            {
                conditionBodyText.gameObject.SetActive(true);
                conditionBodyText.text = conditionBody;
                if (ability.isHighlighted || ability.IsPassive)
                {
                    conditionBodyText.color = lightColor;
                }
                else
                {
                    conditionBodyText.color = darkColor;
                }
                SetTextDouble();
            }
            else
            {
                SetTextSingle();
            }

        }
    }

    public void SetTextSingle()
    {


    }

    public void SetTextDouble()
    {


    }
    /// <summary>
    /// Sets the label, a fixed width of 220, no side label and no price, then refreshes the button
    /// and binds onPress as its action.
    /// </summary>
    public void SetButton1(string title, KJ.VoidDelegate onPress)
    {
        button1.label = title;
        button1.sideLabel = false;
        button1.hasPrice = false;
        button1.sizeX = 220;
        button1.Update();
        button1.ButtonCore.SetActionDelegate(onPress);
    }

    /// <summary>
    /// Same setup as SetButton1, applied to the second button.
    /// </summary>
    public void SetButton2(string title, KJ.VoidDelegate onPress)
    {
        button2.label = title;
        button2.sideLabel = false;
        button2.hasPrice = false;
        button2.sizeX = 220;
        button2.Update();
        button2.ButtonCore.SetActionDelegate(onPress);
    }
}
