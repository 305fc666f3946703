/// <summary>
/// Builds the fixed fight list for the zone titled "ZPCI Stronghold". CreateNewZone runs first,
/// then fights are appended in order, each configured through zone.fight and zone.fight.wave right
/// after its Create call. Those settings follow whichever fight or wave was created last, so
/// reordering lines moves scripts, cues and flags to a different fight or wave. Eleven fights pass
/// false to CreateFight, four of them flagged as boss fights. They are followed by five that pass
/// true, each with one wave and a 0.3 drop.
/// </summary>
public class Zone_8 : CoreZonePool {	
	
	public Zone_8(){
		
		// This has to run before any this.zone access below.
		CreateNewZone("ZPCI Stronghold", 22);
		this.zone.environment = Zone.Environment.ZPCI;
		
		this.zoneId = "Z8";
		this.zone.start_comic_id = "BeginZone8.1";
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Assault"});
		// This start script belongs to the fight. The end script two lines down belongs to a wave
		// and attaches to the second wave, since it follows that wave's CreateWave.
		this.zone.fight.start_script_id = "Z8_0_0";
		this.zone.fight.CreateWave(-1, new string[] {"ZPCI_Medic", "ZPCI_Assault", "ZPCI_Assault"});
		this.zone.fight.wave.endScriptId = "Z8_0_1";
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (1, false);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Assault","ZPCI_Medic"});
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Medic","ZPCI_SNIPER"});
		this.zone.fight.end_script_id = "Z8_B";
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (0, false);
		this.zone.fight.hasMiniBoss = true;	
		this.zone.fight.CreateWave(0, new string[] {"FARSIGHT","ZPCI_Medic","ZPCI_Medic"});
		this.zone.fight.wave.startScriptId = "Z8_2_0";
		// Two life cues on the same enemy name, at 0.85 and 0.4, attach to the fight's single
		// wave, along with its start and end scripts.
		this.zone.fight.wave.AddLifeCue("FARSIGHT","Z8_2_1",0.85f);
		this.zone.fight.wave.AddLifeCue("FARSIGHT","Z8_2_2",0.4f);		
		this.zone.fight.wave.endScriptId = "Z8_2_3";			
		this.AddItemDrop (0.25f);
		
		
		this.zone.CreateFight (1, false);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_SNIPER","ZPCI_Pyromancer"});
		this.zone.fight.wave.startScriptId = "Z8_3_0";
		this.zone.fight.CreateWave(-1, new string[] {"ZPCI_Pyromancer","ZPCI_Medic","ZPCI_Pyromancer"});
		// This startScriptId goes to the second wave just created, while Z8_3_0 stays on the
		// first.
		this.zone.fight.wave.startScriptId = "Z8_3_1";
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (1, false);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Trident","ZPCI_Pyromancer"});
		this.AddItemDrop (0.25f);
		
		
		this.zone.CreateFight (1, false);
		this.zone.fight.hasMiniBoss = true;	
		this.zone.fight.CreateWave(0, new string[] {"DRKLIMA"});
		this.zone.fight.wave.startScriptId = "Z8_5_0";
		// An ability cue keyed to ZPCI_BOOSTGROWTH sits beside a life cue, and both go on the
		// single DRKLIMA wave.
		this.zone.fight.wave.AddAbilityCue("ZPCI_BOOSTGROWTH","Z8_5_1");
		this.zone.fight.wave.AddLifeCue("DRKLIMA","Z8_5_2",0.5f);
		this.zone.fight.wave.endScriptId = "Z8_5_3";
		// Both a wave end script and a fight end script are set here. Unlike the mini boss fights
		// in the other two zones, this one also calls AddItemDrop.
		this.zone.fight.end_script_id = "Z8_5_4";
		this.zone.fight.lootTable.Add ("M8");
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (1, false);
		this.zone.fight.CreateWave(-1, new string[] {"ZPCI_Trident","ZPCI_Assault"});
		this.zone.fight.start_script_id = "Z8_6_0";
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Trident","ZPCI_Medic"});		
		this.zone.fight.end_script_id = "Z8_6_1";
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (1, false);	
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Trident","ZPCI_SNIPER"});
		this.zone.fight.CreateWave(-2, new string[] {"ZPCI_Medic","ZPCI_SNIPER","ZPCI_SNIPER"});	
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (2, false);	
		this.zone.fight.hasBigBoss = true;	
		this.zone.fight.CreateWave(0, new string[] {"CPTVENDARA"});
		this.zone.fight.wave.startScriptId = "Z8_8_0";
		this.zone.fight.wave.AddTurnCue("Z8_8_1",8);
		// This second turn cue fires at 16, after the one at 8. This big boss fight has no
		// lootTable entry and does call AddItemDrop.
		this.zone.fight.wave.AddTurnCue("Z8_8_2",16);
		this.zone.fight.wave.endScriptId = "Z8_8_3";
		this.zone.fight.end_script_id = "Z8_8_4";
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (2, false);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Medic","ZPCI_Pyromancer","ZPCI_SNIPER"});	
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (2, false);	
		this.zone.fight.hasBigBoss = true;	
		this.zone.fight.CreateWave(0, new string[] {"DIAMOND"});
		// The fight-level start script is set here, and the next line sets the start script of the
		// fight's only wave.
		this.zone.fight.start_script_id = "Z8_10_0";
		this.zone.fight.wave.startScriptId = "Z8_10_1";
		this.zone.fight.wave.AddTurnCue("Z8_10_2",8);
		this.zone.fight.wave.AddLifeCue("DIAMOND","Z8_10_3",0.3f);
		this.zone.fight.wave.endScriptId = "Z8_10_4";
		this.zone.fight.end_script_id = "Z8_C";
		this.zone.fight.lootTable.Add ("B8");
		
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Assault","ZPCI_Assault","ZPCI_Assault"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Medic","ZPCI_Medic","ZPCI_Medic"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Assault","ZPCI_SNIPER","ZPCI_SNIPER"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Medic","ZPCI_SNIPER","ZPCI_Assault"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"ZPCI_Medic","ZPCI_Medic","ZPCI_SNIPER"});
		this.AddItemDrop (0.3f);					
		
	}
	
	
}
