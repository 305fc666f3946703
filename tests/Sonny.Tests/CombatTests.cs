/*
 * Plays fights through the Game command harness and checks both the screens and what slot one
 * saves in PlayerPrefs. It also tests the rules underneath by calling units, buffs, abilities, the
 * XP formulas, loot tables and the camera directly. Play continues a saved profile to the map and
 * starts its fight, and Tutored marks tutorial chains done in that setup. Fight and SkipUntil then
 * step the fight one command at a time until the scene changes or a text appears. The tests read
 * the fight through static singletons such as CombatController.Singleton and Profile.Singleton,
 * and each starts from Game.Boot or Game.Continue.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Sonny;
using UnityEngine;
using Xunit;

public class CombatTests
{
	// Plays on until the fight is over: skips its story, and on Sonny's turn taps the first enemy and the given ability (else the first),
	// or himself and Regenerate when his HP is below half.
	static string Fight(string ability = null, int turns = 150)
	{
		var log = "";
		// Names of Sonny's team, taken once before the loop, let the target search skip allies.
		var party = Profile.Singleton.unitManager.ActiveUnits.Select(u => u.unitData.name).ToArray();
		for (int k = 0; k < turns; k++)
		{
			var look = Game.Do("look").Split('\n');
			// The first look line is the scene; any other scene ends the fight and closes the log,
			// so tests can assert EndsWith on e.g. "scene: Victory".
			if (look[0] != "scene: Combat" && look[0] != "scene: Story") return log + look[0];
			// A story popup is skipped before anything else.
			var line = look.FirstOrDefault(l => l.Contains(". StoryPopup.OnSkip"));
			var sonny = CombatController.Singleton.playerUnit;
			if (line == null && look[0] == "scene: Combat" && CombatController.Singleton.IsPlayerTurn)
			{
				// Heals only when HP is under half and Regenerate is currently eligible.
				bool heal = sonny.HP.Percent < 0.5f && sonny.abilityGrid.EligableAbilities.Exists(a => a.name == "Regenerate");
				// An ability button on screen is pressed first; with no ability given, the search
				// text is just ". ", which every entry contains, so the first grid ability is
				// taken.
				line = look.FirstOrDefault(l => l.Contains("[Combat/vAbilityGrid/") && l.Contains(". " + (heal ? "Regenerate" : ability ?? "")))
					?? look.FirstOrDefault(l => Regex.IsMatch(l, @"^\d+\. [^.]+ \[Combat/unitParent/") && (heal ? l.Contains(". Sonny [") : !party.Any(n => l.Contains(". " + n + " ["))));
			}
			// With no ability shown, the fallback matched a unit line (a dotless name under
			// Combat/unitParent): Sonny when healing, else the first non-party unit; nothing found
			// means waiting a second.
			log += Game.Do(line == null ? "wait 1" : "press " + line.Substring(0, line.IndexOf('.')), "wait 0.5");
		}
		// The step limit ran out; this suffix makes EndsWith asserts on a scene fail.
		return log + "still fighting";
	}

	// Skips Sonny's turns (and the story) until the screen shows the text.
	static string SkipUntil(string text)
	{
		var log = "";
		for (int k = 0; k < 100 && !log.Contains(text); k++)
			log += Game.Do(Game.Do("look").Contains("StoryPopup.OnSkip") ? "press StoryPopup.OnSkip" : CombatController.Singleton.IsPlayerTurn ? "press CombatScene.OnTapSkip" : "wait 1", "look");
		return log;
	}

	// A profile saved in slot 1 (zone 0, fight 0 unless the setup says otherwise), continued to the map, then Play and its story skipped.
	static string Play(Action<Profile> setup)
	{
		Game.Continue(setup);
		var screen = Game.Do("press MenuScene.OnPressPlay", "wait 2");
		// At most five story pages are skipped before the fight.
		for (int k = 0; k < 5 && Game.Do("look").StartsWith("scene: Story"); k++)
			screen += Game.Do("press StoryPopup.OnSkip", "wait 2");
		return screen;
	}

	static void Tutored(Profile p)
	{
		foreach (var chain in new[] { "Combat", "Heal", "Evolve" })
			p.tutorialManager.CompleteTutorial(chain);
	}

	static int Saved(string key) { return PlayerPrefs.GetInt("SN1_" + key); }

	static CombatController Combat { get { return CombatController.Singleton; } }

	[Fact]
	public void TheFirstFightIsPlayedTurnByTurnWaveByWaveAndVictoryPaysXpAndGold()
	{
		Game.Boot();
		// From a fresh boot the splash and the comic lead straight into the first fight.
		var log = Game.Do("press SplashScene.OnPress", "wait 1", "press ComicScene.OnSkip", "wait 2") + Fight();
		Assert.EndsWith("scene: Victory", log);
		Assert.Contains("dialogueField: Here comes one! Hit it before it hits you.", log);
		Assert.Contains("Tutorial: Tap an enemy, then choose an ability to attack it.", log);
		Assert.Contains("textField: Sonny uses Strike on Walker.", log);
		Assert.Contains("NumberPopper(Clone)/textField: 32", log);
		Assert.Contains("textField: Walker uses Attack on Sonny.", log);
		Assert.Contains("wavePanel/label: WAVE 2", log);
		Assert.Contains("dialogueField: That's the last of them. For now.", log);

		var victory = Game.Do("look");
		Assert.Contains("Victory/titleText: VICTORY", victory);
		Assert.Contains("Victory/goldText: + $12", victory);
		Assert.Contains("statusText: + 244 XP", victory);
		Assert.Contains("scene: Map", Game.Do("press VictoryScene.OnTap", "wait 1"));
		// Fight max 1 opens fight 1 of zone 0 while zone max stays 0.
		Assert.Equal(new[] { 112, 0, 1 }, new[] { Saved("tGold"), Saved("tZoneMax"), Saved("tFightMax") });
		// The unit string holds level 1 and 244 XP: 244 is below the 247 that level 1 needs, as
		// the XP test shows, so no level up.
		Assert.StartsWith("S1#UP#True#UP#True#UP#1#UP#244#", PlayerPrefs.GetString("SN1_tUnitManager"));
		Assert.Contains("Combat*T*True", PlayerPrefs.GetString("SN1_tTutorial"));
	}

	[Fact]
	public void ABossFightClearsTheZoneDropsItsLootAndPlaysItsEndStory()
	{
		// Level 6 and up to 400 steps are given to win fight 4 of zone 0.
		Play(p => { p.fightId = p.fightMaxId = 4; Profile.PlayerUnitProfile.level = 6; });
		Assert.Contains("music: Music/CloseCombat", Game.Do("look"));
		// A win goes to AdsRewarded first; Skip then leads to the victory screen.
		Assert.EndsWith("scene: AdsRewarded", Fight(null, 400));

		var victory = Game.Do("press AdsRewardedScene.Skip", "wait 1", "look");
		Assert.Contains("Victory/goldText: + $24", victory);
		Assert.Contains("ItemPopup(Clone)/headerField: ZPCI Rifle", victory);
		Assert.Contains("Victory/holderTransform/AchievementPlate(Clone)/title: Patient Zero Unlocked", victory);
		var p = Profile.Singleton;
		var loot = p.itemManager.Inventory.itemList.Single();
		Assert.True(loot.UDID == "B1" && loot.isNew);
		// Clearing the zone moves both current and max to zone 1, fight 0.
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { p.zoneId, p.fightId, p.zoneMaxId, p.fightMaxId });
		Assert.Same(KJSingleton<ZonePool>.Singleton.zoneList[0], p.globalManager.zoneComic);

		// The first tap closes the loot popup; the second opens the zone's end story.
		Assert.DoesNotContain("ItemPopup", Game.Do("press VictoryScene.OnTap", "wait 1", "look"));
		var story = Game.Do("press VictoryScene.OnTap", "wait 2");
		Assert.Contains("scene: Story", story);
		Assert.Contains("The lifeboats, Sonny! Go, I'll hold them off!", story);
	}

	[Fact]
	public void ALostFightAdvancesNothingAndRaisesTheLosingStreak()
	{
		Play(p => { p.zoneId = p.zoneMaxId = 3; p.losingStreak = 2; });
		Assert.Contains("REVIVE", SkipUntil("REVIVE"));
		// The revive offer comes at defeat; NO declines it.
		var defeat = Game.Tap("NO") + Game.Do("wait 1", "look");
		Assert.Contains("Victory/titleText: DEFEAT", defeat);
		Assert.DoesNotContain("goldText", defeat);
		Assert.Contains("scene: Map", Game.Do("press VictoryScene.OnTap", "wait 1"));
		// The losing streak goes from 2 to 3, zone max stays 3 and fight max 0, and gold stays 100
		// as defeat shows no gold.
		Assert.Equal(new[] { 3, 3, 0, 100 }, new[] { Saved("tLosingStreak"), Saved("tZoneMax"), Saved("tFightMax"), Saved("tGold") });
	}

	[Fact]
	public void WatchingAnAdRevivesTheTeamAtFullStrengthOncePerBattle()
	{
		Play(p => p.zoneId = p.zoneMaxId = 3);
		SkipUntil("REVIVE");
		Game.Tap("YES");
		// YES revives Sonny at full HP and uses up reviveAvailable, so the later defeat offers no
		// revive.
		Assert.True(Combat.playerUnit.isAlive && Combat.playerUnit.HP.Percent == 1 && !Profile.Singleton.globalManager.reviveAvailable);
		var log = SkipUntil("scene: Victory");
		Assert.DoesNotContain("REVIVE", log);
		Assert.Contains("Victory/titleText: DEFEAT", log);
	}

	[Fact]
	public void SkipPassesTheTurnAndTheMenusExitLeavesTheFightAsALoss()
	{
		Play(p => { p.zoneId = p.zoneMaxId = 1; Profile.PlayerUnitProfile.level = 5; Tutored(p); });
		SkipUntil("Sonny's turn.");
		Assert.Contains("SKIP", Game.Do("look"));
		var skip = Game.Do("press CombatScene.OnTapSkip", "wait 3");
		// Skipping passes to an enemy, whose attack on Sonny shows within three seconds.
		Assert.Matches(@"textField: [^\n]+ uses [^\n]+ on Sonny\.", skip);

		Assert.Contains("RESUME", Game.Do("key escape"));
		Game.Tap("RESUME");
		Assert.DoesNotContain("MenuPopup", Game.Do("look"));
		Game.Do("press CombatScene.OnTapManu", "wait 1");
		Assert.Contains("Victory/titleText: DEFEAT", Game.Tap("EXIT"));
		// EXIT counts as a defeat: maxima unchanged and the losing streak at 1.
		Assert.Equal(new[] { 1, 0, 1 }, new[] { Profile.Singleton.zoneMaxId, Profile.Singleton.fightMaxId, Profile.Singleton.losingStreak });
	}

	[Fact]
	public void TheUnitPanelShowsAUnitItsStatsAbilitiesAndBuffs()
	{
		Play(p => { p.fightId = p.fightMaxId = 1; p.tutorialManager.CompleteTutorial("Combat"); p.unitManager.UnlockUnit("S2"); });
		// Waits up to 20 seconds for Sonny's first turn.
		for (int k = 0; k < 20 && !Combat.IsPlayerTurn; k++) Game.Do("wait 1");
		Game.Do("press StoryPopup.OnSkip", "wait 1");
		Game.Tap("Sonny");
		Game.Tap("Regenerate"); // zone 0 has no SKIP
		SkipUntil("You are poisoned! Tap Sonny");
		for (int k = 0; k < 20 && !Combat.IsPlayerTurn; k++) Game.Do("wait 1");
		// Tapping Sonny during the poison prompt opens his unit panel and clears the prompt.
		var panel = Game.Tap("Sonny");
		Assert.Contains("unitPanel/headText: SONNY", panel);
		// The panel shows HP rounded to a whole number.
		Assert.Contains("unitPanel/hpPanel/valueText: " + Mathf.RoundToInt(Combat.playerUnit.HP.Value), panel);
		Assert.DoesNotContain("You are poisoned!", Game.Do("look"));

		var buff = Game.Tap("PanelBuff.OnTap");
		Assert.Contains("BuffPopUp(Clone)/headerField: VENOM", buff);
		Assert.Contains("BuffPopUp(Clone)/bodyField: Take ", buff);
		Game.Tap("OK");
		Game.Do("press CombatScene.OnStageButtonPress", "wait 1");
		Game.Tap("Veradux"); // the info button is an ally's
		Assert.Contains("UnitAbilityPopup(Clone)/abilityBoxes1/abilityName: Heal", Game.Tap("infoBtutton"));
		Game.Do("key escape");
		Assert.Contains("elementPanel/panelLabel: POWER BONUS", Game.Tap("Power"));
	}

	[Fact]
	public void AFullEvolveBarEvolvesAnAbilityForTheFight()
	{
		Play(p => { p.zoneId = p.zoneMaxId = 3; Profile.PlayerUnitProfile.level = 25; });
		var log = "";
		// One Fight step at a time until it is Sonny's turn with an evolve bar of at least 100.
		for (int k = 0; k < 100 && !(Combat.IsPlayerTurn && Combat.playerUnit.EvolvePoints.Value >= 100); k++) log += Fight(null, 1);
		Assert.Contains("Sonny's turn. Ready to evolve!", log + Game.Do("look"));
		Game.Tap(Combat.enemyTeam.ActiveUnits[0].name);
		var popup = Game.Tap("Strike");
		Assert.Contains("AbilityPopup(Clone)/buttonProxy1/linkedButton/bodyText: Evolve", popup);
		// Three plates are offered; the asserts expect plate1's evolution to be the one the second
		// Evolve tap applies.
		var plates = Game.Tap("Evolve");
		Assert.Equal(3, Regex.Matches(plates, "EvolvePopup\\(Clone\\)/plate\\d/nameLabel").Count);
		string evolution = Regex.Match(plates, "plate1/nameLabel: ([^\n]+)").Groups[1].Value;

		Assert.Contains("textField: Evolve complete! Strike is evolved with " + evolution + ".", Game.Tap("Evolve"));
		var strike = Combat.playerUnit.abilityGrid.abilityList.First(a => a.UDID == "SP_STRIKE");
		Assert.Equal(evolution, strike.evolution.name);
		// Evolving spends the whole bar.
		Assert.Equal(0, Combat.playerUnit.EvolvePoints.Value);
	}

	[Fact]
	public void TrainingPlaysARandomTrainingFightOfTheZoneAndSpendsTheStar()
	{
		Game.Continue(p => { p.zoneId = p.zoneMaxId = 1; Profile.PlayerUnitProfile.level = 8; Tutored(p); });
		Game.Do("press MenuScene.OnPressFarm", "wait 1");
		Assert.Contains("scene: Combat", Game.Tap("TRAIN"));
		var p = Profile.Singleton;
		// TRAIN spends the star, leaving 0, and marks training learnt.
		Assert.True(p.globalManager.isTraining && p.hasLearntTraining && p.Star == 0);
		Assert.Contains(p.Fight, p.Zone.trainList);
		// procChance 1 makes the table drop, so the single item's level can be checked against the
		// fight's.
		p.Fight.lootTable.procChance = 1;

		Assert.EndsWith("scene: AdsRewarded", Fight());
		Assert.Contains("VICTORY", Game.Do("press AdsRewardedScene.Skip", "wait 1", "press VictoryScene.OnTap", "wait 1", "press VictoryScene.OnTap", "wait 1"));
		Assert.Equal(p.Fight.Level, Profile.Inventory.itemList.Single().level);
		// A training win leaves zone and fight maxima where they were.
		Assert.Equal(new[] { 1, 0 }, new[] { Saved("tZoneMax"), Saved("tFightMax") });
		Assert.True(Saved("tGold") > 100);

		// With current zone 0, the training button reports LOCKED.
		Game.Continue(q => { q.zoneMaxId = 1; q.zoneId = 0; });
		Game.Do("press MenuScene.OnPressFarm", "wait 1");
		Assert.Contains("headerField: LOCKED", Game.Tap("TRAIN"));
	}

	[Fact]
	public void AStoryLineOverTheFightEndsIt()
	{
		// Fight 7 of zone 1 has a story line that ends it as a win.
		Play(p => { p.zoneId = p.zoneMaxId = 1; p.fightId = p.fightMaxId = 7; Profile.PlayerUnitProfile.level = 5; Tutored(p); });
		var story = SkipUntil("StoryPopup.OnSkip");
		Assert.Contains("characterField: Cpt. Vendara", story);
		Assert.Contains("dialogueField: You are stronger than the reports say. We will meet again.", Game.Do("wait 2"));
		Assert.Contains("scene: AdsRewarded", Game.Do("press StoryPopup.OnSkip", "wait 1"));
		Assert.True(Profile.Singleton.globalManager.wonFight);
	}

	[Fact]
	public void AnAdBonusGivesVictoryAFifthMoreXp()
	{
		Play(p => { p.fightId = p.fightMaxId = 2; Profile.PlayerUnitProfile.level = 3; Tutored(p); });
		Assert.EndsWith("scene: AdsRewarded", Fight());
		var p = Profile.Singleton;
		// The expected XP uses the fight's total XP times 1.2, a fifth more.
		var xp = p.unitManager.XPGainFor(0, p.Fight.TotalXP * 1.2f, p.Fight.Level);
		// The ads' own object, which the code makes, carries no button.
		Assert.Contains("no handler AdmobManager.ShowInterstitial on screen", Game.Do("press AdmobManager.ShowInterstitial"));
		var victory = Game.Do("press AdsRewardedScene.OnTapXpBonus", "wait 3", "look");
		Assert.Contains("scene: Victory", victory);
		Assert.Contains("statusText: + " + xp + " XP", victory);
		// xpBonusFactor reads 1 once victory has shown the boosted XP.
		Assert.Equal(1f, p.globalManager.xpBonusFactor);
	}

	[Fact]
	public void EnoughXpRaisesTheLevelAndGivesAnAbilityPointShownOnTheMap()
	{
		// 240 XP plus fight 1's reward passes the 247 that level 1 needs, giving level 2 and one
		// ability point.
		Play(p => { p.fightId = p.fightMaxId = 1; Profile.PlayerUnitProfile.xp = 240; Tutored(p); });
		Assert.EndsWith("scene: Victory", Fight());
		Assert.Contains("statusText: LEVEL UP!", Game.Do("wait 2", "look"));
		Assert.Contains("skillNotif: 1", Game.Do("press VictoryScene.OnTap", "wait 1"));
		Assert.Equal(new[] { 2, 1 }, new[] { Saved("tLevel"), Saved("tAbilityPoints") });
	}

	[Fact]
	public void AGapInTheAbilityBarKeepsEachAbilityAndItsLevelInTheFightAndTheSave()
	{
		Game.Boot();
		var bar = Profile.Singleton.abilityManager;
		// NullAbility leaves slot 1 empty ahead of Regenerate in slot 3.
		bar.AddToActive(Ability.NullAbility, 1);
		bar.AddToActive("SP_REGENERATE", 3);
		bar.ActiveAbilityCollection[3].Level = 2;
		Game.Do("press SplashScene.OnPress", "wait 1", "press ComicScene.OnSkip", "wait 2", "press StoryPopup.OnSkip", "wait 2");
		// Regenerate keeps its level 2 in the fight despite the gap.
		Assert.Equal(2, Combat.playerUnit.abilityGrid.abilityList.Single(a => a.UDID == "SP_REGENERATE").Level);
		Game.Do("press StoryPopup.OnSkip", "wait 1", "press CombatScene.OnTapManu", "wait 1");
		Game.Tap("EXIT");
		Game.Do("press VictoryScene.OnTap", "wait 1");
		// The saved bar lists only Strike and Regenerate with their levels; the empty slot is left
		// out.
		Assert.Equal("SP_STRIKE#LV#1#ABG#SP_REGENERATE#LV#2", PlayerPrefs.GetString("SN1_tAbilityGrid"));
	}

	// The rules under the fights

	[Fact]
	public void DamageFallsWithElementDefenseRisesWithABuffAndHealingFallsWithACurse()
	{
		Play(p => { p.fightId = p.fightMaxId = 1; Tutored(p); });
		var zombie = Combat.enemyTeam.unitList[0];
		// ModifyHP's result for the same input of 10 is compared across elements and buffs.
		float plain = zombie.ModifyHP(10, Element.Fire);
		zombie.elementDict[Element.Fire].defense = 1;
		float resisted = zombie.ModifyHP(10, Element.Fire);
		Assert.True(resisted < plain);
		Assert.Equal(plain, zombie.ModifyHP(10, Element.Frost));
		zombie.ApplyBuff(new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict["AMPIFY"], null, Element.Fire, 1));
		// AMPIFY multiplies the resisted damage by 1.5.
		Assert.Equal(resisted * 1.5f, zombie.ModifyHP(10, Element.Fire), 3);

		// A negative amount heals; CURSED then cuts a heal of 10 to 3.
		Assert.Equal(-10f, zombie.ModifyHP(-10, Element.Nature));
		zombie.ApplyBuff(new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict["CURSED"], null, Element.Shadow, 1));
		Assert.Equal(-3f, zombie.ModifyHP(-10, Element.Nature), 3);

		var sonny = Combat.playerUnit;
		float power = sonny.PowerForElement(Element.Fire);
		sonny.elementDict[Element.Fire].power += 0.5f;
		// Adding 0.5 to Fire power makes PowerForElement 1.5 times what it was.
		Assert.Equal(power * 1.5f, sonny.PowerForElement(Element.Fire), 3);
	}

	[Fact]
	public void ABuffRefreshesInsteadOfStackingAndWearsOffWithItsDurationOrCharges()
	{
		Play(p => { p.fightId = p.fightMaxId = 1; Tutored(p); });
		var sonny = Combat.playerUnit;
		var zombie = Combat.enemyTeam.unitList[0];
		float speed = sonny.Speed.Final;
		var slow = KJSingleton<BuffPool>.Singleton.buffDataDict["SLOW"];
		sonny.ApplyBuff(new Buff(slow, zombie, Element.Frost, 1));
		sonny.buffGrid.ReduceDuration();
		// Reapplying SLOW after one tick refreshes it: still one buff, and speed is 0.65 of the
		// start, not compounded.
		sonny.ApplyBuff(new Buff(slow, zombie, Element.Frost, 1));
		Assert.Single(sonny.buffGrid.buffList);
		Assert.Equal(speed * 0.65f, sonny.Speed.Final, 3);
		sonny.buffGrid.ReduceDuration();
		Assert.Single(sonny.buffGrid.buffList);
		sonny.buffGrid.ReduceDuration();
		// After the refresh it lasts exactly two more ReduceDuration calls, then speed is back.
		Assert.Empty(sonny.buffGrid.buffList);
		Assert.Equal(speed, sonny.Speed.Final, 3);

		sonny.ApplyBuff(new Buff(slow, sonny, Element.Frost, 1));
		sonny.buffGrid.ReduceDuration();
		sonny.buffGrid.ReduceDuration();
		// With Sonny himself as caster, two reductions leave the buff in place, unlike the
		// zombie's above.
		Assert.Single(sonny.buffGrid.buffList);

		float hp = sonny.HP.Value;
		sonny.ApplyBuff(new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict["MINIPOISON"], zombie, Element.Nature, 1));
		for (int i = 0; i < 5; i++)
			sonny.buffGrid.ExecuteMechanic(BuffCondition.Type.OnTurnEnd, sonny, Element.None, 0);
		Assert.True(sonny.HP.Value < hp);
		Assert.DoesNotContain(sonny.buffGrid.buffList, b => b.UDID == "MINIPOISON");
	}

	[Fact]
	public void AKillWithAStrikeOfTwoMechanicsFiresTheKillersBuffOnce()
	{
		// Blood Sabre's Lifesteal is Strike's second mechanic; the zombie as the buff's caster keeps one heal below Sonny's max HP.
		Play(p => { p.fightId = p.fightMaxId = 1; Tutored(p); p.unitManager.Player.equipment[0] = ItemPool.CopyFrom("B2"); });
		var sonny = Combat.playerUnit;
		var strike = sonny.abilityGrid.abilityList.First(a => a.UDID == "SP_STRIKE");
		Assert.Equal(2, strike.AllMechanics.Count);
		var zombie = Combat.enemyTeam.unitList[0];
		sonny.ApplyBuff(new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict["PHOENIXSOUL"], zombie, Element.Fire, 1));
		sonny.HP.Value = 1;
		// Firing PHOENIXSOUL's OnKill once by hand measures one heal from 1 HP.
		sonny.buffGrid.ExecuteMechanic(BuffCondition.Type.OnKill, null, Element.Physical, 0);
		float heal = sonny.HP.Value - 1;
		sonny.HP.Value = 1;
		zombie.HP.Value = 1;
		strike.hit.Flat = 1;
		// Calibrate on the target comes before Execute; a hit of 1 kills the zombie at 1 HP.
		strike.Calibrate(zombie);
		strike.Execute(zombie);
		Assert.False(zombie.isAlive);
		// HP ends at 1 plus one heal, so a kill by a strike with two mechanics fired the buff
		// once.
		Assert.Equal(1 + heal, sonny.HP.Value, 3);
	}

	[Fact]
	public void HeatShiftAndPrismBeamActAfterTheirCast()
	{
		Game.Boot();
		var pool = KJSingleton<AbilityPool>.Singleton.abilityDic;
		Assert.Equal(AbilityReaction.Phase.PostExecute, pool["ZPCI_PYROFORM"].mechanic.reaction.phase);
		Assert.Equal(AbilityReaction.Phase.PostExecute, pool["ZPCI_DIAMONSTRIKE"].mechanic.reaction.phase);
	}

	[Fact]
	public void ABuffGainedDuringAHitFlashGlowsInItsColour()
	{
		Play(p => { p.fightId = p.fightMaxId = 1; Tutored(p); });
		SkipUntil("Sonny's turn.");
		var sonny = Combat.playerUnit;
		// The hit flash starts first, so the poison buff lands while it plays.
		sonny.vUnit.TakeHit();
		sonny.ApplyBuff(new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict["MINIPOISON"], Combat.enemyTeam.unitList[0], Element.Nature, 1));
		Game.Do("wait 1");
		Assert.Equal(0f, sonny.vUnit.Color.r); // between black and the poison's green, not the hit's orange
	}

	[Fact]
	public void TheAiPrefersTheWeakerTargetAndFasterUnitsTakeTheirTurnFirst()
	{
		Play(p => { p.zoneId = p.zoneMaxId = 1; p.unitManager.UnlockUnit("S2"); Tutored(p); });
		var enemy = Combat.enemyTeam.unitList[0];
		var attack = enemy.abilityGrid.abilityList.First(a => a.targetType == AbilityData.Target.Enemy);
		var sonny = Combat.playerUnit;
		var veradux = Combat.playerTeam.unitList.First(u => u != sonny);
		// At 20% HP, attacking Sonny must score higher than attacking the healthy ally.
		sonny.HP.Value = sonny.HP.MaxValue * 0.2f;
		var weak = new AIMove(enemy, sonny, attack);
		var strong = new AIMove(enemy, veradux, attack);
		weak.Evaluate();
		strong.Evaluate();
		Assert.True(weak.Score > strong.Score);
		// The enemy's attack cannot target a unit of its own team.
		Assert.False(attack.CanBeUsedOn(Combat.enemyTeam.unitList.Last()));

		// Focus 0 for every unit so the race below starts level.
		foreach (var u in Team.AllUnits) u.SetFocus(0);
		enemy.Speed.Flat = 2 * sonny.Speed.Final - enemy.Speed.Core;
		Combat.SetSpeed();
		bool sonnyReady = false, enemyReady = false;
		// With the enemy's Flat speed set against twice Sonny's Final, the enemy must be ready in
		// a step where Sonny is not.
		for (int k = 0; k < 1000 && !sonnyReady && !enemyReady; k++) { sonnyReady = sonny.StepSpeed(0.01f); enemyReady = enemy.StepSpeed(0.01f); }
		Assert.True(enemyReady && !sonnyReady);
	}

	[Fact]
	public void XpCarriesOverLevelsAndCountsTheFightsLevelAgainstTheUnits()
	{
		Game.Boot();
		var sonny = Profile.PlayerUnitProfile;
		// Level 1 needs 247 XP; level 12 needs the base formula rounded.
		Assert.Equal(new[] { 247f, Mathf.Round(Formula.BaseMaxXPForLevel(12)) }, new[] { Formula.ActualMaxXPForLevel(1), Formula.ActualMaxXPForLevel(12) });
		sonny.GainXP(247);
		Assert.Equal(2, sonny.level);
		// Level 2's need plus 10 takes Sonny to level 3 with 10 XP left, and the two levels gained
		// give two ability points.
		sonny.GainXP(Formula.ActualMaxXPForLevel(2) + 10);
		Assert.Equal(new[] { 3, 2 }, new[] { sonny.level, Profile.AbilityPoints });
		Assert.Equal(10f, sonny.xp, 3);

		var manager = Profile.Singleton.unitManager;
		// Fight level against Sonny's level 3: 10 gives 1.5 times, 3 gives the base, 1 gives 0.7
		// times, and -10 gives nothing.
		Assert.Equal(150f, manager.XPGainFor(sonny, 100, 10));
		Assert.Equal(100f, manager.XPGainFor(sonny, 100, 3));
		Assert.Equal(70f, manager.XPGainFor(sonny, 100, 1));
		Assert.Equal(0f, manager.XPGainFor(sonny, 100, -10));
	}

	[Fact]
	public void LootDropsAsOftenAsItsTableSays()
	{
		Game.Boot();
		var p = Profile.Singleton;
		p.fightId = 0;
		// Fight 0 of zone 0 drops nothing; fight 4 drops B1.
		Assert.Null(LootTable.GetItem());
		p.fightId = 4;
		Assert.Equal("B1", LootTable.GetItem().UDID);
		// Each entry drops by its own chance: one that never drops is never picked.
		p.Fight.lootTable.Add("B2", 0);
		Assert.All(Enumerable.Range(0, 50), i => Assert.Equal("B1", LootTable.GetItem().UDID));
		p.zoneId = 1;
		p.fightId = 0;
		int drops = Enumerable.Range(0, 1000).Count(i => LootTable.GetItem() != null);
		// Zone 1 fight 0 drops in 200 to 300 of 1000 draws.
		Assert.InRange(drops, 200, 300);
		Assert.All(p.Fight.lootTable.lootTableCollection, l => Assert.StartsWith("Z1_ID", l.UIDItem));
	}

	[Fact]
	public void SetCameraToPutsTheCameraThereAtOnce()
	{
		Game.Boot();
		KJCamera.SetCameraTo(new Vector3(300, 200, 0));
		Game.Do("wait 0.5");
		// Assert.Equal compares with Equals, which here is exact per component, so SetCameraTo
		// must land exactly.
		Assert.Equal(new Vector3(300, 200, 0), KJCamera.Singleton.finalPosition);
	}

	[Fact]
	public void MovingTheCameraLetsARunningPunchFinish()
	{
		Game.Boot();
		KJCamera.Punch(20f, 0.3f);
		Game.Do("wait 0.1");
		KJCamera.MoveCameraTo(Vector2.zero);
		Game.Do("wait 1");
		// The camera is moved mid-punch; a second later finalPosition.z must still equal the
		// punch's 20.
		Assert.Equal(20f, KJCamera.Singleton.finalPosition.z, 3);
	}
}
