/*
 * Builds the ZPCI enemy roster in the constructor, one block per unit. Each block calls CreateUnit
 * with a display name, an id and a third string. It then calls StatMod with four scaling values
 * and sets fields on unit, which the lines treat as the entry just created. Every assignment
 * therefore belongs to the nearest CreateUnit call above it, so moving a line past another
 * CreateUnit moves that setting onto a different unit.
 */
using UnityEngine;

public class Unit_ZPCI : CoreUnitPool
{
    /// <summary>
    /// All definitions run here, in file order. The class has no other members, so this constructor
    /// is the only place a ZPCI unit is defined.
    /// </summary>
    public Unit_ZPCI()
    {
        // Fields that a block does not assign keep whatever value CreateUnit or UnitData gives
        // them, so leaving a line out is not the same as setting zero.
        CreateUnit("ZPCI Scout", "ZPCIPATROL", "UnitPolice");
        StatMod(0.30f, 0.4f, 0.70f, 0.6f);
        unit.element = Sonny.Element.Physical;
        // Assigning a new array replaces the whole ability list rather than adding to it, so every
        // ability the unit should have must appear in this one array.
        unit.abilityIdList = new string[] { "SP_STRIKE", "SP_WOUND", "SP_CRUELTY" };
        unit.soundAtt = UnitData.SoundAttackType.ZPCIOfficer_Attack;
        unit.soundDeath = UnitData.SoundDeathType.ZPCIOfficer_Death;
        unit.soundHit = UnitData.SoundHitType.ZPCIOfficer_Hit;
       
        CreateUnit("ZPCI Striker", "ZPCI_Assault", "UnitPolice");
        StatMod(0.95f, 0.75f, 0.80f, 1.2f);
        unit.element = Sonny.Element.Physical;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "ZPCI_FIRESHOT" };
        unit.soundAtt = UnitData.SoundAttackType.ZPCIOfficer_Attack;
        unit.soundDeath = UnitData.SoundDeathType.ZPCIOfficer_Death;
        unit.soundHit = UnitData.SoundHitType.ZPCIOfficer_Hit;

