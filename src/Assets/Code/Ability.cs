using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runtime ability bound to one unit. Per-use state such as target, crit and turn totals lives
/// here, so one instance should not serve two units.
/// </summary>
public class Ability : AbilityData
{
  public Unit unit;
  public Unit target = null;
  BuffData _TargetBuffData;
  BuffData _SelfBuffData;

  public List<AbilityMechanic> mechanicList = null;
  public Evolution evolution;
  public bool canBeUsed = false;
  public bool isHighlighted = false;

  //--- Current Execute variables
  public bool willAoE = false;
  public bool willIgnoreDefense = false;

  /// <summary>
  /// Sum of HP changes over every Execute since the last Calibrate. It feeds OnCrit, OnKill, OnDie
  /// and PostExecute, so Calibrate must run before the first hit of a turn.
  /// </summary>
  float totalTurnValue = 0;

  const int CRISOUND_CHANCE = 50;

  public Ability(){}

  /// <summary>
  /// Replaces the mechanic list, so mechanics added by an earlier Initialize are no longer run.
  /// Cooldown starts at cooldownOnStart.
  /// </summary>
  public void Initialize( Unit unit )
  {
    this.unit = unit;
    mechanicList = new List<AbilityMechanic>();
    evolution = null;
    cooldown = cooldownOnStart;

    if( mechanic != null )
      AddMechanic( mechanic );

    // --- For strike ability, add unit itemMechanic
    if( abilityType == AbilityType.Strike )
    {
      // Strike abilities also get the unit's item mechanics, each added through
      // AbilityMechanic.CopyFrom rather than as the unit's own instance.
      foreach( AbilityMechanic copyMechanic in unit.itemMechanics )
      {
        AddMechanic( AbilityMechanic.CopyFrom( copyMechanic ) );
      }
    }
  }

  /// <summary>
  /// Element echo overwrites element itself, so the echoed element stays until another echo
  /// replaces it. With no previous ability the element is left unchanged. The Target variants need
  /// a non-null target.
  /// </summary>
  void CalibrateMechanics( Unit target )
  {
    // Element Echo
    if( elementEcho == ElementEcho.SelfIn )
    {
      if( unit.abilityGrid.PreviousAbilityIn != null )
        element = unit.abilityGrid.PreviousAbilityIn.element;
    }
    else if( elementEcho == ElementEcho.SelfOut )
    {
      if( unit.abilityGrid.PreviousAbilityOut != null )
        element = unit.abilityGrid.PreviousAbilityOut.element;
    }
    else if( elementEcho == ElementEcho.TargetIn )
    {
      if( target.abilityGrid.PreviousAbilityIn != null )
        element = target.abilityGrid.PreviousAbilityIn.element;
    }
    else if( elementEcho == ElementEcho.TargetOut )
    {
      if( target.abilityGrid.PreviousAbilityOut != null )
        element = target.abilityGrid.PreviousAbilityOut.element;
    }

    // Initialize Mechanics
    foreach( AbilityMechanic mechanic in AllMechanics )
    {
      // Mechanics are re-pointed and recalibrated on every call, because Execute calls this for
      // each hit, not only at turn start.
      mechanic.ability = this;
      mechanic.Calibrate( unit, target );
      mechanic.ExecutePreCast();

      // Only conditional mechanics that proc now set the highlight. Unconditional ones never do.
      if( mechanic.condition.type != AbilityCondition.Type.None &&
          mechanic.isProc )
        isHighlighted = true;
    }
  }

  // To be run at the beginning of each grid
  public void Calibrate( Unit target )
  {
    this.target = target;

    // Reset Variables
    power.ResetTurn();
    // Together with power above, turn-level values are reset before mechanics run, so their
    // PreCast changes do not pile up across turns.
    strikeCount.ResetTurn();
    hit.ResetTurn();
    critChanceMod.ResetTurn();
    critDamageMod.ResetTurn();
    defenseToPowerMod.ResetTurn();
    speedToPowerMod.ResetTurn();

    totalTurnValue = 0.0f;

    // --- Basic Setups
    // The power value is determined by Unit
    power.ExternalValue = unit.PowerForElement( element );

    willAoE = AoE;
    willIgnoreDefense = ignoreDefense;
    isHighlighted = false;

    CalibrateMechanics( target );

    // Added after CalibrateMechanics so PreCast changes to the conversion mods count. Example:
    // FinalFlat 0.5 with Defense 40 adds 20 to TurnFlat.
    power.TurnFlat += defenseToPowerMod.FinalFlat * unit.Defense.Final;
    power.TurnFlat += speedToPowerMod.FinalFlat * unit.Speed.Final;

    // --- Check if usable
    canBeUsed = true; 

    // Usable only if the target fits targetType and the cooldown has reached 0.
    if( !CanBeUsedOn( target ) )
      canBeUsed = false;

    if( cooldown != 0 )
      canBeUsed = false;
  }


