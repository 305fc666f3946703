/*
 * Tests achievements and the rate-me popup by driving the game with Game.Do command strings such
 * as press, wait, look and key escape. Each test then checks the returned screen text, the data in
 * AchievementManager.Singleton.sonnyAchievementController, and strings saved in PlayerPrefs under
 * slot-prefixed keys (SN1_ for slot one, SN2_ for slot two). Continue prepares a saved profile and
 * enters the game, Tap presses an on-screen entry found by its label, and Cast feeds abilities to
 * the manager without a fight. Game.Boot(null, true) restarts mid-test, so what survives it is
 * what the save restores.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests
{
	// Presses the n-th entry of the screen with this label (the last if n < 0), after the popups have settled.
	static string Tap(string label, int n = -1)
	{
		// Look lines read like "7. OK [path]", so matching ". label [" keeps the entries with that
		// label; the leading wait 1 lets popups settle first.
		var lines = Game.Do("wait 1", "look").Split('\n').Where(l => l.Contains(". " + label + " ["));
		// Last throws when nothing matches and ElementAt throws when there are fewer than n + 1
		// matches, so a missing button fails the test here.
		var line = n < 0 ? lines.Last() : lines.ElementAt(n);
		// The number before the first dot is the entry's index, e.g. "7. OK [...]" becomes "press
		// 7".
		return Game.Do("press " + line.Substring(0, line.IndexOf('.')), "wait 1");
	}

	static AchievementData Data(string id) { return AchievementManager.Singleton.sonnyAchievementController.GetAchievementData(id); }

	/// <summary>
	/// The asserts look for entries of the form id*T*count*T*True in this slot-one string.
	/// </summary>
	static string Saved { get { return PlayerPrefs.GetString("SN1_tAchievementManager"); } }

	// An ability as the fight casts it; its events go to AchievementManager as Ability.cs sends them.
	static Ability Cast(string id)
	{
		// A new Ability filled by CopyFrom is sent, so the event gets a different object from the
		// one kept in abilityDic.
		var a = new Ability();
		a.CopyFrom(KJSingleton<AbilityPool>.Singleton.abilityDic[id]);
		AchievementManager.Singleton.EventUseSpell(a);
		return a;
	}

	static string Continue(int level = 1)
	{
		// Ability points are one below the level: Continue(40) gives 39, enough for three trees,
		// and the default level 1 gives none.
		return Game.Continue(p => { p.itemManager.AddToInventory("Z1_I0"); p.hasLearntUpgrade = true; p.zoneMaxId = p.zoneId = 3; p.fightMaxId = p.fightId = 2; p.Gold = 5000; Profile.PlayerUnitProfile.level = level; Profile.AbilityPoints = level - 1; p.DecodeSkillTree("T1#ABG#T2#ABG#T3"); });
	}

	/// <summary>
	/// Used after a restart to leave the splash screen and load a save back onto the map.
	/// </summary>
	static string ToMap() { return Game.Do("press SplashScene.OnPress", "wait 1", "press SaveLoadPlate.OnPress", "wait 1"); }

	[Fact]
	public void LearningSkillsInThreeTreesEarnsSpectrumWithAToastSavedAndRestored()
	{
		Continue(40);
		// Output is accumulated across every press, so the Spectrum toast is caught whichever
		// press triggers it.
		var screen = Game.Do("press MenuScene.OnPressAbility", "wait 2");
		foreach (var tree in new[] { "ChangeTree1", "ChangeTree2", "ChangeTree3" })
		{
			Game.Do("press AbilityTree." + tree, "wait 1");
			var slots = Game.Do("look").Split('\n').Where(l => l.Contains("/AbilityTreeSlot(Clone)]")).Select(l => l.Substring(0, l.IndexOf('.'))).ToList();
			foreach (var n in slots)
			{
				// If pressing a slot shows no Learn entry, learn is null and escape is sent
				// instead of a press.
				var learn = Game.Do("look", "press " + n, "wait 0.5", "look").Split('\n').LastOrDefault(l => l.Contains(". Learn ["));
				screen += Game.Do(learn == null ? "key escape" : "press " + learn.Substring(0, learn.IndexOf('.')), "wait 0.5");
			}
		}
		Assert.Contains("AchievementPlate(Clone)/title: Spectrum Unlocked", screen);
		// Checked before the restart, so this is the string Game.Boot has to restore from.
		Assert.Contains("Spectrum*T*0*T*True", Saved);

		Game.Boot(null, true);
		Assert.True(Data("Spectrum").isCompleted);
		Assert.False(Data("Blacksmith").isCompleted);
	}

	[Fact]
	public void UpgradingAnItemToFiveEarnsBlacksmithWhichTheAchievementSceneShowsDone()
	{
		Continue();
		Game.Do("press MenuScene.OnPressItem", "wait 1");
		Tap("item 0");
		// Five upgrades take the item to level five; the outputs are joined because the toast may
		// show on any of them.
		var screen = string.Concat(Enumerable.Range(0, 5).Select(i => Game.Do("press ItemPopup.OnTapUpgrade", "wait 0.5")));
		Assert.Contains("Inventory/holderTransform/AchievementPlate(Clone)/title: Blacksmith Unlocked", screen);
		Assert.Contains("Blacksmith*T*0*T*True", Saved);
		// Two escapes leave the item screens, then settings opens the achievement scene, which
		// must log no error while building its cells.
		screen = Game.Do("key escape", "key escape", "wait 3", "press MenuScene.ShowSettings", "wait 1", "press SettingsPopup.OnGameCenter", "press SettingsPopup.OnAchievement", "wait 2");
		Assert.DoesNotContain("[error]", screen);
		Assert.Contains("AchievementCell(Clone)/text: Sting Like a Bee", screen);
		var cells = GameObject.Find("holder").GetComponentsInChildren<Achievement>();
		// image is non-public, so each cell's sprite is read by reflection.
		var image = typeof(Achievement).GetField("image", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(20, cells.Length);
		Assert.Equal("complete", ((Image)image.GetValue(cells[13])).sprite.name);
		// Cell 13 alone is complete and the other 19 are not, so only Blacksmith is earned.
		Assert.Equal(19, cells.Count(c => ((Image)image.GetValue(c)).sprite.name == "inComplete"));

		// n = 13 picks the fourteenth Ontap entry, which the asserts expect to open Blacksmith's
		// popup.
		screen = Tap("Achievement.Ontap", 13);
		Assert.Contains("AchievementsPopup(Clone)/headerField: BLACKSMITH", screen);
		Assert.Contains("bodyField: Level up an item to max level.", screen);
		Tap("OK");
		Assert.DoesNotContain("AchievementsPopup", Game.Do("look"));
		Assert.Contains("scene: Map", Game.Do("key escape", "wait 2", "look"));
		Assert.Contains("scene: Map", Game.Do("press MenuScene.ShowSettings", "wait 1", "press SettingsPopup.OnAchievement", "wait 2", "press AcheivementScene.Back", "wait 2", "look"));
	}

	[Fact]
	public void AnAchievementEarnedInSlotTwoComesBackWithSlotTwoAfterARestart()
	{
		Continue();
		Game.Do("press MenuScene.OnSave", "wait 1");
		// The second save plate is chosen, so the rest of this test plays in slot two.
		Tap("SaveLoadPlate.OnPress", 1);
		Game.Do("press MenuScene.OnPressItem", "wait 1");
		Tap("item 0");
		Game.Do(Enumerable.Repeat("press ItemPopup.OnTapUpgrade", 5).ToArray());
		Game.Boot(null, true);
		Game.Do("press SplashScene.OnPress", "wait 1");
		Assert.Contains("scene: Map", Tap("SaveLoadPlate.OnPress", 1));
		Assert.True(Data("Blacksmith").isCompleted);
		Assert.Contains("Blacksmith*T*0*T*True", PlayerPrefs.GetString("SN2_tAchievementManager"));
		Game.Boot(null, true);
		ToMap();
		// Loading slot one after another restart shows Blacksmith open, so achievements are kept
		// per slot.
		Assert.False(Data("Blacksmith").isCompleted);
	}

	[Fact]
	public void RateMeYesOpensTheStoreAndIsNotAskedAgain()
	{
		Continue();
		Profile.Singleton.ShowRateMe(true);
		Assert.Contains("bodyText: Great! Do you mind rating us on the store?", Tap("YES"));
		Assert.Contains("[open url] market://details?id=YOUR_APP_ID", Tap("RATE APP"));
		// Rating sets the ask count to 3, the cap the ask-me-later test reaches, so a later
		// ShowRateMe stays silent even with ratemeGap at 100.
		Assert.Equal(3, PlayerPrefs.GetInt("SN1_tRateMeCount"));
		Profile.Singleton.ratemeGap = 100;
		Profile.Singleton.ShowRateMe(true);
		Assert.DoesNotContain("RateMePopup", Game.Do("wait 1", "look"));
	}

	[Fact]
	public void RateMeNoLeadsToFeedbackWhoseEmailUsOpensTheMailAddress()
	{
		Continue();
		Profile.Singleton.ShowRateMe(true);
		Assert.Contains("bodyText: Please email us your feedback on what we can do to improve!", Tap("NO"));
		Assert.Contains("[open url] mailto:feedback@studio.example?subject=Sonny:Feedback", Tap("EMAIL US"));
	}

	[Fact]
	public void AskMeLaterSavesAndAsksAgainAfterFifteenWinsAtMostThreeTimes()
	{
		Continue();
		for (int asked = 0; asked < 3; asked++)
		{
			// Trace: the first ask comes after one ShowRateMe, each later one after fifteen; the
			// check before every call proves no popup shows before the fifteenth.
			for (int win = 0; win < (asked == 0 ? 1 : 15); win++)
			{
				Assert.DoesNotContain("RateMePopup", Game.Do("wait 1", "look"));
				Profile.Singleton.ShowRateMe(true);
			}
			Tap("ASK ME LATER");
			Assert.Equal(asked + 1, PlayerPrefs.GetInt("SN1_tRateMeCount"));
			// Each ASK ME LATER raises the saved count by one and resets the saved gap to 0.
			Assert.Equal(0, PlayerPrefs.GetInt("SN1_tRateMeGap"));
		}
		// With three asks used up, thirty more calls bring no popup and the count stays 3.
		for (int win = 0; win < 30; win++)
			Profile.Singleton.ShowRateMe(true);
		Assert.DoesNotContain("RateMePopup", Game.Do("wait 1", "look"));
		Assert.Equal(3, Profile.Singleton.ratemeCount);
	}

	[Fact]
	public void StingLikeABeeCountsStrikesAcrossARestart()
	{
		Continue();
		for (int i = 0; i < 199; i++)
			Cast("SP_STRIKE");
		// Regenerate must not count toward Sting Like a Bee, so progress is still 199 after the
		// restart.
		Cast("SP_REGENERATE");
		Profile.Singleton.Save();
		Game.Boot(null, true);
		ToMap();
		Assert.Equal(199, Data("StingLikeaBee").currentProgress);
		// The 200th strike completes the goal right after the reload, and the saved entry records
		// 200 and True.
		Cast("SP_STRIKE");
		Assert.Contains("title: Sting Like a Bee Unlocked", Game.Do("wait 0.5", "look"));
		Assert.Contains("StingLikeaBee*T*200*T*True", Saved);
	}

	[Fact]
	public void ARepeatableCounterCompletesEachTimeItFills()
	{
		Game.Boot();
		var controller = AchievementManager.Singleton.sonnyAchievementController;
		int done = 0;
		// Goal 2 with the repeat flag: the assert expects completion after the 2nd and again after
		// the 4th event, so done ends at 2.
		controller.Add("Twice", "Twice", "Do it twice.", a => done++, 2, true);
		for (int i = 0; i < 4; i++)
			controller.SendEvent("Twice");
		Assert.Equal(2, done);
	}

	[Fact]
	public void RAndDNeedsEveryEvolutionOnce()
	{
		Continue();
		var evolutions = Data("RD").listCompleteProgress.ToList();
		// Every evolution except the first is sent twice; the repeats must not complete the list.
		foreach (var e in evolutions.Skip(1).Concat(evolutions.Skip(1)))
			AchievementManager.Singleton.EventEvoleList(e);
		Assert.False(Data("RD").isCompleted);
		AchievementManager.Singleton.EventEvoleList(evolutions[0]);
		Assert.True(Data("RD").isCompleted);
	}

	[Fact]
	public void TheArtOfComboFailsForAFightWithAStrikeAndCompletesAfterOneWithout()
	{
		Continue();
		// The first fight has a Strike, so its end check fails; the second has only Regenerate and
		// passes.
		Cast("SP_STRIKE");
		AchievementManager.Singleton.EventCheck("TheArtofCombo", true);
		Assert.False(Data("TheArtofCombo").isCompleted);
		Cast("SP_REGENERATE");
		AchievementManager.Singleton.EventCheck("TheArtofCombo", true);
		Assert.True(Data("TheArtofCombo").isCompleted);
	}

	[Fact]
	public void PhysiotherapyAndAdamantFailFlagsAreSavedAndBlockTheEndCheck()
	{
		Continue(5);
		Cast("SP_STRIKE");
		Assert.False(Profile.Singleton.CannotBeCompletePhysiotherapy);
		Cast("SF_BLAST");
		// After Blast, learning Cripple and resetting the tree, Back leaves both fail flags saved
		// as the string True.
		Game.Do("press MenuScene.OnPressAbility", "wait 2", "press AbilityTree.ChangeTree1", "wait 1");
		Tap("Cripple", 0);
		Tap("Learn");
		Game.Do("press AbilityTree.ResetAbilityTree", "wait 1");
		Tap("YES");
		Tap("Back");
		Assert.Equal("True", PlayerPrefs.GetString("SN1_tCannotBeCompleteAdamant"));
		Assert.Equal("True", PlayerPrefs.GetString("SN1_tCannotBeCompletePhysiotherapy"));

		Game.Boot(null, true);
		ToMap();
		// After the restart the restored flags make both end checks fail.
		AchievementManager.Singleton.EventCheck("Physiotherapy", true);
		AchievementManager.Singleton.EventCheck("Adamant", true);
		Assert.False(Data("Physiotherapy").isCompleted || Data("Adamant").isCompleted);
	}
}
