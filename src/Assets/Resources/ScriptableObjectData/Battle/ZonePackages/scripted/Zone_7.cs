/// <summary>
/// Builds the fixed fight list for the zone titled "Blackhall Keep". CreateNewZone opens the zone,
/// then fights are appended in order, each followed by its waves of enemy names. Scripts, cues,
/// boss flags and loot are set through zone.fight and zone.fight.wave straight after the matching
/// CreateFight or CreateWave call. The code relies on that order, so moving a line past the next
/// Create call would attach it to a different fight or wave. Ten fights pass false as the second
/// CreateFight argument, then five pass true.
/// </summary>
public class Zone_7 : CoreZonePool {
	
	public Zone_7 () {
		
		CreateNewZone("Blackhall Keep", 19);
		
		// Every line from here reaches the zone through this.zone, so CreateNewZone above has to
		// run first.
		this.zoneId = "Z7";		
		this.zone.environment = Zone.Environment.Blackhall;
		this.zone.start_comic_id = "BeginZone7.1";	
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"LIVINGDEAD","LIVINGDEAD"});
		// This is set on the fight rather than on a wave, so sitting between the two CreateWave
		// calls does not bind it to the first wave.
		this.zone.fight.start_script_id = "Z7_0_0";
		this.zone.fight.CreateWave(0, new string[] {"LIVINGDEAD","LIVINGDEAD","LIVINGDEAD"});
		this.AddItemDrop (0.25f);		
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"LIVINGDEAD","ORACLE"});
		this.zone.fight.CreateWave(0, new string[] {"LIVINGDEAD","LIVINGDEAD","ORACLE"});
		this.AddItemDrop (0.25f);	
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"EXECUTIONER","LIVINGDEAD"});
		// The first wave gets a start script and a life cue keyed to EXECUTIONER. The end script
		// below lands on the third wave because it follows the third CreateWave.
		this.zone.fight.wave.startScriptId = "Z7_2_1";
		this.zone.fight.wave.AddLifeCue("EXECUTIONER","Z7_2_0",0.95f);
		this.zone.fight.CreateWave(0, new string[] {"EXECUTIONER","ORACLE"});
		this.zone.fight.CreateWave(0, new string[] {"EXECUTIONER","EXECUTIONER"});
		this.zone.fight.wave.endScriptId = "Z7_2_2";			
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (0, false);
		// This fight is flagged as a mini boss fight. Like the big boss fight later, it adds a
		// lootTable entry and makes no AddItemDrop call.
		this.zone.fight.hasMiniBoss = true;		
		this.zone.fight.CreateWave(0, new string[] {"VAMPIRE","Gargoyle","Gargoyle"});
		this.zone.fight.wave.startScriptId = "Z7_3_0";
		this.zone.fight.lootTable.Add ("M7");
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"DREAMEATER"});
		this.zone.fight.wave.startScriptId = "Z7_5_0";
		this.zone.fight.CreateWave(0, new string[] {"DREAMEATER","LIVINGDEAD"});
		this.zone.fight.CreateWave(0, new string[] {"DREAMEATER","ORACLE"});
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (0, false);
		this.zone.fight.CreateWave(0, new string[] {"DREAMEATER","EXECUTIONER"});
		this.zone.fight.CreateWave(-1, new string[] {"DREAMEATER","ORACLE","EXECUTIONER"});
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (2, false);
		this.zone.fight.CreateWave(-1, new string[] {"NINJA"});
		this.zone.fight.wave.startScriptId = "Z7_6_0";
		this.zone.fight.CreateWave(0, new string[] {"NINJA","DREAMEATER"});
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (2, false);
		this.zone.fight.CreateWave(0, new string[] {"EXECUTIONER","NINJA"});
		this.zone.fight.CreateWave(0, new string[] {"NINJA","LIVINGDEAD","ORACLE"});
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (2, false);
		this.zone.fight.CreateWave(0, new string[] {"NINJA","EXECUTIONER","ORACLE"});
		this.zone.fight.wave.endScriptId = "Z7_8_0";
		this.AddItemDrop (0.25f);
		
		this.zone.CreateFight (3, false);
		this.zone.fight.hasBigBoss = true;
		this.zone.fight.CreateWave(0, new string[] {"MIRAGEREAPER","NUX"});
		this.zone.fight.wave.startScriptId = "Z7_9_0";
		// This is the only three-argument AddTurnCue in these zone packages.
		this.zone.fight.wave.AddTurnCue("Z7_9_1",8,1);
		this.zone.fight.wave.endScriptId = "Z7_B";
		this.zone.fight.lootTable.Add ("B7");
		
		// The five trailing fights pass true. Each holds one wave, sets no scripts, and uses a 0.3
		// drop value where the scripted fights above use 0.25.
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"LIVINGDEAD", "NINJA", "DREAMEATER"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"ORACLE", "LIVINGDEAD", "NINJA"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"EXECUTIONER", "LIVINGDEAD", "DREAMEATER"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"ORACLE", "ORACLE", "ORACLE"});
		this.AddItemDrop (0.3f);	
		
		this.zone.CreateFight (1, true);
		this.zone.fight.CreateWave(0, new string[] {"NINJA", "EXECUTIONER", "ORACLE"});
		this.AddItemDrop (0.3f);
		
	}
}
