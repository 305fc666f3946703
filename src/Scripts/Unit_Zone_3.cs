/*
 * Builds the zone 3 roster in the constructor, one block per unit, with each block's assignments
 * applying to the unit just created. Most units here use the Nature element. The Elder Titan and
 * Elder Treant are set to Physical, and the Corruptor is the zone Boss. The Corruptor is the only
 * unit in these files that gets a second skill set through AddPhaseSkill, alongside its
 * abilityIdList.
 */
using UnityEngine;

public class Unit_Zone_3 : CoreUnitPool {

    public Unit_Zone_3()
    {
        CreateUnit("Jungle Walker", "INFECTOR", "71 Forest walker");
        StatMod(0.72f, 0.75f, 1.0f, 0.8f);
        // Chaotic AI is set on the Jungle Walker and the Titan. The other units in this zone keep
        // their default AI type.
        unit.aiType = AI.Type.Chaotic;
        unit.element = Sonny.Element.Nature;
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "SN_HEALINGWAVE", "ES3_Anaesthetic" };
        unit.tip.Add("Healing reduction skills are effective against Jungle Walkers.");
        unit.soundAtt = UnitData.SoundAttackType.GenZombie02_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie02_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie02_Hit;


        CreateUnit("Acid Bomber", "BUBBLEBLAST", "Acid Bomber");
        StatMod(0.60f, 0.65f, 1.0f, 0.75f);
        unit.element = Sonny.Element.Nature;
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        // Tiny is used only for the Acid Bomber in these files. Its single ability means it has
        // nothing else listed to fall back on.
        unit.size = UnitData.Size.Tiny;
        unit.abilityIdList = new string[] { "ES3_SEEDBOMB" };
        unit.tip.Add("Destroy the Acid Bombers before they can blow you up!");




        CreateUnit("Venomancer", "VENOMANCER", "Poison Zombie Green");
        StatMod(0.75f, 0.75f, 1.0f, 0.8f);
        unit.element = Sonny.Element.Nature;
        unit.soundHit = UnitData.SoundHitType.FleshHit;
        unit.abilityIdList = new string[] { ATTACK, "ES3_HEAVYPOISON", "ES3_BRANCHSTING" };
        unit.tip.Add("Heal and dispel targets that get poisoned.");
        unit.soundAtt = UnitData.SoundAttackType.GenZombie01_Attack;
        unit.soundDeath = UnitData.SoundDeathType.GenZombie01_Death;
        unit.soundHit = UnitData.SoundHitType.GenZombie01_Hit;

        CreateUnit("Treant", "ELDERWOODEN", "Elder Treant Mint");
        // The Treant lists four abilities with no plain attack id, so every one of its entries is
        // a named ES3 skill.
        StatMod(1.1f, 0.7f, 1.25f, 1.4f);
        unit.element = Sonny.Element.Nature;
        unit.soundHit = UnitData.SoundHitType.GenericHit;
        unit.size = UnitData.Size.Large;
        unit.abilityIdList = new string[] { "ES3_Broach_Wood", "ES3_Rejuvenation", "ES3_DEADLYWRAP", "ES3_WoodEnhance" };
        unit.soundAtt = UnitData.SoundAttackType.Treant_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Treant_Death;
        unit.soundHit = UnitData.SoundHitType.Treant_Hit;
        unit.tip.Add("Avoid using melee attacks when affected by the Deadly Wrap debuff.");

        CreateUnit("Titan", "TITAN", "Titan Stone Zombie");
        StatMod(0.825f, 0.625f, 1.6f, 2.7f);
        unit.aiType = AI.Type.Chaotic;
        unit.hit = 0.15f;
        unit.element = Sonny.Element.Nature;
        unit.soundHit = UnitData.SoundHitType.StoneHit;
        unit.size = UnitData.Size.Normal;
        unit.abilityIdList = new string[] { "ES3_Titan_Kick", "ES3_Titan_Punch", "ES3_Titan_Madness" };
        unit.soundAtt = UnitData.SoundAttackType.Golem_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Golem_Death;
        unit.soundHit = UnitData.SoundHitType.Golem_Hit;
        unit.tip.Add("The Titan's Beserk buff will leave it vulnerable, but also make it very dangerous.");

