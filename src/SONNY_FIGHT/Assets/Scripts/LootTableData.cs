/*
 * Loot table state: zone and fight ids, the entries, and a whole-table chance defaulting to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class LootTableData
{
	public int zone;
	public int fight;

	public List<LootItemData> lootTableCollection = new List<LootItemData>();

	public float procChance=1;
}
