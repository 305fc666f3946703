/// <summary>
/// Builds eleven enemy definitions in the constructor, each a CreateUnit call followed by StatMod
/// and field writes on the inherited unit reference. Each block's lines must stay after their own
/// CreateUnit call. Two names repeat: LockTest and Warlock share the third string "56 Hades", and
/// both Carbon entries have the first string Carbon and are told apart by the ids CARBON1 and
/// CARBON2. Warlock and Spartan also write per-element defense, and the second Carbon form is the
/// only entry that adds phase skills.
/// </summary>
public class Unit_Zone_9 : CoreUnitPool {
	public Unit_Zone_9(){
		CreateUnit("LockTest", "LOCKTEST", "56 Hades");
			StatMod(0.5f, 0.5f, 1f, 20f);
			unit.element            = Sonny.Element.Shadow;
			// LockTest lists the same id five times and has the largest last StatMod value in this
			// file, 20.
			unit.abilityIdList      = new string[] { "ES3_FURYDEADLYWRAP", "ES3_FURYDEADLYWRAP", "ES3_FURYDEADLYWRAP", "ES3_FURYDEADLYWRAP", "ES3_FURYDEADLYWRAP" };
			unit.size				= UnitData.Size.Avatar;
		
		CreateUnit("Warlock",				"HADES",				"56 Hades");
			StatMod(1.1f, 1.3f, 2f, 1.2f);
			// Only the Physical entry of elementDict is written, here to -0.5. The tip about
			// strength against other elements depends on values not set in this block.
			unit.elementDict[Sonny.Element.Physical] . defense = -0.5f;
			unit.element			= Sonny.Element.Shadow;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_SHADESTRIKE", "ES9_SHADOWSPEAR", "ES9_GHOSTHASTE" };
			unit.size				= UnitData.Size.Avatar;
			unit.tip.Add    ("Warlocks have strong defense against non-physical elements.");
			unit.tip.Add    ("The Shadow Spear ability deals percentage damage based on the target's current health.");
			unit.tip.Add    ("The Shade Strike attack will ignore the target's defense and restore Focus to the caster.");
			unit.soundAtt				= UnitData . SoundAttackType  . Ghost_Attack ;
			unit.soundDeath				= UnitData . SoundDeathType   . Ghost_Death ;
			unit.soundHit				= UnitData . SoundHitType     . Ghost_Hit ;
		
		CreateUnit("Naga",					"NEPTULON",				"57 Neptulon");
			StatMod(0.85f, 0.9f, 0.8f, 1.2f);
			unit.element			= Sonny.Element.Frost;
			unit.xGraphicOffset		= 40;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_HYDROGEN", "ES9_FROSTMIST", "SGE_BLIZZARD" };
			unit.soundAtt				= UnitData . SoundAttackType  . GenZombie01_Attack ;
			unit.soundDeath				= UnitData . SoundDeathType   . GenZombie01_Death ;
			unit.soundHit				= UnitData . SoundHitType     . GenZombie01_Hit ;
		
		CreateUnit("Spartan",				"SPARTAN",				"58 Spartan");
			StatMod(1.3f, 0.5f, 1.2f, 1.4f);
			// Spartan writes the same Physical entry as Warlock, but with the opposite sign: 1
			// instead of -0.5.
			unit.elementDict[Sonny.Element.Physical] . defense = 1f;
			unit.element			= Sonny.Element.Physical;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_ENCOURAGE", "ES9_SHIELDSLAM", "ES9_HEATRAY" };
			unit.size				= UnitData.Size.Large;
			unit.tip.Add    ("Spartans have strong defense against physical attacks.");
			unit.soundAtt				= UnitData . SoundAttackType  . Knight_Attack  ;
			unit.soundDeath				= UnitData . SoundDeathType   . Knight_Death ;
			unit.soundHit				= UnitData . SoundHitType     . Knight_Hit ;
		
		CreateUnit("Avatar of Order",		"COUNCIL1",				"59 Avatar of Order");
			StatMod(1.2f, 0.9f, 1.3f, 6.5f);
			unit.element			= Sonny.Element.Shadow;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_AREAFORBID", "ES9_SCREAM", "ES9_SHADESTRIKE" };
			unit.xGraphicOffset		= 15;
			unit.size				= UnitData.Size.Large;
				unit.soundAtt				= UnitData . SoundAttackType  . Golem_Attack ;
				unit.soundDeath				= UnitData . SoundDeathType   . Golem_Death ;
				unit.soundHit					= UnitData . SoundHitType     . Golem_Hit ;
		
		// Six entries from here to the end of the file set no element, so theirs stays as
		// CreateUnit left it.
		CreateUnit("Avatar of Justice",		"COUNCIL2",				"60 Avatar of Justice");
			StatMod(0.9f,  1.1f, 1f, 4f);
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_RAZE1", "ES9_RAZE2", "ES9_RAZE3", "ES9_ACCUMULATION", "ES9_SHADOWJUSTICE" };
			unit.xGraphicOffset		= 15;
			unit.size				= UnitData.Size.Large;
			unit.tip.Add    ("The Avatar of Justice will also destroy the unit that kills it.");
			unit.soundAtt				= UnitData . SoundAttackType  . Ghost02_Attack  ;
			unit.soundDeath				= UnitData . SoundDeathType   . GenZombie02_Death ;
			unit.soundHit				= UnitData . SoundHitType     . Ghost02_Hit ;
		
		CreateUnit("Avatar of Freedom",		"COUNCIL3",				"61 Avatar of Freedom");
			// Avatar of Freedom's first StatMod value, 6, is far above every other first value in
			// the file, which run from 0.5 to 1.4. Its hit is also set to 1.
			StatMod(6f,0.4f, 1f, 4f);
			unit.hit					= 1f;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_FRAGILE" };
			unit.size				= UnitData.Size.Avatar;
			unit.xGraphicOffset		= 35;
			unit.tip.Add    ("The Avatar of Freedom Should not be allowed to attack.");
			unit.soundAtt				= UnitData . SoundAttackType  . Ghost_Attack ;
			unit.soundDeath				= UnitData . SoundDeathType   . Ghost_Death ;
			unit.soundHit				= UnitData . SoundHitType     . Ghost_Hit ;
		
		// Apollo and Artemis are both Boss entries with a last StatMod value of 7, and both list
		// ES9_SOLIDARITY.
		CreateUnit("Apollo",				"TWIN1",				"62 Apollo");
			StatMod(1.4f, 0.7f, 1.2f, 7f);
			unit.hit					= 0.1f;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_SOLIDARITY", "ES9_SOLARFLARE", "ES9_HEATSURGE" };
			unit.unitType				= UnitData.UnitType.Boss;
			unit.size				= UnitData.Size.XLarge;
			unit.xGraphicOffset		= 10;
			unit.soundAtt				= UnitData.SoundAttackType . Knight_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . Knight_Death;
			unit.soundHit				= UnitData.SoundHitType . Knight_Hit;
		
		CreateUnit("Artemis",				"TWIN2",				"63 Artemis");
			StatMod(1.25f, 1.1f, 1.2f, 7f);
			unit.crit					= 0;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_SOLIDARITY", "ES9_MOONHEAL", "ES9_SHADOWSPEAR", "ES9_GHOSTHASTE" };
			unit.unitType				= UnitData.UnitType.Boss;
			unit.size				= UnitData.Size.Avatar;
			unit.soundAtt				= UnitData.SoundAttackType . GhostGirl_Attack;
			unit.soundDeath				= UnitData.SoundDeathType . GhostGirl_Death;
			unit.soundHit				= UnitData.SoundHitType . GhostGirl_Hit;
		
		CreateUnit("Carbon",				"CARBON1",				"64 Carbon form1");
			StatMod(1.35f, 1f, 1f, 9f);
			unit.abilityIdList	    = new string[] { ATTACK, "SGE_Mountain", "SGE_Frenzy", "ES2_RAGE", "ES3_FURYDEADLYWRAP", "ES7_AREAFORBID", "ES7_CHROMASCREEN" };
			unit.unitType				= UnitData.UnitType.Boss;
			unit.slowResist				= 0.5f;
			unit.size				= UnitData.Size.Normal;
			unit.tip.Add    ("Carbon has the best tips. No one has better post-defeat tips than Carbon.");
			unit.soundHit				= UnitData . SoundHitType  . VO_Carbon_Hit ;
			unit.soundAtt				= UnitData . SoundAttackType  . VO_Carbon_Attack ;
			unit.soundCri				= UnitData . SoundCriType   . VO_Carbon_Crit ;
			unit.soundDeath				= UnitData . SoundDeathType   . VO_Carbon_DeathGurgle ;
		
		CreateUnit("Carbon",				"CARBON2",				"65 Carbon form 2");
			// The second Carbon form's last StatMod value, 17, is nearly double the first form's
			// 9.
			StatMod(0.75f, 1.1f, 1.3f, 17f);
			unit.hit					= 0.7f;
			unit.crit					= 0;
			unit.slowResist				= 0.5f;
			unit.abilityIdList	    = new string[] { ATTACK, "ES9_HYDROGEN", "ES9_HEATRAY", "ES9_SHADOWSTORM", "ES9_DIVINESTRIKE", "ZPCI_ECONOVA" };
			unit.unitType				= UnitData.UnitType.Boss;
			// Two ids are passed through AddPhaseSkill rather than abilityIdList. Both appear in
			// earlier lists in this file: ES9_SHADESTRIKE on Warlock and the Avatar of Order, and
			// ES9_FROSTMIST on Naga.
			unit.AddPhaseSkill(new string[]{ "ES9_SHADESTRIKE", "ES9_FROSTMIST" });
			unit.size				= UnitData.Size.Avatar;
			unit.xGraphicOffset		= 40;
			unit.tip.Add    ("No, really. Carbon cannot be defeated. Just give up, fools!");
			unit.soundHit					= UnitData . SoundHitType  . VO_Carbon_Hit ;
			unit.soundAtt					= UnitData . SoundAttackType  . VO_Carbon_Attack ;
			unit.soundCri					= UnitData . SoundCriType   . VO_Carbon_Crit ;
			unit.soundDeath					= UnitData . SoundDeathType   . VO_Carbon_DeathGurgle ;
	}
}
