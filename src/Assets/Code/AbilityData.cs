/*
 * Holds an ability's configuration: buff identifiers, cooldowns, power, hit and crit variables,
 * per-level growth rates, targeting, element echo, animation and sound choices, and AI tuning
 * values. CopyFrom fills these from a model, replacing each AbilityVar and the mechanic with
 * CopyFrom results, then calls SetProxyVar to record base values. Setting Level calls
 * SetAbilityForLv, which rebuilds the crit, defense-to-power, speed-to-power and self-focus values
 * and the mechanic's proc chance and reaction variable from those recorded bases. Because every
 * level is computed from the bases, repeated Level changes do not stack, but SetProxyVar must run
 * before the first one.
 */
using UnityEngine;

public class AbilityData : CoreData
{
  public string targetBuffUDID = string.Empty;
  public string selfBuffUDID = string.Empty;
  public string passiveBuffUDID = string.Empty;

  public bool canUpgrade = true;

  // How does an ability work?
  public int cooldownMax;
  /// <summary>
  /// Ability.Initialize sets the live cooldown to cooldownOnStart, and Calibrate marks the ability
  /// unusable until that cooldown reaches zero.
  /// </summary>
  public int cooldownOnStart;

  public AbilityVar power;
  public AbilityVar strikeCount;
  public AbilityVar hit;

  // --- Temporary stuff
  public int procChancePerLv;

  public int critDamagePerLv;
  public int critChancePerLv;

  public int speedToPowerPerLv;
  public int defenseToPowerPerLv;
  public int criBonusPerLv;

  public float modifyTargetFocus;
  public float modifySelfFocus;
  public float modifySelfFocusPerLv;
  /// <summary>
  /// Execute adds target HP times this factor to the flat power, so a target at 200 HP with a
  /// factor of 0.1 adds 20; the missing-HP factor below works the same on max HP minus HP.
  /// </summary>
  public float power_x_remaining_hp;
  public float power_x_missing_hp;
  // --- Temporary stuff

  public AbilityVar critChanceMod;
	public AbilityVar critDamageMod;
  public AbilityVar defenseToPowerMod;
  public AbilityVar speedToPowerMod;

  public AbilityMechanic mechanic;

	public bool AoE;
  public bool ignoreDefense;

  public bool isSuper;

  // --- Abillity Type
  public AbilityType abilityType;
  public enum AbilityType
  {
    None = 0,
    /// <summary>
    /// Ability.Initialize gives Strike abilities their own copy of each of the unit's item
    /// mechanics.
    /// </summary>
    Strike        // --- Use in loop to group all mechanics changes into based on strike count
  }

	// Target
	public Target targetType;
	/// <summary>
	/// Ability.CanBeUsedOn accepts any target for All, and both self and friends for SelfAndFriend.
	/// </summary>
	public enum Target{ All, Enemy, Self, Friend, SelfAndFriend }

  // --- ElementEcho Type
  public ElementEcho elementEcho;
  /// <summary>
  /// At calibration the In or Out choice takes the element of the previous incoming or outgoing
  /// ability of the caster (Self) or the target; when there is none, or with None, the ability
  /// keeps its own element.
  /// </summary>
  public enum ElementEcho
  {
    None = 0,
    SelfOut,
    SelfIn,
    TargetOut,
    TargetIn,
  }
  
  // --- Upgrade Type
  public UpgradeType upgradeType;
  public enum UpgradeType
  {
    Damage,
    Healing,
    Power,
    ProcChance,
    CritChance, 
		CritDamage,
		DefenseToPower,
    EffectPower,
    Focus,
    SpeedToPower,
		LessDamageTaken,
    ModifySelfFocus
  }

  // --- Animation Type
  public AnimationType animationType;
  /// <summary>
  /// Melee plays the swing and attack sounds in Execute, and Projectile skips the miss sound.
  /// </summary>
  public enum AnimationType
  {
    Melee,
    Projectile,
    Shock
  }
  public EffectPool.ProjectileGraphicType projectileGraphicType;
  public EffectPool.ProjectileTrailType projectileTrailType;

  public enum ProjectileSoundType
  {
    Arrow,
    Crossbow,
    FirearmEject,
    FireEject,
    FrostEject,
    GenericEject,
    LightningEject,
    NatureEject,
    ShadowEject
  }
  public ProjectileSoundType projectileSound = ProjectileSoundType.GenericEject;

