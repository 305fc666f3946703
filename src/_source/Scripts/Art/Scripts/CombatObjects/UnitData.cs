/*
 * UnitData holds a unit's template data: stat multipliers and flat bonuses, combat flags, ability
 * id lists, a per-element power and defense table, AI and sound settings. CalibrateStats turns the
 * level, the multipliers and the flat values into the four UnitStat objects, which stay null until
 * it runs. CopyFrom copies one template's data into another instance; Unit derives from this
 * class. The constructor creates an entry for each of the six elements, which CopyFrom and the
 * element lookups rely on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Sonny;



public class UnitData : CoreData
{
	
    public UnitStat Power;
    public UnitStat Speed;
    public UnitStat Defense;
    public UnitStat Life;
	
    /// <summary>
    /// Multipliers on the level-based stat value, applied before the matching flat value is added
    /// (see CalibrateStats).
    /// </summary>
    public float powerMod = 1;
    public float speedMod = 1;
    public float defenseMod = 1;
    public float lifeMod = 1;
    public float globalStatFactor = 1;
	
	public float powerFlat;
	public float speedFlat;
    public float defenseFlat;
	public float lifeFlat;

	public bool ignoreAoEDamage;
	
	public float xpModifier = 1;
	public float crit = 0.15f;
	public float hit;
	public List<AbilityMechanic> itemMechanics = new List<AbilityMechanic>();
	
	public float stunResist;
	public float slowResist;
	public float xGraphicOffset;


    public List<string> tip = new List<string>();
    public UnitType unitType = UnitType.Enemy;
    public Size size = Size.Normal;
    /// <summary>
    /// At 1 this factor leaves enemy life as computed.
    /// </summary>
    private const float ENEMY_LIFE_FACTOR = 1f;

    public string[] abilityIdList = new string[0];
    /// <summary>
    /// Appended by AddPhaseSkill; Unit passes it with abilityIdList to AbilityGrid.Initialize.
    /// </summary>
    public List<string[]> phaseAbilityList = new List<string[]>();

    /// <summary>
    /// Holds bonuses added to 1 when Unit computes elemental power and defense, so 0 means a
    /// neutral 1× multiplier.
    /// </summary>
    public Dictionary<Element, ElementData> elementDict;

    public AI.Type aiType;
    public float aiTargetFactor = 1f;

    public SoundHitType soundHit;
    public SoundAttackType soundAtt = SoundAttackType.None;

    public SoundCriType soundCri = SoundCriType.None;

    public SoundDeathType soundDeath = SoundDeathType.Death;
    
    /// <summary>
    /// Only these six elements exist as keys; indexing elementDict with any other Element throws.
    /// </summary>
    public UnitData()
    {
		elementDict = new Dictionary<Element, ElementData>();
        elementDict.Add(Element.Physical, new ElementData());
        elementDict.Add(Element.Fire, new ElementData());
        elementDict.Add(Element.Frost, new ElementData());
        elementDict.Add(Element.Lightning, new ElementData());
        elementDict.Add(Element.Nature, new ElementData());
        elementDict.Add(Element.Shadow, new ElementData());
    }

    public void AddPhaseSkill(string[] abilityList)
    {
        phaseAbilityList.Add(abilityList);
    }

    /// <summary>
    /// Enum order is not size order (Dwarf and Small come after Large), so offsets are mapped by
    /// name; any unlisted value gets 0.
    /// </summary>
    public float GetOffsetY()
    {
        switch (size)
        {
            case Size.Tiny: return -50;
            case Size.Small: return -30;
            case Size.Dwarf: return -15;
            case Size.Normal: return 0;
            case Size.NormalPlus: return 10;
            case Size.Large: return 20;
            case Size.Avatar: return 35;
            case Size.XLarge: return 50;
            default: return 0;
        }
    }

    /// <summary>
    /// abilityIdList gets a fresh array, but the new phaseAbilityList shares the model's inner
    /// string arrays. Item mechanics are appended as copies without clearing any existing ones.
    /// Element values are written into this instance's existing entries, which the constructor
    /// guarantees for all six elements.
    /// </summary>
    public void CopyFrom(UnitData model)
    {
        CoreCopyFrom(model);
        powerMod = model.powerMod;
        speedMod = model.speedMod;
        defenseMod = model.defenseMod;
        lifeMod = model.lifeMod;
        globalStatFactor = model.globalStatFactor;
        xGraphicOffset = model.xGraphicOffset;
        xpModifier = model.xpModifier;
        aiTargetFactor = model.aiTargetFactor;
		
        powerFlat = model.powerFlat;
        speedFlat = model.speedFlat;
        defenseFlat = model.defenseFlat;
        lifeFlat = model.lifeFlat;

        stunResist = model.stunResist;
        slowResist = model.slowResist;
        ignoreAoEDamage = model.ignoreAoEDamage;
        
        aiType = model.aiType;
        hit = model.hit;
        crit = model.crit;
        unitType = model.unitType;
        size = model.size;
        soundHit = model.soundHit;
        soundAtt = model.soundAtt;        
        soundCri = model.soundCri;
        soundDeath = model.soundDeath;
        
        
        abilityIdList = new string[model.abilityIdList.Length];
        phaseAbilityList = new List<string[]>(model.phaseAbilityList);
        
        model.abilityIdList.CopyTo(abilityIdList, 0);
        foreach (AbilityMechanic mechanic in model.itemMechanics)
        {
			itemMechanics.Add(AbilityMechanic.CopyFrom(mechanic));
        }
        foreach (KeyValuePair<Element, ElementData> pair in model.elementDict)
        {
            elementDict[pair.Key].power = pair.Value.power;
            elementDict[pair.Key].defense = pair.Value.defense;

        }

        
    }

    /// <summary>
    /// Core = globalStatFactor × StatValue(level) × mod + flat; for example, StatValue 50, factor
    /// 1, mod 0.7 and flat 10 give 45. New UnitStat objects are made on each call, so any earlier
    /// Flat changes such as those from Unit.ModifyPower are discarded.
    /// </summary>
    public void CalibrateStats()
    {
        Power = new UnitStat();
		Speed = new UnitStat();
        Defense = new UnitStat();
		Life = new UnitStat();
		
		Power.Core = globalStatFactor * Formula.StatValue(level) * powerMod + powerFlat;
		Speed.Core = globalStatFactor * Formula.StatValue(level) * speedMod + speedFlat;
		Defense.Core = globalStatFactor * Formula.StatValue(level) * defenseMod + defenseFlat;
		Life.Core = globalStatFactor * Formula.StatValue(level) * lifeMod + lifeFlat;
        if(unitType == UnitType.Enemy)
            Life.Core *= ENEMY_LIFE_FACTOR;
    }
    public enum UnitType
    {
        Ally,
        Enemy,
        Boss,
        MiniBoss,
    }
    
    public enum Size
    {
		Tiny,
		Normal,
		NormalPlus,
		Large,
		Dwarf,
		Small,
		Avatar,
		XLarge,
	}

    public enum SoundAttackType
    {
        VO_Carbon_Attack, VO_Celestia_Attack, VO_Farsight_Attack, VO_Herregods_Attack,
        VO_Kara_Attack, VO_Klima_Attack, VO_Sonny_Attack, VO_Vendara_Attack,
        VO_Veradux_Attack, VO_Zakk_Attack, VO_Grosk_Attack,VO_Praetor_Attack,  


        BigZombie_Attack, GenZombie01_Attack, GenZombie02_Attack, GenZombie03_Attack,
        Ghost_Attack, Ghost02_Attack, GhostGirl_Attack, Golem_Attack, IceMage_Attack,
        Knight_Attack, Mech_Attack, ScavZombie_Attack, Treant_Attack, ZPCIElite_Attack,
        ZPCIMedic_Attack, ZPCISoldier_Attack, ZPCIPyro_Attack, ZPCIOfficer_Attack, 
        
        None
    }

    public enum SoundCriType
    {
        VO_Carbon_Crit, VO_Celestia_Crit, VO_Farsight_Critical, VO_Herregods_Crit, 
        VO_Kara_Crit, VO_Klima_Crit, VO_Sonny_Crit, VO_Vendara_Crit, VO_Veradux_Crit, 
        VO_Zakk_Crit, VO_Grosk_Crit, VO_Praetor_Crit,

        ZPCIElite_Crit, ZPCIPyro_Crit,

        None
    }

    public enum SoundDeathType
    {
        VO_Carbon_DeathGurgle, VO_Celestia_Death, VO_Herregods_Death, VO_Kara_Death,  VO_Sonny_Death, VO_Veradux_Death,
        VO_Zakk_Death, VO_Grosk_Death, VO_Praetor_Death,


        BigZombie_Death, GenZombie01_Death, GenZombie02_Death, GenZombie03_Death,
        Ghost_Death, Ghost02_Death, GhostGirl_Death, Golem_Death, IceMage_Death,
        Knight_Death, Mech_Death, ScavZombie_Death, Treant_Death, ZPCIMedic_Death,
        ZPCISoldier_Death, ZPCIPyro_Death, ZPCIOfficer_Death,

        Death, None
    }

    public enum SoundHitType
    {
        GenericHit, MechHit, HeavyMechHit, StoneHit, FleshHit, HeavyFleshHit,
        VO_Carbon_Hit, VO_Celestia_Hit, VO_Farsight_Hit, VO_Herregods_Hit, VO_Kara_Hit, 
        VO_Sonny_Hit, VO_Vendara_Hit, VO_Veradux_Hit, VO_Zakk_Hit, VO_Grosk_Hit, VO_Praetor_Hit,
        
        BigZombie_Hit, GenZombie01_Hit, GenZombie02_Hit, GenZombie03_Hit, 
        Ghost_Hit,Ghost02_Hit, GhostGirl_Hit, Golem_Hit, IceMage_Hit, Knight_Hit, 
        ScavZombie_Hit, Treant_Hit, ZPCIElite_Hit, ZPCIMedic_Hit, ZPCISoldier_Hit,
        ZPCIPyro_Hit, ZPCIOfficer_Hit
    }
}
