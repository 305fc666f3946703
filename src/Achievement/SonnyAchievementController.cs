/*
 * Registers this game's achievements and connects them to progress reporting and persistence. The
 * constructor fills a new pool through the base Add overloads, using Hit, Counter, List and
 * Condition entries. Condition entries carry the check methods defined here. The progress
 * overrides forward a percentage to SonnyGameCenter before the base logic runs.
 * OnAchievementComplete shows the popup and reports 100. CompleteAchievementForFirstTime marks
 * zone achievements from the saved zoneMaxId and then saves.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using KJAchieve;

public class SonnyAchievementController : AchievementController
{

    public SonnyAchievementController()
    {
        // All registration happens here, so GetAchievementData lookups only work on an instance
        // that has been constructed.
        OnInitialize();
    }

    private void OnInitialize()
    {
        Debug.Log("Sonny init");
        achievementPool = new AchievementPool();
        // These eight zone entries pair with the thresholds in CompleteAchievementForFirstTime.
        // The entry given 1 here (PatientZero) is flagged there once zoneMaxId > 0, and the entry
        // given 8 (TheHornestsNest) once zoneMaxId > 7.
        Add("PatientZero", "Patient Zero", "Complete Patient Zero Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 1, "AH_Z0");
        Add("Landfall", "Landfall", "Complete The Silver Strand Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 2, "AH_Z1");
        Add("Mutation", "Mutation", "Complete Tera Jungle Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 3, "AH_Z2");
        Add("IntotheFire", "Into the Fire", "Complete Firewell Factory Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 4, "AH_Z3");
        Add("TheHiddenForest", "The Hidden Forest", "Complete The Hidden Forest Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 5, "AH_Z4");
        Add("AngelofLight", "Angel of Light", "Complete Thunder Labs Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 6, "AH_Z5");
        Add("TheGhostBaron", "The Ghost Baron", "Complete Blackhall Keep Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 7, "AH_Z6");
        Add("TheHornestsNest", "The Hornet's Nest", "Complete ZPCI Stronghold Zone.", OnAchievementComplete, 1, false, AchievementType.Hit, 8, "AH_Z7");
        // Condition entries pass a check delegate and a string. Here the string "SP_STRIKE" is the
        // exact value for which ArtOfCombo returns false.
        Add("TheArtofCombo", "The Art of Combo", "Defeat Vileclaw without using the basic Strike ability.", ArtOfCombo, "SP_STRIKE", OnAchievementComplete, false, AchievementType.Condition, "AH_ArtOfCombo");
        Add("TrueFriend", "True Friend", "Use your Regenerate ability on an ally.", OnAchievementComplete, 1, false, AchievementType.Hit, 1, "AH_TrueFriend");
        Add("Impact", "Impact", "Deal 20,000 damage in a single hit.", OnAchievementComplete, 1, false, AchievementType.Hit, 20000, "AH_Impact");
        Add("Physiotherapy", "Physiotherapy", "Beat the game only using the Physical tree.", PhysiotherapyCheck, "SP", OnAchievementComplete, false, AchievementType.Condition,"AH_Physiotherapy");
     
        // HashSet of the 33 evolution ids used by the List-type "RD" achievement. Adding an id
        // twice would not change the set.
        var ability = new HashSet<string>();
        ability.Add("AMP1");
        ability.Add("FINALHOUR");
        ability.Add("RAPIDSTRIKES");
        ability.Add("LIFELINK1");
        ability.Add("RESONANCE");
        ability.Add("SHARPEN");
        ability.Add("IMPACT");
        ability.Add("IRONWILL");
        ability.Add("ALTERNATE");
        ability.Add("DIFFUSE");
        ability.Add("CONSUME");
        ability.Add("STAGGER");
        ability.Add("FURY");
        ability.Add("PIERCING");
        ability.Add("PRECISION");
        ability.Add("OVERWHELM");
        ability.Add("OPENINGGAMBIT");
        ability.Add("ERODE");
        ability.Add("ENFEEBLE");
        ability.Add("DESPERATION");
        ability.Add("NOURISH");
        ability.Add("CLEANSE");
        ability.Add("HASTE");
        ability.Add("POWERUP");
        ability.Add("BARRIER");
        ability.Add("PREPARE");
        ability.Add("SILENCE");
        ability.Add("BLEED");
        ability.Add("APOCALYPSE");
        ability.Add("FRAGILE");
        ability.Add("REACTIVEARMOR");
        ability.Add("STATICPOTENTIAL");
        ability.Add("TORRENT");

        Add("RD", "R & D", "Use all evolutions at least once.", ability, OnAchievementComplete, false, AchievementType.List, 100, "AH_RD");
        Add("Blacksmith", "Blacksmith", "Level up an item to max level.", OnAchievementComplete, 1, false, AchievementType.Hit, 5, "AH_Blacksmith");
        Add("Adamant", "Adamant", "Beat the game without respecing your skills.", Adamant, "", OnAchievementComplete, false, AchievementType.Condition, "AH_Adamant");
        Add("Augmentation", "Augmentation", "Evolve the same skill 3 times in a single fight.", OnAchievementComplete, 1, false, AchievementType.Hit, 3, "AH_Augmentation");
        Add("StingLikeaBee", "Sting Like a Bee", "Execute a basic attack 200 times.", OnAchievementComplete, 200, false, AchievementType.Counter, 0, "AH_StingLikeABee");

        // Six strain ids, T1 to T6, for the List-type Spectrum entry.
        var trees = new HashSet<string>();
        trees.Add("T1");
        trees.Add("T2");
        trees.Add("T3");
        trees.Add("T4");
        trees.Add("T5");
        trees.Add("T6");
        Add("Spectrum", "Spectrum", "Gain 5% bonus damage from 3 different strains.", trees, OnAchievementComplete, false, AchievementType.List, 50, "AH_Spectrum");
        // The check indexes UnitPool's unitDic with the given value, so the id must exist there
        // when the check is called.
        Add("WatchtheWorldBurn", "Watch the World Burn", "Defeat the War Lizard without using a single attack.", WatchTheWorldBurn, "SALAMANDER", OnAchievementComplete, false, AchievementType.Condition, "AH_WatchTheWorldBurn");
        Add("Spellbreaker", "Spellbreaker", "Defeat Leon the Inquistor without using any allies.", Spellbreaker, "", OnAchievementComplete, false, AchievementType.Condition, "AH_Spellbreaker");

    }


    #region Sonny Cloud
    protected override void UpdateProgress(AchievementData achievementData, int progress)
    {
        // Floating-point percentage. For example, progress 50 with maxProgress 200 reports 25. The
        // report runs before the base update.
        SonnyGameCenter.Singleton.ReportAchievement(achievementData.UID, 100f * progress / achievementData.maxProgress);
        base.UpdateProgress(achievementData, progress);
    }

    protected override void UpdateListProgress(AchievementData achievementData, string progress)
    {
        // Integer division of 100 by the list's entry count, so every call reports the same value.
        // With 3 entries that is 33, not a running total.
        SonnyGameCenter.Singleton.ReportAchievement(achievementData.UID, 100 / achievementData.listCompleteProgress.Count);
        base.UpdateListProgress(achievementData, progress);

    }

    //CONDITION
    protected override void UpdateConditionProgress(AchievementData achievementData, string trigerName)
    {
        // The base update runs first, so the cantbeComplete value copied to Profile is the updated
        // one. Only Physiotherapy and Adamant are mirrored.
        base.UpdateConditionProgress(achievementData, trigerName);
        if (achievementData.UID == "Physiotherapy")
        {
            Profile.Singleton.CannotBeCompletePhysiotherapy = achievementData.cantbeComplete;
        }
        if (achievementData.UID == "Adamant")
        {
            Profile.Singleton.CannotBeCompleteAdamant = achievementData.cantbeComplete;
        }
    }
    #endregion

    #region Care

    /// <summary>
    /// Fails only on the exact string "True". Every other value, null included, passes.
    /// </summary>
    bool Adamant(string value)
    {
        if (value == "True")
        {
            Debug.Log("Adamant false");
            return false;
        }
        return true;
    }

    bool PhysiotherapyCheck(string value)
    {
        // Reads the first two characters. "SP_STRIKE" gives "SP" and passes, while "G_X" gives
        // "G_" and fails. A value shorter than two characters makes Substring throw.
        string passiveType = value.Substring(0, 2);
        Debug.Log("Physiotherapy  " + passiveType);
        if (passiveType == "SP")
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    bool ArtOfCombo(string value)
    {
        if (value == "SP_STRIKE")
        {
            Debug.Log("ArtOfCombo false");
            return false;
        }
        return true;
    }

    bool WatchTheWorldBurn(string value)
    {
        // Passes only when the looked-up unit has UnitType.Ally. Any other type fails.
        UnitData unitData = KJSingleton<UnitPool>.Singleton.unitDic[value];
        Debug.Log("MEET SALAMANDER");
        if (unitData.unitType == UnitData.UnitType.Ally)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    bool Spellbreaker(string value)
    {
        Debug.Log("units " + Profile.Singleton.unitManager.ActiveUnits.Count);
        // Passes only when exactly one unit is active.
        if (Profile.Singleton.unitManager.ActiveUnits.Count != 1)
        {
            return false;
        }
        return true;
    }

    #endregion

    private void OnAchievementComplete(AchievementData achievementData)
    {
        // Shows the in-game popup, then reports full completion (100).
        AchievementView.Singleton.ShowAchievement(achievementData);
        SonnyGameCenter.Singleton.ReportAchievement(achievementData.UID, 100);
    }

    /// <summary>
    /// Clears the failed flag of the three single-fight condition achievements. Physiotherapy and
    /// Adamant are left untouched.
    /// </summary>
    public void ResetConditionAchievment()
    {
        GetAchievementData("WatchtheWorldBurn").cantbeComplete = false;
        GetAchievementData("Spellbreaker").cantbeComplete = false;
        GetAchievementData("TheArtofCombo").cantbeComplete = false;
    }

    /// <summary>
    /// Each threshold is checked on its own, not as else-if. With zoneMaxId 3, Mutation, Landfall
    /// and PatientZero are flagged. isCompleted is set directly, so OnAchievementComplete, with its
    /// popup and report, does not run.
    /// </summary>
    public void CompleteAchievementForFirstTime()
    {
        if (Profile.Singleton.zoneMaxId > 7)
        {
            GetAchievementData("TheHornestsNest").isCompleted = true;
        }
        if (Profile.Singleton.zoneMaxId > 6)
        {
            GetAchievementData("TheGhostBaron").isCompleted = true;
        }
        if (Profile.Singleton.zoneMaxId > 5)
        {
            GetAchievementData("AngelofLight").isCompleted = true;
        }
        if (Profile.Singleton.zoneMaxId > 4)
        {
            GetAchievementData("TheHiddenForest").isCompleted = true;
        }
        if (Profile.Singleton.zoneMaxId > 3)
        {
            GetAchievementData("IntotheFire").isCompleted = true;
        }
        if (Profile.Singleton.zoneMaxId > 2)
        {
            GetAchievementData("Mutation").isCompleted = true;
        }
        if (Profile.Singleton.zoneMaxId > 1)
        {
            GetAchievementData("Landfall").isCompleted = true;
        }
        if (Profile.Singleton.zoneMaxId > 0)
        {
            GetAchievementData("PatientZero").isCompleted = true;
        }

        // Persists the flags set above.
        DataController.SaveAchievementOnly();
    }
}
