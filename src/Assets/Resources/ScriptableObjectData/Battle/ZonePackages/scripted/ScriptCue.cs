public class ScriptCue
{
	// UnitLimit is the name CombatController uses for the life cue that Unit files as UnitLifeLimit.
	public enum Type { UnitLifeLimit, UnitLimit = UnitLifeLimit, UnitTurnLimit, UnitDeath, OnAbilityUse, OnBuffDetected }

	public Type type;
	public string unit, skill_id, script;
	public float limit;
	public bool changePhase, lockAtLimit;

	public ScriptCue(Type type, string script, float limit, string unit = null, string skill_id = null)
	{
		this.type = type;
		this.script = script;
		this.limit = limit;
		this.unit = unit;
		this.skill_id = skill_id;
	}

	// Turn cues come in turn order; life cues from the highest HP limit down.
	public static int Comparer(ScriptCue a, ScriptCue b)
	{
		return a.type == Type.UnitTurnLimit ? a.limit.CompareTo(b.limit) : b.limit.CompareTo(a.limit);
	}

	public static StoryScript Find(string id)
	{
		StoryScript script = null;
		if (!string.IsNullOrEmpty(id))
			KJSingleton<StoryPool>.Singleton.scriptDic.TryGetValue(id, out script);
		return script;
	}

	public void Execute()
	{
		StoryPopup.Deploy(script);
	}
}
