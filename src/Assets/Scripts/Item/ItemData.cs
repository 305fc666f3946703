/*
 * Holds an item's stored state: rolled stat factors, upgrade bonuses, flat hit and crit,
 * per-element power and defense, the mechanic slot and descriptive fields. It also provides
 * CopyFrom, which moves one item's generated state into another.
 */
using UnityEngine;
using System.Collections.Generic;
using Sonny;

public class ItemData : CoreData {
    /// <summary>
    /// Stat factors set by SetStats, which Item scales into the stats it reports.
    /// </summary>
    public float powerX;
    public float defenseX;
    public float speedX;
    public float vitalityX;

    /// <summary>
    /// Upgrade bonuses rebuilt by Item.CreateItemFromUpgrade and added to the matching factors or
    /// flat values.
    /// </summary>
    public float b_powerX;
    public float b_defenseX;
    public float b_speedX;
    public float b_vitalityX;
    public float hitFlat;
    public float critFlat;
    public float b_hitFlat;
    public float b_critFlat;

    public int upgradeLevel;
    public Dictionary<Element, ElementData> elementDict;

    public AbilityMechanic mechanic;
    public ItemType itemType;

    public string name        = "Item Name";
    public string description = "Item Desc";

    public ItemRarity rarity = ItemRarity.Common;

    public int seed = -1;
    public bool isRandom = true;

    int _mechanicId = -1;

    /// <summary>
    /// Every item gets its own ElementData for each of the six elements, and SetStats and CopyFrom
    /// write into these objects by key.
    /// </summary>
    public ItemData() {
        elementDict = new Dictionary<Element, ElementData> { 
            {Element.Physical, new ElementData()},
            {Element.Fire, new ElementData()},
            {Element.Frost, new ElementData()},
            {Element.Lightning, new ElementData()},
            {Element.Nature, new ElementData()},
            {Element.Shadow, new ElementData()},
        };
    }
    
    /// <summary>
    /// Setting an index of 0 or more loads mechanic from ItemPool.Singleton.itemMechanics at that
    /// index; any negative value clears it.
    /// </summary>
    public int mechanicId {
        get {
            return _mechanicId;
        }
        set {
            _mechanicId = value;
            if (value > -1) {
                mechanic = AbilityMechanic.CopyFrom(ItemPool.Singleton.itemMechanics[_mechanicId]);
            }else{
                mechanic = null;
            }
        }
    }

    /// <summary>
    /// Copies the generated fields, and writes element values into this item's own ElementData
    /// objects; level, rarity, description and upgrade bonuses are not copied. A seed of -1 is
    /// replaced with a fresh random one.
    /// </summary>
    public void CopyFrom(Item model) {
        UDID            = model.UDID;
        name            = model.name;
        seed            = model.seed;
        upgradeLevel    = model.upgradeLevel;
        icon            = model.icon;
        itemType        = model.itemType;
        powerX          = model.powerX;
        defenseX        = model.defenseX;
        speedX          = model.speedX;
        vitalityX       = model.vitalityX;
        hitFlat         = model.hitFlat;
        critFlat        = model.critFlat;
        isRandom        = model.isRandom;
        if (seed == -1) {
            KJDice.ResetUnitySeed();
            seed = Random.Range(0, int.MaxValue);
        }
        mechanicId = model.mechanicId;
        foreach (KeyValuePair<Element, ElementData> keyVal in model.elementDict) {
            elementDict[keyVal.Key].power = keyVal.Value.power;
            elementDict[keyVal.Key].defense = keyVal.Value.defense;
        }
    }

    public override string Path {
        get {
            return "Item";
        }
    }
}
