/*
 * Shows a popup listing up to five abilities of a unit, one UnitAbilityBox per ability. Deploy
 * gets an instance from KJPopUp, sets the unit's name as the header, fills the boxes and shows the
 * popup. Each box first writes the unit's final power into the ability's ExternalValue and then
 * reads its text, so the description shown is read after that value is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UnitAbilityBox : MonoBehaviour {

	[SerializeField] Image icon;
	[SerializeField] Text abilityElement;
	[SerializeField] Text abilityName;
	[SerializeField] Text abilityDescription;
	[SerializeField] Text abilityCooldown;

    public void Deploy(Ability ability, float externalValue) {
		// ExternalValue is set on the ability passed in, before Description is read below.
		ability.power.ExternalValue = externalValue;

        icon.sprite = ability.sprite;

        abilityElement.color = Formula.ElementTextColor(ability.element, true);
		abilityElement.text = ability.element.ToString().ToUpper();
		abilityName.text = ability.name;
		abilityDescription.text = ability.Description;

        string cd = string.Empty;
        // Cooldown 1 gives "Cooldown: 1 Turn.", 3 gives "Cooldown: 3 Turns.", and 0 or less gives
        // an empty label.
        if (ability.cooldownMax > 0) {
            cd = "Cooldown: " + ability.cooldownMax + " Turn";
            if (ability.cooldownMax > 1) {
                cd += "s";
            }
            cd += ".";
        }
		abilityCooldown.text = cd;


    }
}

public class UnitAbilityPopup : KJPopUpContent {

	[SerializeField] Text headerField;
	[SerializeField] UnitAbilityBox[] abilityBoxes;

	private const int MAX_ABILITY_PER_UNIT = 5;

    void Awake() {
        isCommon = false;
    }

	public static UnitAbilityPopup Deploy(Unit unit) {

		UnitAbilityPopup popup = KJPopUp.GetNew<UnitAbilityPopup>("UnitAbilityPopup");

		popup.headerField.text = unit.name;
		popup.SetAbilityList(unit);
		KJPopUp.Deploy(popup);
		return popup;
	}

	public void SetAbilityList(Unit unit){
		
		float externalValue = unit.Power.Final;

		// abilityBoxes needs at least five entries. Boxes beyond the unit's ability count are
		// hidden, and a unit with more than five abilities shows only the first five.
		for (int i = 0; i < MAX_ABILITY_PER_UNIT; i++) {
			bool isActivePanel = false;
			if (i < unit.abilityGrid.abilityList.Count) {
				isActivePanel = true;
				abilityBoxes[i].Deploy(unit.abilityGrid.abilityList[i], externalValue);
			}
			 
			abilityBoxes[i].gameObject.SetActive(isActivePanel);
		}
	} 
}
