/*
 * A view for one slot of the ability tree. Setting ability fills in the icon and name. Start makes
 * taps call OnTap, which picks an AbilityPopup form from whether an AbilityTree is in the scene
 * and from the canActive and canLearn flags. The popup's Learn and Upgrade actions spend a skill
 * point through HasPoint, update the tree, and close the popup.
 */
using UnityEngine;
using UnityEngine.UI;

// One slot of the ability tree: a tap opens AbilityPopup to learn, equip or upgrade the ability.
public class VAbilityTree : KJUIObject {
	[SerializeField]
	private Image icon;

	[SerializeField]
	private Image frame;

	[SerializeField]
	private Image blacker;

	[SerializeField]
	private Text label;

	[SerializeField]
	private Text levelPanel;

	[SerializeField]
	private Material blackMaterial;

	public int index;

	public bool canLearn;

	public bool canActive;

	private Ability _ability;

	private KJButtonCore _buttonCore;

	private AbilityTree tree;

	public Ability ability {
		get { return _ability; }
		set {
			_ability = value;
			// The setter reads value's sprite and name, so it needs a non-null ability.
			icon.sprite = value.sprite;
			label.text = value.name;
		}
	}

	public KJButtonCore buttonCore {
		get {
			// The button core is found or added lazily, so it is there before Start sets its
			// action.
			if (_buttonCore == null && (_buttonCore = GetComponent<KJButtonCore>()) == null) {
				_buttonCore = gameObject.AddComponent<KJButtonCore>();
			}
			return _buttonCore;
		}
	}

	public Color Color {
		set { frame.color = value; }
	}

	private void Start() {
		buttonCore.SetActionDelegate(OnTap);
	}

	public void HideBlacker() {
		blacker.gameObject.SetActive(false);
	}

	public void SetBlackerDark() {
		SetBlacker(0.75f);
	}

	public void SetBlackerLight() {
		SetBlacker(0.35f);
	}

	private void SetBlacker(float alpha) {
		blacker.gameObject.SetActive(true);
		blacker.color = new Color(0, 0, 0, alpha);
	}

	public void SetLevelPanel(bool show) {
		levelPanel.gameObject.SetActive(show);
		// The level text is refreshed even when the panel is hidden.
		levelPanel.text = "LV " + ability.Level;
	}

	public void SetMaterialBlack() {
		icon.material = blackMaterial;
	}

	public void SetMaterialNormal() {
		// A null material makes the Image use its default UI material again.
		icon.material = null;
	}

	// Outside the AbilityTree scene (class preview) and on locked slots the popup only describes the ability.
	private void OnTap() {
		// The tree is looked up on each tap. Learn and Upgrade later use the tree found by the tap
		// that opened the popup.
		tree = FindObjectOfType<AbilityTree>();
		// The ability's power reflects the player unit's final power before the popup shows it.
		ability.power.ExternalValue = Profile.Singleton._unitData.Power.Final;
		// && binds tighter than ||, so the popup only describes the ability when there is no tree,
		// or when the slot can neither be activated nor learned.
		if (tree == null || !canActive && !canLearn) {
			AbilityPopup.Deploy(ability);
		} else if (canActive) {
			KJ.VoidDelegate upgrade = null;
			// Upgrade is offered only for an upgradable ability below the manager's maximum level;
			// otherwise upgrade stays null.
			if (ability.canUpgrade && ability.Level < Profile.Singleton.abilityManager.maxLevelAbility) {
				upgrade = Upgrade;
			}
			AbilityPopup.Deploy(ability, AbilityPanel.EquipLabel(ability), Equip, "Upgrade", upgrade);
		} else {
			AbilityPopup.Deploy(ability, "Learn", Learn);
		}
	}

	private void Equip() {
		AbilityPanel.Toggle(ability);
	}

	private void Learn() {
		if (HasPoint()) {
			tree.SetLearned(index, ability);
			KJPopUp.Close();
		}
	}

	// One skill point a level; the equipped copy follows the tree's level.
	private void Upgrade() {
		if (HasPoint()) {
			// Each level costs one skill point.
			Profile.AbilityPoints -= 1;
			ability.Level++;
			// The equipped copy, found by UDID, is given the tree's new level when it is present.
			Ability active = Profile.Singleton.abilityManager.ActiveAbilityCollection[ability.UDID];
			if (active != null) {
				active.Level = ability.Level;
			}
			KJCanary.PlaySoundEffect("abilityResearch");
			tree.abilityPoint.text = "SKILL POINTS: " + Profile.AbilityPoints;
			tree.CalibrateTree();
			KJPopUp.Close();
		}
	}

	private bool HasPoint() {
		if (Profile.AbilityPoints > 0) {
			return true;
		}
		// An error popup explains the failure, and the caller does nothing more.
		StandardPopup.Deploy("ERROR", "You don't have any skill points.", "Close", KJPopUp.Close);
		return false;
	}
}