  public HitSoundType hitSound;
  /// <summary>
  /// Execute plays a member's name through ToString, so renaming a member changes which sound is
  /// requested.
  /// </summary>
  public enum HitSoundType
  {
    None,
    // Punch
    Break,
    Claw,
    Cripple,
    DrillStrike,
    Execute,
    Guard,
    Regenerate,
    SnapKick,
    Strike,
    Wound,
    // fire
    Barrage,
    Blast,
    Envelope,
    FireStrike,
    FlameJet,
    MagmaBeam,
    Sear,
    ShellShock,
    // rock
    AcidSlash,
    Corrode,
    Detox,
    GroundShock,
    HealingWave,
    StoneForm,
    TitanBlood,
    // water
    AquaShield,
    ArcticStrike,      
    ColdSnap,
    IceSpike,          
    IceWall,
    MindFreeze,
    Shatter,        
    // light
    ArcFlash,      
    Disrupt,
    ElectroBolt,  
    Energize,      
    PhaseBlade,    
    Pulse,        
    Shockwave,    
    VoltSnare,    
    WarpStrike,    
    // dark
    Blend,      
    ChaosWind,      
    ChromaShell,  
    Curse,          
    Nightmare,      
    ShadowBolt,    
    SilentBlade,    
    TemporalStrike,
    Weave,
    // equipments
    AcidBomb,
    Barrier,
    BladeSlash,
    Enrage,
    FlashBang,
    Forbid,    
    FrostMist,
    HealingSpray,
    Purge,
    Rejuvination,
    ShadowSlash,
    ShieldBash,
    Shotgun,
    Shuriken,
    SmgBurst,
    Smoke,
    SniperRifle,
    SpamHeal,        
    StoneStrike,
    StormHammer,
    SuperCannon,
    TitanPunch,
    TriSlash,
    VampireBite,
    Wrap,
    Zap,

    // Ninja Events
	ZPCIMedic_Heal
  }

  // --- CombatAnimation variables
  public CombatAnimationType combatAnimation = CombatAnimationType.Hit;
  /// <summary>
  /// The name is passed as a string when the combat effect is deployed, so members must match the
  /// effect names.
  /// </summary>
  public enum CombatAnimationType
  {
    Barrier,
    Bash,
    Boom,
    Charge,
    Drill,
    Fist,
    Guard,
    Heal,
    Hit,
    Sharp,
    Shatter,
    Shock,
    Slash,
    Splash,
  }


  // --- Dat trigger value
  public int position;
  public int[] requiredPosition;

  public int minLevel;

  // --- To make per level upgrades
  public float allyEffectFactor = 1.0f;

  // --- AI variables
  public float aiFactorMod = 1.0f;
  public float aiFactorFlat = 0.0f;

  public float aiMinLife = 0.0f;
  public float aiMaxLife = 1.0f;

  // --- Temp integer for phase
  // -1 default always use, 0,1,2 depending on the phase created
  public int phaseID = -1;

  public string warningSound = string.Empty;

  //===========
  // RUNTIME
  //===========
  public AbilityData()
  {
    power = new AbilityVar();
    strikeCount = new AbilityVar();
    hit = new AbilityVar();

    critChanceMod = new AbilityVar();
    critDamageMod = new AbilityVar();
    defenseToPowerMod = new AbilityVar();
    speedToPowerMod = new AbilityVar();

		// Gives every ability a default of one strike.
		strikeCount.Flat = 1.0f;
  }
  public void CopyFrom( AbilityData model )
  {
    // Always copy all path
    CoreCopyFrom( model );

    //======================
    // --- Basic Initializations
    targetBuffUDID = model.targetBuffUDID;
    selfBuffUDID = model.selfBuffUDID;
    passiveBuffUDID = model.passiveBuffUDID;

    elementEcho = model.elementEcho;

    cooldownMax = model.cooldownMax;
    cooldownOnStart = model.cooldownOnStart;
    targetType = model.targetType;

    upgradeType = model.upgradeType;

    projectileSound = model.projectileSound;
    hitSound = model.hitSound;
	  warningSound = model.warningSound;

    projectileGraphicType = model.projectileGraphicType;
    projectileTrailType = model.projectileTrailType;
    animationType = model.animationType;
    combatAnimation = model.combatAnimation;

    isSuper = model.isSuper;
    phaseID = model.phaseID;
    // --- Basic Initializations
    //======================

    power = 	      AbilityVar.CopyFrom( model.power );
    strikeCount = 	AbilityVar.CopyFrom( model.strikeCount );
    hit = 			    AbilityVar.CopyFrom( model.hit );

    AoE = 	 	model.AoE;
    ignoreDefense = model.ignoreDefense;

    abilityType = model.abilityType;

		allyEffectFactor = model.allyEffectFactor;

    modifyTargetFocus = model.modifyTargetFocus;
    modifySelfFocus = model.modifySelfFocus;

    power_x_remaining_hp = model.power_x_remaining_hp;
    power_x_missing_hp = model.power_x_missing_hp;

    critChanceMod = 			AbilityVar.CopyFrom( model.critChanceMod );
    critDamageMod =       AbilityVar.CopyFrom( model.critDamageMod );
    defenseToPowerMod =   AbilityVar.CopyFrom( model.defenseToPowerMod );
    speedToPowerMod = 	  AbilityVar.CopyFrom( model.speedToPowerMod );

    aiFactorMod = model.aiFactorMod;
    aiFactorFlat = model.aiFactorFlat;

    aiMinLife = model.aiMinLife;
    aiMaxLife = model.aiMaxLife;

    canUpgrade = model.canUpgrade;

    procChancePerLv = model.procChancePerLv;
    critChancePerLv = model.critChancePerLv;
    critDamagePerLv = model.critDamagePerLv;
    defenseToPowerPerLv = model.defenseToPowerPerLv;
    speedToPowerPerLv = model.speedToPowerPerLv;
    criBonusPerLv = model.criBonusPerLv;
    modifySelfFocusPerLv = model.modifySelfFocusPerLv;

    if( model.mechanic != null )
    {
      mechanic = AbilityMechanic.CopyFrom( model.mechanic );
      // Both branches call SetProxyVar so the bases always match the copied model, including when
      // it has no mechanic.
      SetProxyVar();
    }
    else
    {
      mechanic = null;
      SetProxyVar();
    }
  }


