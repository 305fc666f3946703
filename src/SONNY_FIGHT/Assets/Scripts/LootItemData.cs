/*
 * Holds one loot entry: an item UID and its drop roll chance.
 */
using UnityEngine;

public class LootItemData
{
	public float procChance;

	public string UIDItem = string.Empty;
	
}
