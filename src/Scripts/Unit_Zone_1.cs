/*
 * Registers the one zone 1 enemy: it creates the unit, applies StatMod, and then sets its element,
 * accuracy, two abilities, attack, death and hit sounds, and a tip.
 */
using UnityEngine;

public class Unit_Zone_1 : CoreUnitPool {

    public Unit_Zone_1()
    {

    CreateUnit("Undead Sailor", "Z1_Sailor", "Sailor Zombie");
        StatMod(0.75f, 0.5f, 1f, 0.35f);
       unit.element = Sonny.Element.Physical;
        unit.hit = 0.5f;
        unit.soundHit = UnitData.SoundHitType.FleshHit;

        unit.abilityIdList = new string[] { "ES2_WaterStrike", "SP_BLOODSTRIKE" };
        unit.soundAtt = UnitData.SoundAttackType.GenZombie01_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie01_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie01_Hit;
        unit.tip.Add("Don't forget to heal yourself if your health drops too low.");
    }
}