  // --- AI Function
  float simulationScore;
  /// <summary>
  /// AI score is the HP change from one simulated Execute. Simulation never rolls the hit, so a
  /// miss is never scored, and crit is folded in as an expected value.
  /// </summary>
  public float Evaluate( Unit target )
  {
    simulationScore = 0.0f;
    Execute( target, true );

    return simulationScore;
  }


  //===================================================
  // EXECUTION
  //===================================================
  public bool willCritical = false;
  /// <summary>
  /// Lazily created shared placeholder that is never Initialized, so its unit and mechanicList stay
  /// null.
  /// </summary>
  public static Ability NullAbility{ get{ if( _NullAbility == null ) _NullAbility = new Ability(); return _NullAbility; } }
  static Ability _NullAbility = null;

  /// <summary>
  /// Levels above 1 are shown as is. Otherwise it shows 1 if this UDID is in the learned
  /// collection, else 0.
  /// </summary>
  public int DisplayLevel
  {
    get
    {
      if( level > 1 )
        return level;

      foreach( string learnedUDID in Profile.Singleton.abilityManager.haveLearnedCollection )
      {
        if( learnedUDID == UDID )
          return 1;
      }

      return 0;
    }
  }

  public void SetCritical()
  {
    willCritical = KJDice.Roll( CritChance );
  }


  /// <summary>
  /// Each read rolls again, so read it once per decision.
  /// </summary>
  public bool CriSoundChance
  {
    get{ return KJDice.Roll( CRISOUND_CHANCE ); }
  }


