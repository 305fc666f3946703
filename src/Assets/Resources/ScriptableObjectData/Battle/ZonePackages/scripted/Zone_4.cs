/// <summary>
/// Builds the factory zone: ten story fights, then four single-wave random fights. Goblin fights
/// come first, then ZPCI_ soldiers, a SALAMANDER mini boss, and mechanics and terminators before
/// the MAGMA big boss. zoneId is "Z3", one below the Z4_ script prefix. Story fights use
/// AddItemDrop(0.25f), random fights use 0.3f, and the two boss fights add loot keys M4 and B4
/// instead.
/// </summary>
public class Zone_4:CoreZonePool
{
	public Zone_4()
	{
		CreateNewZone("Firewell Factory", 10);
		zone.environment = Zone.Environment.Industry;
		zoneId = "Z3";
		zone.start_comic_id = "BeginZone4.1";
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "GOBLIN");
		// Each of the first two waves gets its own startScriptId. Setting it right after its
		// CreateWave keeps Z4_0_0 on the first wave and Z4_0_1 on the second.
		zone.fight.wave.startScriptId = "Z4_0_0";
		zone.fight.CreateWave(0, "GOBLIN", "GOBLIN");
		zone.fight.wave.startScriptId = "Z4_0_1";
		zone.fight.CreateWave(0, "GOBLIN", "GOBLIN", "GOBLIN");

		AddItemDrop(0.25f);
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "GOBLIN","GOBLIN");
		zone.fight.CreateWave(0, "GOBLIN","GOBLINSHEDER","GOBLIN");
		// This life cue sits on the middle wave for GOBLINSHEDER at 0.8f, with both bools false.
		zone.fight.wave.AddLifeCue("GOBLINSHEDER", "Z4_1_1", 0.8f, false, false);
		zone.fight.CreateWave(0, "GOBLINSHEDER","GOBLINSHEDER");
		AddItemDrop(0.25f);

		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "ZPCI_Assault", "ZPCI_Medic", "ZPCI_Assault");
		zone.fight.wave.startScriptId = "Z4_2_0";
		zone.fight.CreateWave(0, "ZPCI_Medic", "ZPCI_Trident");
		zone.fight.end_script_id = "Z4_2_1";
		AddItemDrop(0.25f);
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "ZPCI_Trident", "ZPCI_Medic", "ZPCI_Assault");
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		// The mini boss SALAMANDER arrives in the second wave. Its script and turn cue are
		// attached there, after that wave's CreateWave call.
		zone.fight.hasMiniBoss = true;
		zone.fight.CreateWave(0, "GOBLIN", "GOBLIN");
		zone.fight.CreateWave(0, "SALAMANDER");
		zone.fight.wave.startScriptId = "Z4_4_0";
		// The named arguments show AddTurnCue's order (cueScriptId, waveTurn, xPosition), which
		// the positional calls in other zones follow.
		zone.fight.wave.AddTurnCue(cueScriptId:"Z4_4_1", waveTurn:3, xPosition:1);
		zone.fight.lootTable.Add("M4", 1);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "GOBLINSHEDER","GOBLIN","MADMECHANIC");
		zone.fight.wave.startScriptId = "Z4_5_0";
		zone.fight.CreateWave(0, "MADMECHANIC","MADMECHANIC","GOBLIN");
		AddItemDrop(0.25f);

		zone.CreateFight(2, false);
		zone.fight.CreateWave(0, "MADMECHANIC","GOBLINSHEDER");
		zone.fight.CreateWave(0, "TERMINATOR");
		zone.fight.wave.startScriptId = "Z4_6_0";
		zone.fight.CreateWave(0, "TERMINATOR","TERMINATOR");
		zone.fight.wave.startScriptId = "Z4_6_1";
		AddItemDrop(0.25f);
		
		zone.CreateFight(2, false);
		zone.fight.CreateWave(0, "GOBLIN", "GOBLINSHEDER", "TECHNICIAN");
		zone.fight.CreateWave(0, "TERMINATOR","TECHNICIAN","TERMINATOR");
		AddItemDrop(0.25f);

		zone.CreateFight(2, false);
		zone.fight.CreateWave(0, "TERMINATOR","TECHNICIAN");
		zone.fight.CreateWave(0, "TERMINATOR","TECHNICIAN","TECHNICIAN");
		AddItemDrop(0.25f);

		zone.CreateFight(3, false);
		zone.fight.hasBigBoss = true;
		zone.fight.CreateWave(0, "MAGMA");
		zone.fight.wave.startScriptId = "Z4_9_0";
		// For MAGMA the cue threshold is 0.2f of life, with both bools false.
		zone.fight.wave.AddLifeCue("MAGMA", "Z4_9_1", 0.2f, false, false);
		zone.fight.wave.endScriptId = "Z4_C";
		// end_script_id uses the Z5_ prefix that the next zone's scripts use.
		zone.fight.end_script_id = "Z5_A";
		zone.fight.lootTable.Add("B4", 1);


		//RANDOMS
		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "TECHNICIAN", "GOBLINSHEDER", "GOBLIN");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "TERMINATOR", "TERMINATOR", "GOBLIN");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "MADMECHANIC", "TERMINATOR", "GOBLIN");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "MADMECHANIC","MADMECHANIC", "MADMECHANIC");
        AddItemDrop(0.3f);
	}
}
