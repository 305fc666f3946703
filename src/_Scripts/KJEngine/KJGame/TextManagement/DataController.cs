/*
 * Saves a Profile to PlayerPrefs and restores it, with every key formed from the profile's UDID
 * plus a fixed name. Save writes scalars, flags and the strings encoded by each manager, then
 * flushes. LoadPreview reads only a few ints, while Load restores everything into an already built
 * profile. Reset deletes the keys. Each public Profile entry point first stores the profile and
 * its key prefix in static fields. The achievement methods use whichever prefix was set last.
 */
using UnityEngine;

public class DataController {
	
	/// <summary>
	/// The prefix until a Save, LoadPreview, Load or Reset replaces it with profile.UDID; each
	/// stored key is this prefix plus one of the names below.
	/// </summary>
	private static string profileKey = "SN1_";
	
	private static string tLevel = "tLevel";
	private static string tZoneId = "tZoneId";
	private static string tFightId = "tFightId";
	
	private static string tZoneMax = "tZoneMax";
	private static string tFightMax = "tFightMax";
	
	/// <summary>
	/// This key holds profile.trainingCount.
	/// </summary>
	private static string tStar = "tStar";
	private static string tGold = "tGold";
	private static string tAbilityPoints = "tAbilityPoints";
	
	private static string tUnitManager = "tUnitManager";
	private static string tAbilityTree = "tAbilityTree";
	private static string tAbilityGrid = "tAbilityGrid";
	private static string tSkillTree = "tSkillTree";
	
	private static string tInventory = "tInventory";
	
	private static string tTutorial = "tTutorial";
	
	private static string tStory = "tStory";
	
	private static string tHasData = "tHasData";
	private static string tHasUpgrade = "tHasUpgrade";
	private static string tHasTraining = "tHasTraining";
	
	private static string tFPS = "tFPS";
	
	
	private static string tLosingStreak = "tLosingStreak";
	private static string tSaveScene = "tSaveScene";
	
	private static string tUnlockNewZone = "tUnlockNewZone";
	private static string tNewShop = "tNewShop";
	
	private static string tRateMeCount = "tRateMeCount";
	private static string tRateMeGap = "tRateMeGap";
	
	private static string tAchievementManager = "tAchievementManager";
    /// <summary>
    /// Public key names; Save, Load and Reset handle them the same way as the private ones.
    /// </summary>
    public static string tCannotBeCompletePhysiotherapy = "tCannotBeCompletePhysiotherapy";
    public static string tCannotBeCompleteAdamant = "tCannotBeCompleteAdamant";
	
	private static Profile profile;
	
	public static void Save(Profile _profile) {
		profile = _profile;
		profileKey = profile.UDID;
		
		// This marker decides everything on load: Load and LoadPreview return early unless it
		// reads 1.
		SetInt(tHasData, 1);
		
		SetInt(tLosingStreak, profile.losingStreak);
		
		SetInt(tFPS, profile.fps);
		SetInt(tStar, profile.trainingCount);
		
		// The level comes from the unit manager's player, while Load writes it back into
		// profile.level.
		SetInt(tLevel, profile.unitManager.Player.level);
		SetInt(tZoneId, profile.zoneId);
		SetInt(tFightId, profile.fightId);
		
		SetInt(tZoneMax, profile.zoneMaxId);
		SetInt(tFightMax, profile.fightMaxId);
		
		SetInt(tGold, profile.Gold);
		SetInt(tAbilityPoints, profile.abilityPoints);
		
		SetInt(tRateMeCount, profile.ratemeCount);
		SetInt(tRateMeGap, profile.ratemeGap);
			
		
		//---Scene---
		SetString(tSaveScene, profile.saveScene);
			
		//---Show NewShop & NewZone---
		SetString(tNewShop, profile.newShop.ToString());
		SetString(tUnlockNewZone, profile.unlockNewZone.ToString());
			
		//---check has learnt upgrade / training---
		SetString(tHasUpgrade, profile.hasLearntUpgrade.ToString());
		SetString(tHasTraining, profile.hasLearntTraining.ToString());
		
		//---Save Unit Manager---
		SetString(tUnitManager, profile.unitManager.Encode());
		
		//---Save AbilityManager
		SetString(tAbilityTree, profile.abilityManager.EncodeTree());
		
		//---Save AbilityGrid
		SetString(tAbilityGrid, profile.abilityManager.EncodeGrid());
		
		//---Save TutorialManager---
		SetString(tTutorial, profile.tutorialManager.Encode());
		
		//---Save StoryManager---
		SetString(tStory, profile.storyManager.Encode());
		
		//---Save SkillTree---
		SetString(tSkillTree, profile.EncodeSkillTree());
		
		//---Save Inventory---
		SetString(tInventory, ItemCollection.Encode(profile.itemManager.Inventory));
        
        //---Save is cannot be 'complete' quest: Physiotherapy---
        SetString(tCannotBeCompletePhysiotherapy, profile.CannotBeCompletePhysiotherapy.ToString());

        //---Save is cannot be 'complete' quest: Adamant---
        SetString(tCannotBeCompleteAdamant, profile.CannotBeCompleteAdamant.ToString());
		
		// Writes without flushing; the PlayerPrefs.Save call that follows persists it together
		// with the rest.
		SaveAchievement();
		
		PlayerPrefs.Save();
	}
	