  // If ability does target a char, the value will return true.
  // Else false
  public bool Execute( Unit target, bool simulate=false,Vector2 hitPosition = new Vector2() )
  {
    // Stored because HitChance reads this field, not a parameter.
    this.target = target;

    // --- Every time a unit is hit, it's AbilityMechanic needs to be calibrated because of things like
    // --- DefenseToPower stat
    CalibrateMechanics( target );

    // ---------------------
    // ---------------------
    bool execute = true;

    // ---
    // --- Determine hit success
    // ---
    SetCritical();


    // --- Draw effects

    // VFX and SFX

    // Sound Effects #1:    So far used for melee animations. Projectiles and shock ground effects not included.
    // Sound Effects #2:    CriSoundChance is 50% to play, if critical.
    //                      Plays whatever's been set to the character.

    if( !simulate )
    {
      // Achievement
      if( mechanic != null && mechanic.caster.UDID == "S1" )
      {
        KJSingleton<AchievementManager>.Singleton.EventUseSpell( this );
        KJSingleton<AchievementManager>.Singleton.EventAbilityTarget( target, mechanic.caster, this );
      }

      if( target.team != unit.team )
      {
        unit.abilityGrid.previousTargetEnemy = target;
      }

      // Cleared before the roll and set again only on a real critical hit.
      unit.abilityGrid.isLastAbilityCrit = false;  
      // A stunned target is always hit.
      if( !target.buffGrid.IsStunned )
        execute = KJDice.Roll( HitChance );

      if( animationType == AnimationType.Melee )
      {
        KJCanary.PlaySoundEffect( "Swing" );

        // isSuper takes the critical sound path even without a crit.
        if( willCritical || isSuper )
        {
          if( target.team != unit.team && CriSoundChance )
          {
            if( unit.soundCri != UnitData.SoundCriType.None )
              KJCanary.PlaySoundEffect( unit.soundCri.ToString() );
            else if( unit.soundAtt != UnitData.SoundAttackType.None )
              KJCanary.PlaySoundEffect( unit.soundAtt.ToString() );
          }
        }
        else
        {
          if( target.team != unit.team )
            if( unit.soundAtt != UnitData.SoundAttackType.None )
              KJCanary.PlaySoundEffect( unit.soundAtt.ToString() );
        }
      }

      // ---
      // --- Notify Owner
      unit.abilityGrid.CurrentAbilityOut = this;

      // --- Notify Target
      if( execute )
      {
        // The target is told only on a hit. The caster's out slot above is set on a miss too.
        target.abilityGrid.CurrentAbilityIn = this;
      }
    }

    // ---
    // --- Execution
    // ---
    if( execute )
    {
      // --- Reset Variables and Calibrate for Evolution
      power.ResetExe();
      power.ExternalValue = unit.PowerForElement( element );  // This cant be removed from here cause of evolutions

      // --- Crit
      if( simulate )
      {
        // Simulation adds the crit bonus weighted by CritChance instead of rolling. Example: a
        // bonus of 0.5 at CritChance 0.2 adds 0.1 to ExeMod.
        power.ExeMod += (Formula.BaseCritMod + critDamageMod.Final) * CritChance;  
      }
      else if( willCritical )
      {
        power.ExeMod += Formula.BaseCritMod + critDamageMod.Final;
        unit.abilityGrid.isLastAbilityCrit = true;
      }

      // --- Power By HP
      power.ExeFlat += target.HP.Value * power_x_remaining_hp;

      // --- Power By Missing HP
      power.ExeFlat += ( target.HP.MaxValue - target.HP.Value ) * power_x_missing_hp;

      // --- Ally Effect Modifier
      if( unit.IsFriendOf( target ) ||
          unit.IsSelf( target ) )
      {
        // Multiplies the whole ExeMod, including the crit bonus added above, so this must stay
        // after the crit step.
        power.ExeMod *= allyEffectFactor;
      }

      // --- Damage / Heal Target
      float targetHPChange =
      target.ModifyHP( power.Final, element, willCritical, willIgnoreDefense, simulate );

      // VFX
      if( !simulate )
      {
        if( targetHPChange > 0 )
        {
          target.vUnit.TakeHit();
        }
        else if( targetHPChange < 0 )
        {
          target.vUnit.TakeHeal();
        }
      }
      totalTurnValue += targetHPChange;


      // Simulation
      simulationScore = targetHPChange;

      // Everything below up to the history update is skipped in simulation: triggers, mechanics,
      // EP, focus, buffs, effects and history.
      if( !simulate )
      {
      // --- Trigger: OnGetHit, OnAttackHit, OnGetHeal, OnCastHeal
      if( power.Final > 0.0f )
      {
        target.buffGrid.ExecuteMechanic( BuffCondition.Type.OnGetHit, unit, element, targetHPChange );

        // Update damage value in chevron because Chevron: Challenge 29 is the one that uses this trigger
        if( mechanic != null && mechanic.caster.UDID == "S1" )
        {
          KJSingleton<AchievementManager>.Singleton.EventDamage( targetHPChange );
        }
        
        if( animationType == AnimationType.Melee )
          target.buffGrid.ExecuteMechanic( BuffCondition.Type.OnGetHitMelee, unit, element, targetHPChange );

        unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnAttackHit, target, element, targetHPChange );
      }
      else if( power.Final < 0.0f )
      {
        target.buffGrid.ExecuteMechanic( BuffCondition.Type.OnGetHeal, unit, element, targetHPChange );
        unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnCastHeal, target, element, targetHPChange );
      }
      
      // --- Trigger Ability's Mechanics Calculation
      // --- Be it CopyBuff, Buff, Heal, Charge, etc...
      foreach( AbilityMechanic mechanic in AllMechanics )
      {
        mechanic.ExecuteOnHit( targetHPChange );

        if( willCritical )
        {
          mechanic.ExecuteOnCritical( targetHPChange );
        }

        // Note assumption: only 1 target, check after damage on target is calculated
        if ( !target.isAlive )
        {
          mechanic.ExecuteOnKill( targetHPChange );
        }
      }

      // These triggers get the turn total, not this hit's change, so later hits in a turn report
      // the accumulated value.
      if( willCritical )
        unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnCrit, target, element, totalTurnValue ); // target can be anyone

