/// <summary>
/// Builds a zone for testing that reuses enemy aliases from the other zones. Its fights hold one to
/// three waves with almost no scripts, and it sets no environment, zoneId or item drops. Each
/// CreateWave call adds to the fight made by the CreateFight call above it.
/// </summary>
public class Zone_10:CoreZonePool
{
	public Zone_10()
	{
		CreateNewZone("Zone 10: Zone For test", 25);
		
		zone.CreateFight(chapterNumber:0, isBoss:false);
		zone.fight.CreateWave(0, "Z1_Sailor", "Z1_Sailor", "Z1_Sailor");
		zone.fight.CreateWave(0, "Z1_Sailor", "Z1_Sailor", "Z1_Sailor");

		zone.CreateFight(chapterNumber: 0, isBoss: false);
        zone.fight.CreateWave(0, "BUBBLEBLAST", "INFECTOR");
        zone.fight.CreateWave(0, "VENOMANCER", "ELDERWOODEN");
        zone.fight.CreateWave(0, "TITAN");

        zone.CreateFight(chapterNumber: 0, isBoss: false);
        zone.fight.CreateWave(0, "CURSEDGOLEM", "DRUID");

        zone.CreateFight(chapterNumber: 0, isBoss: false);
        zone.fight.CreateWave(0, "GOBLIN", "GOBLIN", "GOBLIN");
        zone.fight.CreateWave(0, "MADMECHANIC", "GOBLINSHEDER");
        zone.fight.CreateWave(0, "TERMINATOR", "TERMINATOR", "TECHNICIAN");

        zone.CreateFight(chapterNumber: 1, isBoss: false);
        zone.fight.CreateWave(0, "WOLF", "WOLF");
        zone.fight.CreateWave(0, "BLOODRITEPREIST", "DARKMAGE", "SAVAGEKNIGHT");

        zone.CreateFight(chapterNumber: 1, isBoss: false);
        zone.fight.CreateWave(0, "COUNTER", "PULSE");
        zone.fight.CreateWave(0, "KASESAMURAI", "DRTHUNDER");
        zone.fight.CreateWave(0, "LIGHT");

        zone.CreateFight(chapterNumber: 2, isBoss: false);
        zone.fight.CreateWave(0, "DREAMEATER", "ORACLE", "EXECUTIONER");
        zone.fight.CreateWave(0, "NINJA", "NINJA");

        zone.CreateFight(chapterNumber: 3, isBoss: false);
        zone.fight.CreateWave(0, "MIRAGEREAPER", "NUX");

        // Z2_Boss, BEACHYHEAD and ARCANIS are the big-boss aliases of Zone_2, Zone_3 and Zone_5.
        // Here they are chained as three waves of one fight, and hasBigBoss is not set.
        zone.CreateFight(chapterNumber: 2, isBoss: false);
        zone.fight.CreateWave(0, "Z2_Boss");
        zone.fight.CreateWave(0, "BEACHYHEAD");
        // 0.5f is the life fraction named in the trailing comment. Both bool arguments are true,
        // as in the CARBON2 cue below and the BEACHYHEAD cue in Zone_3.
        zone.fight.wave.AddLifeCue("BEACHYHEAD", "", 0.5f, true, true); // LIFE 50% 
        zone.fight.CreateWave(0, "ARCANIS", "HOLYTOTEM", "HOLYTOTEM");
        
        // CARBON1 and CARBON2 appear in no other zone in this set. The life cue on the second wave
        // names script Z1_2 at half life.
        zone.CreateFight(chapterNumber: 3, isBoss: false);
        zone.fight.CreateWave(0, "CARBON1");
        zone.fight.CreateWave(0, "CARBON2");
        zone.fight.wave.AddLifeCue("CARBON2", "Z1_2", 0.5f, true, true); // LIFE 50% 
    }
}
