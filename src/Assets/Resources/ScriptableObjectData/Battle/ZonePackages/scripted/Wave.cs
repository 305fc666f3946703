/*
 * Holds the unit ids and scripted cues of one wave. Turn cues sit in a private list kept sorted by
 * turn, and currentScriptId is the index of the next one not yet run. ExecuteWaveCue advances that
 * index and runs the cue. Life, buff, death and ability cues go into the public scriptCues list in
 * the order they are added. The wave's level is the fight level plus its own offset.
 */
using System.Collections.Generic;

public class Wave
{
	public List<string> unitIdList;
	public string startScriptId, endScriptId;
	public int currentTurnCount, currentScriptId;
	public List<ScriptCue> scriptCues = new List<ScriptCue>();
	List<ScriptCue> turnCues = new List<ScriptCue>();
	Fight fight;
	int levelOffset;

	public Wave(Fight fight, int levelOffset, string[] unitIds)
	{
		this.fight = fight;
		this.levelOffset = levelOffset;
		unitIdList = new List<string>(unitIds);
	}

	public int Level { get { return fight.Level + levelOffset; } }
	public StoryScript startScript { get { return ScriptCue.Find(startScriptId); } }
	/// <summary>
	/// Returns null once every turn cue has run.
	/// </summary>
	public ScriptCue WaveTurnCue { get { return currentScriptId < turnCues.Count ? turnCues[currentScriptId] : null; } }

	public void ExecuteWaveCue()
	{
		ScriptCue cue = WaveTurnCue;
		if (cue == null)
			return;
		// Because the index moves before Execute, the next call returns the following cue rather
		// than this one.
		currentScriptId++;
		cue.Execute();
	}

	public void DeployEndScript()
	{
		StoryPopup.Deploy(endScriptId);
	}

	public void AddTurnCue(string cueScriptId, int waveTurn, float xPosition = 0)
	{
		turnCues.Add(new ScriptCue(ScriptCue.Type.UnitTurnLimit, cueScriptId, waveTurn));
		// The list is re-sorted after every add, so cues may be added out of order; for example,
		// turns 3 then 1 end up as [1, 3].
		turnCues.Sort(ScriptCue.Comparer);
	}

	public void AddLifeCue(string unitId, string cueScriptId, float lifePercent, bool changePhase = false, bool lockAtLimit = false)
	{
		ScriptCue cue = new ScriptCue(ScriptCue.Type.UnitLifeLimit, cueScriptId, lifePercent, unitId);
		cue.changePhase = changePhase;
		cue.lockAtLimit = lockAtLimit;
		scriptCues.Add(cue);
	}

	public void AddBuffCue(string buffId, string cueScriptId)
	{
		scriptCues.Add(new ScriptCue(ScriptCue.Type.OnBuffDetected, cueScriptId, 0, null, buffId));
	}

	public void AddDeathCue(string bossAlias, string abilityScriptId, float abilityTimer)
	{
		// The death cue keeps abilityTimer in limit and the alias in unit.
		scriptCues.Add(new ScriptCue(ScriptCue.Type.UnitDeath, abilityScriptId, abilityTimer, bossAlias));
	}

	public void AddAbilityCue(string abilityId, string cueScriptId)
	{
		scriptCues.Add(new ScriptCue(ScriptCue.Type.OnAbilityUse, cueScriptId, 0, null, abilityId));
	}
}
