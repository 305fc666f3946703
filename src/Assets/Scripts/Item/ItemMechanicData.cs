/*
 * Describes one bonus SetStats can roll: type picks the effect, valueGiven times a count between
 * minCount and maxCount sets its size, and pointCost times that count comes out of the item's stat
 * points.
 */
using UnityEngine;

public class ItemMechanicData {
    public Type type;
    public int  pointCost   = 5;
    public float valueGiven = 1;
    public int minCount     = 1;
    public int maxCount     = 1;

    public enum Type {
        Weapon,
        CritChance,
        HitChance,
        Element
    }

    public ItemMechanicData(Type type = Type.Weapon, int pointCost = 5, float valueGiven = 1, int minCount = 1, int maxCount = 1) {
        this.type = type;
        this.pointCost = pointCost;
        this.valueGiven = valueGiven;
        this.minCount = minCount;
        this.maxCount = maxCount;
    }
}
