/*
 * Checks the map and story flow end to end through the console player. Map continues a save at a
 * chosen zone, fight and level; each test then presses handlers or numbered entries, waits, and
 * asserts on the look output, on Profile and GlobalManager state, and on the loaded level name.
 * Entry finds an entry's number in a fresh look, because those numbers shift with the screen. The
 * comic tests follow Global.comicPanel, and their order comes from ComicScene's private
 * comicArray, read by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The map, the world map, stories, comics, settings, cinematics, credits and the legend.
public class MapStoryTests
{
	/// <summary>
	/// fightId is set equal to fightMax, and a negative zone opens the map on the furthest zone
	/// reached.
	/// </summary>
	static string Map(int zoneMax, int fightMax, int zone = -1, int level = 1, Action<Profile> more = null)
	{
		return Game.Continue(p =>
		{
			p.zoneMaxId = zoneMax; p.fightMaxId = p.fightId = fightMax; p.zoneId = zone < 0 ? zoneMax : zone;
			p.unitManager.Player.level = level;
			if (more != null) more(p);
		});
	}

	// The number of a pressable in a fresh look, by its label.
	static string Entry(string label)
	{
		// Returns only the number before the dot, ready for a press command; First throws if no
		// entry has this label.
		return Game.Do("look").Split('\n').First(l => l.Contains(". " + label + " [")).Split('.')[0];
	}

	static GlobalManager Global { get { return Profile.Singleton.globalManager; } }

	[Fact]
	public void MapShowsZoneProgressAndBadges()
	{
		var map = Map(1, 2, 1, 3, p => { p.abilityPoints = 2; p.newShop = true; p.losingStreak = 3; });
		Assert.Contains("Map/zoneText: The Silver Strand", map);
		Assert.Contains("Map/skillNotif: 2", map);
		Assert.Contains("Map/shopNotifHolder: NEW", map);
		Assert.Contains("Map/trainNotifHolder: !", map);
		var bar = UnityEngine.Object.FindObjectOfType<KJBar>();
		Assert.Equal(9, bar.segments);
		// Reads the bar's private targetValue: with 9 segments and fightMaxId 2, the bar is
		// expected at 2/9, checked to three decimals.
		Assert.Equal(2f / 9, (float)typeof(KJBarBase).GetField("targetValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar), 3);
		Assert.Equal("Map", PlayerPrefs.GetString("SN1_tSaveScene"));
	}

	[Fact]
	public void MapLocksButtonsByProgress()
	{
		string[] all = { "itemButton", "partyButton", "shopButton", "mapButton", "trainingButton", "skillButton" };
		// A button counts as open only when the look lists it as a pressable entry with its Map/
		// path.
		Func<string, string[]> open = s => all.Where(b => s.Contains(b + " [Map/")).ToArray();
		var first = Map(0, 1);
		Assert.Empty(open(first));
		Assert.DoesNotContain("MenuScene.OnPressItem", first);
		// A locked button has no handler on screen, so pressing it by name is refused.
		Assert.Contains("no handler MenuScene.OnPressItem on screen", Game.Do("press MenuScene.OnPressItem"));
		// Unlocks follow progress: zone 0, fight 5 at level 2 opens item, shop and skill; zone 1,
		// fight 1 opens item, shop, map and training; zone 1, fight 2 at level 2 opens all six.
		Assert.Equal(new[] { "itemButton", "shopButton", "skillButton" }, open(Map(0, 5, 0, 2)));
		Assert.Equal(new[] { "itemButton", "shopButton", "mapButton", "trainingButton" }, open(Map(1, 1)));
		Assert.Equal(all, open(Map(1, 2, 1, 2)));
		Assert.Contains("scene: Inventory", Game.Do("press " + Entry("itemButton"), "wait 1"));
	}

	[Fact]
	public void PlayShowsTheFightStoryThenCombatOrTrainsInAClearedZone()
	{
		Map(1, 1);
		var story = Game.Do("press MenuScene.OnPressPlay", "wait 1", "press StoryPopup.OnPress", "wait 1", "look");
		Assert.Contains("scene: Story", story);
		Assert.Contains("Back, foul creatures!", story);
		var combat = Game.Do("press StoryPopup.OnPress", "wait 1", "look");
		Assert.Contains("scene: Combat", combat);
		// Z2_B is marked read once its fight story is passed, before combat starts.
		Assert.True(Profile.Singleton.storyManager.Check("Z2_B"));

		// Zone 1 lies behind the furthest zone 2, so Play offers training; on zone 0 with only
		// zone 1 reached, pressing TRAIN leads to LOCKED.
		Map(2, 1, 1);
		Assert.Contains("headerField: TRAINING", Game.Do("press MenuScene.OnPressPlay", "wait 1", "look"));
		Map(1, 1, 0);
		Game.Do("press MenuScene.OnPressPlay", "wait 1");
		Assert.Contains("headerField: LOCKED", Game.Do("press " + Entry("TRAIN"), "wait 1", "look"));
	}

	[Fact]
	public void AStoryAdvancesLineByLineAndIsMarkedRead()
	{
		Map(1, 1);
		var first = Game.Do("press MenuScene.TestStory", "wait 1", "look");
		Assert.Contains("characterField: Sonny", first);
		Assert.Contains("dialogueField: Is this thing on?", first);
		var second = Game.Do("press StoryPopup.OnPress", "wait 1", "look");
		Assert.Contains("characterField: Veradux", second);
		Assert.Contains("The story works, Sonny. Now go and fight.", second);
		// The story is marked read only after its last line is passed, not when that line appears.
		Assert.False(Profile.Singleton.storyManager.Check("T_0"));
		Game.Do("press StoryPopup.OnPress", "wait 1");
		Assert.DoesNotContain("StoryPopup", Game.Do("look"));
		Assert.True(Profile.Singleton.storyManager.Check("T_0"));
	}

	[Fact]
	public void StoryActionsJoinLeaveTutorialAndSelectClass()
	{
		Map(1, 1);
		Func<string, bool> inParty = id => Profile.Singleton.unitManager.UnlockedUnits.Any(u => u.UID == id);
		Assert.False(inParty("S2"));
		StoryPopup.Deploy("Z2_2_2");
		// Two presses reach the join line, and by then S2 is in the party.
		Assert.Contains("dialogueField: Veradux has joined the party.", Game.Do("press StoryPopup.OnPress", "press StoryPopup.OnPress", "wait 1", "look"));
		Assert.True(inParty("S2"));
		Game.Do("press StoryPopup.OnPress", "wait 1");

		// A script built in code with a LeaveParty action plays after a wait, without any press.
		var leave = new StoryScript { UID = "LEAVE" };
		leave.LeaveParty("S2");
		StoryPopup.Deploy(leave);
		Assert.Contains("Veradux has left the party.", Game.Do("wait 1", "look"));
		Assert.False(inParty("S2"));

		StoryPopup.Deploy("T_2");
		// OnSkip jumps to the end, yet the tutorial hint still shows and the class choice still
		// loads TreeSelect.
		Assert.Contains("Tutorial: Open the SHOP on the map and tap an item.", Game.Do("press StoryPopup.OnSkip", "wait 1", "look"));

		StoryPopup.Deploy("Z1_D");
		Assert.Contains("scene: TreeSelect", Game.Do("press StoryPopup.OnSkip", "wait 1", "look"));
		Assert.True(Profile.Singleton.storyManager.Check("Z1_D"));
	}

	[Fact]
	public void ATutorialHintLeavesWithTheSceneOfItsButton()
	{
		Map(0, 1);
		Assert.Contains("Tutorial: Tap an enemy", Game.Do("press MenuScene.OnPressPlay", "wait 4", "press StoryPopup.OnSkip", "wait 2", "look"));
		Game.Do("press CombatScene.OnTapManu", "wait 1");
		// Leaving combat by EXIT must remove the tutorial hint along with the combat scene.
		Assert.DoesNotContain("Tutorial:", Game.Do("press " + Entry("EXIT"), "wait 2", "look"));
	}

	[Fact]
	public void StoryEndCombatWinsTheFight()
	{
		Map(1, 7);
		Game.Do("press MenuScene.OnPressPlay", "wait 1", "press StoryPopup.OnSkip", "wait 1");
		Assert.Equal("Combat", Application.loadedLevelName);
		StoryPopup.Deploy("Z2_7_0");
		// Skipping Z2_7_0 wins the fight, and 3 s is enough for the game to leave Combat.
		Game.Do("press StoryPopup.OnSkip", "wait 3");
		Assert.True(Global.wonFight);
		Assert.NotEqual("Combat", Application.loadedLevelName);
	}

	[Fact]
	public void ComicsChainByTapOrTimeAndSkipToTheFightStory()
	{
		Game.Boot();
		Game.Do("press SplashScene.OnPress", "wait 1");
		// A new game from the title opens Comic1; a tap moves to Comic2, and 10 s without a tap
		// moves to Comic3.
		Assert.Equal("Comic1", Global.comicPanel);
		Game.Do("press ComicScene.Ontab", "wait 1");
		Assert.Equal("Comic2", Global.comicPanel);
		Game.Do("wait 10");
		Assert.Equal("Comic3", Global.comicPanel);
		var story = Game.Do("press ComicScene.OnSkip", "wait 1", "look");
		Assert.Contains("scene: Story", story);
		Assert.Contains("headerField: Patient Zero", story);
		Assert.Contains("scene: Combat", Game.Do("press StoryPopup.OnSkip", "wait 1", "look"));
	}

	[Fact]
	public void TheComicSceneStartsWithNoComicSet()
	{
		// Booting straight into the Comic scene leaves no comic set, and 11 s of waiting must log
		// no error.
		Assert.DoesNotContain("[error]", Game.Boot("Comic") + Game.Do("wait 11"));
	}

	[Fact]
	public void WorldMapOpensReachedZonesOnly()
	{
		Map(3, 2);
		var world = Game.Do("press MenuScene.OnPressWorld", "wait 1", "look");
		Assert.Contains("World/mapButtons3/zoneNumberLabel: 3", world);
		Assert.DoesNotContain("World/mapButtons4/zoneNumberLabel", world);
		// Entry 5 only shows the fifth zone and leaves zoneId at 3; entry 2 enters zone 1, which
		// is behind the furthest zone, so Play offers training.
		Assert.Contains("World/mapButtons4/zoneLabel: The Hidden Forest", Game.Do("press 5", "wait 1", "look"));
		Assert.Equal(3, Profile.Singleton.zoneId);
		var map = Game.Do("press 2", "wait 1", "look");
		Assert.Contains("Map/zoneText: The Silver Strand", map);
		Assert.Equal(1, Profile.Singleton.zoneId);
		Assert.Contains("headerField: TRAINING", Game.Do("press MenuScene.OnPressPlay", "look"));
	}

	[Fact]
	public void ANewlyUnlockedZoneOpensWithItsComic()
	{
		// With unlockNewZone set, entering zone 3 first plays BeginZone3 and clears the flag; a
		// second entry goes straight to the map.
		Map(2, 0, 2, 1, p => p.unlockNewZone = true);
		Game.Do("press MenuScene.OnPressWorld", "wait 1", "look", "press 3", "wait 1");
		Assert.Equal("Comic", Application.loadedLevelName);
		Assert.Equal("BeginZone3", Global.comicPanel);
		Assert.False(Profile.Singleton.unlockNewZone);
		Assert.Contains("Map/zoneText: Tera Jungle", Game.Do("press ComicScene.OnSkip", "wait 1", "look"));
		Game.Do("press MenuScene.OnPressWorld", "wait 1", "look", "press 3", "wait 1");
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void StoryPromptShowsOncePerId()
	{
		// Map(0, 2) loads with the T_1 prompt, and after a trip to the credits and back the prompt
		// must not show again.
		Assert.Contains("You have grown stronger, Sonny.", Map(0, 2));
		Game.Do("press StoryPopup.OnSkip", "wait 1", "press MenuScene.ShowSettings", "press SettingsPopup.OnCredit", "wait 1", "key escape", "wait 1");
		var again = Game.Do("look");
		Assert.Contains("scene: Map", again);
		Assert.DoesNotContain("StoryPopup", again);
		Assert.True(Profile.Singleton.storyManager.Check("T_1"));
	}

	[Fact]
	public void SettingsToggleMusicSoundAndFpsAndExplainTheStar()
	{
		Map(1, 1);
		var settings = Game.Do("key escape", "wait 1", "look");
		Assert.Contains("versionField: Version 1.9.23", settings);
		Assert.Contains("starHolder: LEGEND STAR", settings);
		// Each toggle flips its KJCanary flag and relabels its button at once.
		Assert.Contains("musicButton/bodyText: MUSIC: OFF", Game.Do("press SettingsPopup.OnToggleMusic"));
		Assert.False(KJCanary.IsMusicEnabled);
		Assert.Contains("soundButton/bodyText: SOUND: OFF", Game.Do("press SettingsPopup.OnToggleSound"));
		Assert.False(KJCanary.IsSoundEnabled);
		Assert.Contains("MUSIC: ON", Game.Do("press SettingsPopup.OnToggleMusic"));
		Assert.Contains("fpsButton/bodyText: FPS: 30", Game.Do("press SettingsPopup.OnToggleFPS"));
		Assert.Contains("headerField: LEGEND STAR", Game.Do("press SettingsPopup.OnTapStar", "wait 1", "look"));
		Assert.Contains("FPS: 30", Game.Do("press " + Entry("OK"), "wait 1", "look"));
		Game.Do("press SettingsPopup.OnCredit", "wait 1", "key escape", "wait 1");
		// The FPS choice is saved under SN1_tFPS once the settings popup has been left for the
		// credits and back.
		Assert.Equal(30, PlayerPrefs.GetInt("SN1_tFPS"));
	}

	[Fact]
	public void CinematicsReplayUnlockedComicsAndComeBack()
	{
		Map(3, 1);
		Game.Do("key escape", "press SettingsPopup.OnCinematics", "wait 1");
		var select = Game.Do("look");
		Assert.Contains("scene: CinematicSelect", select);
		// With zone 3 reached, six labels under CinematicSelect still read LOCKED, and zone 1's
		// label is open.
		Assert.Equal(6, select.Split('\n').Count(l => l.StartsWith("CinematicSelect/label") && l.EndsWith(": LOCKED")));
		Assert.DoesNotContain("labelZone1/bodyText: LOCKED", select);
		Game.Do("press CinematicScene.Zone2", "wait 1");
		Assert.Equal("BeginZone2.1", Global.comicPanel);
		Game.Do("press ComicScene.Ontab", "wait 1");
		Assert.Equal("BeginZone2.2", Global.comicPanel);
		// Skipping a replayed comic returns to the cinematic list instead of going on to play.
		Assert.Contains("scene: CinematicSelect", Game.Do("press ComicScene.OnSkip", "wait 1", "look"));
		Game.Do("press CinematicScene.Opening", "wait 1");
		Assert.Equal("Comic1", Global.comicPanel);
		Assert.Contains("scene: CinematicSelect", Game.Do("press ComicScene.OnSkip", "wait 1", "look"));
		Assert.Contains("music: Music/RadioSong", Game.Do("press CinematicScene.Tape", "look"));
		Assert.Contains("scene: Map", Game.Do("press CinematicScene.Back", "wait 1", "look"));
	}

	/// <summary>
	/// Reads the comic order once for the class, from the private comicArray of a ComicScene made
	/// with new.
	/// </summary>
	static readonly string[] comics = (string[])typeof(ComicScene).GetField("comicArray", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(new ComicScene());

	[Fact]
	public void PlayAllComicsInOrderThenTheMap()
	{
		Map(1, 1);
		Game.Do("key escape", "press SettingsPopup.OnComic", "wait 1");
		foreach (string id in comics)
		{
			Assert.Equal(id, Global.comicPanel);
			// Each tap moves to the next comic; after the last one the map loads and playAllComic
			// is cleared.
			Game.Do("press ComicScene.Ontab", "wait 0.5");
		}
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.False(Global.playAllComic);
	}

	[Fact]
	public void CreditsScrollToTheMapAndTheLegendLeadsToThem()
	{
		Map(1, 1);
		var credits = Game.Do("key escape", "press SettingsPopup.OnCredit", "wait 1", "look");
		Assert.Contains("Credit/holder/Sonny/namesHolder/CreditName(Clone)/text: by SoldaRio Studio", credits);
		Assert.Contains("music: Music/RadioSong", credits);
		// The credits are still running after 60 s and have reached the map by 120 s.
		Game.Do("wait 60");
		Assert.Equal("Credit", Application.loadedLevelName);
		Assert.Contains("scene: Map", Game.Do("wait 60", "look"));

		Game.Do("key escape", "press SettingsPopup.OnComic", "wait 1");
		// Taps through the play-all chain to EndZone1, whose skip leads to the legend and from
		// there to the credits.
		while (Global.comicPanel != "EndZone1")
			Game.Do("press ComicScene.Ontab", "wait 0.5");
		Assert.Contains("Legend/text: LEGEND", Game.Do("press ComicScene.OnSkip", "wait 1", "look"));
		Assert.Contains("scene: Credit", Game.Do("press LegendScene.OnTap", "wait 1", "look"));
	}
}
