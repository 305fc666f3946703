/*
 * Builds the zone 2 roster in the constructor, one block per unit, with each block's assignments
 * applying to unit as left by the CreateUnit call just above it. The blocks run from
 * single-ability zombies up to Vendara as a MiniBoss and Vileclaw as the Boss. Several units reuse
 * the same sound groups and ability ids, so editing one of those ids in the ability code affects
 * every unit that lists it.
 */
using UnityEngine;

public class Unit_Zone_2 : CoreUnitPool {

    public Unit_Zone_2()
    {

    CreateUnit("Acid Zombie", "Z2_ToxicZombie", "Poison Zombie Purple");
        StatMod(0.50f, 0.60f, 1f, 0.65f);
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        // The array replaces the ability list wholesale, so adding an ability means extending this
        // literal.
        unit.abilityIdList = new string[] {"SGE_ATTACK" , "ES2_TOXICSPLASH" };
        unit.soundAtt = UnitData.SoundAttackType.GenZombie01_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie01_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie01_Hit;
        unit.tip.Add("Your healing ability will also dispel the Acid Zombie's poison.");

        CreateUnit("Scavenger", "Z2_Scavenger", "17 Bleed Zombie");
        StatMod(0.37f, 0.75f, 0.50f, 0.60f);
        // The Scavenger has a single ability, so the unit has no other ability id listed here.
        unit.abilityIdList = new string[] {"ES2_BLOODYCLAW" };
        unit.xGraphicOffset = 10;
        unit.size = UnitData.Size.Small;
        unit.soundAtt = UnitData.SoundAttackType.ScavZombie_Attack;
        unit.soundDeath = UnitData.SoundDeathType.ScavZombie_Death;
        unit.soundHit = UnitData.SoundHitType.ScavZombie_Hit;
        unit.tip.Add("The Scavenger's attack deal extra damage to enemies affected by a bleed.");

        // The Firespitter sets size and abilities only. Element, accuracy, sounds and tips all
        // stay at the values CreateUnit leaves.
        CreateUnit("Firespitter", "Z2_Rage", "Fire Spitter");
        StatMod(0.60f, 0.65f, 0.8f, 0.8f);
        unit.size = UnitData.Size.Small;
        unit.abilityIdList = new string[] { "SGE_FIRESPIT", "ES2_RAGE" };



        CreateUnit("Hulk Zombie", "Z2_Hulk", "Generic Ghoul");
        StatMod(0.90f, 0.5f, 1.0f, 1.5f);
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        unit.size = UnitData.Size.Dwarf;
        // A hit of 0.1 is used here and on Vileclaw, the lowest accuracy value in these files,
        // against 0.5 on the zone 1 sailor.
        unit.hit = 0.1f;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "SP_WOUND", "ES2_HEAVYSTRIKE" };
        unit.soundAtt = UnitData.SoundAttackType.BigZombie_Attack;
        unit.soundDeath = UnitData.SoundDeathType.BigZombie_Death;
        unit.soundHit = UnitData.SoundHitType.BigZombie_Hit;
        unit.tip.Add("The Hulk Zombie is dazed and vulnerable after a heavy attack. Strike it hard in this phase.");
        unit.tip.Add("The Hulk Zombie's bleed attack is extremely deadly, but it can also be dispelled with Regenerate.");
        unit.tip.Add("If facing multiple Hulk Zombies, prevent them from using their heavy attack on the same turn by either stunning or slowing one.");

        CreateUnit("Walker", "Z2_Walker", "UnitGenericZombie");
        // The fourth StatMod value of 0.175 is the smallest in these files. The Suit and Yoga
        // zombies use 0.25.
        StatMod(0.7f, 0.5f, 1.0f, 0.175f);
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        unit.abilityIdList = new string[] { "SGE_ATTACK"};
        unit.soundAtt = UnitData.SoundAttackType.GenZombie01_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie01_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie01_Hit;
        unit.tip.Add("Remember to heal yourself if your HP drops too low.");

        CreateUnit("Suit Zombie", "Z2_Lawyer", "72 Lawyer");
        StatMod(0.50f, 0.8f, 1.0f, 0.25f);
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        unit.abilityIdList = new string[] { "ES2_ShadowStrike" };
        unit.soundAtt = UnitData.SoundAttackType.GenZombie02_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie02_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie02_Hit;

        CreateUnit("Yoga Zombie", "Z2_Yoga", "75 Yoga Zombie");
        StatMod(0.70f, 0.6f, 1.0f, 0.25f);
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "SN_DETOX" };
        unit.soundAtt = UnitData.SoundAttackType.GenZombie01_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie01_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie01_Hit;




		// This Vendara has its own id, Z2_VENDARA, but shares the display name, the third string
		// and the ability list with the ZPCI entry. Its StatMod values are 1.4, 0.85, 0.8 and 7
		// instead of 1.35, 1, 1 and 7.5, and it sets no slowResist, so changes to one entry do not
		// carry over to the other.
		CreateUnit ("Cpt. Vendara", "Z2_VENDARA", "54 Vendara");
		StatMod (1.4f, 0.85f, 0.8f, 7f);
		unit.soundHit = UnitData.SoundHitType.GenericHit;
		unit.unitType = UnitData.UnitType.MiniBoss;
		unit.crit = 0.05f;
		unit.abilityIdList = new string[] { ATTACK, "ZPCI_Frost_Nova", "ZPCI_SCATTERSHOT", "ZPCI_FIRSTAID", "ZPCI_DEATHMARK", "ZPCI_TRAPSHOT" };
		unit.soundHit = UnitData.SoundHitType.VO_Vendara_Hit;
		unit.soundAtt = UnitData.SoundAttackType.VO_Vendara_Attack;
		unit.soundCri = UnitData.SoundCriType.VO_Vendara_Crit;




        // Vileclaw's fourth StatMod value of 18 is the largest in these files; the Praetor uses 12
        // and the War Lizard 14. Its five abilities reuse ids from the Firespitter, Acid Zombie
        // and Hulk Zombie blocks.
        CreateUnit("Vileclaw", "Z2_Boss", "Vileclaw");
        StatMod(0.7f, 0.475f, 1f, 18f);
        unit.element = Sonny.Element.Physical;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "ES2_RAGE", "ES2_TOXICSPLASH", "ES2_HEAVYSTRIKE", "SP_WOUND" };
        unit.size = UnitData.Size.NormalPlus;
        unit.hit = 0.1f;
        unit.unitType = UnitData.UnitType.Boss;
        unit.soundAtt = UnitData.SoundAttackType.BigZombie_Attack;
        unit.soundDeath = UnitData.SoundDeathType.BigZombie_Death;
        unit.soundHit = UnitData.SoundHitType.BigZombie_Hit;
        unit.tip.Add("Vileclaw's beserk ability will cause his next hit to deal massive damage. You can stun him to prevent this.");
        unit.tip.Add("Vileclaw is dazed and vulnerable after a heavy attack. Strike him hard in this phase.");
    }
}
