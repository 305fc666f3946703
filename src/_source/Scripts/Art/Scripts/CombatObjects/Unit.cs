/*
 * Unit runs one combatant during a fight, on top of the stats and tables inherited from UnitData.
 * Initialize must run first, because it derives stats and creates the HP and EP meters, the
 * ability and buff grids, the AI and the script-cue lists that later calls use. The turn cycle
 * goes like this: StepSpeed fills focus, scaled by the factor CalibrateSpeed sets, until it
 * reaches 1. StartTurn then steps cooldowns and may skip the turn, and EndTurn ticks buffs down.
 * ModifyHP scales damage or healing, keeps HP at or above the life limit of the pending life cue,
 * and calls Die at zero. Die queues the death animation and any death cue on the combat sequencer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sonny;

public class Unit : UnitData
{
    public Team team;
	public KJProgressPropertyF HP;
	public KJProgressPropertyF EvolvePoints;
    public VUnit vUnit;
    public AI ai;
    public AbilityGrid abilityGrid;
    public BuffGrid buffGrid;
    public Ability ability;
	
	public float damageTakeReduction;
	public float damageTakeIncrease;
	public float healReduction;
	public float healIncrease;
	
	public float focus;
	/// <summary>
	/// Set only by CalibrateSpeed; until that runs it is 0, and StepSpeed then adds no focus.
	/// </summary>
	private float speedStepFactor;
	
	public bool isAlive = true;
    /// <summary>
    /// Set to false by any applied (non-simulated) HP change, heals included, and back to true at
    /// this unit's EndTurn.
    /// </summary>
    public bool isPreviousTurnNoDmg = true;
	
	private bool _canMove = true;
    public bool CanMove { get { return _canMove; } set { _canMove = value; } }
    public bool canUseEvo;

    /// <summary>
    /// Kept sorted by ScriptCue.Comparer; index 0 is the only cue checked or executed (see LifeCue
    /// and TurnCue).
    /// </summary>
    private List<ScriptCue> lifeCues;
    private List<ScriptCue> turnCues;
    /// <summary>
    /// Only one death cue is kept; a later UnitDeath cue replaces the earlier one.
    /// </summary>
    private ScriptCue deathCue;

    /// <summary>
    /// Counts every StartTurn, skipped turns included, and is compared against the pending turn
    /// cue's limit.
    /// </summary>
    private int turnCount;
    /// <summary>
    /// Starts at 0 and is raised only by ChangeLifePhase.
    /// </summary>
    public int phaseID;

    /// <summary>
    /// Order matters here: CalibrateStats creates Life, which the HP maximum reads, and the grids
    /// receive this unit as their owner. The method also resets focus and isAlive.
    /// </summary>
    public void Initialize(bool canUseEvo=false)
    {
        CalibrateStats();

        lifeCues = new List<ScriptCue>();
        turnCues = new List<ScriptCue>();

        HP = new KJProgressPropertyF(Life.Final*Formula.LifePerStat, -1f, true);
        // A 0..100 range, matching the clamps in ModifyEP.
        EvolvePoints = new KJProgressPropertyF(100, 0, true);
        abilityGrid = new AbilityGrid();
		abilityGrid.Initialize(this, abilityIdList, phaseAbilityList);
        buffGrid = new BuffGrid();
        buffGrid.Initialize(this);
        ai = new AI(this);
        focus = 0;

        isAlive = true;
        this.canUseEvo = canUseEvo;
    }

    /// <summary>
    /// Adds one ability-tree bonus to each element's power multiplier. It does not reset first, so
    /// each call stacks the bonuses again.
    /// </summary>
    public void CalibrateElementBonusForSonny()
    {
        elementDict[Element.Physical].power += Profile.Singleton.abilityManager.BonusForTree("T1");
        elementDict[Element.Fire].power += Profile.Singleton.abilityManager.BonusForTree("T2");
        elementDict[Element.Frost].power += Profile.Singleton.abilityManager.BonusForTree("T4");
        elementDict[Element.Shadow].power += Profile.Singleton.abilityManager.BonusForTree("T6");
        elementDict[Element.Nature].power += Profile.Singleton.abilityManager.BonusForTree("T3");
        elementDict[Element.Lightning].power += Profile.Singleton.abilityManager.BonusForTree("T5");
        
    }

	/// <summary>
	/// Example: if DifferenceFactor returns 0.5, diff is 0.35 and the factor is 1 / 1.7 ≈ 0.59. A
	/// difference of 0 gives a factor of 1, meaning full focus gain.
	/// </summary>
	public void CalibrateSpeed(float maxSpeed)
    {
        float diff = KJMath.DifferenceFactor(Speed.Final, maxSpeed) * 0.7f;
        speedStepFactor = 1 / (diff * 2 + 1);
	}
	
	/// <summary>
	/// Goes through ModifyFocus, so a negative step is scaled by SlowMod. Because SetFocus clamps
	/// focus to 1, the exact equality test works once enough focus has built up. A dead unit's
	/// focus never changes.
	/// </summary>
	public bool StepSpeed(float speedStep)
	{
        ModifyFocus(speedStep*speedStepFactor);

        return focus == 1;
	}
	
	/// <summary>
	/// Stun and eligible abilities are checked after the cooldown step and the turn-start buff
	/// mechanics, so the check sees their results. A unit with no eligible ability loses its turn.
	/// </summary>
	public void StartTurn()
	{
        abilityGrid.StepCooldown();
        buffGrid.ExecuteMechanic(BuffCondition.Type.OnTurnStart, this, Element.None, 0);
		turnCount ++;
        CanMove = true;

        if (buffGrid.IsStunned || abilityGrid.EligableAbilities.Count==0)
        {
            CanMove = false;
    		SkipTurn();
		}
	}

    /// <summary>
    /// Does nothing unless this unit is the controller's current unit, so calling it out of turn is
    /// harmless.
    /// </summary>
    public void SkipTurn()
    {
        if (CombatController.Singleton.currentUnit == this)
            CombatController.Singleton.SkipTurn();
    }

	/// <summary>
	/// Turn-end mechanics run before durations drop, so a buff on its last turn still fires
	/// OnTurnEnd.
	/// </summary>
	public void EndTurn(KJSequenceCommand seqCom)
	{
        buffGrid.ExecuteMechanic(BuffCondition.Type.OnTurnEnd, this, Element.None, 0);
        buffGrid.ReduceDuration();

        isPreviousTurnNoDmg = true;
	}

    /// <summary>
    /// Must precede PostExecute, which calls into the stored ability.
    /// </summary>
    public void Execute(Ability ability)
    {
        this.ability = ability;
    }

    public void PostExecute(KJSequenceCommand seqCom)
    {
        ability.PostExecute();
    }

    /// <summary>
    /// For a dead target the sequence command is unlocked at once, so the sequencer does not wait
    /// on an animation that is never played. Otherwise seqCom is handed to the target-facing
    /// animation.
    /// </summary>
    public void Cast(Ability ability, Unit target, KJSequenceCommand seqCom)
	{
        if (target.isAlive)
        {
            vUnit.ExecuteAnimation(ability, target, seqCom);
            KJCamera.MoveCameraTo(target.vUnit.CameraLockPosition, 12f);
        }
        else
        {
            seqCom.Unlock();
        }
    }

    public void CalibrateForTarget(Unit target)
    {
        abilityGrid.CalibrateForTarget(target);
    }
	
    /// <summary>
    /// The target is set before the grid receives the buff, so the grid already sees it attached to
    /// this unit.
    /// </summary>
    public void ApplyBuff(Buff buff)
    {
        buff.target = this;
        buffGrid.AddBuff(buff);
    }

    /// <summary>
    /// The isAlive guard makes repeat calls no-ops. isAlive is cleared before the OnDie mechanics
    /// run, so HP, focus and stat changes made during them return early. The locking "die0" command
    /// is delayed 0.25 only when a death cue exists; the unlocked "die" command then deploys the
    /// cue.
    /// </summary>
    public void Die()
    {
        if(isAlive)
        {
            isAlive = false;
            buffGrid.ExecuteMechanic(BuffCondition.Type.OnDie, this, Element.None, 0);
            KJSequenceCommand seqCom;


            float delay = deathCue == null ? 0 : 0.25f;
            seqCom = new KJSequenceCommand(vUnit.Die); seqCom.lockSequence = true; seqCom.delay = delay; seqCom.name = "die0";
            CombatController.Singleton.sequencer.Insert(seqCom);

            if (deathCue != null)
            {

                seqCom = new KJSequenceCommand(ExecuteDeathCue); seqCom.delay = 0.25f;
                seqCom.name = "die";
                CombatController.Singleton.sequencer.Insert(seqCom);
            }
        }
    }

    /// <summary>
    /// phaseID is raised before matching. From the default 0, the first call selects abilities with
    /// phaseID 1. The -1 case matches only when phaseID was -1 before the call. Only passive
    /// abilities are added, as passives on the buff grid.
    /// </summary>
    public void ChangeLifePhase()
    {
            phaseID++;

            foreach (Ability a in abilityGrid.abilityList)
            {
                if (phaseID == a.phaseID || (a.phaseID == -1 && phaseID == 0))
                {
                    if (a.IsPassive)
                    {
                        buffGrid.AddPassive(a.passiveBuffUDID, a);

                        Debug.Log("Boss Got new passive" + a.name);
                    }
                }
                
            }
    }

    public void AddPhaseTrigger(float lifePercent)
    {
    }
	
	/// <summary>
	/// A positive value is damage and a negative value is healing. The return value is the final
	/// amount, and it comes back unchanged for dead units or zero input. With ignoreDefense, the
	/// defense multiplier is raised to at least 1 and then increased by 0.15, so 0.6 becomes 1.15
	/// and 1.2 becomes 1.35.
	/// </summary>
	public float ModifyHP(float value, Element element, bool critical = false, bool ignoreDefense=false, bool simulate = false)
	{
        float calcValue = value;
        if (!isAlive)
            return calcValue;

        if (value == 0)
            return calcValue;
        
        if (calcValue > 0) // damage
        {
            float defenseMod = Formula.DefenseMod(DefenseForElement(element), level);
            
            if(ignoreDefense)
            {
                if (defenseMod < 1f)
                    defenseMod = 1f;

                defenseMod += 0.15f; 
            }
            calcValue *= defenseMod; 
            calcValue *= DamageTakenMod; 
            
        }
        else // heal
        {

            calcValue *= HealTakenMod;
        }

        // A simulated heal becomes a positive score with overheal penalised twice. Example: heal
        // 100 with 40 HP missing gives 40, then fraction 0.6, then 40 × 0.4 = 16, then the AI heal
        // factor. Simulated damage above current HP is scaled by the AI kill factor. HP is not
        // touched.
        if (simulate)
        {// if the feedback is just simulated
            if (calcValue < 0)
            {                
                float orgDmg = -calcValue;
                calcValue = Mathf.Min(-calcValue, HP.MaxValue - HP.Value);
                float fraction = (orgDmg-calcValue)/orgDmg;
                calcValue *= 1f - fraction;
                calcValue *= Formula.kAI_HealBonusFactor;
            }

            if(calcValue > HP.Value)
            {
                calcValue *= Formula.kAI_KillBonusFactor;
            }
        }
        else
        {
            // Heals subtract a negative amount and so raise HP. LifeLimit is 0 unless the pending
            // life cue locks, in which case it is at least 1. A locking cue therefore keeps HP
            // above 0, and Die is not reached.
            float hpLowerLimit = LifeLimit;
            HP.Value -= calcValue;
            isPreviousTurnNoDmg = false;
            if (HP.Value < hpLowerLimit)
                HP.Value = hpLowerLimit;
            
            vUnit.ModifyHP(calcValue, element, critical); 

            if (HP.Value == 0)
            {
                Die();
            }
        }
        return calcValue;
	}

    /// <summary>
    /// Ignored for dead units or units without evolve enabled. Values are clamped to 0..100 before
    /// the bar shows the percent.
    /// </summary>
    public void ModifyEP(float value)
    {
        if (!isAlive || !canUseEvo)
            return;

        EvolvePoints.Value += value;
        if (EvolvePoints.Value > 100 )
            EvolvePoints.Value = 100;
        if (EvolvePoints.Value <0)
            EvolvePoints.Value = 0;
        vUnit.combatBar.SetEP(EvolvePoints.Percent, true);
    }
	
	/// <summary>
	/// Only losses are scaled. Example: slowResist 0.25 gives SlowMod 0.75, so -0.4 becomes -0.3.
	/// </summary>
	public void ModifyFocus(float value)
	{
        if(value < 0)
        {
            value *= SlowMod;
        }
		
        SetFocus(focus + value);
	}
	/// <summary>
	/// Clamps to 0..1. On a dead unit focus and the bar stay frozen.
	/// </summary>
	public void SetFocus(float value)
	{
        if (!isAlive)
            return;
		
		focus = value;
        if (focus > 1) focus = 1;
        if (focus < 0) focus = 0;
        
        vUnit.combatBar.SetFC(focus, false);
	}
	
	
	/// <summary>
	/// value is a fraction of current power. Example: Power.Final 84 and value 0.1 give 8.4,
	/// rounded to 8, which is both shown and added to Power.Flat.
	/// </summary>
	public void ModifyPower(float value, Element element)
	{
        if (!isAlive)
            return;

        // val percentage
        float calcValue = Mathf.Round(Power.Final * value);
        if (calcValue < 0)
            vUnit.ShowBuffText("Power Down", calcValue + " Power", element, true);
            
        else
            vUnit.ShowBuffText("Power Up", "Gained " + calcValue + " Power", element, true);

        Power.Flat += calcValue;
	}

    /// <summary>
    /// The text shows the rounded amount, but Speed.Flat gets the unrounded Speed.Final × value.
    /// For example, 84 × 0.1 shows 8 and adds 8.4. Defense below works the same way.
    /// </summary>
    public void ModifySpeed(float value, Element element)
    {
        if (!isAlive)
            return;


        // value percentage
        float calcValue = Mathf.Round(Speed.Final * value);
        string title = "Speed Up";
        if (calcValue < 0)
            vUnit.ShowBuffText("Speed Down", calcValue + " Speed", element, true);
        else
            vUnit.ShowBuffText("Speed Up", "Gained " + calcValue + " Speed", element, true);

        Speed.Flat += Speed.Final * value;
        
    }
    public void ModifyDefense(float value, Element element)
    {
        if (!isAlive)
            return;
        float calcValue = Mathf.Round(Defense.Final * value);
        if (calcValue < 0)
            vUnit.ShowBuffText("Defense Down", calcValue + " Defense", element, true);
        else
            vUnit.ShowBuffText("Defense Up", "Gained " + calcValue + " Defense", element, true);

        Defense.Flat += Defense.Final * value;
    }

    /// <summary>
    /// Element power and defense are bonuses over 1 in PowerForElement and DefenseForElement;
    /// adding 0.2 makes a 1.2× multiplier.
    /// </summary>
    public void ModifyElementPower(float value, Element element)
    {
        if (!isAlive)
            return;
        elementDict[element].power += value;
    }
    public void ModifyElementDefense(float value, Element element)
    {
        if (!isAlive)
            return;
        elementDict[element].defense += value;
    }

    /// <summary>
    /// Life and turn cues are re-sorted after every add, so index 0 is always the next by
    /// ScriptCue.Comparer. Cue types other than these three are ignored.
    /// </summary>
    public void AddScriptCue(ScriptCue scriptCue)
    {
        if (scriptCue.type == ScriptCue.Type.UnitLifeLimit)
        {
            lifeCues.Add(scriptCue);
            lifeCues.Sort(ScriptCue.Comparer);
        }else
        if (scriptCue.type == ScriptCue.Type.UnitTurnLimit)
        {
            turnCues.Add(scriptCue);
            turnCues.Sort(ScriptCue.Comparer);
        }
        else if (scriptCue.type == ScriptCue.Type.UnitDeath)
        {            
            deathCue = scriptCue;
        }
    }

    /// <summary>
    /// The limit is read as a fraction: it is compared with HP.Percent here and multiplied by
    /// HP.MaxValue in LifeLimit.
    /// </summary>
    public bool CanTriggerLifeCue
    {
        get
        {
            if (LifeCue != null && HP.Percent <= LifeCue.limit)
                return true;
            else
                return false;
        }
    }
    public bool CanTriggerTurnCue
    {
        get
        {
            if (TurnCue != null && (turnCount) >= TurnCue.limit)
                return true;
            else
                return false;
        }
    }

    public void ExecuteDeathCue()
    {
        StoryPopup.Deploy(deathCue.script);
        
    }
    /// <summary>
    /// Requires a pending life cue, as CanTriggerLifeCue checks. The cue is read for its script and
    /// phase flag before RemoveAt drops it, which promotes the next cue.
    /// </summary>
    public void ExecuteLifeCue()
    {

        StoryPopup.Deploy(LifeCue.script);
        if (LifeCue.changePhase)
        {
            ChangeLifePhase();
        }
        lifeCues.RemoveAt(0);
    }
    /// <summary>
    /// Requires a pending turn cue, as CanTriggerTurnCue checks.
    /// </summary>
    public void ExecuteTurnCue()
    {
        StoryPopup.Deploy(TurnCue.script);
        turnCues.RemoveAt(0);
    }

    /// <summary>
    /// Example: limit 0.5 with max HP 245 floors to 122. Limit 0.001 with max 300 floors to 0,
    /// which is raised to 1 so a locking cue never allows death.
    /// </summary>
    float LifeLimit
    {
        get
        {
            ScriptCue lifeCue = LifeCue;
            if (lifeCue != null && lifeCue.lockAtLimit)
            {
                float lifeLimit = Mathf.Floor(lifeCue.limit * HP.MaxValue);
                if (lifeLimit < 1)
                    lifeLimit =1 ;
                return lifeLimit;
            }
            else
                return 0;
        }
    }
    ScriptCue LifeCue
    {
        get
        {
            if (lifeCues.Count > 0)
                return lifeCues[0];
            else
                return null;
        }
    }

    ScriptCue TurnCue
    {
        get
        {
            if (turnCues.Count > 0)
                return turnCues[0];
                return null;
        }
    }



    /// <summary>
    /// Example: increase 0.2 and reduction 0.5 give 1.2 × 0.5 = 0.6. A reduction above 1 makes the
    /// product negative, which is clamped to 0 so damage never heals.
    /// </summary>
    public float DamageTakenMod
    {
        get{
            return Mathf.Max(0, (1 + damageTakeIncrease) * (1 - damageTakeReduction));
        }
    }
    public float HealTakenMod
    {
        get{
            return Mathf.Max(0, (1 + healIncrease) * (1 - healReduction));
        }
    }
    /// <summary>
    /// Clamps 1 - slowResist to 0..1, so a negative resist cannot amplify slows.
    /// </summary>
    public float SlowMod
    {
        get { return Mathf.Min(1, Mathf.Max(0, 1-slowResist)); }
    }
	
	/// <summary>
	/// Same team but not the unit itself; IsEnemyOf below checks team only.
	/// </summary>
	public bool IsFriendOf(Unit target)
	{
		return (team == target.team && this != target);
	}
	public bool IsEnemyOf(Unit target)
	{
		return !(team == target.team);
	}
	public bool IsSelf(Unit target)
	{
		return (target == this);
	}
    public float PowerForElement(Element element)
    {
        return 
            (Power.Final) *
            (elementDict[element].power + 1f) * (1f);
    }
    public float DefenseForElement(Element element)
    {
        return 
            (Defense.Final) *
            (elementDict[element].defense + 1);
    }

    /// <summary>
    /// Tears down the grids, view and AI in turn.
    /// </summary>
    public void Terminate()
    {
        abilityGrid.Terminate();
        buffGrid.Terminate();
        vUnit.Terminate();
        ai.Terminate();
    }
}
