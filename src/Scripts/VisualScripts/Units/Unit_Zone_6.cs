/// <summary>
/// Builds eight enemy definitions in the constructor, every one with the Lightning element. Each is
/// a CreateUnit call followed by StatMod values and field writes on the inherited unit reference.
/// Each block's assignments reach the right entry only because they follow its own CreateUnit call,
/// so a line moved between blocks would change the wrong unit. Two entries carry a unit type, Blitz
/// Raptor as MiniBoss and Celestia as Boss, and those two also have the largest last StatMod
/// values, 6.5 and 10.
/// </summary>
public class Unit_Zone_6 : CoreUnitPool {
	public Unit_Zone_6(){
		CreateUnit("Spark Zombie",			"TemposZombie",			"35 Thunder Zombie");
			StatMod(0.6f, 0.6f, 0.7f, 1f);
			unit.element				= Sonny.Element.Lightning;
			unit.abilityIdList	        = new string[] { ATTACK, "ES6_Chain_Bolt" };
			unit.soundAtt				= UnitData.SoundAttackType . GenZombie02_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . GenZombie02_Death;
			unit.soundHit				= UnitData.SoundHitType . GenZombie02_Hit;
		
		CreateUnit("Hammertron",			"DISRUPTER",			"36 Hammer Tron");
			StatMod(0.725f, 0.7f, 1.1f, 1.2f);
			unit.element				= Sonny.Element.Lightning;
			unit.abilityIdList	        = new string[] { ATTACK, "ES6_Lightning_Charge", "ES6_Thunder_Lock", "ES6_DISRUPT2" };
			unit.soundAtt				= UnitData.SoundAttackType  . BigZombie_Attack;
			unit.soundDeath				= UnitData.SoundDeathType   . BigZombie_Death;
			unit.soundHit				= UnitData.SoundHitType     . BigZombie_Hit;
		
		CreateUnit("Tempest Raven",			"PULSE",				"37 Storm Raven");
			// Tempest Raven's second StatMod value, 1.5, is the largest among this pool's entries.
			StatMod(0.55f, 1.5f, 0.7f, 0.85f);
			unit.element				= Sonny.Element.Lightning;
			unit.size					= UnitData.Size.Large;
			unit.abilityIdList	        = new string[] { ATTACK, "ES6_Lightning_Charge", "ES6_Power_Pulse", "ES6_Quickness" };
			unit.tip.Add    ("The Raven is an extremely fast target. Items and skills with extra hit chance will be effective against it.");
			unit.soundAtt				= UnitData.SoundAttackType . Mech_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Mech_Death;
			unit.soundHit				= UnitData.SoundHitType . MechHit;
		
		CreateUnit("Iron Guard",			"COUNTER",				"38 Gatekeeper");
			StatMod(1.2f, 0.7f, 1.1f, 1.2f);
			unit.element				= Sonny.Element.Lightning;
			unit.size					= UnitData.Size.Large;
			// In this pool, hit is written on Iron Guard and Celestia only, both at 0.25.
			unit.hit					= 0.25f;
			unit.abilityIdList	        = new string[] { ATTACK, "SGE_COUNTER", "ES6_RAGE2" };
			unit.soundAtt				= UnitData.SoundAttackType . Mech_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Mech_Death;
			unit.soundHit				= UnitData.SoundHitType . MechHit;
		
		CreateUnit("Samurai",				"KASESAMURAI",			"39 Wind Samurai");
			StatMod(0.65f, 0.85f, 1.05f, 1.35f);
			unit.element				= Sonny.Element.Lightning;
			// The Samurai's list has no ATTACK entry. Its ids include spaces, and because ids are
			// plain strings a spelling slip is caught only at run time, not by the compiler.
			unit.abilityIdList	        = new string[] { "ES6_DUEL", "ES6_CHOP", "ES6_Spirit of the Wind" };
			unit.tip.Add	("The Samurai's duel strike grants his target and himself extra Focus.");
			unit.soundAtt				= UnitData.SoundAttackType . GenZombie03_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . GenZombie03_Death;
			unit.soundHit				= UnitData.SoundHitType . GenZombie03_Hit;
		
		CreateUnit("Mad Doctor",			"DRTHUNDER",			"40 Mad Doctor");
			StatMod(0.65f, 0.9f, 1.5f, 1.2f);
			unit.element				= Sonny.Element.Lightning;
			unit.abilityIdList	        = new string[] { ATTACK, "ES6_Shock", "ES6_Paralysis", "ES6_Fobbiden Experiment" };
			unit.soundAtt				= UnitData.SoundAttackType . GenZombie02_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . GenZombie02_Death;
			unit.soundHit				= UnitData.SoundHitType . GenZombie02_Hit;
		
		CreateUnit("Blitz Raptor",			"FRANK",				"41 Blitz Raptor");
			// The Raptor's list of seven ids reuses the Samurai's ES6_DUEL and ES6_CHOP, so
			// renaming either id means changing both entries.
			StatMod(0.9f,  1f,  1.2f, 6.5f);
			unit.slowResist				= 0.5f;
			unit.abilityIdList	        = new string[] { "SGE_ATTACK", "ES6_DUEL", "ES6_CHOP", "SL_PULSE", "SL_ENERGIZE", "SL_WARPSTRIKE", "SL_ARCFLASH" };
			unit.element				= Sonny.Element.Lightning;
			unit.size					= UnitData.Size.Large;
			unit.unitType				= UnitData.UnitType.MiniBoss;
			unit.soundAtt				= UnitData.SoundAttackType  . Mech_Attack;
			unit.soundDeath				= UnitData.SoundDeathType   . Mech_Death;
			unit.soundHit				= UnitData.SoundHitType     . MechHit;
			unit.tip.Add	("Be ready to defend against the Blitz Raptor's rapid combo attacks.");
		
		CreateUnit("Celestia",				"LIGHT",				"42 Lumina");
			// Celestia's first StatMod value, 0.35, is the lowest in this pool, while its last,
			// 10, is the highest. It is also the only entry here that sets soundCri or a negative
			// xGraphicOffset.
			StatMod(0.35f, 0.9f, 1.05f, 10f);
			unit.abilityIdList	        = new string[] { "SGE_ATTACK", "SS_SHADOWWALTZ", "ES6_DUEL", "SL_SHOCKWAVE", "SL_ELECTROBOLT", "ES6_OVERCHARGE", "ES6_Spirit of the Wind" };
			unit.element				= Sonny.Element.Lightning;
			unit.size					= UnitData.Size.Large;
			unit.unitType				= UnitData.UnitType.Boss;
			unit.hit					= 0.25f;
			unit.xGraphicOffset			= -30;
			unit.slowResist				= 0.5f;
			unit.tip.Add	("You can use Celestia's Overcharge buff to deal massive damage back to her.");
			unit.tip.Add	("Celestia gains power each turn. Slow her down and drain her Focus to keep her growth under control.");
			unit.tip.Add	("Celestia's power growth is multiplicative. Debuffs that reduce her power will also reduce her growth.");
			unit.soundHit				= UnitData.SoundHitType     . VO_Celestia_Hit;
			unit.soundAtt				= UnitData.SoundAttackType  . VO_Celestia_Attack;
			unit.soundCri				= UnitData.SoundCriType     . VO_Celestia_Crit;
			unit.soundDeath				= UnitData.SoundDeathType   . VO_Celestia_Death;
	}
}
