/*
 * Builds a fight's loot list and rolls a drop from the current fight's table in Profile.
 */
using UnityEngine;
using System.Collections.Generic;

public class LootTable : LootTableData
{

	public LootTable()
	{
	}

	public void Add(string UID, float procChance = 1)
	{
		LootItemData newLoot = new LootItemData();
		newLoot.UIDItem = UID;
		newLoot.procChance = procChance;

		lootTableCollection.Add(newLoot);
	}



	public static Item GetItem()
	{
		Item item = null;
		LootTable table = Profile.Singleton.Fight.lootTable;

		if (Profile.Singleton.Fight.lootTable.lootTableCollection.Count > 0 )
		{
			// The roll has two stages: one roll on the table's own chance, then an independent
			// roll for each entry. One winner is picked at random and marked new; otherwise null
			// is returned.
			if (KJDice.Roll(table.procChance))
			{
				List<Item> lootableItemCollection = new List<Item>();

				table.lootTableCollection.ForEach(lootData =>
				{
					if (KJDice.Roll(lootData.procChance))
						lootableItemCollection.Add(ItemPool.CopyFrom(lootData.UIDItem));
				});

				
				if (lootableItemCollection.Count != 0)
				{
					item = KJDice.TrueRandomMemberOf(lootableItemCollection);
					item.isNew = true;
					
				}
			}
		}

		return item;
	}
}