  /// <summary>
  /// Ability.Description uses this to build its text from the passive buff when the ability has no
  /// description of its own.
  /// </summary>
  public bool IsPassive { get{ return !string.IsNullOrEmpty( passiveBuffUDID ); } }

  // shortcut to level
  public int Level
  {
    get
    {
      return level;
    }

    set
    {
      level = value;

      // Power gets the level directly; the other values are rebuilt just after.
      power.Level = level;

      SetAbilityForLv();
    }
  }


  int baseProcChance;
  float baseCritChanceMod;
  float baseDefenseToPowerMod;
  float baseSpeedToPowerMod;
  float baseCritDamagePerLv;
  float baseCritChancePerLv;
  public float baseModifySelfFocus;

  public void SetProxyVar()
  {
    // Proc chance is stored as a whole percentage; both per-level reaction bases read the
    // reaction's first variable at level 1, so a mechanic here needs a reaction.
    baseProcChance = mechanic == null ? 0 : (int)mechanic.condition.CompareValue;
    baseCritChanceMod = critChanceMod.Flat;
    baseDefenseToPowerMod = defenseToPowerMod.Flat;
    baseSpeedToPowerMod = speedToPowerMod.Flat;

    baseCritDamagePerLv = mechanic == null ? 0 : mechanic.reaction.Var1(1);
    baseCritChancePerLv = mechanic == null ? 0 : mechanic.reaction.Var1(1);
    baseModifySelfFocus = modifySelfFocus;
  }


  public void SetAbilityForLv()
  {
    // Level 1 adds no growth; for example a base crit mod of 0.05 with criBonusPerLv 2 at Level 4
    // gives 0.05 + 0.02 × 3 = 0.11.
    int level = Level - 1;

    critChanceMod.Flat = baseCritChanceMod + criBonusPerLv/100.0f * level;
    defenseToPowerMod.Flat = baseDefenseToPowerMod + defenseToPowerPerLv/100.0f * level;
    speedToPowerMod.Flat = baseSpeedToPowerMod + speedToPowerPerLv/100.0f * level;
    modifySelfFocus = baseModifySelfFocus + modifySelfFocusPerLv * level;

    // Mechanics
    if( mechanic != null )
    {
      int procChance = baseProcChance + procChancePerLv * level;
      // Base 20 with 5 per level gives 40 at Level 5, while at Level 30 it gives 165 and is capped
      // to 100.
      if( procChance > 100 ) procChance = 100;

      // Only a mechanic whose condition type is None takes the leveled proc chance.
      if( mechanic.condition.type == AbilityCondition.Type.None )
        mechanic.condition.SetProcChance( procChance );

      // Crit-damage growth takes precedence over crit-chance growth; either way the reaction's
      // second and third variables stay as they were.
      if( critDamagePerLv != 0 )
        mechanic.reaction.SetVars( baseCritDamagePerLv + critDamagePerLv/100.0f * level, mechanic.reaction.var2, mechanic.reaction.var3 );
      else if( critChancePerLv != 0 )
        mechanic.reaction.SetVars( baseCritChancePerLv + critChancePerLv/100.0f * level, mechanic.reaction.var2, mechanic.reaction.var3 );
    }
  }

	public override string Path { get{ return "Skill"; } }
}
