/*
 * Shows one button for each usable ability of a caster against a target. It reuses a pool of
 * clones grown from one template button and sends a press through Choose, which can offer Evolve,
 * on to CombatController.
 */
using UnityEngine;
using System.Collections.Generic;

// Combat ability bar: one button per ability the caster can use on the target.
public class VAbilityGrid : MonoBehaviour
{
	[SerializeField] private KJMenuButton slot;

	private List<KJMenuButton> slots = new List<KJMenuButton>();
	private Unit caster;
	private Unit target;
	private KJTweenManager hideTween = new KJTweenManager();

	public void Initialize()
	{
		// The serialized template becomes slot 0, so it is one of the reused buttons.
		slots.Add(slot);
		Hide(false);
	}

	public void Show(Unit caster, Unit target)
	{
		this.caster = caster;
		this.target = target;
		List<Ability> abilities = caster.abilityGrid.EligableAbilities.FindAll(a => a.canBeUsed);

		// The loop runs to the larger of the two counts and clones only when i reaches the pool
		// size. For example, 5 slots and 3 abilities leave slots 3 and 4 inactive.
		for (int i = 0; i < abilities.Count || i < slots.Count; i++)
		{
			if (i == slots.Count)
			{
				slots.Add(Instantiate(slot.gameObject).GetComponent<KJMenuButton>());
				slots[i].transform.SetParent(transform, false);
			}

			slots[i].gameObject.SetActive(i < abilities.Count);
			if (i < abilities.Count)
			{
				Ability ability = abilities[i];
				slots[i].label = ability.name;
				slots[i].Calibrate();
				// ability is a new local on each pass, so each delegate keeps its own ability.
				slots[i].ButtonCore.SetActionDelegate(delegate { Choose(ability); });
			}
		}

		// Stopping the hide tween and resetting the scale keeps an unfinished hide from shrinking
		// or switching off the bar just shown.
		hideTween.Stop();
		transform.localScale = Vector3.one;
		gameObject.SetActive(true);
		KJSingleton<TutorialController>.Singleton.TapUnit(target);
	}

	public void Hide(bool animate)
	{
		if (animate)
		{
			hideTween.Run(KJTween.ScaleTo(gameObject, 0, 0.2f, Deactivate, KJ.EaseType.In));
		}
		else
		{
			Deactivate();
		}
	}

	private void Deactivate()
	{
		gameObject.SetActive(false);
	}

	// With a full evolve bar the ability popup offers Evolve (which spends the bar) besides Use.
	private void Choose(Ability ability)
	{
		if (caster.canUseEvo && caster.EvolvePoints.Value >= 100f)
		{
			AbilityPopup.Deploy(ability, "Evolve", delegate { caster.ModifyEP(-100f); EvolvePopup.Deploy(ability); }, "Use", delegate { KJPopUp.Close(); Use(ability); }, true);
		}
		else
		{
			Use(ability);
		}
	}

	private void Use(Ability ability)
	{
		CombatController.Singleton.Execute(ability, target);
	}
}
