/// <summary>
/// Builds this pool's eight enemy definitions inside the constructor, one block per CreateUnit
/// call. Each block then calls StatMod with four numbers and assigns fields on the inherited unit
/// reference. A block's lines must stay after their own CreateUnit call and before the next one, or
/// they would land on the wrong entry. Fields a block leaves alone keep whatever they held after
/// CreateUnit. Most blocks set element, ability ids and sounds, and some add size, tips,
/// resistances or a unit type.
/// </summary>
public class Unit_Zone_5 : CoreUnitPool {
	public Unit_Zone_5(){
		CreateUnit("Frost Wolf",				"WOLF",					"Frost Wolf");
			StatMod(0.4f,  0.85f, 1.0f, 0.9f);
			unit.element				= Sonny.Element.Frost;
			unit.size					= UnitData.Size.Small;
			// Ability ids are plain strings checked only at run time, so a misspelt id still
			// compiles. ATTACK is the inherited constant; it is placed last here but first in most
			// other lists.
			unit.abilityIdList	        = new string[] { "SGE_TRISLASH", "SGE_BLOODHUNGER", ATTACK };
			unit.tip.Add    ("The Frost Wolf's attack is much deadlier whenever its HP is not full.");
		
		CreateUnit("Frost Hunter",			"ZOMBIEHUNTER",			"29 Frost Hunter");
			StatMod(0.9f,  0.775f, 1.0f, 1.3f);
			unit.element				= Sonny.Element.Frost;
			unit.abilityIdList	        = new string[] { ATTACK, "SI_COLDSNAP", "SGE_FROSTARROW" };
			unit.soundAtt				= UnitData.SoundAttackType . GenZombie01_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . GenZombie01_Death;
			unit.soundHit				= UnitData.SoundHitType . GenZombie01_Hit;
		
		CreateUnit("Zealot",				"SAVAGEKNIGHT",			"30 Knight");
			StatMod(1.2f, 0.7f, 1.1f, 2.5f);
			unit.abilityIdList	        = new string[] { ATTACK, "SGE_SHEILDCHARGE", "SGE_FROSTMOST", "SGE_EMBLEMOFDEFENSE", "SGE_REINFORCEMENT" };
			unit.element				= Sonny.Element.Physical;
			unit.tip.Add	("The Zealot's ultimate skill will stun your entire team.");
			unit.soundAtt				= UnitData.SoundAttackType . Knight_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Knight_Death;
			unit.soundHit				= UnitData.SoundHitType . Knight_Hit;
		
		CreateUnit("Mad Priest",			"BLOODRITEPREIST",		"31 Priest");
			StatMod(1.1f, 0.9f, 1.0f, 1.5f);
			unit.abilityIdList	        = new string[] { ATTACK, "SA_HEAL", "SGE_EMBLEMOFHEAL", "SGE_DARKRITE" };
			unit.element				= Sonny.Element.Shadow;
			unit.tip.Add    ("After a few turns, the mad priest can sacrifice an ally to gain immense power.");
		
		CreateUnit("Frost Mage",			"DARKMAGE",				"32 Mage");
			StatMod(1.3f,  1.0f,  1.0f, 1.35f);
			unit.abilityIdList	        = new string[] { ATTACK, "SI_MINDFREEZE", "SGE_EMBLEMOFPOWER", "SGE_BLIZZARD", "SA_SNOWSTORM" };
			unit.size					= UnitData.Size.Large;
			unit.element				= Sonny.Element.Frost;
			unit.tip.Add	("The Mage's ultimate skill will deal heavy damage to your entire team."); 
			unit.soundAtt				= UnitData.SoundAttackType . IceMage_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . IceMage_Death;
			unit.soundHit				= UnitData.SoundHitType . IceMage_Hit;
		
		// Flagged MiniBoss. Its last StatMod value, 11, is several times those of the regular
		// units above, which run from 0.9 to 2.5.
		CreateUnit("Inquisitor Leon",		"ICY",					 "29 Boss Frost Hunter");
			StatMod(1.3f, 1.0f, 2.5f, 11f);
			unit.abilityIdList	        = new string[] { "SGE_FROSTARROW", "SS_SHADOWBOLT", "SGE_ATTACK", "SGE_OVERACTING", "SGE_DARKRITE" };
			unit.slowResist				= 0.5f;
			unit.element				= Sonny.Element.Frost;
			unit.unitType				= UnitData.UnitType.MiniBoss;
			unit.tip.Add	("The Inquisitor's Shadow Bolt ignores all defense. Make sure you have enough HP to survive a hit.");
			unit.tip.Add	("The Inquisitor suffers extra damage each time he is hit. You do not need to hit him hard, just hit him often.");
			unit.soundAtt				= UnitData.SoundAttackType  . BigZombie_Attack;
			unit.soundDeath				= UnitData.SoundDeathType   . BigZombie_Death;
			unit.soundHit				= UnitData.SoundHitType     . BigZombie_Hit;
		
		CreateUnit("Templar Arcanis",		"ARCANIS",				"33 Arcanis");
			StatMod(1.1f, 0.75f, 1.2f, 10f);
			unit.abilityIdList	        = new string[] { "ES5_GLACIER", "ES5_FROSTBURN", "SGE_ATTACK", "ES5_FROSTLOCK", "SGE_FROSTMOST", "SI_MINDFREEZE" };
			unit.element				= Sonny.Element.Frost;
			unit.slowResist				= 0.5f;
			unit.stunResist				= 0.5f;
			// Arcanis is the only unit in this pool that sets crit, here to 0.
			unit.crit					= 0;
			unit.unitType				= UnitData.UnitType.Boss;
			unit.tip.Add	("Arcanis' ultimate attack has a long cooldown, but will heavily damage your entire team. Find a way to recover.");
			unit.soundAtt				= UnitData.SoundAttackType  . Knight_Attack;
			unit.soundDeath				= UnitData.SoundDeathType   . Knight_Death;
			unit.soundHit				= UnitData.SoundHitType     . Knight_Hit;
		
		// Mana Orb is the only entry here with zeros in its last three StatMod places, a lifeFlat
		// of 1, ignoreAoEDamage set and an aiTargetFactor of 0.
		CreateUnit("Mana Orb",				"HOLYTOTEM",			"34 Magic Orb");
			StatMod(1.0f, 0f, 0f, 0f);
			unit.lifeFlat				= 1;
			unit.ignoreAoEDamage		= true;
			unit.abilityIdList	        = new string[] { "ES5_HOLYGARDIAN", "ES5_SPAMHEAL" };
			unit.element				= Sonny.Element.Frost;
			unit.aiTargetFactor			= 0;
	}
}
