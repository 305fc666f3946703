/*
 * Keeps the roster of unit profiles with their unlocked and active flags, hands out XP and builds
 * save strings. AllUnits and UnitDict hold the same profiles; AddUnit and Decode fill both, and
 * the string indexer creates a missing unit before returning it. SetUnitActive keeps the active
 * count at three by evicting another active unit first, sparing the player and the unit added most
 * recently. Encode joins UnitProfile strings with #UM#, and each profile joins its fields with
 * #UP#, so decoding must read the fields in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitManager
{
    public List<UnitProfile> AllUnits;
    public Dictionary<string, UnitProfile> UnitDict;
    private UnitProfile lastAddedUnit;

    public UnitManager()
    {
        AllUnits = new List<UnitProfile>();
        UnitDict = new Dictionary<string, UnitProfile>();
        // S1 starts unlocked and active at level 1 and, being added first, becomes Player; the
        // other four start locked and inactive.
        AddUnit("S1", true, true, 1);
        AddUnit("S2");
        AddUnit("E1");
        AddUnit("E2");
        AddUnit("E3");
    }

    public bool ZoneAllyEnable
    {
        get
        {
            // True from zone 2 onward, or in zone 1 once fight is above 2.
            return DebugProfile.zone > 1 || (DebugProfile.zone == 1 && DebugProfile.fight > 2);
        }
    }

    /// <summary>
    /// Encode the UnitManager.
    /// #UM# marks the UnitProfiles.
    /// </summary>
    /// <returns></returns>
    public string Encode()
    {
        string encodeString = string.Empty;

        for (int i = 0; i < AllUnits.Count; i++)
        {
            encodeString += UnitProfile.Encode(AllUnits[i]);
            if (i != AllUnits.Count - 1)
            {
                encodeString += "#UM#";
            }
        }
        Debug.Log("E: " + encodeString);
        return encodeString;
    }

    /// <summary>
    /// Decode the specified decodeString into a UnitManager and store it in the UnitDictionaries.
    /// </summary>
    /// <param name="decodeString">Decode string.</param>
    public void Decode(string decodeString)
    {
        // Both collections are replaced before parsing, so a segment that fails to parse leaves
        // only the units decoded before it, and a repeated UID makes Dictionary.Add throw.
        AllUnits = new List<UnitProfile>();
        UnitDict = new Dictionary<string, UnitProfile>();
        Debug.Log("D1: " + decodeString);
        string[] decodedStrings = decodeString.Split(new string[] { "#UM#" }, System.StringSplitOptions.None);

        for (int i = 0; i < decodedStrings.Length; i++)
        {
            UnitProfile up = UnitProfile.Decode(decodedStrings[i]);
            AllUnits.Add(up);
            UnitDict.Add(up.UID, up);
        }
    }

    public List<UnitProfile> ActiveUnits
    {
        get
        {
            List<UnitProfile> activeList = new List<UnitProfile>();

            foreach (UnitProfile up in AllUnits)
            {
                if (up.isActive)
                {
                    activeList.Add(up);
                }
            }
            return activeList;
        }
    }

    public List<UnitProfile> UnlockedUnits
    {
        get
        {
            List<UnitProfile> unlockedList = new List<UnitProfile>();

            foreach (UnitProfile up in AllUnits)
            {
                if (up.isUnlocked)
                {
                    unlockedList.Add(up);
                }
            }
            return unlockedList;
        }
    }

    public UnitProfile this[string key]
    {
        get
        {
            // Reading an unknown key first creates it as a locked, inactive level-1 unit, so this
            // getter can grow the roster.
            AddUnit(key);
            return UnitDict[key];
        }
    }

    public UnitProfile Player
    {
        get
        {
            // The first entry of AllUnits, which after Decode is whichever unit was saved first.
            return AllUnits[0];
        }
    }

    /// <summary>
    /// Deactivates the first active unit in AllUnits order that is neither Player nor
    /// lastAddedUnit, and changes nothing if no unit qualifies.
    /// </summary>
    private void RemoveActiveUnit()
    {
        foreach (UnitProfile item in AllUnits)
        {
            if (item == Player)
                continue;

            if (item == lastAddedUnit)
                continue;

            if (item.isActive)
            {
                SetUnitInactive(item);
                break;
            }
        }
    }

    private const float inactiveXpFactor = 0.5f;
    /// <summary>
    /// Every unit in AllUnits gets XP, locked ones included, and inactive units get half of their
    /// level-adjusted share.
    /// </summary>
    public void GainXPForActiveAndInactiveParty(float xpGain, float level)
    {
        foreach (UnitProfile item in AllUnits)
        {
            float gainAmount = XPGainFor(item, xpGain, level);
            if (item.isActive)
            {
                item.GainXP(gainAmount);
            }
            else
            {
                item.GainXP(gainAmount * inactiveXpFactor);
            }
        }
    }

    public void GainXPForAllParty(float xpGain, float level)
    {
        foreach (UnitProfile item in AllUnits)
        {
            float gainAmount = XPGainFor(item, xpGain, level);
            item.GainXP(gainAmount);
        }
    }

    public void GainXPForActiveParty(float xpGain, float level)
    {
        foreach (UnitProfile item in ActiveUnits)
        {
            float gainAmount = XPGainFor(item, xpGain, level);
            item.GainXP(gainAmount);
        }
    }

    /// <summary>
    /// unitIndex indexes ActiveUnits, not AllUnits.
    /// </summary>
    public float XPGainFor(int unitIndex, float xpGain, float level)
    {
        UnitProfile profile = ActiveUnits[unitIndex];
        return XPGainFor(profile, xpGain, level);
    }

    /// <summary>
    /// boost = 1 + 0.15 for each level the source is above the unit, and the result is passed to
    /// KJMath.Cap with bounds 0 and 1.5. A level-3 unit gaining 100 XP from a level-5 source gets
    /// round(100*1.3) = 130, while a source 7 or more levels below gives a boost under 0 before the
    /// cap.
    /// </summary>
    public float XPGainFor(UnitProfile unitProfile, float xpGain, float level)
    {
        float gain = xpGain;
        float boost = 1f;

        float gap = level - unitProfile.level;
        boost += .15f * gap;
        KJMath.Cap(ref boost, 0, 1.5f);
        gain = Mathf.Round(gain * boost);
        return gain;
    }

    public void AddUnit(string UID, bool unlock = false, bool active = false, int level = 1)
    {
        // An existing UID is left untouched, including its level and flags.
        if(!UnitDict.ContainsKey(UID))
        {
            UnitProfile up = new UnitProfile(UID);
            up.level = level;
            AllUnits.Add(up);
            UnitDict.Add(UID, up);
            up.isUnlocked = unlock;
            up.isActive = active;
        }
    }

    public void UnlockUnit(UnitProfile unitProfile)
    {
        unitProfile.isUnlocked = true;
        // The unit takes the current zone level, and each equipment slot gets a new Item named by
        // the UID plus the slot index as a string ("E1" slot 2 gives "E12"), set to that level.
        unitProfile.level = Profile.Singleton.Zone.level;

        for (int i = 0; i < unitProfile.equipment.Length; i++)
        {
            unitProfile.equipment[i] = new Item(unitProfile.UID + i);
            unitProfile.equipment[i].level = unitProfile.level;
        }

        // The unit joins the active party unless three units are already active; otherwise it
        // stays unlocked but inactive.
        if (ActiveUnits.Count != 3)
            SetUnitActive(unitProfile);
    }

    public void UnlockUnit(string UID)
    {
        UnlockUnit(this[UID]);
    }

    public void LockUnit(UnitProfile unitProfile)
    {
        unitProfile.isUnlocked = false;
    }

    public void LockUnit(string UID)
    {
        LockUnit(this[UID]);
    }

    public void SetUnitActive(UnitProfile unitProfile)
    {
        // Evicting before marking keeps the count at three when a fourth unit joins, and recording
        // lastAddedUnit shields this unit from the next eviction.
        if (ActiveUnits.Count == 3)
        {
            RemoveActiveUnit();
        }
        unitProfile.isActive = true;
        lastAddedUnit = unitProfile;
    }

    public void SetUnitActive(string UID)
    {
        SetUnitActive(this[UID]);
    }

    public void SetUnitInactive(UnitProfile unitProfile)
    {
        // Removes the eviction shield when the shielded unit itself leaves the party.
        if (lastAddedUnit == unitProfile)
        {
            lastAddedUnit = null;
        }
        unitProfile.isActive = false;
    }

    public void SetUnitInactive(string UID)
    {
        SetUnitInactive(this[UID]);
    }
}

public class UnitProfile
{
#region Variables
    public string UID;
    public UnitData unitData;
    public bool isActive;
    public bool isUnlocked;
    public float xp;
    public int level = 1;
    public ItemCollection equipment = new ItemCollection();
#endregion

#region Getters and Setters
    /// <summary>
    /// Looks up UnitData by UID in the UnitPool singleton and fills four equipment slots with
    /// Item.NullItem.
    /// </summary>
    public UnitProfile(string UID)
    {
        this.UID = UID;
        unitData = KJSingleton<UnitPool>.Singleton.unitDic[UID];
        for (int i = 0; i < 4; i++)
        {
            equipment.Add(Item.NullItem);
        }
    }

    public float XPPercent
    {
        get
        {
            return xp / MaxXP;
        }
    }

    public float MaxXP
    {
        get
        {
            return Formula.ActualMaxXPForLevel(level);
        }
    }
#endregion

#region Public functions
    /// <summary>
    /// The loop reads MaxXP again at each new level, so one large gain can cross several levels. At
    /// level 1 (needing 247), gaining 300 leaves 53 XP at level 2, which needs about 454.
    /// </summary>
    public void GainXP(float xpGain)
    {
        xp += xpGain;

        while (XPPercent >= 1f)
        {
            xp -= MaxXP;
            LevelUp();
        }
    }

    public void LevelUp()
    {
        // Profile.Singleton.LevelUp runs before level is incremented, so it sees the old level.
        if (this == Profile.PlayerUnitProfile)
        {
            Profile.Singleton.LevelUp();
        }
        level += 1;
    }
#endregion

#region Save and Load
    /// <summary>
    /// Encodes the UnitProfile.
    /// #UP# marks different variables.
    /// </summary>
    /// <returns>The encode.</returns>
    public static string Encode(UnitProfile unitProfile)
    {
        string encodeString = string.Empty;
        // This field order fixes the indexes Decode reads, and xp uses the invariant culture so
        // its decimal separator does not change with locale. A UID or equipment encoding
        // containing #UP# or #UM# would shift the split.
        string[] vars = new string[]{
            unitProfile.UID,
            unitProfile.isActive.ToString(),
            unitProfile.isUnlocked.ToString(),
            unitProfile.level.ToString(),
            unitProfile.xp.ToString(System.Globalization.CultureInfo.InvariantCulture),
            ItemCollection.Encode(unitProfile.equipment)
        };

        for (int i = 0; i < vars.Length; i++)
        {
            encodeString += vars[i];
            if (i != vars.Length - 1)
            {
                encodeString += "#UP#";
            }
        }
        return encodeString;
    }

    public static UnitProfile Decode(string decodeString)
    {
        string[] decodedStrings = decodeString.Split(new string[] { "#UP#" }, System.StringSplitOptions.None);

        // The object initializer runs after the constructor, so unitData still comes from the
        // pool, and the four NullItem slots are replaced by the decoded equipment.
        UnitProfile prof = new UnitProfile(decodedStrings[0])
        {
            isActive = bool.Parse(decodedStrings[1]),
            isUnlocked = bool.Parse(decodedStrings[2]),
            level = int.Parse(decodedStrings[3]),
            xp = float.Parse(decodedStrings[4], System.Globalization.CultureInfo.InvariantCulture),
            equipment = ItemCollection.Decode(decodedStrings[5])
        };

        return prof;
    }
    #endregion
}
