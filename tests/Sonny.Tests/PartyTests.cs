/*
 * Drives the running game through scripted presses, taps and waits to check the party screen, the
 * ability tree and store, respec, and the choice of a new class. It asserts on three things: the
 * screen text that Game.Do and Game.Tap return, the live Profile singletons, and the strings saved
 * under slot 1's SN1_ PlayerPrefs keys. Every test begins with Game.Continue and a setup that
 * edits the profile before play resumes. Allies and Skills are such setups, and Tree layers a
 * decoded skill tree on Skills and then opens the ability screen. Steps follow a player's order,
 * because each tap works on whatever screen the step before left open.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PartyTests
{
	/// <summary>
	/// Setup that puts the profile at zone 1, fight 2 and unlocks S2, E1 and E2, so the party
	/// screen has allies to choose from.
	/// </summary>
	static void Allies(Profile p) { p.zoneId = p.zoneMaxId = 1; p.fightId = p.fightMaxId = 2; foreach (var id in new[] { "S2", "E1", "E2" }) p.unitManager.UnlockUnit(id); }

	/// <summary>
	/// Setup for the ability tests: level 4, 3 ability points and 500 gold. Level and points are
	/// static on Profile, so they are not set on the profile passed in. With these numbers, one
	/// Learn leaves 2 points, and a $1 respec leaves $499.
	/// </summary>
	static void Skills(Profile p) { p.zoneId = p.zoneMaxId = 1; Profile.PlayerUnitProfile.level = 4; Profile.AbilityPoints = 3; p.Gold = 500; }

	/// <summary>
	/// Resumes with Skills plus a skill tree decoded from the string, then opens the ability
	/// screen. "T1#ABG#T6" makes T1 and T6 the learnt trees, with the second one reached through
	/// AbilityTree.ChangeTree2.
	/// </summary>
	static void Tree(string skills) { Game.Continue(p => { Skills(p); p.DecodeSkillTree(skills); }); Game.Do("press MenuScene.OnPressAbility", "wait 1"); }

	/// <summary>
	/// UIDs of the active units in list order, joined by spaces, e.g. "S1 E1 E2". The tests compare
	/// the whole string, so the order is checked as well.
	/// </summary>
	static string Active() { return string.Join(" ", Profile.Singleton.unitManager.ActiveUnits.Select(u => u.UID)); }

	/// <summary>
	/// Reads a string saved for slot 1; its keys carry the same "SN1_" prefix that slot 1's UDID
	/// has in SaveTests.
	/// </summary>
	static string Saved(string key) { return PlayerPrefs.GetString("SN1_" + key); }

	[Fact]
	public void AnAllyJoinsAnotherLeavesAndTheNextFightTakesTheNewParty()
	{
		Game.Continue(Allies);
		Game.Do("press MenuScene.OnPressParty", "wait 1");
		// Tapping the third plate's button adds an ally. The look after it is appended, so the IN
		// PARTY count is taken only from the text after the last "scene: Party".
		var party = Game.Tap("buttonImage", 2) + Game.Do("look");
		Assert.Equal(3, Regex.Matches(party.Substring(party.LastIndexOf("scene: Party")), "partyPlate: IN PARTY").Count);
		Assert.Equal("S1 E1 E2", Active());

		// Going back from the party saves the units, and the saved string must decode to the same
		// active order.
		Game.Do("press PartyScene.OnPressBack", "wait 1");
		var saved = new UnitManager();
		saved.Decode(Saved("tUnitManager"));
		Assert.Equal("S1 E1 E2", string.Join(" ", saved.ActiveUnits.Select(u => u.UID)));

		// Playing the next fight must put the same three units on the player team, in the same
		// order, by name.
		Assert.Contains("scene: Combat", Game.Do("press MenuScene.OnPressPlay", "wait 1"));
		Assert.Equal("Sonny Dr Herregods Kara", string.Join(" ", CombatController.Singleton.playerTeam.unitList.Select(u => u.name)));
	}

	[Fact]
	public void APartyHoldsThreeAndDropsTheFirstAllyButNeverSonnyOrTheOneJustAdded()
	{
		Game.Continue(Allies);
		Game.Do("press MenuScene.OnPressParty", "wait 1");
		// Going by the asserted results, buttonImage 0, 1 and 2 are S2, E1 and E2.
		Game.Tap("buttonImage", 2);
		Game.Tap("buttonImage", 0);
		Assert.Equal("S1 S2 E2", Active());
		// From S1 S2 E2, adding E1 gives S1 S2 E1. E2 leaves, while S1 and S2, the unit added by
		// the tap before, stay.
		Game.Tap("buttonImage", 1);
		Assert.Equal("S1 S2 E1", Active());
		Game.Tap("buttonImage", 0);
		Game.Tap("buttonImage", 2);
		Assert.Equal("S1 E1 E2", Active());
	}

	[Fact]
	public void AnAllysAbilitiesShowInAPopupButNotSonnys()
	{
		Game.Continue(Allies);
		Game.Do("press MenuScene.OnPressParty", "wait 1");
		// Three info buttons are on the party screen; the one at index 0 opens the popup for
		// Veradux, listing Electro Bolt.
		Assert.Equal(3, Regex.Matches(Game.Do("look"), @"\d+\. infoBtutton \[").Count);
		var popup = Game.Tap("infoBtutton", 0);
		Assert.Contains("UnitAbilityPopup(Clone)/headerField: Veradux", popup);
		Assert.Contains("abilityName: Electro Bolt", popup);
	}

	[Fact]
	public void TheIconOfAnAllyOpensTheInventoryOnThatAlly()
	{
		Game.Continue(Allies);
		Game.Do("press MenuScene.OnPressParty", "wait 1");
		// Pressing the third plate's icon switches to the Inventory scene with Dr Herregods as the
		// item controller's unit.
		var inventory = Game.Tap("PartyPlate.OnIconPress", 2) + Game.Do("look");
		Assert.Contains("scene: Inventory", inventory);
		Assert.Contains("Item Controller/name: Dr Herregods", inventory);
	}

	[Fact]
	public void LearningAnAbilitySpendsAPointAndIsSaved()
	{
		Tree("T1");
		// The regex accepts any positive whole damage figure in the tinted bold text rather than
		// pinning one number.
		Assert.Matches("Deal <b><color=#FFB561>[1-9][0-9]* damage", Game.Tap("Cripple"));
		// Learning spends one of the three points Skills gave: 3 - 1 = 2.
		Assert.Contains("SKILL POINTS: 2", Game.Tap("Learn"));
		Assert.Contains("SP_CRIPPLE", Profile.Singleton.abilityManager.haveLearnedCollection);
		// Back goes to the map and saves. Only the start of the tree string is checked, and the
		// points are saved as an int.
		Assert.Contains("scene: Map", Game.Tap("Back"));
		Assert.StartsWith("T1#AT1#1#LV#1#AT2#3#LV#1#AT2#2#LV#1#ABM#", Saved("tAbilityTree"));
		Assert.Equal(2, PlayerPrefs.GetInt("SN1_tAbilityPoints"));
	}

	[Fact]
	public void ALockedAbilityOrNoPointRefusesToLearn()
	{
		// Zero points overrides the three that Skills gives.
		Game.Continue(p => { Skills(p); Profile.AbilityPoints = 0; });
		Game.Do("press MenuScene.OnPressAbility", "wait 1");
		var locked = Game.Tap("Cruelty");
		Assert.Contains("headerField: CRUELTY", locked);
		// A locked ability's popup has no Learn button at all, not even a refusing one.
		Assert.DoesNotContain("bodyText: Learn", locked);
		Game.Do("key escape", "wait 1");
		Game.Tap("Cripple");
		// With no points, Learn is refused and T1's learnt positions stay 1 and 3, the same state
		// the respec test returns to.
		Assert.Contains("You don't have any skill points.", Game.Tap("Learn"));
		Assert.Equal(new[] { 1, 3 }, Profile.Singleton.abilityManager.activeTreeDic["T1"]);
	}

	[Fact]
	public void AnAbilityOpensOnceEveryAbilityItNeedsIsLearnt()
	{
		// T5 is the second tree here. Arc Flash is checked first with only Electro Bolt learnt,
		// then again after Force Field, using two of the three points.
		Tree("T1#ABG#T5");
		Game.Do("press AbilityTree.ChangeTree2", "wait 1");
		Game.Tap("Electro Bolt");
		Game.Tap("Learn");
		Assert.DoesNotContain("bodyText: Learn", Game.Tap("Arc Flash"));
		Game.Do("key escape", "wait 1");
		Game.Tap("Force Field");
		Game.Tap("Learn");
		Assert.Contains("bodyText: Learn", Game.Tap("Arc Flash"));
	}

	[Fact]
	public void AnAbilityUpgradesForAPointUpToLevelFive()
	{
		Game.Continue(p => { Skills(p); Profile.AbilityPoints = 5; });
		Game.Do("press MenuScene.OnPressAbility", "wait 1");
		// Five points: four upgrades take Strike from level 1 to 5 and leave 5 - 4 = 1 point. At
		// level 5 the popup offers no Upgrade.
		for (int i = 0; i < 4; i++) { Game.Tap("Strike"); Game.Tap("Upgrade"); }
		var top = Game.Tap("Strike");
		Assert.Contains("level: LEVEL 5 / 5", top);
		Assert.DoesNotContain("bodyText: Upgrade", top);
		Assert.Equal(1, Profile.AbilityPoints);
		Assert.Equal(5, Profile.Singleton.abilityManager.ActiveAbilityCollection["SP_STRIKE"].Level);
	}

	[Fact]
	public void AnEquippedAbilityIsOfferedInTheNextFight()
	{
		Tree("T1");
		Game.Tap("Cripple");
		Game.Tap("Learn");
		Game.Tap("Cripple");
		// Equip puts Cripple in the ability panel.
		Assert.Contains("abilityPanel/slot(Clone): Cripple", Game.Tap("Equip"));
		Game.Tap("Regenerate");
		// Only the panel lines are searched for Regenerate, because its name can still appear
		// elsewhere on the screen after it is unequipped.
		Assert.DoesNotContain("Regenerate", Game.Tap("Unequip").Split('\n').Where(l => l.Contains("abilityPanel")));
		Game.Tap("Back");
		// Back saves the bar in slot order, Strike then Cripple, each with its level.
		Assert.Equal("SP_STRIKE#LV#1#ABG#SP_CRIPPLE#LV#1", Saved("tAbilityGrid"));

		Game.Do("press MenuScene.OnPressPlay", "wait 3", "press StoryPopup.OnSkip");
		// After skipping the story, the loop waits up to 20 one-second steps for Sonny's turn.
		// Tapping the first active enemy then lists the equipped abilities.
		for (int i = 0; i < 20 && !Game.Do("look").Contains("Sonny's turn."); i++) Game.Do("wait 1");
		var grid = Game.Tap(CombatController.Singleton.enemyTeam.ActiveUnits[0].name);
		Assert.Contains("vAbilityGrid/slot/bodyText: Strike", grid);
		Assert.Contains("bodyText: Cripple", grid);
	}

	[Fact]
	public void TheBarKeepsEachAbilityWithItsLevelThroughASaveAndALoad()
	{
		Tree("T1");
		Game.Tap("Cripple");
		Game.Tap("Learn");
		Game.Tap("Cripple");
		Game.Tap("Equip");
		Game.Tap("Cripple");
		// Cripple is equipped and raised to level 2, and Strike is unequipped, leaving Regenerate
		// then Cripple on the bar.
		Game.Tap("Upgrade");
		Game.Tap("Strike");
		Game.Tap("Unequip");
		Game.Tap("Back");
		Assert.Equal("SP_REGENERATE#LV#1#ABG#SP_CRIPPLE#LV#2", Saved("tAbilityGrid"));

		// A new run that loads slot 1 from the title must restore the bar's order and Cripple's
		// level from the saved grid string.
		Game.Boot(null, true);
		Game.Do("press SplashScene.OnPress", "wait 1", "press SaveLoadPlate.OnPress", "wait 1");
		var bar = Profile.Singleton.abilityManager.ActiveAbilityCollection;
		Assert.Equal(new[] { "SP_REGENERATE", "SP_CRIPPLE" }, bar.idList);
		Assert.Equal(2, bar["SP_CRIPPLE"].Level);
		Assert.Contains("abilityPanel/slot(Clone): Cripple", Game.Do("press MenuScene.OnPressAbility", "wait 1", "look"));
	}

	[Fact]
	public void TheTreeButtonsSwitchBetweenLearntTrees()
	{
		Tree("T1#ABG#T6");
		// Loading the save reset the tree pool; the trees not yet learnt are the other four, once each.
		Assert.Equal(new[] { "T2", "T3", "T4", "T5" }, AbilityTreePool.Singleton.UnavailableTrees);
		// ChangeTree2 shows T6's Shadow Strain with its Shadow Bolt, and ChangeTree1 returns to
		// T1's Physical Strain.
		Assert.Contains("treeName: Shadow Strain", Game.Do("press AbilityTree.ChangeTree2", "wait 1"));
		Assert.Contains("label: Shadow Bolt", Game.Do("look"));
		Assert.Contains("treeName: Physical Strain", Game.Do("press AbilityTree.ChangeTree1", "wait 1"));
	}

	[Fact]
	public void TheAbilityStorePagesPastPageThreeWithoutRepeatingAPage()
	{
		Tree("T1");
		// The store's popup gives the same damage as the tree's.
		var damage = Regex.Match(Game.Tap("Cripple"), "Deal <b><color=#FFB561>[1-9][0-9]* damage").Value;
		Game.Do("key escape", "wait 1");
		Assert.Contains(damage, Game.Tap("Cripple", 1));
		Game.Do("key escape", "wait 1");
		// The pool lists the store's abilities in order. Three presses of buttonRight move from
		// page 1 to page 4.
		var pool = Profile.Singleton.abilityManager.AbilityPoolListCollection.list.Select(a => a.name);
		for (int i = 0; i < 3; i++) Game.Tap("buttonRight");
		var shown = Game.Do("look");
		Assert.Contains("pageNumber: Page 4", shown);
		// Each store label line's text after "label: " (seven characters) gives the names shown,
		// in order.
		var store = shown.Split('\n').Where(l => l.StartsWith("AbilityTree/abilityStore/Page Panel/")).Select(l => l.Substring(l.IndexOf("label: ") + 7));
		// The store's two page objects hold page 3 and page 4 (in view); page 4 is not page 2 again.
		Assert.Equal(pool.Skip(18).Take(18), store);
	}

	[Fact]
	public void TheAbilityStoreOpensWithAPoolSmallerThanAPage()
	{
		Game.Continue(Skills);
		// Cuts the pool to its first five entries, fewer than a page, before the ability screen
		// opens.
		Profile.Singleton.abilityManager.AbilityPoolListCollection.list.RemoveRange(5, Profile.Singleton.abilityManager.AbilityPoolListCollection.list.Count - 5);
		var store = Game.Do("press MenuScene.OnPressAbility", "wait 1");
		Assert.DoesNotContain("[error]", store);
		// The fifth slot (index 4) on page 0 must show Wound, the last of the five kept.
		Assert.Contains("Page0/AbilityStoreSlot(Clone)4/label: Wound", store);
	}

	[Fact]
	public void ARespecTakesGoldAndGivesThePointsBackKeepingStrikeAndRegenerate()
	{
		Tree("T1");
		Game.Tap("Cripple");
		Game.Tap("Learn");
		Game.Tap("Strike");
		Game.Tap("Upgrade");
		// Cripple is learnt and Strike upgraded to level 2, spending all three points; at level 4
		// the respec asks $1.
		Assert.Contains("Pay $1 to reset all skill points?", Game.Do("press AbilityTree.ResetAbilityTree", "wait 1"));
		var reset = Game.Tap("YES") + Game.Do("look");
		// 500 - 1 = 499 gold, and both spent points come back, making 3.
		Assert.Contains("CASH: $499", reset);
		Assert.Contains("SKILL POINTS : 3", reset);
		// The respec keeps T1's positions 1 and 3 and the bar of Strike and Regenerate, with
		// Strike back at level 1.
		Assert.Equal(new[] { 1, 3 }, Profile.Singleton.abilityManager.activeTreeDic["T1"]);
		Assert.Equal(new[] { "SP_STRIKE", "SP_REGENERATE" }, Profile.Singleton.abilityManager.ActiveAbilityCollection.idList);
		Assert.Equal(1, Profile.Singleton.abilityManager.ActiveAbilityCollection["SP_STRIKE"].Level);
		Game.Tap("Back");
		// The gold and tree are saved only once Back is tapped.
		Assert.Equal(499, PlayerPrefs.GetInt("SN1_tGold"));
		Assert.StartsWith("T1#AT1#1#LV#1#AT2#3#LV#1#ABM#", Saved("tAbilityTree"));
	}

	[Fact]
	public void ARespecCostsHalfALevelsGoldAfterLevelFiveAndIsRefusedWithoutGoldOrAnythingToReset()
	{
		Tree("T1");
		// With nothing learnt beyond Skills' tree, the respec is refused before any price is
		// asked.
		Assert.Contains("You don't have any abilities to Respec.", Game.Do("press AbilityTree.ResetAbilityTree", "wait 1"));

		Game.Continue(p => { Skills(p); Profile.PlayerUnitProfile.level = 8; Profile.AbilityPoints = 1; p.Gold = 0; });
		// From level 8 the price is half of Formula.GoldValue(8), rounded by Mathf.RoundToInt.
		// With 0 gold the respec is refused and the single point stays.
		var price = Mathf.RoundToInt(Formula.GoldValue(8) * 0.5f);
		Assert.Contains("respecButton/bodyText: RESPEC: $" + price, Game.Do("press MenuScene.OnPressAbility", "wait 1"));
		Assert.Contains("You need $" + price + " to use this option.", Game.Do("press AbilityTree.ResetAbilityTree", "wait 1"));
		Assert.Equal(1, Profile.AbilityPoints);
	}

	[Fact]
	public void LeavingTheTreeGoesToTheMapAndSonnyTakesTheLookOfHisHighestTree()
	{
		Tree("T1#ABG#T6");
		Game.Do("press AbilityTree.ChangeTree2", "wait 1");
		Game.Tap("Shadow Bolt");
		Game.Tap("Learn");
		Game.Tap("Shadow Bolt");
		Game.Tap("Upgrade");
		Game.Tap("Shadow Bolt");
		// Learning Shadow Bolt and upgrading it twice spends all three points on T6, and escape
		// then leads to the map with Sonny's icon set to Sonny6.
		Game.Tap("Upgrade");
		Assert.Contains("scene: Map", Game.Do("key escape", "wait 1"));
		Assert.Equal("Sonny6", KJSingleton<UnitPool>.Singleton.unitList[0].icon);
		Game.Do("press MenuScene.OnPressAbility", "wait 1");
		// The icon is overwritten before Back, so the assert shows Back sets it again rather than
		// leaving the old value.
		KJSingleton<UnitPool>.Singleton.unitList[0].icon = "UnitSonny2";
		Assert.Contains("scene: Map", Game.Tap("Back"));
		Assert.Equal("Sonny6", KJSingleton<UnitPool>.Singleton.unitList[0].icon);
	}

	[Fact]
	public void ChoosingANewClassAddsItsTreeAndOpensTheNextZone()
	{
		// The last fight of zone 1 won, as the combat leaves it for Victory; Victory's tap plays the fight's end story, which asks for a class.
		Game.Continue(p => p.fightId = p.fightMaxId = 4);
		// wonFight is set and the scene faded to Victory directly, as the combat would leave them
		// after fight 4.
		Profile.Global.wonFight = true;
		KJCore.Singleton.FadeToScene("Victory");
		Game.Do("wait 1", "press VictoryScene.OnTap", "wait 1", "press VictoryScene.OnTap", "wait 2");
		Assert.Contains("classTextLabel: FIRE STRAIN", Game.Do("press StoryPopup.OnSkip", "wait 1", "look"));
		// Classes cycle: next from Fire gives Nature, and two steps back give Shadow.
		Assert.Contains("NATURE STRAIN", Game.Do("press ClassHolder.OnNext", "wait 1"));
		Assert.Contains("SHADOW STRAIN", Game.Do("press ClassHolder.OnPrevious", "wait 1", "press ClassHolder.OnPrevious", "wait 1"));
		var info = Game.Do("press ClassHolder.OnPress", "wait 1", "look");
		Assert.Contains("scene: TreeInformation", info);
		Assert.Contains("treeName: Shadow Strain", info);
		// Confirming the Shadow tree adds T6 after T1 and flags a new zone, while zoneMaxId is
		// still 1 at this point.
		Assert.Contains("scene: World", Game.Do("press AbilityTreePreview.OnPress 0", "wait 1", "look"));
		Assert.Equal(new[] { "T1", "T6" }, Profile.Singleton.SkillTree);
		Assert.True(Profile.Singleton.unlockNewZone);
		Assert.Equal(1, Profile.Singleton.zoneMaxId);
	}

	[Fact]
	public void AClassAlreadyLearntIsRefused()
	{
		Game.Continue(p => { p.zoneId = p.zoneMaxId = 1; p.DecodeSkillTree("T1#ABG#T2"); });
		// T2 is already learnt, and story Z1_D is deployed by hand to reach the class choice.
		// Pressing the class then keeps TreeSelect open with the refusal.
		StoryPopup.Deploy("Z1_D");
		Game.Do("wait 1", "press StoryPopup.OnSkip", "wait 1");
		var refused = Game.Do("press ClassHolder.OnPress", "wait 1", "look");
		Assert.Contains("scene: TreeSelect", refused);
		Assert.Contains("This class has already been learnt.", refused);
	}
}
