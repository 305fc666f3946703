/*
 * Checks saving, loading, deleting and starting slots end to end by driving the title, load
 * screen, map and popups through Game.Do. It then reads back PlayerPrefs keys prefixed by the
 * slot's UDID, such as SN2_, or the PlayerPrefs.json file under Game.SaveDir. Saved writes a slot
 * with the game's own Profile.Save before a new run, so later steps see only what was stored.
 * Reloaded does the same for decoding alone, by dropping the profile singleton and loading it
 * again. Entry and Tap find screen entries by label rather than by number.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
	// The number of the entry of the current screen whose label and path read so, e.g. "SaveLoadPlate.OnPress [Load/plate2]".
	static string Entry(string entry)
	{
		// The first matching line wins; if no line contains the entry, First throws and the test
		// fails.
		var line = Game.Do("look").Split('\n').First(l => l.Contains(". " + entry));
		// The entry number is everything before the first '.', e.g. "12" from "12.
		// SaveLoadPlate.OnPress [Load/plate2]".
		return line.Substring(0, line.IndexOf('.'));
	}

	// Presses that entry.
	static string Tap(string entry)
	{
		return Game.Do("press " + Entry(entry), "wait 1");
	}

	// Slot n saved by the game's own DataController, then a new run of the program on the title.
	static void Saved(int n, Action<Profile> setup)
	{
		Game.Boot();
		setup(Profile.Singleton);
		// UDID chooses the slot: slot n's keys start with "SN" + n + "_", e.g. "SN2_tGold" for n =
		// 2.
		Profile.Singleton.UDID = "SN" + n + "_";
		Profile.Singleton.Save();
		Game.Boot(null, true);
	}

	/// <summary>
	/// Slot state used across these tests: zone 1, fight 2, 777 gold and level 5. The load screen
	/// shows it as ZONE 1, STAGE 3.
	/// </summary>
	static void Zone1(Profile p) { p.zoneId = p.zoneMaxId = 1; p.fightId = p.fightMaxId = 2; p.Gold = 777; Profile.PlayerUnitProfile.level = 5; }

	// Skips the intro comic and story, then taps the enemy and Strike (skipping the fight's story) until the fight is over.
	static string PlayIntro()
	{
		Game.Do("press ComicScene.OnSkip", "wait 2", "press StoryPopup.OnSkip", "wait 3");
		// At most 80 rounds are played; the first look line is returned as soon as the scene is no
		// longer Combat, e.g. "scene: Victory".
		for (int k = 0; k < 80; k++)
		{
			var look = Game.Do("look").Split('\n');
			if (look[0] != "scene: Combat") return look[0];
			// Each round tries these in order: skip a story popup, else press Strike, else tap a
			// unit under Combat/unitParent that is neither a VUnit handler nor Sonny. If none of
			// them is on screen, the round just waits.
			var line = look.FirstOrDefault(l => l.Contains(". StoryPopup.OnSkip")) ?? look.FirstOrDefault(l => l.Contains(". Strike [")) ?? look.FirstOrDefault(l => l.Contains("[Combat/unitParent/") && !l.Contains(". VUnit.") && !l.Contains(". Sonny ["));
			Game.Do(line == null ? "wait 1" : "press " + line.Substring(0, line.IndexOf('.')), "wait 2");
		}
		return "still fighting";
	}

	/// <summary>
	/// Label of a slot plate inside the save/load popup, in the form Entry matches.
	/// </summary>
	static string Popup(string plate) { return "SaveLoadPlate.OnPress [KJ Pop Up/contentHolder/SavePopUp(Clone)/" + plate + "]"; }

	[Fact]
	public void ANewGameFromTheTitleReachesTheMapThroughTheFirstFight()
	{
		Game.Boot();
		// With no save, the title leads straight to the comic. After the first win, slot 1 holds
		// data with zoneMax 0 and fightMax 1.
		Assert.Contains("scene: Comic", Game.Do("press SplashScene.OnPress", "wait 1"));
		Assert.Equal("scene: Victory", PlayIntro());
		Assert.Contains("scene: Map", Game.Do("press VictoryScene.OnTap", "wait 1"));
		Assert.Equal(new[] { 1, 0, 1 }, new[] { PlayerPrefs.GetInt("SN1_tHasData"), PlayerPrefs.GetInt("SN1_tZoneMax"), PlayerPrefs.GetInt("SN1_tFightMax") });
	}

	[Fact]
	public void ContinueShowsTheSlotsOnLoad()
	{
		Saved(2, Zone1);
		// Only slot 2 was written, so plates 1 and 3 read NEW GAME.
		var load = Game.Do("press SplashScene.OnPress", "wait 1", "look");
		Assert.Contains("scene: Load", load);
		Assert.Contains("Load/plate1/nameLabel: NEW GAME", load);
		Assert.Contains("Load/plate2/nameLabel: ZONE 1", load);
		Assert.Contains("Load/plate2/levelLabel: STAGE 3", load);
		Assert.Contains("Load/plate3/nameLabel: NEW GAME", load);
	}

	[Fact]
	public void LoadingASlotResumesOnTheMap()
	{
		var map = Game.Continue(Zone1);
		Assert.Contains("scene: Map", map);
		Assert.Contains("Map/zoneText: The Silver Strand", map);
		var p = Profile.Singleton;
		// SN1_ is the UDID that slot 1 resumes with.
		Assert.Equal(new object[] { "SN1_", 5, 777, 1, 2 }, new object[] { p.UDID, Profile.Level, p.Gold, p.zoneId, p.fightId });
	}

	[Fact]
	public void ANewGameInAnEmptySlotIsSavedInThatSlot()
	{
		Saved(1, Zone1);
		// Slot 1 holds a save, so plate 2 on Load starts a new game there. After the win, SN2_ has
		// data and fightMax 1, while slot 1's zoneMax is still 1.
		var comic = Game.Do("press SplashScene.OnPress", "wait 1") + Tap("SaveLoadPlate.OnPress [Load/plate2]");
		Assert.Contains("scene: Comic", comic);
		Assert.Equal("scene: Victory", PlayIntro());
		Game.Do("press VictoryScene.OnTap", "wait 1");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("SN2_tHasData"), PlayerPrefs.GetInt("SN2_tFightMax"), PlayerPrefs.GetInt("SN1_tZoneMax") });
	}

	[Fact]
	public void DeletingASlotAsksFirstThenErasesItsKeys()
	{
		Saved(2, Zone1);
		Game.Do("press SplashScene.OnPress", "wait 1");
		// The DELETE button's call is pressed only through that popup's button.
		Assert.Contains("no handler SaveLoadPlate.ExecuteReset on screen", Game.Do("press SaveLoadPlate.ExecuteReset"));
		// Plate 2's reset button number is kept so it can be pressed again once the popup is up,
		// when it no longer resolves.
		var reset = Entry("resetButton [Load/plate2/resetButton]");
		var ask = Game.Do("press " + reset, "wait 1");
		Assert.Contains("headerField: DELETE PROFILE", ask);
		Assert.Contains("no longer on screen", Game.Do("press " + reset));
		Tap("CANCEL");
		// Cancel leaves slot 2's gold in place.
		Assert.Equal(777, PlayerPrefs.GetInt("SN2_tGold"));
		Tap("resetButton [Load/plate2/resetButton]");
		var load = Tap("DELETE") + Game.Do("look");
		Assert.Contains("Load/plate2/nameLabel: NEW GAME", load);
		// Delete removes the slot's data keys but keeps its achievement key.
		Assert.False(PlayerPrefs.HasKey("SN2_tHasData") || PlayerPrefs.HasKey("SN2_tGold") || PlayerPrefs.HasKey("SN2_tUnitManager"));
		Assert.True(PlayerPrefs.HasKey("SN2_tAchievementManager"));
	}

	[Fact]
	public void EnteringTheMapSavesTheCurrentSlot()
	{
		Game.Continue(Zone1);
		Profile.Singleton.Gold = 1234;
		// Going to the party and back to the map saves. The JSON file prefixes ints with "i" and
		// strings with "s".
		Game.Do("press MenuScene.OnPressParty", "wait 1", "press PartyScene.OnPressBack", "wait 1");
		var file = File.ReadAllText(Path.Combine(Game.SaveDir, "PlayerPrefs.json"));
		Assert.Contains("\"SN1_tGold\":\"i1234\"", file);
		Assert.Contains("\"SN1_tSaveScene\":\"sMap\"", file);
	}

	[Fact]
	public void SavingFromTheMapWritesTheChosenSlot()
	{
		Game.Continue(Zone1);
		Assert.Contains("SavePopUp(Clone)/header: Save", Game.Do("press MenuScene.OnSave", "wait 1"));
		// Saving to plate 2 switches the profile's UDID to SN2_ and writes the current state under
		// it.
		Tap(Popup("plate2"));
		Assert.Equal("SN2_", Profile.Singleton.UDID);
		Assert.Equal(new[] { 1, 777, 1, 5 }, new[] { PlayerPrefs.GetInt("SN2_tHasData"), PlayerPrefs.GetInt("SN2_tGold"), PlayerPrefs.GetInt("SN2_tZoneId"), PlayerPrefs.GetInt("SN2_tLevel") });
	}

	[Fact]
	public void LoadingFromTheMapShowsThatSlotOnly()
	{
		Game.Continue(p =>
		{
			// Slot 2 is saved with 300 gold and zone 0 before slot 1 is set up. The T2 ability
			// change afterwards lives only in memory, and loading slot 2 must clear it.
			p.UDID = "SN2_"; p.Gold = 300; p.Save(); p.UDID = "SN1_";
			Zone1(p);
			var a = AbilityTreePool.Singleton.dicAbilityTree["T2"].abilityList[0];
			a.Level = 2; p.abilityManager.activeTreeDic["T2"].Add(a.position);
		});
		Assert.Contains("SavePopUp(Clone)/header: Load", Game.Do("press MenuScene.OnLoad", "wait 1"));
		var map = Tap(Popup("plate2"));
		Assert.Contains("Map/zoneText: Patient Zero", map);
		Assert.Equal(new object[] { "SN2_", 300, 0 }, new object[] { Profile.Singleton.UDID, Profile.Singleton.Gold, Profile.Singleton.zoneId });
		Assert.Empty(Profile.Singleton.abilityManager.activeTreeDic["T2"]);
		Assert.DoesNotContain("SF_FIRESTRIKE", Profile.Singleton.abilityManager.haveLearnedCollection);
	}

	[Fact]
	public void ASaveComesBackInTheNextRun()
	{
		int pos = 0;
		Game.Continue(p =>
		{
			Zone1(p);
			p.itemManager.AddToInventory("S20");
			p.itemManager.AddToInventory(new Item(12345, 5, Sonny.ItemType.Weapon, Sonny.ItemRarity.Uncommon));
			var a = AbilityTreePool.Singleton.dicAbilityTree["T2"].abilityList[0];
			// Holds a fixed item and a random item, a level 2 T2 ability, the learnt T2 tree,
			// unlocked S2 and a completed story. These are saved to plate 3 and must all return
			// after quitting and a new run.
			pos = a.position; a.Level = 2; p.abilityManager.activeTreeDic["T2"].Add(pos); p.DecodeSkillTree("T1#ABG#T2");
			p.unitManager.UnlockUnit("S2");
			p.storyManager.CompleteStory("T_0");
		});
		Game.Do("press MenuScene.OnSave", "wait 1");
		Tap(Popup("plate3"));
		Game.Do("quit");
		Game.Boot(null, true);
		Game.Do("press SplashScene.OnPress", "wait 1");
		Assert.Contains("Map/zoneText: The Silver Strand", Tap("SaveLoadPlate.OnPress [Load/plate3]"));
		var p2 = Profile.Singleton;
		Assert.Equal(new object[] { 5, 777, 1, 2 }, new object[] { Profile.Level, p2.Gold, p2.zoneId, p2.fightId });
		// The fixed item is compared by UDID; the random one shows as "".
		Assert.Equal(new[] { "S20", "" }, p2.itemManager.Inventory.itemList.Select(i => i.isRandom ? "" : i.UDID));
		Assert.Equal(2, p2.abilityManager.AbilityTreeByPos("T2", pos).Level);
		Assert.True(p2.HaveLearn("T2"));
		Assert.Equal(new[] { "S1", "S2" }, p2.unitManager.ActiveUnits.Select(u => u.UID));
		Assert.True(p2.storyManager.Check("T_0"));
	}

	[Fact]
	public void BothExitsLeadToTheTitle()
	{
		Game.Continue(Zone1);
		// Both the map's back button and the settings popup's exit-to-menu reach the title.
		Assert.Contains("scene: Splash", Game.Do("press MenuScene.BackToSplash", "wait 1"));
		Game.Do("press SplashScene.OnPress", "wait 1", "press SaveLoadPlate.OnPress", "wait 1", "press MenuScene.ShowSettings", "wait 1");
		Assert.Contains("scene: Splash", Game.Do("press SettingsPopup.OnExitToMenu", "wait 1"));
	}

	[Fact]
	public void ExitFromTheSettingsEndsTheProgram()
	{
		Game.Continue(Zone1);
		Game.Do("press MenuScene.ShowSettings", "wait 1", "press SettingsPopup.OnExit");
		Assert.True(Player.HasQuit);
	}

	[Fact]
	public void TheLandingSceneStartsOnTheMap()
	{
		Game.Boot("Landing");
		Assert.Contains("scene: Map", Game.Do("press LandingScene.OnPressStart", "wait 1"));
		// Starting from Landing writes slot 1's data flag to the file.
		Assert.Contains("\"SN1_tHasData\":\"i1\"", File.ReadAllText(Path.Combine(Game.SaveDir, "PlayerPrefs.json")));
	}

	// The profile reloaded from PlayerPrefs as the game does it (LoadSceneController.Load).
	static Profile Reloaded()
	{
		Profile.Singleton = null;
		AbilityTreePool.Singleton.Reset();
		// Reading Profile.Singleton again after setting it to null gives a new profile, which Load
		// fills from PlayerPrefs alone.
		Profile.Singleton.Load();
		return Profile.Singleton;
	}

	static string[] Strings(Profile p)
	{
		// Lists the encoded parts in a fixed order, so the two arrays compare position by
		// position.
		return new[] { p.unitManager.Encode(), p.abilityManager.EncodeTree(), p.abilityManager.EncodeGrid(), ItemCollection.Encode(p.itemManager.Inventory), p.tutorialManager.Encode(), p.storyManager.Encode() };
	}

	[Fact]
	public void TheSavedStringsDecodeToWhatWasEncoded()
	{
		Game.Boot();
		var p = Profile.Singleton;
		// Every part gets a non-default value: fractional xp, an inactive unit, fixed and random
		// items, two T2 abilities at level 3, a third bar slot at level 4, one tutorial and two
		// stories. A field lost on decode then changes a re-encoded string.
		Profile.PlayerUnitProfile.xp = 12.5f;
		p.unitManager.UnlockUnit("S2");
		p.unitManager.SetUnitInactive("S2");
		p.itemManager.AddToInventory("S20");
		p.itemManager.AddToInventory(new Item(12345, 5, Sonny.ItemType.Weapon, Sonny.ItemRarity.Uncommon));
		foreach (var a in AbilityTreePool.Singleton.dicAbilityTree["T2"].abilityList.Take(2))
		{
			a.Level = 3; p.abilityManager.activeTreeDic["T2"].Add(a.position);
		}
		p.abilityManager.AddToActive("SP_CRIPPLE", 2);
		p.abilityManager.ActiveAbilityCollection[2].Level = 4;
		p.tutorialManager.CompleteTutorial("Combat");
		p.storyManager.CompleteStory("T_0");
		p.storyManager.CompleteStory("T_1");
		DataController.Save(p);
		var saved = Strings(p);
		Assert.Equal(saved, Strings(Reloaded()));
	}

	[Fact]
	public void EmptyAndOlderStringsDecode()
	{
		Game.Boot();
		DataController.Save(Profile.Singleton);
		// A tutorial string in the asterisk-separated form replaces the saved one, while the empty
		// inventory and story list still decode to nothing.
		PlayerPrefs.SetString("SN1_tTutorial", "Combat*T*True*X*Retired*T*True");
		var p = Reloaded();
		Assert.Equal(0, p.itemManager.Inventory.Length);
		Assert.False(p.storyManager.Check("T_0"));
		Assert.Equal("", p.storyManager.Encode());
		Assert.True(p.tutorialManager.CheckTutorial("Combat"));
		Assert.False(p.tutorialManager.CheckTutorial("Heal"));
	}

	[Fact]
	public void ARandomItemSavedWithTheFirstCommitsSixFieldsLoads()
	{
		Game.Boot();
		Zone1(Profile.Singleton);
		Profile.Singleton.Save();
		// A six-field item string replaces slot 1's inventory, and it loads as seed 12345, level
		// 5, upgrade level 0, marked new.
		PlayerPrefs.SetString("SN1_tInventory", "True#I#12345#I#5#I#Weapon#I#Uncommon#I#True");
		PlayerPrefs.Save();
		Game.Boot(null, true);
		Assert.Contains("scene: Map", Game.Do("press SplashScene.OnPress", "wait 1", "press SaveLoadPlate.OnPress", "wait 1"));
		var item = Profile.Singleton.itemManager.Inventory[0];
		Assert.Equal(new object[] { 12345, 5, 0, true }, new object[] { item.seed, item.level, item.upgradeLevel, item.isNew });
	}
}
