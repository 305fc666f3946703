/*
 * The constructor builds every chain from (step id, hint) pairs and files each step both in its
 * chain and in a private lookup by step id. SetInteractLink finds a step by id, attaches the live
 * button and object, and passes the step to the TutorialController singleton. Chains are read
 * through tutorialChainDict.
 */
using System.Collections.Generic;

public class TutorialPool
{
	public Dictionary<string, TutorialChain> tutorialChainDict = new Dictionary<string, TutorialChain>();
	Dictionary<string, Tutorial> tutorialDict = new Dictionary<string, Tutorial>();

	public TutorialPool()
	{
		// chain id, then (step id, hint) pairs; "Ability", "Shop" and "Item" are started by story lines
		Add("Combat", "T1_TapEnemy", "Tap an enemy, then choose an ability to attack it.");
		Add("Heal", "T2_TapSelf", "You are poisoned! Tap Sonny, then choose Regenerate to heal.");
		// Two pairs make a two-step chain, run in the order given.
		Add("Evolve", "T7_TapSelf", "Your evolve bar is full! Tap Sonny.", "T7_TapEvolve", "Choose an ability, then tap EVOLVE to evolve it for this fight.");
		Add("Ability", "T4_TapLearn", "You have a skill point! Open SKILLS on the map, tap a lit ability and tap LEARN.");
		Add("Shop", "T5_TapItem", "Open the SHOP on the map and tap an item.", "T5_TapBuy", "Tap BUY to buy the item.");
		Add("Item", "T6_TapItem", "Open ITEMS on the map and tap an item in your inventory.", "T6_TapEquip", "Tap EQUIP to equip it.");
	}

	void Add(string chainId, params string[] steps)
	{
		TutorialChain chain = new TutorialChain(chainId);
		// Needs an even number of strings, or steps[i + 1] runs past the array end.
		for (int i = 0; i < steps.Length; i += 2)
		{
			Tutorial tutorial = new Tutorial(steps[i + 1]);
			chain.tutorials.Add(tutorial);
			// Step ids must be unique across all chains, and chain ids among themselves, since
			// Dictionary.Add throws on a duplicate key.
			tutorialDict.Add(steps[i], tutorial);
		}
		tutorialChainDict.Add(chainId, chain);
	}

	public void SetInteractLink(string tutorialId, KJButtonCore button, KJObject linkedObject = null, Tutorial.InteractMode mode = Tutorial.InteractMode.Press)
	{
		// An unknown step id throws here.
		Tutorial tutorial = tutorialDict[tutorialId];
		tutorial.button = button;
		tutorial.linkedObject = linkedObject;
		KJSingleton<TutorialController>.Singleton.Link(tutorial);
	}
}
