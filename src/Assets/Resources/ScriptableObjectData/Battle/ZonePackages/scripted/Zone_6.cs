/// <summary>
/// Builds the lab zone: ten story fights, then five single-wave random fights with no RANDOMS
/// marker. TemposZombie, PULSE, DISRUPTER and COUNTER waves lead to a FRANK mini boss, then
/// KASESAMURAI and DRTHUNDER, and finally the LIGHT big boss. zoneId is "Z5" against the Z6_ script
/// prefix. Story fights use AddItemDrop(0.25f), and the two boss fights add lootTable keys M6 and
/// B6 instead.
/// </summary>
public class Zone_6:CoreZonePool
{
	public Zone_6()
	{
		CreateNewZone("Thunder Labs", 15);
		zone.environment = Zone.Environment.LightningLab;
		zoneId = "Z5";
		zone.start_comic_id = "BeginZone6";
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "TemposZombie");
		// This is assigned after CreateWave but through zone.fight, so it sets the fight's start
		// script, not the wave's.
		zone.fight.start_script_id = "Z6_B";
		zone.fight.wave.startScriptId = "Z6_0_0";
		zone.fight.CreateWave(1, "TemposZombie","TemposZombie");
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "DISRUPTER", "TemposZombie");
		zone.fight.wave.startScriptId = "Z6_1_0";
		zone.fight.CreateWave(1, "PULSE");
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "TemposZombie", "PULSE");
		zone.fight.CreateWave(1, "DISRUPTER",  "PULSE");
		zone.fight.CreateWave(1, "TemposZombie", "PULSE","TemposZombie");
		zone.fight.wave.endScriptId = "Z6_2_0";
		zone.fight.end_script_id = "Z6_C";
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "COUNTER");
		zone.fight.start_script_id = "Z6_3_0";
		zone.fight.CreateWave(1, "TemposZombie", "PULSE", "DISRUPTER");
		zone.fight.CreateWave(1, "COUNTER","COUNTER");
		AddItemDrop(0.25f);
		
		zone.CreateFight(2, false);
		zone.fight.hasMiniBoss = true;
		zone.fight.CreateWave(0, "TemposZombie", "PULSE");
		zone.fight.CreateWave(0, "FRANK");
		zone.fight.wave.startScriptId = "Z6_4_0";
		zone.fight.wave.endScriptId = "Z6_4_1";
		zone.fight.lootTable.Add("M6", 1);
		
		// chapterNumber reaches 3 here and falls back to 2 in the next fight.
		zone.CreateFight(3, false);
		zone.fight.CreateWave(0, "COUNTER", "DISRUPTER", "PULSE");
		zone.fight.wave.endScriptId = "Z6_D";
		AddItemDrop(0.25f);
		
		zone.CreateFight(2, false);
		zone.fight.CreateWave(0, "KASESAMURAI");
		zone.fight.CreateWave(0, "PULSE", "KASESAMURAI");
		zone.fight.CreateWave(0, "KASESAMURAI","KASESAMURAI");
		zone.fight.end_script_id = "Z6_E";
		AddItemDrop(0.25f);
		
		zone.CreateFight(3, false);
		zone.fight.CreateWave(0, "DRTHUNDER", "TemposZombie");
		zone.fight.CreateWave(0, "DRTHUNDER", "PULSE");
		zone.fight.CreateWave(0, "DRTHUNDER", "COUNTER");
		zone.fight.end_script_id = "Z6_F";
		AddItemDrop(0.25f);
		
		// chapterNumber 4 is used only in this zone, for its last two story fights.
		zone.CreateFight(4, false);
		zone.fight.CreateWave(0, "DRTHUNDER", "KASESAMURAI", "COUNTER");
		AddItemDrop(0.25f);
		
		zone.CreateFight(4, false);
		zone.fight.hasBigBoss = true;
		zone.fight.CreateWave(0, "LIGHT");
		zone.fight.wave.startScriptId = "Z6_9_0";
		// The death cue names alias LIGHT, script Z6_9_1 and an abilityTimer of 1f. It is the only
		// AddDeathCue call in these zones.
		zone.fight.wave.AddDeathCue(bossAlias:"LIGHT", abilityScriptId:"Z6_9_1", abilityTimer:1f);
		zone.fight.wave.endScriptId = "Z6_9_2";
		zone.fight.end_script_id = "Z6_G";
		zone.fight.lootTable.Add("B6", 1);

		// These five fights follow the random-fight pattern of the earlier zones: chapter 1,
		// isBoss:true, one wave and AddItemDrop(0.3f).
		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "DISRUPTER", "DISRUPTER", "DISRUPTER");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "COUNTER", "PULSE","PULSE");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "TemposZombie", "COUNTER","COUNTER");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "TemposZombie", "DRTHUNDER","DRTHUNDER");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "TemposZombie", "KASESAMURAI", "KASESAMURAI");
        AddItemDrop(0.3f);
	}
}
