/// <summary>
/// Builds nine Shadow-element enemy definitions in the constructor. Each is a CreateUnit call
/// followed by StatMod and field writes on the inherited unit reference, so each block's lines must
/// stay after their own CreateUnit call. Three entries carry a unit type: the Baron and Baroness as
/// Boss and Count Augustin as MiniBoss. All three share a last StatMod value of 6.5, against 0.9 to
/// 2.7 for the rest. Several entries share sound sets, and Stone Guardian closely repeats the
/// Executioner's setup.
/// </summary>
public class Unit_Zone_7 : CoreUnitPool {
	public Unit_Zone_7(){
		CreateUnit("Shade Zombie",			"LIVINGDEAD",			"43  Shade Zombie");
			StatMod(0.75f, 0.8f, 0.9f, 0.9f);
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_Rotten", "ES7_Infect" };
			unit.element				= Sonny.Element.Shadow;
			unit.soundAtt				= UnitData.SoundAttackType . Ghost_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Ghost_Death;
			unit.soundHit				= UnitData.SoundHitType . Ghost_Hit;
		
		CreateUnit("Oracle",				"ORACLE",				"44  Oracle");
			StatMod(1.1f, 1f, 1f, 1.35f);
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_Infect", "SS_CURSE", "ES7_BlackMagic", "ES7_CHROMASCREEN" };
			unit.element				= Sonny.Element.Shadow;
			unit.soundAtt				= UnitData.SoundAttackType . Ghost_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Ghost_Death;
			unit.soundHit				= UnitData.SoundHitType . Ghost_Hit;
		
		CreateUnit("Executioner",			"EXECUTIONER",			"45 Executioner");
			// Executioner pairs a low second StatMod value, 0.35, with crit 0, hit 0.25 and an
			// xGraphicOffset of 55.
			StatMod(1.2f, 0.35f, 1.5f, 2.7f);
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_Execute", "ES7_Hangman" };
			unit.element				= Sonny.Element.Shadow;
			unit.size					= UnitData.Size.Large;
			unit.crit					= 0;
			unit.hit					= 0.25f;
			unit.xGraphicOffset			= 55;
			unit.soundAtt				= UnitData.SoundAttackType . Golem_Attack ;
			unit.soundDeath				= UnitData.SoundDeathType . Golem_Death ;
			unit.soundHit				= UnitData.SoundHitType . Golem_Hit ;
		
		CreateUnit("Dream Keeper",			"DREAMEATER",			"46 Dream Weaver");
			StatMod(0.9f, 1.2f, 1f, 2.2f);
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_Dreaming", "ES7_DARKREFLECT", "ES7_Rest", "ES7_FORBID" };
			unit.element				= Sonny.Element.Shadow;
			unit.soundAtt				= UnitData.SoundAttackType . GhostGirl_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . GhostGirl_Death;
			unit.soundHit				= UnitData.SoundHitType . GhostGirl_Hit;
		
		CreateUnit("Plague Assassin",		"NINJA",				"47 Assassin");
			StatMod(1.35f, 1.3f, 0.8f, 1.5f);
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_Shuriken", "ES7_SmokeBomb", "ES7_OUTLAST", "ES7_SHADOWSLICE" };
			unit.element				= Sonny.Element.Shadow;
			// Plague Assassin is the only entry in this pool with size Dwarf.
			unit.size					= UnitData.Size.Dwarf;
			unit.soundAtt				= UnitData.SoundAttackType . Ghost02_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Ghost02_Death;
			unit.soundHit				= UnitData.SoundHitType . Ghost02_Hit;
		
		// Two of the Baron's five ids also appear elsewhere in this pool: ES7_CHROMASCREEN on the
		// Oracle and ES7_AREAFORBID on Count Augustin. His SGE_GROWTH is shared with the Count as
		// well.
		CreateUnit("Baron Brixius",			"NUX",					"48 Baron Dark Pants");
			StatMod(0.7f, 0.65f, 1f, 6.5f);
			unit.element				= Sonny.Element.Shadow;
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_CHROMASCREEN", "SGE_GROWTH", "ES7_SPEEDABSORB", "ES7_AREAFORBID" };
			unit.unitType				= UnitData.UnitType.Boss;
			unit.xGraphicOffset			= -15;
			unit.hit					= 0.25f;
			unit.tip.Add("The Baron and Baroness do not start with much power, but they become increasingly strong as the fight goes on.");
			unit.tip.Add	("Make sure you have enough active skills with short cooldowns to survive the Baron's silence ability.");
			unit.soundAtt				= UnitData.SoundAttackType . Ghost02_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Ghost02_Death;
			unit.soundHit				= UnitData.SoundHitType . Ghost02_Hit;
		
		// Baroness Marie's third string shares its prefix with Dream Keeper's, and her ES7
		// abilities and GhostGirl sounds overlap Dream Keeper's too.
		CreateUnit("Baroness Marie",		"MIRAGEREAPER",		 "46 Dream weaver 2");
			StatMod(0.8f, 0.85f, 1f, 6.5f);
			unit.element				= Sonny.Element.Shadow;
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_DARKREFLECT", "ES7_SHADOWSLICE", "ES7_FORBID", "ES7_Rest" };
			unit.unitType				= UnitData.UnitType.Boss;
			unit.soundAtt				= UnitData.SoundAttackType . GhostGirl_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . GhostGirl_Death;
			unit.soundHit				= UnitData.SoundHitType . GhostGirl_Hit;
			unit.tip.Add("The Baroness' healing spell also increases the target's power. Slow or silence her to control her growth.");
		
		CreateUnit("Count Augustin",		"VAMPIRE",				"49 Count Augustin");
			StatMod(0.65f, 0.7f, 1f, 6.5f);
			unit.element				= Sonny.Element.Shadow;
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_Awaken", "ES7_AREAFORBID", "ES7_Vampirebite", "SGE_GROWTH" };
			unit.unitType				= UnitData.UnitType.MiniBoss;
			unit.size					= UnitData.Size.Large;
			unit.xGraphicOffset			= 15;
			unit.tip.Add	("Make sure you have enough active skills with short cooldowns to survive the Count's silence ability.");
			unit.soundAtt				= UnitData.SoundAttackType . Ghost02_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Ghost02_Death;
			unit.soundHit				= UnitData.SoundHitType . Ghost02_Hit;
		
		// Stone Guardian's third string extends the Executioner's. It repeats that unit's Large
		// size, xGraphicOffset of 55 and Golem sounds, but has a second StatMod value of only 0.1
		// and hit raised to 0.65.
		CreateUnit("Stone Guardian",		"Gargoyle",				"45 Executioner 2");
			StatMod(0.65f, 0.1f, 1.35f, 2.7f);
			unit.element				= Sonny.Element.Shadow;
			unit.xGraphicOffset			= 55;
			unit.size					= UnitData.Size.Large;
			unit.abilityIdList	        = new string[] { ATTACK, "ES7_Stonegaze"};
			unit.hit					= 0.65f;
			unit.soundAtt				= UnitData.SoundAttackType . Golem_Attack ;
			unit.soundDeath				= UnitData.SoundDeathType . Golem_Death ;
			unit.soundHit				= UnitData.SoundHitType . Golem_Hit ;
	}
}
