/// <summary>
/// Pairs an AbilityCondition with an AbilityReaction for one ability. Calibrate must run before the
/// Execute methods: it stores caster and target and caches the result of condition.Check in isProc.
/// Each Execute method calls reaction.Proc only when isProc is true and the reaction's phase
/// matches that hook. Assigning reaction calls its Calibrate with this mechanic, including in the
/// constructor and in CopyFrom. CopyFrom copies name, description, condition and reaction but not
/// ability, caster or target. Initialize then binds the ability and gives a None condition element
/// the ability's element.
/// </summary>
public class AbilityMechanic
{
	public string name;
	public string description;
	public Ability ability;
	public AbilityCondition condition;
	public AbilityReaction reaction
	{
		get { return _reaction; }
		set
		{
			_reaction = value;
			_reaction.Calibrate(this);
		}
	}
	public Unit caster;
	public Unit target;
	public bool isProc
	{
		get { return _isProc; }
		set { _isProc = value; }
	}

	private AbilityReaction _reaction;

	public bool _isProc;

	public AbilityMechanic()
	{
		condition = new AbilityCondition();
		reaction = new AbilityReaction();
	}

	public void Initialize(Ability ability)
	{
		this.ability = ability;
		if (condition.element == Sonny.Element.None)
			condition.element = ability.element;
	}

	public static AbilityMechanic CopyFrom(AbilityMechanic model)
	{
		if( model == null )
			return null;
		AbilityMechanic mechanic = new AbilityMechanic();
		mechanic.name = model.name;
		mechanic.description = model.description;
		mechanic.condition = AbilityCondition.CopyFrom(model.condition);
		mechanic.reaction = AbilityReaction.CopyFrom(model.reaction);
		return mechanic;
	}

	public void Calibrate(Unit caster, Unit target)
	{
		this.caster = caster;
		this.target = target;
		isProc = condition.Check(caster, target);
	}

	public void ExecutePreCast()
	{
		if (reaction.phase == AbilityReaction.Phase.PreExecute && isProc )
		{
			reaction.Proc(0);
		}
	}

	public void ExecuteOnHit(float triggerValue = 0f)
	{
		if (reaction.phase == AbilityReaction.Phase.OnHit && isProc)
		{
			reaction.Proc(triggerValue);
		}
	}

	public void ExecutePostCast(float triggerValue = 0)
	{
		if (reaction.phase == AbilityReaction.Phase.PostExecute && isProc)
		{
			reaction.Proc(triggerValue);
		}
	}
	
	public void ExecuteOnCritical(float triggerValue = 0)
	{
		if (reaction.phase == AbilityReaction.Phase.OnCritical && isProc)
		{
			reaction.Proc(triggerValue);
		}
	}

	public void ExecuteOnKill(float triggerValue = 0)
	{
		if (reaction.phase == AbilityReaction.Phase.OnKill && isProc)
		{
			reaction.Proc(triggerValue);
		}
	}

	public void ExecuteOnMiss(float triggerValue = 0)
	{
		if (reaction.phase == AbilityReaction.Phase.OnMiss && isProc)
		{
			reaction.Proc(triggerValue);
		}
	}
		
	public void Terminate()
	{
		caster = null;
		target = null;
		ability = null;
	}
}