        // The Elder Titan is a MiniBoss with a fourth StatMod value of 3.5, against 2.7 on the
        // regular Titan. Its abilities come from the SP and SGE groups rather than ES3.
        CreateUnit("Elder Titan", "CURSEDGOLEM", "70 Elder Titan");
        StatMod(0.8f, 0.3f, 1.35f, 3.5f);
        unit.abilityIdList = new string[] { "SP_BREAK", "SGE_ATTACK", "SP_CLAW", "SP_DRILLSTRIKE", "SP_SNAPKICK" };
        unit.soundHit = UnitData.SoundHitType.StoneHit;
        unit.size = UnitData.Size.Normal;
        unit.element = Sonny.Element.Physical;
        unit.hit = 0.15f;
        unit.xGraphicOffset = 15;
        unit.unitType = UnitData.UnitType.MiniBoss;
        unit.soundAtt = UnitData.SoundAttackType.Golem_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Golem_Death;
        unit.soundHit = UnitData.SoundHitType.Golem_Hit;
        unit.tip.Add("The Elder Titan has a lot of power, but is slow to attack. A good defensive strategy is needed to survive its onslaughts.");


        CreateUnit("Elder Treant", "DRUID", "Elder Treant Violet");
        StatMod(0.5f, 0.75f, 1f, 3f);
        unit.abilityIdList = new string[] { "SGE_ATTACK", "SA_BLESSING", "SP_CRIPPLE", "SP_WOUND", "ES3_Rejuvenation", "ES3_WoodEnhance" };
        unit.soundHit = UnitData.SoundHitType.GenericHit;
        unit.size = UnitData.Size.Large;
        // The element is set to Physical here, like the Elder Titan, while the other units in this
        // zone use Nature.
        unit.element = Sonny.Element.Physical;
        unit.unitType = UnitData.UnitType.MiniBoss;
        unit.soundAtt = UnitData.SoundAttackType.Treant_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Treant_Death;
        unit.soundHit = UnitData.SoundHitType.Treant_Hit;
        unit.tip.Add("The Elder Treant's power increases permanently each time it heals.");

        CreateUnit("Corruptor", "BEACHYHEAD", "Corrupter");
        StatMod(0.8f, 0.65f, 1.25f, 6f);
        unit.element = Sonny.Element.Nature;
        unit.soundHit = UnitData.SoundHitType.GenericHit;
        // Stun and slow resistances of 0.35 apply to the Corruptor. The bosses and minibosses in
        // the other zones that set a resist use 0.5.
        unit.stunResist = 0.35f;
        unit.slowResist = 0.35f;
        unit.abilityIdList = new string[] { ATTACK, "ES3_FURYDEADLYWRAP", "ES3_AcidVapor", "ES3_Thrash", "ES3_WoodEnhance" };
        // AddPhaseSkill takes its own array, separate from abilityIdList. The tip below ties these
        // skills to 50% HP, but no threshold is set in this block.
        unit.AddPhaseSkill(new string[] { "ES3_HEAVYPOISON", "ES3_Lifebloom", "ES3_Regrowth" });
        unit.unitType = UnitData.UnitType.Boss;
        unit.size = UnitData.Size.Large;
        unit.xGraphicOffset = 15;
        unit.tip.Add("At 50% HP the Corruptor gains new abilities.");
        unit.tip.Add("Avoid using melee attacks when affected by Deadly Wrap.");
        unit.tip.Add("The Corruptor's power increases permanently each time it heals.");
        unit.soundAtt = UnitData.SoundAttackType.Treant_Attack;
        unit.soundDeath = UnitData.SoundDeathType.Treant_Death;
        unit.soundHit = UnitData.SoundHitType.Treant_Hit;


    }
}
