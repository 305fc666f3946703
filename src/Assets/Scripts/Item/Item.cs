/*
 * Builds equipment items in two ways: from a seed, with every random choice drawn from KJDice
 * after seeding it, or from an ItemPool template looked up by UID. It also converts items to and
 * from "#I#"-joined save strings. The seeded constructor picks type and rarity, resets
 * KJDice.index, then GenerateItem runs SetStats, SetImage and SetName in that order, so the draw
 * order is part of what a seed produces. Upgrade bonuses are rebuilt by reseeding from seed and
 * replaying one roll per upgrade level. The public stat and price properties scale the stored
 * factors by level, rarity and slot weight each time they are read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Sonny;

/// <summary>
/// Adds generation, upgrade, save-string and pricing logic on top of the fields held in ItemData.
/// </summary>
public class Item : ItemData {

    /// <summary>
    /// Set by NewCopy and restored by Decode from field 5; Encode writes it in both save layouts.
    /// </summary>
    public bool isNew = false;

    /// <summary>
    /// Rows are indexed by SetImage as Head 0, Body 1, Weapon 2, Accessory 3, and one icon name is
    /// drawn from the chosen row.
    /// </summary>
    string[][] nameList = new string[][] { new string[] { "Head1", "Head2" },
                                           new string[] { "Body1", "Body2" },
                                           new string[] { "Weapon1", "Weapon2" },
                                           new string[] { "Accessory1", "Accessory2" }};

    #region ITEM_NAME
    /// <summary>
    /// Prefix pools for SetName, each used for levels strictly above the number in its name up to
    /// the next tier, so level 90 uses prefix80 and level 3 uses prefix0.
    /// </summary>
    string[] prefix90 = new string[] { "Supreme", "Omega", "Apex", "Magi", "Zenith", "Kami" };
    string[] prefix80 = new string[] { "Hydra", "Ceasar", "Prime", "Venus", "Quantum", "Pharoh", "Kaiser", "Tenshi" };
    string[] prefix70 = new string[] { "Sierra", "Odin", "Ghost", "Akuma", "Shard", "Divinus", "Anubis", "Genesis" };
    string[] prefix60 = new string[] { "Imperial", "Konig", "Invictus", "Koda", "Spartan", "Bastion", "Vanguard", "Oni" };
    string[] prefix50 = new string[] { "Phantom", "Kyoshin", "Gemini", "Dominion", "Goliath", "Rubix", "Alliance", "Corvid", "Jinzhou", "Revox", "Nocturne" };
    string[] prefix40 = new string[] { "Raphael", "Kreuzer", "Zensaki", "Icarus", "Belzeo", "Garrison", "Steinberg", "Colonial", "Aurora", "Reaper" };
    string[] prefix30 = new string[] { "Aspect", "Vector", "Royal", "Eurion", "Kyodan", "Zhenyu", "Neptune", "Crystal", "Wahrheit", "Reflex" };
    string[] prefix20 = new string[] { "Raiden", "Trident", "Javelin", "Grid", "Azura", "Balthazar", "Terra", "Dracari", "Guardian", "Mercury" };
    string[] prefix10 = new string[] { "Radiant", "Storm", "Polytron", "Scorpio", "Caspar", "Predator", "Monarch", "Melchior", "Brutus", "Hyper" };
    string[] prefix3 = new string[] { "Taurus", "Lunar", "Valkyrie", "Surge", "Spectre", "Beatrix", "Exalt", "Cyclone", "Orbit", "Saga", "Particle" };
    string[] prefix0 = new string[] { "Custom", "Union", "Basic", "Standard", "Auxiliary", "Legacy" };
    /// <summary>
    /// Suffix pools chosen by rarity in SetName; the Common pool holds only an empty string, so
    /// Common names get no mark.
    /// </summary>
    string[] suffixCommon = new string[] { "" };
    string[] suffixUncommon = new string[] { "Mk-II", "V2" };
    string[] suffixRare = new string[] { "Mk-III", "V3" };
    string[] suffixSecret = new string[] { "Mk-X", "VX" };
    #endregion

    /// <summary>
    /// An empty UID leaves every ItemData default in place, which is how NullItem is built; any
    /// other UID copies the matching ItemPool template through CopyFrom, including its isRandom
    /// flag.
    /// </summary>
    public Item(string UID = "") {

        if (UID != string.Empty) {
            Item newItem = ItemPool.CopyFrom(UID);
            CopyFrom(newItem);
        }
    }

    /// <summary>
    /// Builds a random item from a seed; -1 asks for a fresh seed from Random.Range. The seed
    /// doubles as UDID, and Encode saves seed, level, type and rarity so Decode can rebuild the
    /// item through this constructor.
    /// </summary>
    public Item(int seed, int level = 1, ItemType itemType = ItemType.None, ItemRarity itemRarity = ItemRarity.None) {
        if (seed == -1) {
            KJDice.ResetUnitySeed();
            seed = Random.Range(0, int.MaxValue);            
        }
        this.level = level;
        this.seed = seed;
        this.rarity = itemRarity;
        UDID = seed.ToString();
        // Order matters: SetType and SetRarity make their draws from this seeded list, and only
        // afterwards is KJDice.index reset for GenerateItem.
        KJDice.SetListForSeed(seed, 50);
        SetType(itemType);
        SetRarity(itemRarity);

        KJDice.index = 0;
        GenerateItem();
    }
    /// <summary>
    /// Sets level, type and rarity but neither seeds KJDice nor calls GenerateItem, so stats and
    /// name keep their ItemData defaults and only an icon is picked, from whatever state KJDice is
    /// in.
    /// </summary>
    public Item(int level, ItemType itemType = ItemType.None, ItemRarity itemRarity = ItemRarity.None) {
        this.level = level;
        this.seed = this.seed;
        this.rarity = itemRarity;

        SetType(itemType);
        SetRarity(itemRarity);

        KJDice.index = 0;
        SetImage();
    }

    static Item _NullItem;
    /// <summary>
    /// Lazily creates one shared empty item. An empty UDID is what Decode, ItemPanel and EquipItem
    /// test to recognise an empty slot. Every caller gets the same instance, so a change to it
    /// shows wherever it is held.
    /// </summary>
    public static Item NullItem {
        get {
            if (_NullItem == null) {
                _NullItem = new Item();
                _NullItem.UDID = string.Empty;
                _NullItem.isRandom = false;
                _NullItem.icon = "iSlot";
                _NullItem.sprite = Resources.Load<Sprite>("Items/iSlot");
            }
            return _NullItem;
        }
    }

    /// <summary>
    /// The call order fixes which seeded draws each step receives.
    /// </summary>
    void GenerateItem() {
        SetStats();
        SetImage();
        SetName();
    }

    /// <summary>
    /// Does nothing at Formula.ItemMaxUpgradeLevel; otherwise it raises the level, reports the new
    /// level to AchievementManager and rebuilds all upgrade bonuses.
    /// </summary>
    public void Upgrade() {
        if (upgradeLevel < Formula.ItemMaxUpgradeLevel) {
            upgradeLevel++;
            KJSingleton<AchievementManager>.Singleton.EventUpgradeItem(upgradeLevel);
            CreateItemFromUpgrade();
        }
    }

    /// <summary>
    /// Zeroes the upgrade bonuses so CreateItemFromUpgrade rebuilds them instead of adding to old
    /// values.
    /// </summary>
    void ResetBonusUpgrade() {
        b_powerX    = 0;
        b_vitalityX = 0;
        b_speedX    = 0;
        b_defenseX  = 0;
        b_hitFlat   = 0;
        b_critFlat  = 0;
    }

    /// <summary>
    /// Rebuilds bonuses from scratch: it reseeds KJDice with the item's seed and rolls once per
    /// upgrade level. Because the result depends only on seed and upgradeLevel, Encode saves just
    /// the level and Decode calls this to restore the bonuses.
    /// </summary>
    void CreateItemFromUpgrade() {
        ResetBonusUpgrade();
        KJDice.SetListForSeed(seed, 100);
        for (int i = 0; i < upgradeLevel; i++) {
            RollBonusUpgrade();
        }
    }

    /// <summary>
    /// Performs one upgrade roll. A first roll below 70 adds 0.035 to one of four stat factors,
    /// chosen by a second roll in bands of 25: below 25 power, below 50 speed, below 75 defense,
    /// otherwise vitality. A first roll from 70 to 99 adds 0.01 crit when the second roll is below
    /// 80, otherwise 0.1 hit. A first roll of 100 or more adds nothing. Example: rolls of 40 then
    /// 60 add 0.035 to b_defenseX.
    /// </summary>
    void RollBonusUpgrade() {
        int randomValue = KJDice.SeededRange(1, 100);
        float percent = 0.035f;
        if (randomValue < 70) {
            randomValue = KJDice.SeededRange(1, 100);
			if (randomValue < 25) {
                b_powerX += percent;
            } else if (randomValue < 50) { 
                b_speedX += percent;
            } else if (randomValue < 75) {
                b_defenseX += percent;
            } else {
                b_vitalityX += percent;
            }
        } else if (randomValue < 100) {
            randomValue = KJDice.SeededRange(1, 100);
            if (randomValue < 80) {
                b_critFlat += 0.01f;
            } else {
                b_hitFlat += 0.1f;
            }
        }
    }

    /// <summary>
    /// Joins fields with "#I#". Random items store seed, level, type, rarity, isNew and
    /// upgradeLevel so Decode can regenerate them; template items store UDID, level, seed,
    /// upgradeLevel and isNew. isNew sits at index 5 in both layouts. Example: a random Rare Weapon
    /// with seed 123, level 5, upgrade 2 and not new gives
    /// "True#I#123#I#5#I#Weapon#I#Rare#I#False#I#2".
    /// </summary>
    public static string Encode(Item item) {
        string encodeString = string.Empty;
        string[] encodeArray;
        if (item.isRandom) {
            encodeArray = new string[7];
            encodeArray[0] = "True";
            encodeArray[1] = item.seed.ToString();
            encodeArray[2] = item.level.ToString();
            encodeArray[3] = item.itemType.ToString();
            encodeArray[4] = item.rarity.ToString();
            encodeArray[5] = item.isNew.ToString();
            encodeArray[6] = item.upgradeLevel.ToString();
        } else {
            encodeArray = new string[6];
            encodeArray[0] = "False";
            encodeArray[1] = item.UDID.ToString();
            encodeArray[2] = item.level.ToString();
            encodeArray[3] = item.seed.ToString();
            encodeArray[4] = item.upgradeLevel.ToString();
            encodeArray[5] = item.isNew.ToString();
        }
        for (int i = 0; i < encodeArray.Length; i++) {
            encodeString += encodeArray[i];
            if (i != encodeArray.Length - 1) {
                encodeString += "#I#";
            }
        }
        return encodeString;
    }

    /// <summary>
    /// Reverses Encode, with field 0 choosing the layout. Random items are regenerated through the
    /// seeded constructor and template items are fetched from ItemPool by UDID; both then replay
    /// their upgrade bonuses. Malformed numbers or enum names throw from Parse.
    /// </summary>
    public static Item Decode(string decodeString) {
        string[] itemString = decodeString.Split(new string[] { "#I#" }, System.StringSplitOptions.None);
        Item newItem;
        if (itemString[0] == "True") {
            int seed = int.Parse(itemString[1]);
            int level = int.Parse(itemString[2]);
            ItemRarity loadRarity = (ItemRarity)System.Enum.Parse(typeof(ItemRarity), itemString[4]);
            ItemType itemType = (ItemType)System.Enum.Parse(typeof(ItemType), itemString[3]);
            newItem = new Item(seed, level, itemType, loadRarity);
            // Strings with only six fields carry no upgrade level and load at 0.
            newItem.upgradeLevel = itemString.Length > 6 ? int.Parse(itemString[6]) : 0;
            newItem.CreateItemFromUpgrade();
        } else {
            // An empty UDID, as written for NullItem ("False#I##I#..."), returns the shared
            // NullItem instead of doing a pool lookup.
            if(itemString[1] == string.Empty) {
                newItem = NullItem;
            } else {
                newItem = ItemPool.CopyFrom(itemString[1]);
                newItem.level = int.Parse(itemString[2]);
                newItem.seed = int.Parse(itemString[3]);
                newItem.upgradeLevel = int.Parse(itemString[4]);
                newItem.CreateItemFromUpgrade();
            }
        }
        // Index 5 holds isNew in both layouts; for an empty slot this sets it on the shared
        // NullItem.
        if (itemString.Length >= 6) {
            newItem.isNew = (itemString[5] == "True" ? true : false);
        }
        return newItem;
    }

    /// <summary>
    /// Rolls stat factors and bonus mechanics from the seeded list, with rarity and level setting
    /// the bounds statNeeded..statTotal and bonusNeeded..bonusTotalMax. Example: a level 12 Rare
    /// Weapon gets statNeeded 2, statTotal 4, bonusNeeded 1 and bonusTotalMax 3; a level 4 Common
    /// gets statNeeded 1, statTotal 3 and both bonus bounds 0. Each bonus spends points from a
    /// budget of 100, and whatever remains is split across the rolled stats.
    /// </summary>
    void SetStats() {
        int statCount = 1;
        int statNeeded = 1;
        int statTotal = 4;
        int bonusNeeded = 0;
        int bonusCost = 0;
        int bonusTotalMax = 1;
        int pointsToSpend = 100;
        bool forceWeapon = false;

        switch (rarity) {
            case ItemRarity.Common:
                bonusNeeded = 0;            
                bonusTotalMax = 0;
                break;
            case ItemRarity.Uncommon:
                bonusNeeded = 0;
                bonusTotalMax = 1;
                break;
            case ItemRarity.Rare:
                bonusNeeded = 1;
                bonusTotalMax = 2;
                break;
            case ItemRarity.Secret:
                bonusNeeded = 2;
                bonusTotalMax = 2;
                break;
        }

        if (level < 10) {
            statTotal = 3;
        }
        // Below level 5 the bonus minimum drops by one, floored at 0, so a level 4 Secret item
        // needs one bonus instead of two.
        if (level < 5) {
            bonusNeeded--;
            if (bonusNeeded < 0) {
                bonusNeeded = 0;
            }
        }
        if (level < 3) {
            statTotal = 2;
        }
        if (level > 5) {
            statNeeded = 2;
        }
        if (level > 10) {
            bonusTotalMax += 1;
        }

        if (itemType == ItemType.Weapon) {
            if (bonusNeeded < 1) {
                bonusNeeded = 1;
            }
        }

        // The upper arguments are passed as totals plus one; bonusCost may exceed 2 here and is
        // capped before any bonus is applied.
        statCount = KJDice.SeededRange(statNeeded, statTotal + 1);
        bonusCost = KJDice.SeededRange(bonusNeeded, bonusTotalMax + 1);

        // The element is drawn for every item, even one with no bonus, and it is the key an
        // Element bonus writes to.
        element = Formula.ElementArray[KJDice.SeededRange(0, Formula.ElementArray.Length)];
        if (bonusCost > 0) {            
            if (itemType == ItemType.Weapon) {
                forceWeapon = true;
            }
            // The pool takes every non-Weapon entry. Only for weapons does it also take the first
            // Weapon entry, after which forceWeapon is cleared so later Weapon entries are
            // skipped.
            List<ItemMechanicData> packageList = new List<ItemMechanicData>();
            foreach (ItemMechanicData imd in ItemPool.Singleton.mechanicData) {
                if (imd.type != ItemMechanicData.Type.Weapon || forceWeapon) {
                    packageList.Add(imd);
                    if (imd.type == ItemMechanicData.Type.Weapon) {
                        forceWeapon = false;
                    }
                }
            }
            if (bonusCost > 2) {
                bonusCost = 2;
            }
            // Each pass picks an entry, rolls a count with minCount and maxCount + 1 as bounds,
            // applies valueGiven times that count, and subtracts pointCost times the count from
            // the budget. Example: pointCost 5 with a count of 3 takes 15 points, leaving 85.
            while (bonusCost > 0) {
                ItemMechanicData imd = KJDice.SeededRandomMemberOf<ItemMechanicData>(packageList, true);
                int multiply = KJDice.SeededRange(imd.minCount, imd.maxCount + 1);
                int adjust = 0;
                switch (imd.type) {
                    case ItemMechanicData.Type.Weapon:
                        // A Weapon entry draws a mechanic index; the mechanicId setter then loads
                        // that mechanic from ItemPool.
                        mechanicId = KJDice.SeededRange(0, ItemPool.Singleton.itemMechanics.Count);
                        break;
                    case ItemMechanicData.Type.CritChance:
                        critFlat = imd.valueGiven * multiply;
                        break;
                    case ItemMechanicData.Type.HitChance:
                        hitFlat = imd.valueGiven * multiply;
                        break;
                    case ItemMechanicData.Type.Element:
                        // An Element bonus goes to power on the element drawn above when
                        // SeededRoll(70) succeeds, and to defense otherwise.
                        if (KJDice.SeededRoll(70)) {
                            elementDict[element].power = imd.valueGiven * multiply;
                        } else {
                            elementDict[element].defense = imd.valueGiven * multiply;
                        }
                        break;
                }
                adjust = imd.pointCost * multiply;
                pointsToSpend -= adjust;
                bonusCost--;
            }
        }
        // Keeps at least 10 points so heavy bonuses never leave the stats with no points at all.
        if (pointsToSpend < 10) {
            pointsToSpend = 10;
        }
        // statRandomRange starts at 3, drops by a seeded amount each pass and is clamped at 0.
        // Every factor is therefore at least statMinimum (1), and the range left shrinks from one
        // stat to the next.
        float[] statFactors = new float[statCount];
        float statMinimum = 1;
        float statRandomRange = 3;
        for (int i = 0; i < statCount; i++) {
            statRandomRange -= KJDice.SeededRange(0f, 2f);
            if (statRandomRange < 0) {
                statRandomRange = 0;
            }
            float statValue = statMinimum + statRandomRange;
            statFactors[i] = statValue;
        }
        float[] totalFactor = new float[4] { 0f, 0f, 0f, 0f };
        // Stats are placed at drawn indices of totalFactor (0 power, 1 speed, 2 defense, 3
        // vitality), and indices never chosen keep factor 0. A weapon's first stat always goes to
        // power without a draw.
        List<int> randomIndices = new List<int>(new int[] { 0, 1, 2, 3 });
        for (int i = 0; i < statCount; i++) {
            int rando = 0;
            if (itemType == ItemType.Weapon && randomIndices.Contains(0)) {
                rando = 0;
                randomIndices.Remove(0);
            } else {
                rando = KJDice.SeededRandomMemberOf(randomIndices, true);
            }
            totalFactor[rando] = statFactors[i];
        }
        // Scales the factors so they sum to pointsToSpend / 100. Example: 100 points with factors
        // 3 and 2 give pointPerFactor 0.2, so those stats get 0.6 and 0.4.
        float pointPerFactor = ((float)pointsToSpend*0.01f) / totalFactor.Sum();
        powerX    = totalFactor[0] * pointPerFactor;
        speedX    = totalFactor[1] * pointPerFactor;
        defenseX  = totalFactor[2] * pointPerFactor;
        vitalityX = totalFactor[3] * pointPerFactor;
    }

    /// <summary>
    /// Slot multiplier used by both StatValueForFactor and Price; types outside the four cases get
    /// 1.
    /// </summary>
    float GetWeightFactorForItemSlot() {
        float weightFactor = 1f;
        switch (itemType) {
            case ItemType.Weapon:
                weightFactor = 1.5f;
                break;
            case ItemType.Body:
                weightFactor = 1.2f;
                break;
            case ItemType.Head:
                weightFactor = 0.8f;
                break;
            case ItemType.Accessory:
                weightFactor = 0.5f;
                break;
        }
        return weightFactor;
    }

    /// <summary>
    /// ItemType.None means draw a type from the seeded list, with None itself excluded.
    /// </summary>
    void SetType(ItemType itemType) {
        if (itemType == ItemType.None) {
            List<ItemType> removeList = new List<ItemType>();
            removeList.Add(ItemType.None);
            this.itemType = randomEnum<ItemType>(removeList);
        } else {
            this.itemType = itemType;
        }
    }

    /// <summary>
    /// With no rarity given, only Common or Uncommon can result, and a roll below 35 makes
    /// Uncommon. Rare and Secret come only from an explicit argument.
    /// </summary>
    void SetRarity(ItemRarity rarity) {
        if (rarity == ItemRarity.None) {
            this.rarity = ItemRarity.Common;
            int randomRarity = KJDice.SeededRange(0, 100);
            if (randomRarity < 35) {
                this.rarity = ItemRarity.Uncommon;
            }
        }else{
            this.rarity = rarity;
        }
    }

    /// <summary>
    /// Picks an icon name from the nameList row for the item type; a type outside the four cases
    /// uses the Head row.
    /// </summary>
    void SetImage() {
        string icon = string.Empty;
        int iconStringIndex = 0;
        switch (itemType) {
            case ItemType.Head:
                iconStringIndex = 0;
                break;
            case ItemType.Body:
                iconStringIndex = 1;
                break;
            case ItemType.Weapon:
                iconStringIndex = 2;
                break;
            case ItemType.Accessory:
                iconStringIndex = 3;
                break;
        }
        icon = nameList[iconStringIndex][KJDice.SeededRange(0, nameList[iconStringIndex].Length)];
        this.icon = icon;
    }

    /// <summary>
    /// Lists every value of T, drops those in removeList, and draws one of the rest from the seeded
    /// list.
    /// </summary>
    T randomEnum<T>(List<T> removeList) {
        List<T> typeList = EnumToList<T>();
        for (int i = 0; i < removeList.Count;i++ ) {
            typeList.Remove(removeList[i]);
        }
        T randomType = KJDice.SeededRandomMemberOf<T>(typeList, false);
        return randomType;
    }

    T randomEnum<T>() {
        List<T> typeList = EnumToList<T>();
        T randomType = KJDice.SeededRandomMemberOf<T>(typeList, false);
        return randomType;
    }

    List<T> EnumToList<T>() {
        return System.Enum.GetValues(typeof(T)).Cast<T>().ToList();
    }

    /// <summary>
    /// Returns a copy of IndicesArray without the element at RemoveAt; for example, [0,1,2,3] with
    /// RemoveAt 1 gives [0,2,3]. RemoveAt must be a valid index, because the result is always
    /// exactly one element shorter.
    /// </summary>
    int[] RemoveIndices(int[] IndicesArray, int RemoveAt) {
        int[] newIndicesArray = new int[IndicesArray.Length - 1];

        int i = 0;
        int j = 0;
        while (i < IndicesArray.Length) {
            if (i != RemoveAt) {
                newIndicesArray[j] = IndicesArray[i];
                j++;
            }
            i++;
        }

        return newIndicesArray;
    }

    /// <summary>
    /// Builds an upper-case name from a level-tier prefix and a rarity suffix. The thresholds use
    /// strict greater-than, so level 10 takes prefix3 and level 11 takes prefix10; a level 15
    /// Uncommon item could be named "STORM MK-II".
    /// </summary>
    public void SetName() {
        string itemName = string.Empty;
        string suffix = string.Empty;
        string prefix = string.Empty;
        if (level > 90) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix90, false);
        } else if (level > 80) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix80, false);
        } else if (level > 70) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix70, false);
        } else if (level > 60) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix60, false);
        } else if (level > 50) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix50, false);
        } else if (level > 40) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix40, false);
        } else if (level > 30) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix30, false);
        } else if (level > 20) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix20, false);
        } else if (level > 10) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix10, false);
        } else if (level > 3) {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix3, false);
        } else {
            prefix = KJDice.SeededRandomMemberOf<string>(prefix0, false);
        }

        switch (rarity) {
            case ItemRarity.Common:
                suffix = KJDice.SeededRandomMemberOf<string>(suffixCommon, false);
                break;
            case ItemRarity.Uncommon:
                suffix = KJDice.SeededRandomMemberOf<string>(suffixUncommon, false);
                break;
            case ItemRarity.Rare:
                suffix = KJDice.SeededRandomMemberOf<string>(suffixRare, false);
                break;
            case ItemRarity.Secret:
                suffix = KJDice.SeededRandomMemberOf<string>(suffixSecret, false);
                break;
        }
        itemName = (prefix + " " + suffix).ToUpper();

        this.name = itemName;
    }

    /// <summary>
    /// Stat properties add the rolled factor and its upgrade bonus, then scale the sum by level,
    /// rarity and slot weight in StatValueForFactor.
    /// </summary>
    public float Power {
        get {
            return StatValueForFactor(powerX + b_powerX);
        }
    }

    public float Defense {
        get {
            return StatValueForFactor(defenseX + b_defenseX);
        }
    }

    public float Speed {
        get {
            return StatValueForFactor(speedX + b_speedX);
        }
    }

    public float Vitality {
        get {
            return StatValueForFactor(vitalityX + b_vitalityX);
        }
    }

    /// <summary>
    /// Crit and hit are flat values: base plus upgrade bonus, with no scaling by level or rarity.
    /// </summary>
    public float CritFlat {
        get {
            return critFlat + b_critFlat;
        }
    }

    public float HitFlat {
        get {
            return hitFlat + b_hitFlat;
        }
    }

    /// <summary>
    /// Multiplies GoldValue(level) by the rarity factor, 1.5 and the slot weight, then rounds to a
    /// multiple of 10 above 1000 and of 5 otherwise. Example: a base of 437 becomes 435, and 1234.5
    /// becomes 1230.
    /// </summary>
    public int Price {
        get {
            float basePrice = Formula.GoldValue(level) * RarityFactor(rarity) * 1.5f * GetWeightFactorForItemSlot();
            int outPrice = 0;
            if (basePrice > 1000) {
                outPrice = Mathf.RoundToInt(basePrice / 10) * 10;
            } else {
                outPrice = Mathf.RoundToInt(basePrice / 5) * 5;
            }
            return outPrice;
        }
    }

    /// <summary>
    /// Each upgrade level i, counted from 0, adds (i + 1) / 5 of Price, and the total is then
    /// halved. Example: Price 100 at upgrade 2 gives (100 + 20 + 40) * 0.5 = 80.
    /// </summary>
    public float SellPrice {
        get {
            float basePrice = (float)Price;
            float totalPrice = basePrice;
            for (int i = 0; i < upgradeLevel; i++) {
                totalPrice += ((i + 1) * basePrice) / 5f;
            }
            totalPrice *= 0.5f;
            return totalPrice;
        }
    }

    /// <summary>
    /// Uses integer division: at upgrade 0 a Price of 102 costs 102 / 5 = 20, and each further
    /// level adds another fifth of Price.
    /// </summary>
    public int UpgradePrice {
        get {
            return (upgradeLevel + 1) * Price / 5;
        }
    }

    /// <summary>
    /// Rarity multiplier used in stats and price; None and any unlisted value give 1.
    /// </summary>
    public static float RarityFactor(ItemRarity rarity) {
        switch(rarity) {
            case ItemRarity.Common:
                return 1f;
            case ItemRarity.Uncommon:
                return 1.25f;
            case ItemRarity.Rare:
                return 1.4f;
            case ItemRarity.Secret:
                return 1.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Scales a factor by Formula.StatValue(level), one half, the rarity factor and the slot
    /// weight, then rounds up, so any positive product reports at least 1.
    /// </summary>
    float StatValueForFactor(float factor) {
        return Mathf.Ceil(Formula.StatValue(level) * factor * 0.5f * RarityFactor(rarity) * GetWeightFactorForItemSlot());
    }

    /// <summary>
    /// Regenerates the item from its seed, then overwrites the result with this item's fields
    /// through CopyFrom. CopyFrom carries neither level nor rarity, so those come from the
    /// constructor arguments. The copy is flagged as new.
    /// </summary>
    public Item NewCopy() {
        Item newItem = new Item(seed, level, itemType, rarity);
        newItem.CopyFrom(this);
        newItem.isNew = true;
        return newItem;
    }
}