      if ( !target.isAlive )
      {
        // OnKill is given no target.
        unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnKill, null, element, totalTurnValue );
        target.buffGrid.ExecuteMechanic( BuffCondition.Type.OnDie, unit, element, totalTurnValue );
      }

      // --- EP Boost from the HIT ONLY. Also 50% for target, EP Boost for others is handled by Buffed Heal
      float epBoostAmount = 12;
      
      if( willCritical )
        epBoostAmount = 14;

      // The caster gains 12 EP per hit or 14 on a crit. The target gains half, 6 or 7.
      unit.ModifyEP( epBoostAmount * 1.0f );
      target.ModifyEP( epBoostAmount * 0.5f );

      // --- Focus
      target.ModifyFocus( modifyTargetFocus );

      // --- Target Buff
      if( TargetBuffData != null )
        target.ApplyBuff( NewTargetBuff );

      // ==============================================

      // --- Effect?
      if( hitPosition == Vector2.zero )
        hitPosition = target.vUnit.V2Position;

      // combatAnimation's enum name is the effect key passed to Deploy.
      CombatEffect effect = KJPool.GetNew<CombatEffect>();
      effect.Deploy( combatAnimation.ToString(), hitPosition, element, willCritical );

      if( power.Final > 0.0f )
        KJCamera.Shake();   // Vertical bounce effect

      // --- Sound Effect
      if( hitSound != HitSoundType.None )
        KJCanary.PlaySoundEffect( hitSound.ToString() );

      unit.abilityGrid.AddToHistory( this, true );
      target.abilityGrid.AddToHistory( this, false );
      }
    }

    // ---
    // Miss
    // ---
    else
    {
      // VFX and SFX

      if( animationType != AnimationType.Projectile )
      KJCanary.PlaySoundEffect( "Miss" );

      // Only reached outside simulation. On a miss only the caster's history is updated, and
      // mechanics get 0.
      target.vUnit.Miss( element );

      unit.abilityGrid.AddToHistory( this, true );

      // --- Trigger: OnAttackMiss / OnHitMiss
      unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnAttackMiss, target, element, 0 );  
      target.buffGrid.ExecuteMechanic( BuffCondition.Type.OnHitMiss, unit, element, 0 );

      // --- Trigger Ability's Mechanics Calculation
      foreach( AbilityMechanic mechanic in AllMechanics )
      {
        mechanic.ExecuteOnMiss( 0 );
      }
    }

    // ---
    // ---
    if( !simulate )
    {
      // --- Trigger: OnSwing, OnSwingMelee / OnSwingAttack
      unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnSwing, target, element, 0 );  // Note: Hit or Miss
      // Swing triggers fire on hit or miss. OnSwingAttack fires only against another team.
      if( animationType == AnimationType.Melee )
        unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnSwingMelee, target, element, 0 );
      if( unit.team != target.team )
        unit.buffGrid.ExecuteMechanic( BuffCondition.Type.OnSwingAttack, target, element, 0 );      
      // --- Note asumption: Target = initial target, ignore bouncing effects

      // --- Self Buff
      if( SelfBuffData != null )
        unit.ApplyBuff( NewSelfBuff );
    }

    
    return execute;
  }

  /// <summary>
  /// Run once after all hits of the turn, so mechanics see the full totalTurnValue.
  /// </summary>
  public void PostExecute()
  {
    // --- Trigger Ability's Mechanics Calculation
    foreach( AbilityMechanic mechanic in AllMechanics )
      mechanic.ExecutePostCast( totalTurnValue );

    unit.ModifyFocus( modifySelfFocus );
  }
  

  /// <summary>
  /// Only one evolution is active. The previous one's deltas are undone before the new one is
  /// applied.
  /// </summary>
  public void Evolve( EvolutionData evoData )
  {
    KJCanary.PlaySoundEffect( "EvolveSound" );

    Evolution newEvo = new Evolution();
    newEvo.CopyFrom( evoData );

    if( evolution != null )
      ModifyVarFromEvo( evolution, -1 );

    ModifyVarFromEvo( newEvo, +1 );
    evolution = newEvo;
  }


  /// <summary>
  /// dir is +1 to apply and -1 to undo. All changes are additive, so undoing with the same object
  /// restores prior values. Mechanic removal matches by reference, which holds because the stored
  /// evolution is the one whose mechanic was added.
  /// </summary>
  void ModifyVarFromEvo( EvolutionData evoData, int dir )
  {
    power.Factor += evoData.powerFactor * dir;

    defenseToPowerMod.Flat += evoData.defToPow * dir;
    speedToPowerMod.Flat += evoData.speedToPow * dir;

    hit.Flat += evoData.hitFlat * dir;
    hit.Factor += evoData.hitFactor * dir;

    critChanceMod.Flat += evoData.critChance * dir;
    critDamageMod.Flat += evoData.critDamage * dir;

    cooldownMax += evoData.cooldownMod * dir;

    if( evoData.mechanic != null )
    {
      if( dir == 1 )
      {
        AddMechanic( evoData.mechanic );
      }
      else if( dir == -1 )
      {
        RemoveMechanic( evoData.mechanic );
      }
    }
  }

  public void AddMechanic( AbilityMechanic newMechanic )
  {
    mechanicList.Add( newMechanic );
    // Added to the list before Initialize, so the mechanic is already listed when it initializes.
    newMechanic.Initialize( this );
  }

  public void RemoveMechanic( AbilityMechanic mechanic )
  {
    mechanicList.Remove( mechanic );
    mechanic.Terminate();
  }

  
  /// <summary>
  /// First match wins. A target that is not self, enemy or friend is rejected unless targetType is
  /// All.
  /// </summary>
  public bool CanBeUsedOn( Unit target )
  {
    // === Can be used on anyone
    if( targetType == Target.All )
      return true;


    // === If self is a target
    if( unit.IsSelf( target ) )
    {
      // === If using ability on self, only self or friend and self can be targted by the ability
      if( targetType == Target.Self ||
          targetType == Target.SelfAndFriend )
        return true;
    }

    // === If enemy is a target
    if( unit.IsEnemyOf( target ) )
    {
      // === If using ability on enemy, only enemy can be targeted by ability
      if( targetType == Target.Enemy)
        return true;
    }

    // === If ally is a target
    if( unit.IsFriendOf( target ) )
    {
      // === Can be used on any friends ally
      if( targetType == Target.Friend ||
          targetType == Target.SelfAndFriend )
        return true;
    }

    return false;
  }


  /// <summary>
  /// Each read builds a new Buff. An empty icon falls back to the ability's sprite.
  /// </summary>
  Buff NewTargetBuff
  {
    get
    {
      if( TargetBuffData == null )
        return null;

      Buff buff = new Buff( TargetBuffData, unit, element, Level );
      if( string.IsNullOrEmpty( buff.icon ) )
        buff.sprite = sprite;

      return buff;
    }
  }

  Buff NewSelfBuff
  {
    get
    { 
      if( SelfBuffData == null )
        return null;

      Buff buff = new Buff( SelfBuffData, unit, element, Level );
      if( string.IsNullOrEmpty( buff.icon ) )
        buff.sprite = sprite;

      return buff;
    }
  }

  /// <summary>
  /// Returns 1.0 with no target or a same-team target. Against another team it is clamped to
  /// 0.01..1, so it never drops under 1%.
  /// </summary>
  public float HitChance
  {
    get
    {
      float hitChance = 1.0f;

      if( target != null )
      {
        if( target.team != unit.team )
        {
          // potential/power/other bonuses/penalties as well as weapon stats not done

          hitChance = Formula.HitChance( unit.Speed.Final * hit.FinalFactor, target.Speed.Final ) + hit.FinalFlat + unit.hit;

          // clamps
          if( hitChance > 1.0f )
            hitChance = 1.0f;

          if( hitChance < 0.01f )
            hitChance = 0.01f;
        }
      }

      return hitChance;
    }
  }

  public float CritChance
  {
    // Each part is floored at 0 separately, and the sum is not capped.
    get { return Mathf.Max( unit.crit, 0.0f ) + Mathf.Max( critChanceMod.Final, 0.0f ); }
  }

  public List<AbilityMechanic> AllMechanics
  {
    get { return mechanicList; }
  }


  public string Description
  {
    get
    {
      // A passive with no text of its own shows a temporary buff built from passiveBuffUDID,
      // powered by this ability when the buff has a reaction.
      if ( IsPassive && string.IsNullOrEmpty( description ) )
      {
        Buff buff = new Buff( KJSingleton<BuffPool>.Singleton.buffDataDict[passiveBuffUDID], unit, element, level );
        if( buff.reaction != null )
        {
          buff.SetDefaultPower( power.Final );
          buff.CalibrateReaction();
        }
        return buff.Description;
      }


      return ReplaceTokens( description );
    }
  }

  public string ConditionDesciption
  {
    get
    {
      return ReplaceTokens( conditionDescription );
    }
  }

  /// <summary>
  /// Buff token priority is target buff, then self buff, then the reaction's buff. It also calls
  /// mechanic.reaction.Calibrate(level) as a side effect.
  /// </summary>
  public override string ReplaceTokens( string inputString )
  {
    BuffData reactionBuffData = null;
    BuffData buffData = null;

    if( mechanic != null && mechanic.reaction != null && mechanic.reaction.buffData != null )
    {
      reactionBuffData = mechanic.reaction.buffData;
      buffData = reactionBuffData;  // this is so wrong, but its so no conflict happen with proc chance on the ability data. Cause of this (and I used reaction ignoring condition, doing buff.reaction), during calibration sometimes when call powerfor element, because hasn't set power value, will get null pointer. Need to properly calibrate to fix this
    }


    if( mechanic != null && mechanic.reaction != null )
    {
      mechanic.reaction.Calibrate( level );
    }


    if( SelfBuffData != null )
      buffData = SelfBuffData;

    if( TargetBuffData != null )
      buffData = TargetBuffData;


    // CompareValue is divided by 100, so 25 becomes 0.25.
    ReplaceToken( ref inputString, "@ProcChance",
                  mechanic == null ? 0.0f : mechanic.condition.CompareValue / 100.0f, true );

    ReplaceToken( ref inputString, "@Power", power.Final );
    ReplaceToken( ref inputString, "@Damage", power.Final );
    ReplaceToken( ref inputString, "@Healing", power.Final );
    ReplaceToken( ref inputString, "@PowerPercent", power.FinalFactor, true );


    ReplaceToken( ref inputString, "@Buff", buffData );
    ReplaceToken( ref inputString, "@TBuff", TargetBuffData );
    ReplaceToken( ref inputString, "@SBuff", SelfBuffData );
    ReplaceToken( ref inputString, "@RBuff", reactionBuffData );


    ReplaceToken( ref inputString, "@CritBonus", ( critChanceMod.Flat * 100 ) + ( critChancePerLv * level ) );
    ReplaceToken( ref inputString, "@DefenseToPower", defenseToPowerMod.Flat * 100.0f );
    ReplaceToken( ref inputString, "@SpeedToPower", speedToPowerMod.Flat * 100.0f );

    ReplaceToken( ref inputString, "@ModifySelfFocus", modifySelfFocus * 100.0f );

    if( !IsPassive && mechanic != null && mechanic.reaction != null )
    {
      ReplaceToken( ref inputString, "@CritChance",
                    mechanic == null ? 0.0f : mechanic.reaction.var1 * 100.0f );

      ReplaceToken( ref inputString, "@CritDamage",
                    mechanic == null ? 0.0f : mechanic.reaction.var1 * 100.0f );

      ReplaceToken( ref inputString, "@SpeedToPower",
                    mechanic == null ? 0.0f : mechanic.reaction.var1 * 100.0f );

      ReplaceToken( ref inputString, "@FinalVar1",
                    mechanic == null ? 0.0f : mechanic.reaction.var1 * 100.0f );
    }

    return base.ReplaceTokens( inputString );
  }

  // --- Self variables
  int _cooldown = 0;
  /// <summary>
  /// Never negative. Assigning below 0 stores 0.
  /// </summary>
  public int cooldown
  { 
    get{ return _cooldown; } 
    set{ 
      _cooldown = value; 
      if( _cooldown < 0 ) 
        _cooldown = 0; 
    } 
  }

  /// <summary>
  /// Looked up once and cached, so changing the UDID afterwards has no effect. An empty UDID yields
  /// null.
  /// </summary>
  public BuffData TargetBuffData{ get{ if( _TargetBuffData == null && !string.IsNullOrEmpty( targetBuffUDID ) ) _TargetBuffData = KJSingleton<BuffPool>.Singleton.buffDataDict[targetBuffUDID];  return _TargetBuffData; } }
  public BuffData SelfBuffData{ get{ if( _SelfBuffData == null && !string.IsNullOrEmpty( selfBuffUDID ) ) _SelfBuffData = KJSingleton<BuffPool>.Singleton.buffDataDict[selfBuffUDID]; return _SelfBuffData; } }

  /// <summary>
  /// Mechanics are terminated before the list is cleared. Afterwards unit is null, so the ability
  /// cannot run until Initialize.
  /// </summary>
  public void Terminate()
  {
    foreach( AbilityMechanic mechanic in AllMechanics )
    {
      mechanic.Terminate();
    }

    unit = null;
    target = null;

    mechanic = null;
    mechanicList.Clear();
  }
}
