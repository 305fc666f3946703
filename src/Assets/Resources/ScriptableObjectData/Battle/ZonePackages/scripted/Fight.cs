/*
 * A fight inside a zone: its waves in order, a level offset on top of the zone level, story script
 * ids and a loot table. CreateWave appends a wave and keeps it in wave, so later setup calls act
 * on it. When AddItemDrop has set a drop zone id, the loot table fills from the item pool on its
 * first read.
 */
using System.Collections.Generic;
using System.Linq;

public class Fight
{
	public int levelOffset;
	public bool hasMiniBoss, hasBigBoss;
	public string start_script_id, end_script_id, chapterTag;
	public List<Wave> waveList = new List<Wave>();
	public Wave wave;
	internal LootTable loot = new LootTable();
	internal string dropZoneId;
	Zone zone;

	public Fight(Zone zone, int levelOffset)
	{
		this.zone = zone;
		this.levelOffset = levelOffset;
	}

	/// <summary>
	/// Example: zone level 5 with levelOffset 2 gives 7, and each Wave adds its own offset to this.
	/// </summary>
	public int Level { get { return zone.level + levelOffset; } }
	public int Length { get { return waveList.Count; } }
	public StoryScript startScript { get { return ScriptCue.Find(start_script_id); } }
	/// <summary>
	/// Sums the base XP of every unit in every wave, each at its wave's level with that unit's
	/// xpModifier.
	/// </summary>
	public float TotalXP { get { return waveList.Sum(w => w.unitIdList.Sum(id => Formula.BaseXPGainFor(w.Level, KJSingleton<UnitPool>.Singleton.unitDic[id].xpModifier))); } }

	// AddItemDrop: the zone's drop items ({zoneId}_ID*), listed on first use since ItemPool reads ZonePool as it starts.
	public LootTable lootTable
	{
		get
		{
			if (dropZoneId != null)
			{
				foreach (string id in ItemPool.Singleton.itemDict.Keys)
					if (id.StartsWith(dropZoneId + "_ID"))
						loot.Add(id);
				// Clearing the id makes the scan run only once; later reads return the same table.
				dropZoneId = null;
			}
			return loot;
		}
	}

	public void CreateWave(int levelOffset, params string[] unitIds)
	{
		wave = new Wave(this, levelOffset, unitIds);
		waveList.Add(wave);
	}
}