        CreateUnit("ZPCI Medic", "ZPCI_Medic", "Medic");
        StatMod(0.75f, 0.7f, 1.2f, 1.3f);
        unit.element = Sonny.Element.Physical;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "ZPCI_HEAL", "ES3_Anaesthetic" };
        unit.size = UnitData.Size.Dwarf;
        // The Medic is the only unit in this file that sets aiType. The other ZPCI units keep the
        // AI type they start with.
        unit.aiType = AI.Type.Logical;
        unit.soundAtt = UnitData.SoundAttackType.ZPCIMedic_Attack;
        unit.soundDeath = UnitData.SoundDeathType.ZPCIMedic_Death;
        unit.soundHit = UnitData.SoundHitType.ZPCIMedic_Hit;

        CreateUnit("ZPCI Trident", "ZPCI_Trident", "Trident");
        StatMod(1.25f, 0.7f, 1.35f, 1.6f);
        unit.element = Sonny.Element.Frost;
        // Crit is forced to zero for the Trident. Vendara sets 0.05 below, and the remaining ZPCI
        // units keep their default.
        unit.crit = 0;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "ZPCI_Ice_Pick", "ZPCI_Frost_Nova" };
        unit.soundAtt = UnitData.SoundAttackType.ZPCIOfficer_Attack;
        unit.soundDeath = UnitData.SoundDeathType.ZPCIOfficer_Death;
        unit.soundHit = UnitData.SoundHitType.ZPCIOfficer_Hit;
        // Tip text only describes behaviour and nothing here enforces it, so it has to be kept in
        // step with the abilities it names.
        unit.tip.Add("The ZPCI Trident's ultimate attack will ignore all defense.");

        CreateUnit("ZPCI Pyrotech", "ZPCI_Pyromancer", "50 Pyro");
        StatMod(1.25f, 0.5f, 1.5f, 1.4f);
        unit.element = Sonny.Element.Fire;
        unit.size = UnitData.Size.Dwarf;
        unit.xGraphicOffset = 20;
        unit.hit = 0.35f;
        // ATTACK is an inherited member used where other blocks write a string literal, so this
        // first ability follows whatever CoreUnitPool defines.
        unit.abilityIdList = new string[] { ATTACK, "ZPCI_DISARM", "ZPCI_PYRONOVA", "ZPCI_PYROFORM" };
        unit.soundAtt = UnitData.SoundAttackType.ZPCIPyro_Attack;
        unit.soundDeath = UnitData.SoundDeathType.ZPCIPyro_Death;
        unit.soundHit = UnitData.SoundHitType.ZPCIPyro_Hit;

        CreateUnit("ZPCI Sniper", "ZPCI_SNIPER", "53 Sniper");
        // The integer 1 in the third position is converted to 1.0f by C#.
        StatMod(0.85f, 0.35f, 1, 1.2f);
        // The Sniper assigns no element and no death sound, so both stay at the values CreateUnit
        // leaves.
        unit.abilityIdList = new string[] { ATTACK, "ZPCI_SNIPE", "ZPCI_FIRSTAID", "ZPCI_VANTAGE" };
        unit.xGraphicOffset = 10;
        unit.hit = 1;
        unit.tip.Add("ZPCI Sniper deals extra damage if he was not attacked on the previous turn.");
        unit.soundAtt = UnitData.SoundAttackType.ZPCIElite_Attack;
        unit.soundHit = UnitData.SoundHitType.ZPCIElite_Hit;
        unit.soundCri = UnitData.SoundCriType.ZPCIElite_Crit;


        CreateUnit("ZPCI Elite", "ZPCISERGENT", "UnitZPCI2");
        // The fourth StatMod value rises from between 0.3 and 1.6 for the regular units above to
        // 5.5 here. The MiniBoss and Boss entries below use 6.5, 7, 7.5 and 12.
        StatMod(0.725f, 0.43f, 0.6f, 5.5f);
        unit.element = Sonny.Element.Physical;
        unit.hit = 1.0f;
        unit.abilityIdList = new string[] { "SGE_ATTACK", "ZPCI_FIRESHOT", "ZPCI_TRAPSHOT" };
        unit.unitType = UnitData.UnitType.Boss;
        unit.soundAtt = UnitData.SoundAttackType.ZPCIElite_Attack;
        unit.soundCri = UnitData.SoundCriType.ZPCIElite_Crit;
        unit.soundHit = UnitData.SoundHitType.ZPCIElite_Hit;
        unit.tip.Add("Remember to heal yourself if your HP drops too low.");
        unit.tip.Add("Buy and equip new items from the shop to make yourself stronger.");


        CreateUnit("Lt. Farsight", "FARSIGHT", "52 Ltn Farsight");
        StatMod(1.5f, 0.75f, 1f, 6.5f);
        unit.unitType = UnitData.UnitType.MiniBoss;
        unit.hit = 1.0f;
        // A slowResist of 0.5 is given to Farsight, Klima, Vendara and the Praetor, but not to the
        // Elite boss above.
        unit.slowResist = 0.5f;
        unit.abilityIdList = new string[] { ATTACK, "ZPCI_SNIPE", "ZPCI_VANTAGE", "ZPCI_SCATTERSHOT"};
        unit.tip.Add("Farsight deals extra damage if she was not attacked on the previous turn.");
        unit.soundHit = UnitData.SoundHitType.VO_Farsight_Hit;
        unit.soundAtt = UnitData.SoundAttackType.VO_Farsight_Attack;
        unit.soundCri = UnitData.SoundCriType.VO_Farsight_Critical;

        CreateUnit("Dr. Klima", "DRKLIMA", "51 Klima");
        StatMod(0.65f, 0.9f, 1.25f, 7f);
        unit.unitType = UnitData.UnitType.MiniBoss;
        unit.size = UnitData.Size.NormalPlus;
        unit.slowResist = 0.5f;
        // Klima's list holds five abilities, including one with an ES7 prefix. Only attack and
        // crit sounds are set, so hit and death sounds keep their defaults.
        unit.abilityIdList = new string[] { ATTACK, "ZPCI_AUTOHEAL", "ZPCI_ECONOVA", "ES7_DARKREFLECT", "ZPCI_BOOSTGROWTH" };
        unit.tip.Add("Dr Klima does not have any strong attacks, but gains more and more power as the fight goes on.");
        unit.tip.Add("Suppress is an extremely effective debuff against units that use healing spells.");
        unit.soundAtt = UnitData.SoundAttackType.VO_Klima_Attack;
        unit.soundCri = UnitData.SoundCriType.VO_Klima_Crit;

        CreateUnit("Cpt. Vendara", "CPTVENDARA", "54 Vendara");
        StatMod(1.35f, 1f, 1f, 7.5f);
        unit.unitType = UnitData.UnitType.MiniBoss;
        unit.crit = 0.05f;
        unit.slowResist = 0.5f;
        unit.abilityIdList = new string[] { ATTACK, "ZPCI_Frost_Nova", "ZPCI_SCATTERSHOT", "ZPCI_FIRSTAID", "ZPCI_DEATHMARK", "ZPCI_TRAPSHOT"};
        unit.tip.Add("Vendara carries a powerful first aid kit that he will use when his health drops below half.");
        unit.tip.Add("Vendara has multiple area attacks that can eaisly overwhelm your team if you are not prepared.");
        unit.soundHit = UnitData.SoundHitType.VO_Vendara_Hit;
        unit.soundAtt = UnitData.SoundAttackType.VO_Vendara_Attack;
        unit.soundCri = UnitData.SoundCriType.VO_Vendara_Crit;

        CreateUnit("ZPCI Praetor", "DIAMOND", "55 ZPCI General");
        StatMod(0.85f, 0.85f, 2.2f, 12f);
        unit.element = Sonny.Element.Physical;
        unit.slowResist = 0.5f;
        unit.abilityIdList = new string[] { ATTACK, "ZPCI_DIAMONSTRIKE", "ZPCI_DEATHMARK", "ZPCI_FIRSTAID", "ZPCI_BOOSTGROWTH" };
        unit.unitType = UnitData.UnitType.Boss;
        // XLarge is used only for the Praetor in this file. Together with xGraphicOffset 15 it
        // sizes and shifts the graphic for this one unit.
        unit.size = UnitData.Size.XLarge;
        unit.xGraphicOffset = 15;
        unit.slowResist = 0.5f;
        unit.stunResist = 0.5f;
        unit.tip.Add("The Praetor's Prism Beam attack deals damage based on his defense stat.");
        unit.tip.Add("The Praetor carries a powerful first aid kit that he will use when his health drops below half.");
        unit.soundAtt = UnitData.SoundAttackType.VO_Praetor_Attack;
        unit.soundCri = UnitData.SoundCriType.VO_Praetor_Crit;
        unit.soundHit = UnitData.SoundHitType.VO_Praetor_Hit;
        unit.soundDeath = UnitData.SoundDeathType.VO_Praetor_Death;
    }
}
