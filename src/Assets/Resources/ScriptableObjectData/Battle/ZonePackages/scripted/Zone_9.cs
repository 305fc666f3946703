/// <summary>
/// Builds the fixed fight list for the zone titled "The Red Pillars". CreateNewZone opens the zone,
/// then thirteen fights passing false to CreateFight are appended in order. Five fights that pass
/// true follow, each with one wave and a 0.3 drop value. Each fight's waves, scripts, cues, boss
/// flags and loot are set through zone.fight and zone.fight.wave right after the Create call they
/// belong to. Lines therefore cannot move across a CreateFight or CreateWave without changing what
/// they configure. The last scripted fight sets its fight end script to "EPILOGUE".
/// </summary>
public class Zone_9 : CoreZonePool {
	
	public Zone_9 () {
		
		CreateNewZone("The Red Pillars", 24);
	
		this.zoneId = "Z9";
		this.zone.environment = Zone.Environment.Pillars;
		this.zone.start_comic_id = "BeginZone9.1";	
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"SPARTAN"});
		this.zone.fight.wave.startScriptId = "Z9_0_0";
		this.zone.fight.CreateWave(0, new string[] {"SPARTAN", "Z2_Rage", "Z2_Rage"});
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON"});
		this.zone.fight.start_script_id = "Z9_1_0";
		// These scripts are all set before the second CreateWave, so Z9_1_1 and Z9_1_2 stay on the
		// first wave. Z9_1_6 below goes to the second wave.
		this.zone.fight.wave.startScriptId = "Z9_1_1";
		this.zone.fight.wave.endScriptId = "Z9_1_2";		
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON", "SPARTAN", "Z2_Rage"});
		// Three turn cues, at 3, 6 and 9, all land on the second wave.
		this.zone.fight.wave.AddTurnCue("Z9_1_3",3);
		this.zone.fight.wave.AddTurnCue("Z9_1_4",6);
		this.zone.fight.wave.AddTurnCue("Z9_1_5",9);
		this.zone.fight.wave.endScriptId = "Z9_1_6";		
		this.AddItemDrop (0.25f);	
		
		this.zone.CreateFight (1, false);
		this.zone.fight.CreateWave(0, new string[] {"HADES"});
		this.zone.fight.wave.endScriptId = "Z9_2_0";
		this.zone.fight.CreateWave(0, new string[] {"HADES", "Z2_Rage", "Z2_Rage"});
		this.AddItemDrop (0.25f);	
		
		this.zone.CreateFight (1, false);
		// This mini boss fight has no lootTable entry and no AddItemDrop call.
		this.zone.fight.hasMiniBoss = true;
		this.zone.fight.CreateWave(0, new string[] {"TWIN1", "TWIN2"});
		this.zone.fight.wave.startScriptId = "Z9_3_0";
		
		this.zone.CreateFight (1, false);
		this.zone.fight.CreateWave(0, new string[] {"HADES","HADES"});	
		this.AddItemDrop (0.25f);	
		
		this.zone.CreateFight (1, false);
		// This is set before any CreateWave, which works because it is written to the fight, not
		// to a wave.
		this.zone.fight.start_script_id = "Z9_5_0";
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON","SPARTAN"});
		this.zone.fight.wave.startScriptId = "Z9_5_1";		
		this.zone.fight.CreateWave(0, new string[] {"HADES","SPARTAN"});	
		this.AddItemDrop (0.25f);	
		
		this.zone.CreateFight (1, false);
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON","HADES"});	
		this.zone.fight.CreateWave(1, new string[] {"SPARTAN","SPARTAN"});	
		// These wave settings follow the second CreateWave, whose first argument is 1, so they
		// apply to that wave and not to the first.
		this.zone.fight.wave.startScriptId = "Z9_6_0";	
		this.zone.fight.wave.AddTurnCue("Z9_6_1",3);	
		this.AddItemDrop (0.25f);	
		
		this.zone.CreateFight (2, false);	
		this.zone.fight.hasMiniBoss = true;
		this.zone.fight.CreateWave(0, new string[] {"COUNCIL1"});	
		// Each of the three single-enemy waves is followed by its own start script. The loot entry
		// M9 is added once, for the whole fight.
		this.zone.fight.wave.startScriptId = "Z9_7_0";	
		this.zone.fight.CreateWave(0, new string[] {"COUNCIL2"});	
		this.zone.fight.wave.startScriptId = "Z9_7_1";	
		this.zone.fight.CreateWave(0, new string[] {"COUNCIL3"});	
		this.zone.fight.wave.startScriptId = "Z9_7_2";
		this.zone.fight.lootTable.Add ("M9");
		
		this.zone.CreateFight (2, false);
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON","NEPTULON"});	
		this.zone.fight.CreateWave(0, new string[] {"MADMECHANIC","HADES","MADMECHANIC"});
		this.zone.fight.end_script_id = "Z9_9_0";		
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (2, false);
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON","HADES"});	
		this.zone.fight.CreateWave(0, new string[] {"SPARTAN","HADES","SPARTAN"});
		this.zone.fight.end_script_id = "Z9_C";	
		this.AddItemDrop (0.25f);
		
		// The last three scripted fights pass 4 as the first CreateFight argument.
		this.zone.CreateFight (4, false);	
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON","HADES","SPARTAN"});	
		this.AddItemDrop (0.25f);
				
		this.zone.CreateFight (4, false);
		this.zone.fight.hasMiniBoss = true;
		this.zone.fight.CreateWave(0, new string[] {"CARBON1"});
		// This mini boss fight also gets a fight-level start script. Like the twin fight, it adds
		// neither loot nor an item drop.
		this.zone.fight.start_script_id = "Z9_D";
		this.zone.fight.wave.startScriptId = "Z9_11_0";
		this.zone.fight.wave.AddLifeCue("CARBON1","Z9_11_1",0.5f);
		this.zone.fight.wave.endScriptId = "Z9_11_2";
		
		this.zone.CreateFight (4, false);
		this.zone.fight.hasBigBoss = true;
		this.zone.fight.CreateWave(0, new string[] {"CARBON2"});
		this.zone.fight.wave.startScriptId = "Z9_12_0";
		// This is the only AddLifeCue call with five arguments, and its two trailing true values
		// are passed as they stand.
		this.zone.fight.wave.AddLifeCue("CARBON2","Z9_12_1",0.5f,true,true);
		this.zone.fight.wave.endScriptId = "Z9_12_2";
		this.zone.fight.end_script_id = "EPILOGUE";
		this.zone.fight.lootTable.Add ("B9");
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"SPARTAN", "HADES"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"SPARTAN", "NEPTULON"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"HADES", "NEPTULON"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"SPARTAN", "SPARTAN"});
		this.AddItemDrop (0.3f);	
		
		// This is the only CreateFight call with a negative first argument, -1.
		this.zone.CreateFight (-1, true);
		this.zone.fight.CreateWave(0, new string[] {"NEPTULON", "NEPTULON", "NEPTULON"});
		this.AddItemDrop (0.3f);				
		
	}

}