	public static void SaveAchievement(){
		SetString(tAchievementManager, AchievementManager.Singleton.sonnyAchievementController.Encode());
	}
	/// <summary>
	/// Same write as SaveAchievement but flushes on its own, for saving achievements outside a full
	/// Save.
	/// </summary>
	public static void SaveAchievementOnly(){
		SetString(tAchievementManager, AchievementManager.Singleton.sonnyAchievementController.Encode());
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Reads under the current prefix, then initialises Game Center after decoding.
	/// </summary>
	public static void LoadAchievement(){
		string tAchievement = LoadString (tAchievementManager, string.Empty);
		AchievementManager.Singleton.sonnyAchievementController.Decode(tAchievement);
		SonnyGameCenter.Singleton.Init();
	}
	
	/// <summary>
	/// This function is used for retrieving preview information without the profile being initialized on the native side,
	/// this data can only be used in native, until the loadInfo is complete, then you can initialize the profile
	/// </summary>
	public static void LoadPreview(Profile _profile) {
		profile = _profile;
		profileKey = profile.UDID;
		// Ints only; no decoding of managers, so the profile need not be fully built.
		profile.hasData = LoadInt(tHasData, 0);
		if (profile.hasData == 0) {
			return;
		}
		
		profile.trainingCount = LoadInt(tStar, 0);
		profile.level = LoadInt(tLevel, 0);
		profile.zoneId = LoadInt(tZoneId, 0);
		profile.fightId = LoadInt(tFightId, 0);
		
		profile.zoneMaxId = LoadInt(tZoneMax, 0);
		profile.fightMaxId = LoadInt(tFightMax, 0);
		
		profile.Gold = LoadInt(tGold, 0);
		profile.abilityPoints = LoadInt(tAbilityPoints, 0);
	}
	
	/// <summary>
	/// This function is used for retrieving information at the game scene, the profile is already fully initialized
	/// </summary>
	public static void Load(Profile _profile) {
		profile = _profile;
		profileKey = profile.UDID;
		profile.hasData = LoadInt(tHasData, 0);
		if (profile.hasData == 0) {
			return;
		}
		
		profile.losingStreak = LoadInt(tLosingStreak, 0);
		// These defaults fall back to the profile's current values, so a missing key keeps what it
		// already has.
		profile.fps = LoadInt(tFPS, profile.fps);
		
		profile.trainingCount = LoadInt(tStar, profile.trainingCount);
		
		profile.level = LoadInt(tLevel, 0);
		profile.zoneId = LoadInt(tZoneId, 0);
		profile.fightId = LoadInt(tFightId, 0);
		
		profile.zoneMaxId = LoadInt(tZoneMax, 0);
		profile.fightMaxId = LoadInt(tFightMax, 0);
			
		profile.saveScene = LoadString(tSaveScene, profile.saveScene);
		
		profile.ratemeCount = LoadInt(tRateMeCount, 0);
		profile.ratemeGap = LoadInt(tRateMeGap, 0);
			
		// bool.ToString writes "True" or "False", which bool.Parse reads back; a missing key gives
		// true for newShop and false for the rest.
		profile.newShop = bool.Parse( LoadString(tNewShop, "true") );
		profile.unlockNewZone = bool.Parse( LoadString(tUnlockNewZone, "false") );
			
		profile.hasLearntUpgrade = bool.Parse( LoadString(tHasUpgrade, "false") );
		profile.hasLearntTraining = bool.Parse( LoadString(tHasTraining, "false") );
		
		profile.Gold = LoadInt(tGold, 0);
		profile.abilityPoints = LoadInt(tAbilityPoints, 0);
		
		//---Decode UnitManager---
		profile.unitManager.Decode(LoadString(tUnitManager, string.Empty));
		
		//---Decode AbilityManager
		profile.abilityManager.DecodeTree(LoadString(tAbilityTree, string.Empty));
		// Tree before grid, matching Save's order.
		profile.abilityManager.DecodeGrid(LoadString(tAbilityGrid, string.Empty));
		
		//---Decode TutorialManager---
		profile.tutorialManager.Decode(LoadString(tTutorial, string.Empty));
		
		//---Decode StoryManager---
		profile.storyManager.Decode(LoadString(tStory, string.Empty));
		
		//---Decode SkillTree---
		profile.DecodeSkillTree(LoadString(tSkillTree, string.Empty));
		
		//---Decode Inventiory---
		profile.itemManager.Inventory = ItemCollection.Decode(LoadString(tInventory, string.Empty));		
        
        //---Set quest complete---
        profile.CannotBeCompletePhysiotherapy = bool.Parse(LoadString(tCannotBeCompletePhysiotherapy, "false"));
        profile.CannotBeCompleteAdamant = bool.Parse(LoadString(tCannotBeCompleteAdamant, "false"));
		
		//---Decode AchievementManager
		string tAchievement = LoadString(tAchievementManager, string.Empty);
		AchievementManager.Singleton.sonnyAchievementController.Decode(tAchievement);
		// An empty achievement string means none were saved, so the first-time achievement setup
		// runs.
		if (tAchievement == null || tAchievement.Length == 0){
			AchievementManager.Singleton.sonnyAchievementController.CompleteAchievementForFirstTime();
		}
		
	}
	
	/// <summary>
	/// Deleting tHasData makes the next Load return early. Achievement, shop, zone-unlock and
	/// learnt-upgrade/training keys are not deleted here, so they survive.
	/// </summary>
	public static void Reset(Profile _profile) {
		profile = _profile;
		profileKey = profile.UDID;

		ResetKey(tHasData);
		
		ResetKey(tLosingStreak);
		
		ResetKey(tRateMeCount);
		ResetKey(tRateMeGap);
		
		ResetKey(tFPS);
		ResetKey(tStar);
		
		ResetKey(tLevel);
		
		//--Scene Settings--
		ResetKey(tSaveScene);
		
		ResetKey(tZoneId);
		ResetKey(tFightId);
		
		ResetKey(tZoneMax);
		ResetKey(tFightMax);
		
		ResetKey(tGold);
		ResetKey(tAbilityPoints);

		ResetKey(tUnitManager);
		ResetKey(tAbilityTree);
		ResetKey(tAbilityGrid);
		ResetKey(tTutorial);
		ResetKey(tStory);
		ResetKey(tSkillTree);
		
		ResetKey(tInventory);
        
        ResetKey(tCannotBeCompleteAdamant);
        ResetKey(tCannotBeCompletePhysiotherapy);
	}
	
	
	//--- Save and Load from PlayerPrefs ---
	private static void SetInt(string key, int value){
		// All reads and writes use the same prefix plus key, so a profile with a different UDID
		// sees separate values.
		PlayerPrefs.SetInt(profileKey + key, value);
	}
	
	private static void SetString(string key, string value){
		PlayerPrefs.SetString(profileKey + key, value);
	}
	
	private static void SetFloat(string key, float value) {
		PlayerPrefs.SetFloat(profileKey + key, value);
	}
	
	private static int LoadInt(string key, int defaultValue = 0){
		// A missing key returns defaultValue.
		return PlayerPrefs.GetInt( profileKey + key, defaultValue );
	}
	
	private static string LoadString(string key, string defaultValue = ""){
		return PlayerPrefs.GetString( profileKey + key, defaultValue );
	}
	
	private static float LoadFloat(string key, float defaultValue = 0) {
		return PlayerPrefs.GetFloat(profileKey + key, defaultValue);
	}
	
	private static void ResetKey(string key) {
		PlayerPrefs.DeleteKey(profileKey + key);
	}
}
