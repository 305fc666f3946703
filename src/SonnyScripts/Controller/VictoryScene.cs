/*
 * Start reads the fight result from GlobalManager, then updates the losing streak and the boss
 * achievements before Reward runs for a win. Reward stores endScript only for a won fight outside
 * training, and OnTap later uses it to pick the story scene over the map. Reward uses the XP and
 * gold bonus factors, and Start then sets them back to 1, win or not.
 */
using UnityEngine;
using UnityEngine.UI;

// After a fight: a win gives XP, gold, loot and progress; a loss or an exit only adds to the losing streak. A tap goes on to the map.
public class VictoryScene : MonoBehaviour
{
	[SerializeField] private Text titleText;
	[SerializeField] private Text goldText;
	[SerializeField] private GameObject partyPlatePrefab;
	[SerializeField] private Transform plateHolder;

	// Bosses whose defeat completes a condition achievement; any other result clears its fail flag.
	private static readonly string[,] bossAchievements = { { "TheArtofCombo", "Z2_Boss" }, { "WatchtheWorldBurn", "SALAMANDER" }, { "Spellbreaker", "ICY" } };

	private StoryScript endScript;

	void Start()
	{
		Profile profile = Profile.Singleton;
		GlobalManager global = profile.globalManager;
		bool won = global.wonFight;
		titleText.text = won ? "VICTORY" : "DEFEAT";
		profile.losingStreak = won ? 0 : profile.losingStreak + 1;
		// Passes true only for a win whose fight lists the boss's unit id in some wave, so every
		// other fight reports false for all three.
		for (int i = 0; i < bossAchievements.GetLength(0); i++)
			KJSingleton<AchievementManager>.Singleton.EventCheck(bossAchievements[i, 0], won && profile.Fight.waveList.Exists(w => w.unitIdList.Contains(bossAchievements[i, 1])));
		if (won)
			Reward(profile, global, profile.Fight);
		global.xpBonusFactor = global.goldBonusFactor = 1;
		profile.ShowRateMe(won);
	}

	private void Reward(Profile profile, GlobalManager global, Fight fight)
	{
		global.TotalXP = fight.TotalXP * global.xpBonusFactor;
		for (int i = 0; i < profile.unitManager.ActiveUnits.Count; i++)
		{
			PartyPlate plate = Instantiate(partyPlatePrefab).GetComponent<PartyPlate>();
			plate.transform.SetParent(plateHolder, false);
			// Plates stack 110 units apart downwards, so the third active unit's plate sits at y
			// -220.
			KJMath.SetY(plate, -110f * i);
			plate.DeployWithXP(profile.unitManager.ActiveUnits[i], profile.unitManager.XPGainFor(i, global.TotalXP, fight.Level));
		}
		profile.unitManager.GainXPForActiveAndInactiveParty(global.TotalXP, fight.Level);

		int gold = Mathf.RoundToInt(Formula.GoldValue(fight.Level) * global.goldBonusFactor);
		profile.Gold += gold;
		goldText.text = "+ $" + gold;

		Item item = LootTable.GetItem();
		if (item != null)
		{
			if (item.level == 0)
				item.level = fight.Level;
			profile.itemManager.AddToInventory(item);
			ItemPopup.DeployVictorySceneMode(item);
		}

		if (global.isTraining)
			return;
		endScript = ScriptCue.Find(fight.end_script_id);
		global.zoneComic = profile.Zone;
		int zoneMax = profile.zoneMaxId;
		profile.IncreaseProgress();
		// Zone achievements fire only when IncreaseProgress raised zoneMaxId above the value saved
		// just before the call.
		if (profile.zoneMaxId == zoneMax)
			return;
		KJSingleton<AchievementManager>.Singleton.EventClearZone(profile.zoneMaxId);
		if (profile.zoneMaxId > Formula.FinalZone)
		{
			KJSingleton<AchievementManager>.Singleton.EventCheck("Physiotherapy", true);
			KJSingleton<AchievementManager>.Singleton.EventCheck("Adamant", true);
		}
	}

	public void OnTap()
	{
		if (KJPopUp.Singleton.IsShowing)
			KJPopUp.Close();
		else if (endScript != null)
			Profile.Singleton.globalManager.GoToStoryScene(endScript);
		else
			KJCore.Singleton.FadeToScene("Map");
	}
}
