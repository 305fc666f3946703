/*
 * Holds a list of items and serialises it as item strings joined by "#IC#", with "*NULL*" standing
 * for an empty list. It also sums the members' stats, element values and mechanics for callers
 * that treat the list as one unit's equipment.
 */
using UnityEngine;
using System.Collections.Generic;
using Sonny;

public class ItemCollection{
    public List<Item> itemList = new List<Item>();
    public ItemCollection() {
    }

    public int Length {
        get {
            return itemList.Count;
        }
    }

    /// <summary>
    /// Example: two items encode as "A#IC#B", where A and B are Item.Encode strings. Item.Encode
    /// always starts with "True" or "False", so only an empty list yields "*NULL*".
    /// </summary>
    public static string Encode(ItemCollection itemCollection) {
        string encodeString = string.Empty;
        for (int i = 0; i < itemCollection.itemList.Count;i++ ) {
            encodeString += Item.Encode(itemCollection.itemList[i]);
            if (i != itemCollection.itemList.Count - 1) {
                encodeString += "#IC#";
            }
        }
        if (string.IsNullOrEmpty(encodeString)) {
            encodeString = "*NULL*";
        }
        return encodeString;
    }

    /// <summary>
    /// Reverses Encode: "*NULL*" gives an empty collection, and anything else is split on "#IC#"
    /// with each part passed through Item.Decode, so empty slots come back as the shared NullItem.
    /// </summary>
    public static ItemCollection Decode(string decodeString) {
        ItemCollection itemCollection = new ItemCollection();
        if (decodeString != "*NULL*") {
            string[] itemString = decodeString.Split(new string[] { "#IC#" }, System.StringSplitOptions.None);
            foreach (string itemStr in itemString) {
                itemCollection.Add(Item.Decode(itemStr));
            }
        }
        return itemCollection;
    }

    /// <summary>
    /// Indexes the list directly, so an index outside 0..Length-1 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public Item this[int index] {
        get {
            return itemList[index];
        }
        set {
            itemList[index] = value;
        }
    }

    public void Add(Item item) {
        itemList.Add(item);
    }

    // Bonus ability mechanic
    public List<AbilityMechanic> Mechanics {
        // Builds a new list on each read, skipping items whose mechanic is null, such as those
        // with a negative mechanicId.
        get {
            List<AbilityMechanic> amList = new List<AbilityMechanic>();
            foreach (Item item in itemList) {
                if (item.mechanic != null) {
                    amList.Add(item.mechanic);
                }
            }
            return amList;
        }
    }

    // Bonus Element
    public Dictionary<Element, ElementData> ElementDict {
        // Starts all six elements at zero and adds each item's power and defense per element; an
        // item key outside these six would throw KeyNotFoundException. A new dictionary is built
        // on every read.
        get {
            Dictionary<Element, ElementData> newDict = new Dictionary<Element, ElementData>();
            newDict.Add(Element.Physical, new ElementData());
            newDict.Add(Element.Fire, new ElementData());
            newDict.Add(Element.Frost, new ElementData());
            newDict.Add(Element.Lightning, new ElementData());
            newDict.Add(Element.Nature, new ElementData());
            newDict.Add(Element.Shadow, new ElementData());
            foreach (Item item in itemList) {
                foreach (KeyValuePair<Element, ElementData> kvp in item.elementDict) {
                    newDict[kvp.Key].power += kvp.Value.power;
                    newDict[kvp.Key].defense += kvp.Value.defense;
                }                
            }
            return newDict;
        }
    }

    /// <summary>
    /// Totals sum each item's already rounded value, so the per-item ceiling is applied before
    /// summing.
    /// </summary>
    public float Power {
        get {
            float total = 0;
            foreach (Item item in itemList) {
                total += item.Power;
            }
            return total;
        }
    }

    public float Defense {
        get {
            float total = 0;
            foreach (Item item in itemList) {
                total += item.Defense;
            }
            return total;
        }
    }

    public float Speed {
        get {
            float total = 0;
            foreach (Item item in itemList) {
                total += item.Speed;
            }
            return total;
        }
    }

    public float Vitality {
        get {
            float total = 0;
            foreach (Item item in itemList) {
                total += item.Vitality;
            }
            return total;
        }
    }

    public float HitFlat {
        get {
            float total = 0;
            foreach (Item item in itemList) {
                total += item.HitFlat;
            }
            return total;
        }
    }

    public float CritFlat {
        get {
            float total = 0;
            foreach (Item item in itemList) {
                total += item.CritFlat;
            }
            return total;
        }
    }
}
