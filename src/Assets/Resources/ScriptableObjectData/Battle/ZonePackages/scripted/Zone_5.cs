/// <summary>
/// Builds the winter forest zone: eleven story fights, then four single-wave random fights. Early
/// fights mix WOLF and ZOMBIEHUNTER, and later ones add SAVAGEKNIGHT, BLOODRITEPREIST and DARKMAGE,
/// ending with an ARCANIS big-boss fight. zoneId is "Z4" against the Z5_ script prefix. Story
/// fights use AddItemDrop(0.25f) except the two boss fights, which add lootTable keys M5 and B5.
/// </summary>
public class Zone_5:CoreZonePool
{
	public Zone_5()
	{
		CreateNewZone("The Hidden Forest", 13);
		zone.environment = Zone.Environment.Winter;
		zoneId = "Z4";
		zone.start_comic_id = "BeginZone5";
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "WOLF", "WOLF");
		zone.fight.wave.startScriptId = "Z5_0_0";
		zone.fight.CreateWave(0, "WOLF", "WOLF","WOLF");
		AddItemDrop(0.25f);
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "WOLF", "ZOMBIEHUNTER");
		zone.fight.wave.startScriptId = "Z5_1_0";
		zone.fight.CreateWave(0, "ZOMBIEHUNTER", "ZOMBIEHUNTER");
		AddItemDrop(0.25f);

		zone.CreateFight(0, false);
		// A single-wave fight against alias E3. Its wave script ids follow a Z5_X_X_ pattern, and
		// it also sets a fight-level end script.
		zone.fight.CreateWave(0, "E3");
		zone.fight.wave.startScriptId = "Z5_X_X_5";
		zone.fight.wave.endScriptId = "Z5_X_X_6";
		zone.fight.end_script_id = "Z5_C";
		AddItemDrop(0.25f);
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "ZOMBIEHUNTER", "WOLF","WOLF");
		zone.fight.wave.startScriptId = "Z5_2_0";
		zone.fight.CreateWave(0, "WOLF", "ZOMBIEHUNTER","ZOMBIEHUNTER");
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "ZOMBIEHUNTER","WOLF");
		zone.fight.wave.startScriptId = "Z5_3_1";
		zone.fight.CreateWave(0, "WOLF", "SAVAGEKNIGHT");
		AddItemDrop(0.25f);

		zone.CreateFight(1, false);
		zone.fight.hasMiniBoss = true;
		zone.fight.CreateWave(0, "ICY","WOLF","WOLF");
		zone.fight.wave.startScriptId = "Z5_4_0";
		zone.fight.lootTable.Add("M5", 1);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "WOLF", "SAVAGEKNIGHT");
		zone.fight.CreateWave(0, "WOLF", "SAVAGEKNIGHT","ZOMBIEHUNTER");
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "SAVAGEKNIGHT","WOLF","WOLF");
		zone.fight.CreateWave(0, "BLOODRITEPREIST","ZOMBIEHUNTER","ZOMBIEHUNTER");
		zone.fight.wave.startScriptId = "Z5_6_0";
		// This turn cue fires its script on waveTurn 4 of the BLOODRITEPREIST wave.
		zone.fight.wave.AddTurnCue(cueScriptId:"Z5_6_1", waveTurn:4, xPosition:1);
		AddItemDrop(0.25f);
		
		zone.CreateFight(2, false);
		zone.fight.CreateWave(0, "WOLF", "DARKMAGE");
		zone.fight.CreateWave(0, "ZOMBIEHUNTER", "DARKMAGE");
		zone.fight.CreateWave(0, "SAVAGEKNIGHT", "DARKMAGE");
		AddItemDrop(0.25f);
		
		// chapterNumber goes back to 1 after a chapter 2 fight, so declaration order is not
		// chapter order.
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "SAVAGEKNIGHT", "DARKMAGE","BLOODRITEPREIST");
		AddItemDrop(0.25f);
		
		zone.CreateFight(2, false);
		zone.fight.hasBigBoss = true;
		// This one wave carries three cues: a turn cue at waveTurn 20, an ability cue keyed on
		// ES5_GLACIER, and a life cue for ARCANIS at 0.25f. Each is added after this CreateWave,
		// so it belongs to this wave.
		zone.fight.CreateWave(0, "ARCANIS", "HOLYTOTEM","HOLYTOTEM");
		zone.fight.wave.startScriptId = "Z5_9_0";
		zone.fight.wave.AddTurnCue(cueScriptId:"Z5_9_1", waveTurn:20, xPosition:1);
		zone.fight.wave.AddAbilityCue(abilityId:"ES5_GLACIER", cueScriptId:"Z5_9_2");
		zone.fight.wave.AddLifeCue("ARCANIS", "Z5_9_3", 0.25f, false, false);
		zone.fight.end_script_id = "Z5_D";
		zone.fight.lootTable.Add("B5", 1);
		
		//RANDOMS
		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "ZOMBIEHUNTER", "DARKMAGE","ZOMBIEHUNTER");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "WOLF", "SAVAGEKNIGHT","WOLF");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "WOLF", "BLOODRITEPREIST","WOLF");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "ZOMBIEHUNTER", "ZOMBIEHUNTER","ZOMBIEHUNTER");
        AddItemDrop(0.3f);
	}
}
