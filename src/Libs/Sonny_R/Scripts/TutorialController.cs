using UnityEngine;
using UnityEngine.UI;

public class TutorialController
{
	TutorialChain chain;
	int index;
	Text hint;

	Tutorial Step
	{
		// index is only meaningful while a chain is set.
		get { return chain == null ? null : chain.tutorials[index]; }
	}

	// True while the current step points at a live button.
	public bool TutorialInProgress
	{
		get
		{
			Tutorial step = Step;
			return step != null && step.button != null && step.button.gameObject.activeInHierarchy;
		}
	}

	// A chain that waits for a button of another scene gives way to a new one.
	public void StartTutorial(string chainId)
	{
		if (!TutorialInProgress && TutorialCondition.Check(chainId))
		{
			chain = KJSingleton<TutorialPool>.Singleton.tutorialChainDict[chainId];
			Show(0);
		}
	}

	// A step was linked to a new button: point at it, skipping the steps before it.
	public void Link(Tutorial tutorial)
	{
		// IndexOf returns -1 for a step outside the chain, and -1 is below index, so such a link
		// is ignored. Links to earlier steps never move the chain back.
		int i = chain == null ? -1 : chain.tutorials.IndexOf(tutorial);
		if (i >= index)
		{
			Show(i);
		}
	}

	// A unit was tapped (VAbilityGrid): completes a step linked to a unit of its team.
	public void TapUnit(Unit target)
	{
		Tutorial step = Step;
		VUnit vUnit = step == null ? null : step.linkedObject as VUnit;
		if (vUnit != null && vUnit.unit.team == target.team)
		{
			Done(step);
		}
	}

	void Done(Tutorial step)
	{
		// Only the current step advances the chain. A step that was already passed completes
		// nothing.
		if (step == Step)
		{
			Show(index + 1);
		}
	}

	void Show(int i)
	{
		if (hint == null)
		{
			// The hint is created on first use under the popup root and reused for every chain.
			hint = new GameObject("Tutorial").AddComponent<Text>();
			hint.transform.SetParent(KJPopUp.Singleton.transform, false);
		}

		// Past the last step the chain completes, and Watch runs once more after removal so input
		// is released if no popup is up.
		if (i == chain.tutorials.Count)
		{
			Profile.Singleton.tutorialManager.CompleteTutorial(chain.id);
			chain = null;
			hint.gameObject.SetActive(false);
			KJTime.Remove(Watch);
			Watch();
			return;
		}

		index = i;
		Tutorial step = chain.tutorials[i];
		hint.text = step.text;
		hint.gameObject.SetActive(true);
		KJTime.Add(KJTime.TimeSpaceType.System, Watch);

		// Pressing the linked button runs its own action, then completes the step.
		KJButtonCore button = step.button;
		KJ.VoidDelegate action = button == null ? null : button.actionVoidDelegate;
		if (action != null)
		{
			button.SetActionDelegate(delegate
			{
				// The original action is restored before it runs, so the wrapper fires only once.
				button.SetActionDelegate(action);
				action();
				Done(step);
			});
		}
	}

	// The hint hides while its step's button is gone with its scene. KJPopUp leaves input locked when it closes during a tutorial: release it once no popup is up.
	void Watch()
	{
		if (chain != null)
			hint.gameObject.SetActive(ReferenceEquals(Step.button, null) || Step.button);
		if (!KJPopUp.Singleton.IsShowing)
		{
			KJInput.Unlock();
		}
	}
}
