/// <summary>
/// Builds the opening ship zone: CreateNewZone starts it, and five story fights follow, each made
/// of enemy-alias waves and script ids. Each setting is written through zone.fight or
/// zone.fight.wave right after a CreateFight or CreateWave call, so the order of the lines decides
/// which fight or wave it lands on. No zoneId or AddItemDrop is set in this zone.
/// </summary>
public class Zone_1: CoreZonePool
{
	public Zone_1()
	{
		CreateNewZone("Patient Zero", 1);
		zone.environment = Zone.Environment.Ship;
		
        zone.CreateFight(chapterNumber: 0, isBoss: false);//1-1
        zone.fight.CreateWave(0, "Z2_Walker");
        // start_script_id goes on the fight, while startScriptId goes on the wave. These are
        // separate members at two levels.
        zone.fight.start_script_id = "Z1_A";
        zone.fight.wave.startScriptId = "Z1_0_1";
        zone.fight.wave.endScriptId = "Z1_0_2";

        zone.fight.CreateWave(0, "Z2_Lawyer", "Z2_Walker");
        zone.fight.wave.startScriptId = "Z1_G";
        // Zone_4 calls AddTurnCue with named arguments, so here cueScriptId is "Z1_0_3", waveTurn
        // is 3 and xPosition is 1f.
        zone.fight.wave.AddTurnCue("Z1_0_3", 3, 1f);
        zone.fight.wave.endScriptId = "Z1_0_4";

        
        zone.CreateFight(chapterNumber: 0, isBoss: false);//1-2
        zone.fight.CreateWave(0, "Z2_ToxicZombie");
        zone.fight.wave.startScriptId = "Z1_1_0"; 
        zone.fight.wave.AddBuffCue("MINIPOISON", "Z1_2_0");
        zone.fight.CreateWave(0, "Z2_Walker", "Z1_Sailor");
        zone.fight.wave.endScriptId = "Z1_2_2";

        
        zone.CreateFight(chapterNumber: 0, isBoss: false); //1-3
        zone.fight.CreateWave(0, "Z1_Sailor");
        zone.fight.CreateWave(0, "Z2_Walker", "Z2_ToxicZombie");
        zone.fight.chapterTag = "In a world where nothing makes sense, the only thing to do is to keep moving.";

        zone.CreateFight(chapterNumber: 0, isBoss: false); //1-4
        zone.fight.CreateWave(0, "Z2_ToxicZombie", "Z2_Lawyer");
        zone.fight.wave.startScriptId = "Z1_3_0"; 
        zone.fight.CreateWave(1, "Z2_Walker", "Z1_Sailor");
        zone.fight.chapterTag = "Every step forward brings them a little closer to home.";

        zone.CreateFight(chapterNumber: 2, isBoss: false);//1-5
        zone.fight.hasMiniBoss = true;
        zone.fight.start_script_id = "Z1_3_1";
        zone.fight.CreateWave(0, "ZPCIPATROL", "ZPCIPATROL");
        zone.fight.wave.startScriptId = "Z1_4_0";
        zone.fight.CreateWave(0, "ZPCISERGENT");
        zone.fight.wave.endScriptId = "Z1_4_P";
        zone.fight.end_script_id = "Z1_D";
        // The loot key B1 matches the class number, as B2 to B6 do in the later zones.
        zone.fight.lootTable.Add("B1", 1);
        zone.fight.chapterTag = "Louis hears voices in the distance. They move to investigate.";
    }
}
