/// <summary>
/// Builds the jungle zone: nine story fights, one with a mini boss and one final big-boss fight,
/// then three single-wave random fights. zoneId is "Z2" and start_comic_id names the opening comic.
/// Fight-level and wave-level script ids are assigned right after the call that creates their fight
/// or wave. Ordinary fights end with AddItemDrop, and the boss fights add a lootTable key instead.
/// </summary>
public class Zone_3: CoreZonePool
{
	public Zone_3()
	{
		CreateNewZone("Tera Jungle", 6);
		zone.environment = Zone.Environment.Jungle;
        zoneId = "Z2";
		zone.start_comic_id = "BeginZone3";
		zone.CreateFight(0, false);
		// The first CreateWave argument is -1 here and on several later waves of this zone. No
		// other zone in this set passes a negative value.
		zone.fight.CreateWave(-1, "INFECTOR", "INFECTOR");
		zone.fight.CreateWave(0, "VENOMANCER");
		zone.fight.chapterTag = "Sonny and Veradux begin their foray into the jungle.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "BUBBLEBLAST");
		zone.fight.wave.startScriptId = "Z3_1_0";
		zone.fight.CreateWave(0, "INFECTOR", "INFECTOR");
		zone.fight.CreateWave(0, "VENOMANCER", "BUBBLEBLAST");
		zone.fight.wave.endScriptId = "Z3_A";
		zone.fight.chapterTag = "Strange and ugly creatures observe them from the trees.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "BUBBLEBLAST", "INFECTOR","BUBBLEBLAST");
		zone.fight.wave.startScriptId = "Z3_2_1";
		zone.fight.CreateWave(0, "VENOMANCER", "VENOMANCER");
		zone.fight.CreateWave(1, "ELDERWOODEN");
		// This buff cue is keyed on DEADLYWRAP with script Z3_E. It attaches to the ELDERWOODEN
		// wave just created, not to the earlier ones.
		zone.fight.wave.AddBuffCue("DEADLYWRAP", "Z3_E");
		// end_script_id is fight-level, so it sits beside the wave cue without replacing it.
		zone.fight.end_script_id = "Z3_B";
		zone.fight.chapterTag = "A nearby bush rustles. They are being watched.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(2, false);
		zone.fight.CreateWave(1, "TITAN");
		zone.fight.wave.startScriptId = "Z3_3_0";
		zone.fight.end_script_id = "Z3_C";
		zone.fight.chapterTag = "The doctor’s calm exterior hides his anxiety.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(2, false);
		zone.fight.CreateWave(0, "ELDERWOODEN","BUBBLEBLAST");
		zone.fight.wave.startScriptId = "Z3_4_0";
		zone.fight.CreateWave(0, "VENOMANCER","ELDERWOODEN");
		zone.fight.CreateWave(1, "TITAN");
		zone.fight.wave.endScriptId = "Z3_4_1";
		zone.fight.chapterTag = "The makeshift shelter is small, but cosy.";
		AddItemDrop(0.25f);
		
		// The mini-boss fight uses lootTable key M3 in place of AddItemDrop. M4 to M6 follow the
		// same pattern in the later zones.
		zone.CreateFight(3, false);
		zone.fight.hasMiniBoss = true;
		zone.fight.CreateWave(0, "DRUID","CURSEDGOLEM");
		zone.fight.wave.startScriptId = "Z3_5_0";
		zone.fight.end_script_id = "Z3_6_0";
		zone.fight.lootTable.Add("M3", 1);
		zone.fight.chapterTag = "The ground shakes. Something is coming towards the hut.";
		
		// chapterNumber drops from 3 back to 2 here, so chapter values do not rise in declaration
		// order.
		zone.CreateFight(2, false);
		zone.fight.CreateWave(-1, "INFECTOR","ELDERWOODEN", "VENOMANCER");
		zone.fight.CreateWave(-1, "ELDERWOODEN","BUBBLEBLAST","ELDERWOODEN");
		zone.fight.CreateWave(0, "TITAN", "ELDERWOODEN", "INFECTOR");
		zone.fight.chapterTag = "Herregods locks up his hut. He has a feeling he’ll never see it again.";
		AddItemDrop(0.25f);

		zone.CreateFight(3, false);
		zone.fight.CreateWave(0,"INFECTOR","BUBBLEBLAST");
		zone.fight.CreateWave(-1, "TITAN","TITAN");
		zone.fight.chapterTag = "Even with all the hostility around them, Herregods is absorbed by his notes.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(3, false);
		zone.fight.hasBigBoss = true;
		zone.fight.start_script_id = "Z3_8_0";
		zone.fight.CreateWave(0, "BEACHYHEAD");
		zone.fight.wave.startScriptId = "Z3_8_1";
		// This life cue uses 0.5f with both bools true, the same arguments Zone_10 passes for
		// BEACHYHEAD, but here it names script Z3_F.
		zone.fight.wave.AddLifeCue("BEACHYHEAD", "Z3_F", 0.5f, true, true);
		zone.fight.lootTable.Add("B3", 1);
		zone.fight.end_script_id = "Z3_D";
		zone.fight.chapterTag = "The three approach the exit, but a final test awaits.";
		
		//RANDOMS
		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "VENOMANCER", "VENOMANCER");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "INFECTOR", "VENOMANCER","INFECTOR");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "BUBBLEBLAST","BUBBLEBLAST","BUBBLEBLAST");
        AddItemDrop(0.3f);

	}
}
