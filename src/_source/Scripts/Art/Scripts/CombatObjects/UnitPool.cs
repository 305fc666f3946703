/*
 * UnitPool registers every unit template once, in OnInitialize. Each CreateUnit makes a new
 * UnitData, files it in unitDic under its UDID and in unitList, and makes it the current `unit`.
 * The StatMod, StatFlat and field assignments after it all configure that most recent template, so
 * statements must stay grouped under their CreateUnit. Zone objects are constructed between the
 * ally templates and the last few enemies. CoreUnitPool offers the same helpers but writes into
 * this singleton's dictionary and list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitPool : KJSingleton<UnitPool> {

    /// <summary>
    /// The template being configured: replaced by every CreateUnit and read by StatMod and
    /// StatFlat.
    /// </summary>
    UnitData unit;

    int currentUID = 0;
    /// <summary>
    /// Keyed by UDID; Dictionary.Add throws on a duplicate, so every uid passed to CreateUnit must
    /// be unique.
    /// </summary>
    public Dictionary<string, UnitData> unitDic = new Dictionary<string, UnitData>();
    public List<UnitData> unitList = new List<UnitData>();

    protected override void OnInitialize()
    {
		CreateUnit("Sonny", "S1", "UnitSonny2");
            StatMod(1f, 1f, 1f, 1f);
            StatFlat(27,17,12,17);
            unit.abilityIdList = new string[] {};
            // A template left at the UnitData defaults is an Enemy, which is why allies set Ally
            // explicitly.
            unit.unitType = UnitData.UnitType.Ally;

            unit.soundHit = UnitData.SoundHitType.VO_Sonny_Hit;
            unit.soundAtt = UnitData.SoundAttackType.VO_Sonny_Attack;
            unit.soundCri = UnitData.SoundCriType.VO_Sonny_Crit;
            unit.soundDeath = UnitData.SoundDeathType.VO_Sonny_Death;

		CreateUnit("Veradux", "S2", "Veradux");
			StatMod(0.7f, 0.8f, 1.3f, 1.2f);
			StatFlat(10,10,10,10);
            unit.abilityIdList = new string[] { "SA_ATTACK", "SA_HEAL", "SA_AREAHEAL", "SA_ELECTRO" };
            unit.xGraphicOffset = 30;
            unit.unitType = UnitData.UnitType.Ally;

            unit.soundHit = UnitData.SoundHitType.VO_Veradux_Hit;
            unit.soundAtt = UnitData.SoundAttackType.VO_Veradux_Attack;
            unit.soundCri = UnitData.SoundCriType.VO_Veradux_Crit;
            unit.soundDeath = UnitData.SoundDeathType.VO_Veradux_Death;
            unit.aiType = AI.Type.Logical;

		CreateUnit("Dr Herregods", "E1", "Dr. Herrgods");
			StatMod(0.8f, 1f, 1f, 1.2f);
			StatFlat(10,10,10,10);
            unit.abilityIdList = new string[] { "SA_ATTACK", "SA_NORISHBARRIER", "SA_NATURESTRIKE", "SA_PACIFY", "SA_HYDROSHIELD" };
            unit.unitType = UnitData.UnitType.Ally;

            unit.soundHit = UnitData.SoundHitType.VO_Herregods_Hit;
            unit.soundAtt = UnitData.SoundAttackType.VO_Herregods_Attack;
            unit.soundCri = UnitData.SoundCriType.VO_Herregods_Crit;
            unit.soundDeath = UnitData.SoundDeathType.VO_Herregods_Death;
            unit.aiType = AI.Type.Logical;

        CreateUnit("Kara", "E2", "ZPCI Rogue");
            StatMod(1.2f, 1.3f, 0.8f, 0.9f);
            StatFlat(10,10,10,10);
            unit.abilityIdList = new string[] {"SA_ATTACK", "SA_ROGUESHOT", "SA_FLASHBANG","SA_SHADOWBLADE"};
            unit.unitType = UnitData.UnitType.Ally;

            unit.soundHit = UnitData.SoundHitType.VO_Kara_Hit;
            unit.soundAtt = UnitData.SoundAttackType.VO_Kara_Attack;
            unit.soundCri = UnitData.SoundCriType.VO_Kara_Crit;
            unit.soundDeath = UnitData.SoundDeathType.VO_Kara_Death;
            unit.aiType = AI.Type.Logical;

        CreateUnit("Zakk", "E3","Scavenger");
            StatMod(0.9f, 0.8f, 1.2f, 1.1f);
            StatFlat(10,10,10,10);
            unit.hit = .3f;
            unit.abilityIdList = new string[] {"SA_ATTACK", "SA_PRESSURE", "SA_SHOVELSTUN","SA_SNOWSTORM"};
            unit.unitType = UnitData.UnitType.Ally;
            unit.soundHit = UnitData.SoundHitType.VO_Zakk_Hit;
            unit.soundAtt = UnitData.SoundAttackType.VO_Zakk_Attack;
            unit.soundCri = UnitData.SoundCriType.VO_Zakk_Crit;
            unit.soundDeath = UnitData.SoundDeathType.VO_Zakk_Death;
            unit.aiType = AI.Type.Logical;

        //Zones
		new Unit_Zone_1();
		new Unit_Zone_2();
        new Unit_Zone_3();
        new Unit_Zone_4();
        new Unit_Zone_5();
        new Unit_Zone_6();
        new Unit_Zone_7();
        new Unit_ZPCI();
        new Unit_Zone_9();


        // With no StatFlat call these templates keep flat bonuses of 0, so their stats come from
        // level and multipliers only. They also stay Enemy type.
        CreateUnit("Flame Walker", "Flame Walker", "Flame Walker");
        StatMod(1f, 0.8f, 1.2f, 5.1f);
        unit.abilityIdList = new string[] { "SGE_ATTACK" };

        CreateUnit("Zpci Captain", "Zpci Captain", "Zpci Captain");
        StatMod(1f, 0.8f, 1.2f, 5.1f);
        unit.abilityIdList = new string[] { "SGE_ATTACK" };
        CreateUnit("Salamander2", "Salamander2", "Salamander");
        StatMod(1f, 0.8f, 1.2f, 5.1f);
        unit.abilityIdList = new string[] { "SGE_ATTACK" };
    }

    void StatMod(float powerMod, float speedMod, float defenseMod, float lifeMod)
    {
        unit.powerMod = powerMod;
        unit.speedMod = speedMod;
        unit.defenseMod = defenseMod;
        unit.lifeMod = lifeMod;
    }
    void StatFlat(float powerFlat, float speedFlat, float defenseFlat, float lifeFlat)
    {
        unit.powerFlat = powerFlat;
        unit.speedFlat = speedFlat;
        unit.defenseFlat = defenseFlat;
        unit.lifeFlat = lifeFlat;
    }

    /// <summary>
    /// The default uid is the empty string, so a second call that omits uid throws on the duplicate
    /// key.
    /// </summary>
    void CreateUnit(string name, string uid= "", string iconName = "UnitGenericZombie")
    {
        unit = new UnitData();
        unit.name = name;
        unit.UDID = uid;
        unit.icon = iconName;

        currentUID++;

        unitDic.Add(unit.UDID, unit);
        unitList.Add(unit);
    }
    
}





/// <summary>
/// Builds templates the same way as UnitPool, but its unitList and unitDic properties resolve to
/// the UnitPool singleton's collections. Templates made through any instance therefore land in the
/// one shared pool, and `unit` here is per instance.
/// </summary>
public class CoreUnitPool
{
    public UnitData unit;
    public string ATTACK = "SGE_ATTACK";

    /// <summary>
    /// Unlike UnitPool.CreateUnit, it keeps no uid counter; duplicate UDIDs throw in the same way.
    /// </summary>
    public void CreateUnit(string name, string uid = "", string iconName = "UnitGenericZombie")
    {
        unit = new UnitData();
        unit.name = name;
        unit.UDID = uid;
        unit.icon = iconName;

        unitDic.Add(unit.UDID, unit);
        unitList.Add(unit);
    }
	
	
	public void StatMod(float powerMod, float speedMod, float defenseMod, float lifeMod)
    {
        unit.powerMod = powerMod;
        unit.speedMod = speedMod;
        unit.defenseMod = defenseMod;
        unit.lifeMod = lifeMod;
    }
    public void StatFlat(float powerFlat, float speedFlat, float defenseFlat, float lifeFlat)
    {
        unit.powerFlat = powerFlat;
        unit.speedFlat = speedFlat;
        unit.defenseFlat = defenseFlat;
        unit.lifeFlat = lifeFlat;
    }
	
    /// <summary>
    /// Each access goes through KJSingleton&lt;UnitPool&gt;.Singleton instead of being cached.
    /// </summary>
    List<UnitData> unitList { get { return KJSingleton<UnitPool>.Singleton.unitList; } }
    Dictionary<string, UnitData> unitDic { get { return KJSingleton<UnitPool>.Singleton.unitDic; } }
}
