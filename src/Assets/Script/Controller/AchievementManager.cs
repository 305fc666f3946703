/*
 * Singleton front end that turns gameplay events into achievement events keyed by fixed quest
 * names and forwards them to its SonnyAchievementController. Numeric events go through SendEvent
 * as progress, and string events go as the value with progress 0. EventCheck finishes condition
 * achievements. evoCount tracks how many times each ability evolved and keeps its counts until
 * Reset clears them.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementManager : KJSingleton<AchievementManager> {

    public SonnyAchievementController sonnyAchievementController;
    private SonnyGameCenter gameCenter;
	/// <summary>
	/// Evolutions per ability UDID, kept across calls until Reset.
	/// </summary>
	private Dictionary<string , int> evoCount = new Dictionary<string, int>();

	protected override void OnInitialize()
    {
        Debug.Log("Init sonny");
        sonnyAchievementController = new SonnyAchievementController();
	}

	public void EventUseSpell( Ability ability)
    {
		if (ability.abilityType == AbilityData.AbilityType.Strike)
        {
			EventQuest ("StingLikeaBee", 1);
		}

		EventQuest ("Physiotherapy", ability.UDID);
		EventQuest ("TheArtofCombo", ability.UDID);
	}

	public void EventDamage(float value)
    {
		EventQuest ("Impact", value);
	}

	public void EventClearZone(float value)
    {
		EventQuest ("PatientZero", value);
		EventQuest ("Landfall", value);
		EventQuest ("Mutation", value);
		EventQuest ("IntotheFire", value);	
		EventQuest ("TheHiddenForest", value);	
		EventQuest ("AngelofLight", value);	
		EventQuest ("TheGhostBaron", value);	
		EventQuest ("TheHornestsNest", value);	
	}

	public void Reset()
    {
		evoCount.Clear ();
	}

	public void EventEvoleInFight(Ability ability)
    {
		if (evoCount.ContainsKey (ability.UDID)) {
			evoCount [ability.UDID]++;
		} else {
			evoCount.Add(ability.UDID , 1);
		}
		// Fires once any ability reaches exactly 3 evolutions; because every value is scanned, it
		// fires again on each later evolution while any count still equals 3.
		if (evoCount.ContainsValue (3)) {
			EventQuest ("Augmentation", 3);
		}
	}
	
	public void EventUpgradeItem(float value)
    {
		EventQuest ("Blacksmith", value);
	}

	public void EventUpSkill(string value)
    {

	}

	public void EventRespec(string value)
    {
		EventQuest ("Adamant", value);
	}

	public void EventAbilityTarget(Unit unit , Unit caster , Ability ability)
    {
		// Reads the first unit of the caster's enemy team, so that list must not be empty.
		if (caster.team.enemyTeam.unitList [0].UDID == "SALAMANDER") {
			EventQuest ("WatchtheWorldBurn", unit.UDID);
		}
		
		if (unit != caster && ability.UDID == "SP_REGENERATE")
        {
			EventQuest ("TrueFriend", 1);
		}
	}

	public void EventSoloForUnit()
    {
        Debug.Log("Solo check");
		EventQuest ("Spellbreaker", string.Empty);
	}

	public void EventEvoleList(string value)
    {
        Debug.Log("evole " + value);
		EventQuest ("RD", value);
	}

	public void EventBonusTreeChange(string tree , int bonus)
    {
		// Only a bonus of 5 or more reports the tree name.
		if (bonus >= 5) {
			EventQuest ("Spectrum", tree);
		}
	}
	
	private void EventQuest(string questKey , float progress  = 1)
    {
        sonnyAchievementController.SendEvent(questKey, progress);
	}

   	/// <summary>
   	/// Passes progress 0, so counter achievements gain nothing; the string reaches the list and
   	/// condition updates.
   	/// </summary>
   	private void EventQuest(string questKey , string progress)
    {
        sonnyAchievementController.SendEvent(questKey, 0, progress);
	}

	public void EventCheck (string questKey ,  bool completeCondition , string trigger = "" )
    {
		sonnyAchievementController.CheckConditionAchievement (questKey , completeCondition , trigger);
	}
}
