/// <summary>
/// Builds the beach zone: eight story fights ending in a big-boss fight, then three short fights
/// under a RANDOMS marker. Story fights carry wave-level and fight-level script ids and a
/// chapterTag line. Most story fights end with AddItemDrop(0.25f), while each random fight has a
/// single wave and uses AddItemDrop(0.3f). zoneId is "Z1" while the script ids use the Z2_ prefix;
/// the same one-step offset runs through Zone_3 to Zone_6.
/// </summary>
public class Zone_2: CoreZonePool
{
	public Zone_2()
	{
		CreateNewZone("The Silver Strand", 4);
		zone.environment = Zone.Environment.Beach;
        zoneId = "Z1";
		zone.start_comic_id = "BeginZone2.1";
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "Z2_Lawyer");
		zone.fight.wave.startScriptId = "Z2_1_0";
		zone.fight.CreateWave(0, "Z2_Walker", "Z2_ToxicZombie");
		zone.fight.wave.endScriptId = "Z2_1_1";
		zone.fight.chapterTag = "Without guidance or direction, Sonny is left to seek answers alone.";
		// AddItemDrop is a CoreZonePool call placed after a fight's waves and tag. Every story
		// fight in this zone that calls it uses 0.25f.
		AddItemDrop(0.25f);
		
		zone.CreateFight(0, false);
		zone.fight.start_script_id = "Z2_B";
		zone.fight.CreateWave(0, "Z2_Hulk");
		zone.fight.wave.startScriptId = "Z2_2_0";
		zone.fight.CreateWave(0, "Z2_ToxicZombie");
		zone.fight.CreateWave(1, "Z2_Lawyer", "Z2_Yoga");
		zone.fight.wave.endScriptId = "Z2_2_2";
		zone.fight.chapterTag = "Sonny hears shouting nearby. Someone else is here.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(0, false);
		zone.fight.CreateWave(0, "Z2_Yoga", "Z2_ToxicZombie");
		zone.fight.CreateWave(1, "Z2_Scavenger", "Z2_Scavenger");
		zone.fight.wave.startScriptId = "Z2_2_1";
		zone.fight.chapterTag = "Veradux and Sonny begin their trek back to the base camp.";
		zone.fight.end_script_id = "Z1_E";
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "Z2_Scavenger", "Z2_Lawyer");
		zone.fight.wave.startScriptId = "Z2_3_0";
		zone.fight.CreateWave(0, "Z2_Hulk", "Z2_Scavenger");
		zone.fight.chapterTag = "The windmills continue to spin in the distance.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "Z2_ToxicZombie", "Z2_Hulk");
		zone.fight.CreateWave(0, "Z2_Rage", "Z2_Rage");
		zone.fight.wave.startScriptId = "Z2_4_0";
		zone.fight.chapterTag = "It seems not even animals can escape the outbreak.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "Z2_Hulk", "Z2_Scavenger");
		zone.fight.CreateWave(1, "Z2_ToxicZombie", "Z2_Rage");
		zone.fight.wave.startScriptId = "Z2_5_0";
		zone.fight.wave.endScriptId = "Z2_5_1";
		zone.fight.chapterTag = "Sonny and Veradux continue their journey through the wasteland.";
		AddItemDrop(0.25f);
		
		zone.CreateFight(1, false);
		zone.fight.CreateWave(0, "Z2_Rage", "Z2_ToxicZombie", "Z2_Lawyer");
		zone.fight.CreateWave(1, "Z2_Hulk", "Z2_Scavenger");
		zone.fight.chapterTag = "Maybe things aren’t as bad as they seem.";
		AddItemDrop(0.25f);

		zone.CreateFight(2, false);
		zone.fight.hasMiniBoss = true;
		// The first wave argument here is 3. Elsewhere in this zone only 0 and 1 are passed.
		zone.fight.CreateWave(3, "Z2_VENDARA");
		zone.fight.start_script_id = "Z2_D";
		// This cue names script Z2_7_0 at a life fraction of 0.1f for alias S1, with the first
		// bool false and the second true.
		zone.fight.wave.AddLifeCue("S1", "Z2_7_0", 0.1f, false, true);
		zone.fight.end_script_id = "Z2_8_0";
		zone.fight.chapterTag = "The base camp is near, but Veradux senses that something is wrong.";

		// This mini-boss fight gets an item drop and no lootTable entry. The mini-boss fights of
		// Zone_3 to Zone_6 do the reverse.
		AddItemDrop(0.25f);
		
		zone.CreateFight(3, false);
		zone.fight.hasBigBoss = true;
		zone.fight.CreateWave(0, "Z2_Boss");
		zone.fight.wave.startScriptId = "Z2_8_1";
		zone.fight.wave.AddBuffCue("MINIRAGE", "Z2_8_2");
		zone.fight.wave.endScriptId = "Z2_8_3";
		// The B2 key matches the class number; boss fights in later zones use B3 to B6 the same
		// way.
		zone.fight.lootTable.Add("B2", 1);
		zone.fight.end_script_id = "Z2_E";
		zone.fight.chapterTag = "The Captain reluctantly withdraws. A new challenger is coming!";


		// RANDOMS
		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "Z2_ToxicZombie", "Z2_Walker");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "Z2_Walker","Z2_Hulk");
        AddItemDrop(0.3f);

		zone.CreateFight(1, isBoss:true);
        zone.fight.CreateWave(0, "Z2_Rage","Z2_Walker");
        AddItemDrop(0.3f);
	}
}
