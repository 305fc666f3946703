/*
 * The ability setter shows the icon, and leaves the name blank when the ability has no UDID. A tap
 * sets the ability's power to the profile unit's final power, then opens AbilityPopup. The equip
 * action, which toggles the ability through AbilityPanel, is offered only when the UDID is in the
 * learned collection.
 */
using UnityEngine;
using UnityEngine.UI;

// One ability of the store pages: a tap describes it, and equips or unequips it once learned.
public class VAbilityStore : KJUIObject {
	[SerializeField]
	private Image icon;

	[SerializeField]
	private Text label;

	public int index;

	private Ability _ability;

	private KJButtonCore _buttonCore;

	public Ability ability {
		get { return _ability; }
		set {
			_ability = value;
			icon.sprite = value.sprite;
			label.text = string.IsNullOrEmpty(value.UDID) ? string.Empty : value.name;
		}
	}

	public KJButtonCore buttonCore {
		get {
			// Finds the button on first use, and adds one if the object has none.
			if (_buttonCore == null && (_buttonCore = GetComponent<KJButtonCore>()) == null) {
				_buttonCore = gameObject.AddComponent<KJButtonCore>();
			}
			return _buttonCore;
		}
	}

	private void Start() {
		buttonCore.SetActionDelegate(OnTap);
	}

	private void OnTap() {
		ability.power.ExternalValue = Profile.Singleton._unitData.Power.Final;
		if (Profile.Singleton.abilityManager.haveLearnedCollection.Contains(ability.UDID)) {
			AbilityPopup.Deploy(ability, AbilityPanel.EquipLabel(ability), Equip);
		} else {
			AbilityPopup.Deploy(ability);
		}
	}

	private void Equip() {
		AbilityPanel.Toggle(ability);
	}
}
