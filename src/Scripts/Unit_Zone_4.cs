/*
 * Builds the zone 4 roster in the constructor, one block per unit, with each block's assignments
 * applying to the unit just created. All units set the Fire element. The War Lizard is a MiniBoss
 * and Foreman Grosk is the Boss. Several blocks reuse SGE and SF ability ids and the Mech or
 * zombie sound groups, so edits to those ids or sounds reach more than one unit.
 */
using UnityEngine;

public class Unit_Zone_4 : CoreUnitPool
{
    public Unit_Zone_4()
    {
        CreateUnit("Worker", "GOBLIN", "Flame Worker");
        StatMod(0.72f, 0.8f, 1.0f, 0.75f);
        unit.element = Sonny.Element.Fire;
        // A graphic offset of 20 is also used by the Engineer. The Terminator uses 45, the largest
        // offset in these files.
        unit.xGraphicOffset = 20;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "SGE_AMPIFY", "SGE_FIRESPIT" };
        unit.soundAtt = UnitData.SoundAttackType.GenZombie01_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie01_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie01_Hit;

        CreateUnit("Shredder", "GOBLINSHEDER", "Shredder");
        StatMod(1.0f, 0.7f, 2f, 1.2f);
        unit.element = Sonny.Element.Fire;
        unit.size = UnitData.Size.Large;
        // The list carries both SGE_ROARINGFLAME and SGE_ROARINGFLAMETEXT, as does the War
        // Lizard's, so removing one id leaves the other in place.
        unit.abilityIdList = new string[] { ATTACK, "SGE_EXPOSEFIRE", "SGE_FIRESPIT", "SGE_ROARINGFLAME", "SGE_ROARINGFLAMETEXT", "ES4_ShaderPassive" };
        unit.soundAtt = UnitData.SoundAttackType.Mech_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Mech_Death;
        unit.soundHit = UnitData.SoundHitType.MechHit;
        unit.tip.Add("The Shredder's heavy defense can be mitigated by using armor piercing skills or weapons.");

        CreateUnit("Terminator", "TERMINATOR", "26 Terminator");
        StatMod(1.15f, 0.55f, 1.6f, 1.5f);
        unit.element = Sonny.Element.Fire;
        // Only two abilities are listed. Hit is set to 1.0 and crit to 0, and crit is also zeroed
        // on the War Lizard and Grosk.
        unit.abilityIdList = new string[] { "SGE_TERMINATE", "ES4_Recharge" };
        unit.hit = 1.0f;
        unit.crit = 0;
        unit.xGraphicOffset = 45;
        unit.size = UnitData.Size.Large;
        unit.soundAtt = UnitData.SoundAttackType.BigZombie_Attack;
        unit.soundDeath = UnitData.SoundDeathType.BigZombie_Death;
        unit.soundHit = UnitData.SoundHitType.BigZombie_Hit;
        unit.tip.Add("The Terminator's cannon takes many turns to charge and fire, but it is extremely devastating.");
        unit.tip.Add("If facing multiple Terminators, prevent them from using their cannon attack on the same turn by either stunning or slowiing one.");

        CreateUnit("Engineer", "TECHNICIAN", "69 Engineer");
        StatMod(1.1f, 0.85f, 1f, 0.9f);
        unit.element = Sonny.Element.Fire;
        unit.xGraphicOffset = 20;
        unit.abilityIdList = new string[] { ATTACK, "SF_FLAMEJET", "SF_PHOENIXCYCLE", "SF_RESET"};
        unit.soundAtt = UnitData.SoundAttackType.GenZombie02_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie02_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie02_Hit;

        CreateUnit("Boom Bot", "MADMECHANIC", "Mech Bomber");
        StatMod(0.65f, 0.8f, 1.0f, 0.9f);
        unit.element = Sonny.Element.Fire;
        unit.size = UnitData.Size.Small;
        unit.abilityIdList = new string[] { "SF_BARRAGE", "SF_SEAR", "SF_SUICIDE" };
        unit.tip.Add("The Boom Bots must be killed before they can explode.");
        unit.soundAtt = UnitData.SoundAttackType.Mech_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Mech_Death;
        unit.soundHit = UnitData.SoundHitType.MechHit;

        CreateUnit("War Lizard", "SALAMANDER", "Salamander");
        // This MiniBoss has a fourth StatMod value of 14, higher than the Boss Grosk's 5.5, so
        // unitType and that value are set independently.
        StatMod(1.6f, 0.65f, 3.0f, 14f);
        unit.element = Sonny.Element.Fire;
        unit.crit = 0;
        unit.slowResist = 0.5f;
        unit.abilityIdList = new string[] { "SGE_ROARINGFLAME","SGE_ROARINGFLAMETEXT", "SGE_SOULBURN", "SGE_ATTACK", "ES4_Heavy_Burn", "ES4_RadianceAura" };
        unit.unitType = UnitData.UnitType.MiniBoss;
        unit.soundAtt = UnitData.SoundAttackType.Mech_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Mech_Death;
        unit.soundHit = UnitData.SoundHitType.MechHit;
        unit.tip.Add("Having items with high defense and fire resistance can go a long way against the enemies in this area.");
        unit.tip.Add("Because of the War Lizard's self damaging aura, it is best to play defensively in this encounter.");

        CreateUnit("Foreman Grosk", "MAGMA", "Magma");
        StatMod(1.15f, 0.65f, 1.7f, 5.5f);
        // Grosk's hit of 0.4 sits between the 0.1 of the heavy zombies and the 1.0 used on several
        // ZPCI units.
        unit.hit = 0.4f;
        unit.crit = 0;
        unit.slowResist = 0.5f;
        unit.element = Sonny.Element.Fire;
        // Seven ability ids make this the longest list in these files. It shares SGE_ROARINGFLAME
        // and ES4_Heavy_Burn with the War Lizard and SF_BARRAGE with the Boom Bot.
        unit.abilityIdList = new string[] { "SGE_ATTACK", "SF_ENVELOPE", "SF_BARRAGE", "SGE_SUPERMAGMABEAM", "SGE_ROARINGFLAME", "SGE_SATANIC", "ES4_Heavy_Burn" };
        unit.unitType = UnitData.UnitType.Boss;
        unit.soundAtt = UnitData.SoundAttackType.VO_Grosk_Attack;
        unit.soundCri = UnitData.SoundCriType.VO_Grosk_Crit;
        unit.soundHit = UnitData.SoundHitType.VO_Grosk_Hit;
        unit.soundDeath = UnitData.SoundDeathType.VO_Grosk_Death;
        unit.tip.Add("Grosk's Super Burn deals massive damage and should be dispelled immediately.");
        unit.tip.Add("Make sure that Grosk's speed is slower than yours in order to prevent his skills from refreshing too quickly.");
        unit.tip.Add("Grosk's Hunger Mark buff will cause his next attack to heal for 300% of its damage. You can stun him to counter this.");
        unit.tip.Add("Grosk has extremely high armor. Use armor piercing attacks, weapons or bleeds to damage him more effectively.");
    }
}
