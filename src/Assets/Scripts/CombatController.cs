/*
 * Runs a turn-based fight as a lazily created singleton. Reset builds the sprite atlas, both teams
 * and the first wave, then hands Run to KJTime. Run advances each living unit's speed until one
 * gets a turn. The player acts through Execute or SkipTurn, and other units act through their AI.
 * Each action queues strike animations and end-of-turn steps on the shared sequencer, closing with
 * EndTurn. EndTurn starts the next wave, offers a once-per-battle revive, declares defeat, or
 * checks story cues and resumes speed stepping. EndGame fades to a result scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatController 
{
    // References.
    public CombatScene combatScene;
    public Team playerTeam;
    public Team enemyTeam;
    List<Team> teams;
    
    // Variables
    Unit enemyUnit;
    public Unit playerUnit;
    public Unit currentUnit;
    public Unit currentTarget;
    /// <summary>
    /// Scales frame delta during speed stepping; SetSpeed always sets it to 1.
    /// </summary>
    float timePerSpeed;

    // Request
    public bool forceEnded;

    // Boolian.
    bool isUnitTurn;
    /// <summary>
    /// While true, Run advances unit speeds; it is cleared when a unit gets its turn, at each new
    /// wave and when the scene ends.
    /// </summary>
    bool isSpeedStepping;
    
    // Combat flow.
    public KJSequencer sequencer;
    /// <summary>
    /// Cues of the current wave that were not bound to a living unit; CheckStoryTriggers removes
    /// each one as it fires.
    /// </summary>
    List<ScriptCue> script_cues;
    int currentWave;
    Fight fight;
    Wave wave;

    // Singleton.
    public static CombatController Singleton
    {
        get
        {
			if(_Singleton == null)
                _Singleton = new CombatController();
            return _Singleton;
        }
    }
    
    static CombatController _Singleton;
    
	// System.
	public void Reset()
    {
        AdmobManager.Singleton.RequestRewardedVideoAd();
        AdmobManager.Singleton.RequestInterstitial();
        Profile.Singleton.globalManager.showAdsReward = false;

        Profile.Singleton.globalManager.reviveAvailable = true;
        // Revive stays available until Revive consumes it; EndGame also reads it to choose the
        // result scene.
        deserveReward = true;
        forceEnded = false;

        // A CombatScene must be present in the loaded scene, since most methods use it.
        combatScene = (CombatScene)Object.FindObjectOfType(typeof (CombatScene));

        sequencer = new KJSequencer("CombatController", true, false);
        fight = Profile.Singleton.Fight;

        UnitData[] teamBlueprints = Profile.Singleton.CombatUnitDataArray;
        UnitData dummyBlueprint = teamBlueprints[0];
        
        // Sprites.
        KJRender.Reset();
        KJSingleton<KJRender>.Singleton.BeginNewAtlas("Units");

		List<string> unitsToRender = new List<string>();
        foreach(UnitData u in teamBlueprints)
        {
            unitsToRender.Add(u.icon);
        }
        // The "NULL" sentinel means no special fight is queued. Otherwise that fight replaces the
        // profile's, and the sentinel is restored so the swap covers this combat only.
        if (Profile.Singleton.globalManager.easterUDID != "NULL")
        {
            fight = KJSingleton<ZonePool>.Singleton.easterDict[Profile.Singleton.globalManager.easterUDID];
            Profile.Singleton.globalManager.easterUDID = "NULL";
        }
        foreach(Wave w in fight.waveList)
        {
            for(int i = 0; i < w.unitIdList.Count; i++)
            {
                UnitData unit;
                string unit_id = w.unitIdList[i];
                if (KJSingleton<UnitPool>.Singleton.unitDic.TryGetValue(unit_id, out unit))
                {
                    string unitIconName = unit.icon;

                    // Enemy icons are added only while the list holds fewer than 15 entries. The
                    // count includes the player team's icons, which are not deduplicated. Unknown
                    // unit ids are skipped here.
                    if (unitsToRender.Count < 15)
                    {
                        if (!unitsToRender.Contains(unitIconName))
                            unitsToRender.Add(unitIconName);
                    }
                }
            }
        }

        foreach (string i in unitsToRender)
        {
            KJSingleton<KJRender>.Singleton.AddSprite(i, "Unit");
        }

		// Shadow is added after the loop, so the 15-icon cap never excludes it.
		KJSingleton<KJRender>.Singleton.AddSprite("Shadow", "Unit");
        KJSingleton<KJRender>.Singleton.RenderCollection();

        currentWave = 0;
        combatScene.wavePanel.SetMax(fight.Length);

        Team.Reset();
        KJ2dParticleSystem.Destroy();
        KJ2dParticleSystem.Singleton.Start();

        teams = new List<Team>();

        // Teams sit at x -320 and 320, with second arguments 1 and -1.
        playerTeam = new Team(new Vector2(-320, 0), 1);
        enemyTeam = new Team(new Vector2(320, 0), -1);

        playerTeam.enemyTeam = enemyTeam;
        enemyTeam.enemyTeam = playerTeam;
        
        teams.Add(playerTeam);
        teams.Add(enemyTeam);

        currentUnit = null;

        for (int i = 0; i < teamBlueprints.Length; i++)
        {
            // Player units are created with level -1, while enemies get the wave's level.
            Unit o = playerTeam.CreateUnit(teamBlueprints[i], -1);

            // The first blueprint becomes playerUnit: the unit whose turns the player controls and
            // whose death switches the skip button to exit.
            if (i == 0)
            {
                playerUnit = o;
                KJSingleton<TutorialPool>.Singleton.SetInteractLink("T2_TapSelf", playerUnit.vUnit.button, playerUnit.vUnit);

				KJSingleton<TutorialPool>.Singleton.SetInteractLink("T7_TapSelf", playerUnit.vUnit.button, playerUnit.vUnit);
            }

        }
        playerTeam.AssignUnitAnchors(true);

        // NextWave leaves isSpeedStepping false, so Run does nothing until StartWaveCombat starts
        // stepping 1.5 seconds later.
        NextWave();
        KJTime.Add(Run, 0, 0);
    }
    
	/// <summary>
	/// Called when the player's turn starts. Heal starts only if the player unit carries a buff
	/// with UDID "MINIPOISON". Evolve needs evolution enabled and a full meter (Percent &gt;= 1).
	/// </summary>
	void CheckAndRunTutorial()
    {
        if (TutorialCondition.Check("Combat"))
        {
            KJSingleton<TutorialController>.Singleton.StartTutorial("Combat");
        }

        if (TutorialCondition.Check("Heal"))
        {
            bool hit = false;
            foreach (Buff i in playerUnit.buffGrid.buffList)
            {
                if (i.UDID == "MINIPOISON")
                {
                    hit = true;
                }
            }

            if (hit)
            {
                KJSingleton<TutorialController>.Singleton.StartTutorial("Heal");
            }
        }

		if (TutorialCondition.Check("Evolve"))
		{
			if(Profile.Singleton.CanUseEvo)
			{
				if(playerUnit.EvolvePoints.Percent >= 1)
				{
					KJSingleton<TutorialController>.Singleton.StartTutorial("Evolve");
				}
			}
		}		
    }

    void NextWave()
    {
        isSpeedStepping = false;

        // Example: with a Length of 3, a currentWave of 0 becomes 1 and loads waveList[0]; once
        // currentWave reaches 3, the fight is marked won.
        if (currentWave < fight.Length)
        {
            currentWave++;
            combatScene.wavePanel.SetValue(currentWave);

            wave = fight.waveList[currentWave - 1];

            int level = wave.Level;
            Profile.Global.combatLevel = level;

            foreach (string i in wave.unitIdList)
            {
                // Unlike the TryGetValue lookup in Reset, this indexer requires every wave unit id
                // to exist in the pool.
                UnitData data = KJSingleton<UnitPool>.Singleton.unitDic[i];
                enemyUnit = enemyTeam.CreateUnit(data, level);

				   KJSingleton<TutorialPool>.Singleton.SetInteractLink("T1_TapEnemy", enemyUnit.vUnit.button, enemyUnit.vUnit);
            }
 
            wave.currentTurnCount = 0;
            wave.currentScriptId = 0;

            enemyTeam.AssignUnitAnchors(true);
            // Must run after the enemy units are created, so unit-bound cues can find their living
            // targets.
            CalibrateScriptCues();

            KJTime.Add(StartWaveCombat, 1.5f);
        }
		else
		{
			Profile.Global.wonFight = true;
			EndGame();
		}
    }

    /// <summary>
    /// UnitLimit, UnitTurnLimit and UnitDeath cues are attached to each living unit whose UDID
    /// matches. Other cue types, and unit cues with no living match, are kept in script_cues for
    /// CheckStoryTriggers.
    /// </summary>
    void CalibrateScriptCues()
    {
        if (script_cues == null)
            script_cues = new List<ScriptCue>();
        
        script_cues.Clear();
        
        foreach(ScriptCue i in wave.scriptCues)
        {
            bool objectExist = false;
            
            foreach (Unit u in Team.AllUnits)
            {
				if(i.type == ScriptCue.Type.UnitLimit ||
					i.type == ScriptCue.Type.UnitTurnLimit ||
					i.type == ScriptCue.Type.UnitDeath)
				{
	                if (i.unit == u.UDID && u.isAlive)
	                {
	                    u.AddScriptCue(i);
	                    objectExist = true;
	                }
	            }
			}

            if (!objectExist)
            {
                script_cues.Add(i);
            }
        }
    }
    
    void StartWaveCombat()
    {
        // The start story appears only with a start script id, story enabled and no forced end.
        if (!string.IsNullOrEmpty(wave.startScriptId) && !DebugProfile.disableStory && !forceEnded)
        {
            StoryPopup.Deploy(wave.startScript);
        }

        SetSpeed();
        ResetSpeedStep();
    }

    public void SetSpeed()
    {
        // Each unit calibrates against the fastest unit on either team, so speeds are relative to
        // that unit.
        float speed = Mathf.Max(playerTeam.HighestSpeed, enemyTeam.HighestSpeed);

        foreach (Unit o in Team.AllUnits)
        {
            o.CalibrateSpeed(speed);
        }

        timePerSpeed = 1.0f;
    }

    /// <summary>
    /// Each step adds timePerSpeed times delta to every living unit. If several units reach their
    /// turn in the same step, the last one in AllUnits order becomes currentUnit.
    /// </summary>
    void Run()
    {
        if (isSpeedStepping)
        {
            float deltaTime = KJTime.DeltaTime;
            float stepSpeed = timePerSpeed * deltaTime;
            float stepFocus = 68/2 * deltaTime;

            if (!playerUnit.isAlive)
            {
                SetSkipToExit();
            }

            foreach (Unit o in Team.AllUnits)
            {
                if (!o.isAlive) continue;

                if (o.StepSpeed(stepSpeed))
                {
                    isUnitTurn = true;
                    isSpeedStepping = false;
                    currentUnit = o;
                }
            }

            // ResetSpeedStep clears currentUnit, and stepping stops once a turn is found, so
            // StartTurn runs once per turn.
            if (currentUnit != null)
            {
                currentUnit.StartTurn();

                if (currentUnit == playerUnit && playerUnit.CanMove)
                {
                    KJCanary.PlaySoundEffect("TurnStart");

                    AnimateSkipButton(1);

                    // The evolve banner needs evolution enabled and a full evolve meter; otherwise
                    // a plain turn banner is shown.
                    if (Profile.Singleton.CanUseEvo && currentUnit.EvolvePoints.Percent >= 1)
                    {
                        combatScene.Broadcast(currentUnit.name + "'s turn. Ready to evolve!", BroadcastBar.BroadcastType.Evo);
                        KJCanary.PlaySoundEffect("turnStartEvolve");
                    
                    }
                    else
                    {
                        combatScene.Broadcast(currentUnit.name + "'s turn.", BroadcastBar.BroadcastType.Normal);
                    
                    }

                    CheckAndRunTutorial();
                }
            }
        }

        // The AI is called on each Run call while isUnitTurn is true; Execute and AddEndStep clear
        // it.
        if (isUnitTurn && currentUnit != playerUnit)
        {
            currentUnit.ai.Execute();
        }
    }

    /// <summary>
    /// After ForceEndGame sets forceEnded, stepping is not restarted.
    /// </summary>
    public void ResetSpeedStep()
    {
        currentUnit = null;

        if (!forceEnded)
        {
            isUnitTurn = false;
            isSpeedStepping = true;
            SetSpeed();
        }
    }
    
    public void ResetCamera()
    {
        KJCamera.EndFollow();
        KJCamera.MoveCameraTo(Vector2.zero, 0);
    }

    /// <summary>
    /// A non-null target replaces currentTarget; with null, the already selected target is used,
    /// and the broadcast reads its name.
    /// </summary>
    public void Execute(Ability ability, Unit target = null)
    {
        if (target != null)
            currentTarget = target;

        if (ability.isSuper)
            combatScene.ShowBlacker();

        currentUnit.Execute(ability);

        // Example: a cooldownMax of 2 sets cooldown to 3; abilities with no cooldown are left
        // alone.
        if(ability.cooldownMax > 0)
            ability.cooldown = ability.cooldownMax + 1;
        
        combatScene.DeselectTarget();

        isUnitTurn = false;
        combatScene.Broadcast(currentUnit.name + " uses " + ability.name + " on " + currentTarget.name + ".", BroadcastBar.BroadcastType.Normal);

        // AoE hits each active unit on the target's team except those flagged ignoreAoEDamage.
        if (ability.willAoE)
        {
			foreach(Unit u in currentTarget.team.ActiveUnits)
            {
                if (!u.ignoreAoEDamage)
                {
                    ProcAbilityOn(ability, u);
                }
            }
        }
        else
        {
            ProcAbilityOn(ability, currentTarget);
        }

        AddEndStep();
    }

    /// <summary>
    /// For melee abilities, queues a move-in, then one strike per whole strikeCount.Final (the cast
    /// truncates, so 2.7 gives 2), then a move-out. Other abilities queue only the strikes. Each
    /// command has Attack priority and locks the sequence. The camera moves to half the target's
    /// position.
    /// </summary>
    private void ProcAbilityOn(Ability ability, Unit target)
    {
        currentUnit.CalibrateForTarget(target);

        AbilityCommand c;
        
        Vector3 unitPosition = target.vUnit.Position * 0.5f;
        KJCamera.MoveCameraTo(unitPosition, 15f);

        if (ability.animationType == Ability.AnimationType.Melee)
        {
            c = new AbilityCommand(ability, target, currentUnit.vUnit.AnimateMoveIn);
            c.delay = 0;
            c.priority = SequenceUtili.Priority.Attack;
			c.lockSequence = true;
			c.name = "animatemelee";
            sequencer.Add(c);
        }

		for(int i = (int)ability.strikeCount.Final; i > 0;i--)
        {
            c = new AbilityCommand(ability, target, AnimateAbility);
            c.delay = 0.15f;
            c.priority = SequenceUtili.Priority.Attack;
			c.lockSequence = true;
			c.name = "strikex";
            sequencer.Add(c);
        }

        if (ability.animationType == Ability.AnimationType.Melee)
        {
            c = new AbilityCommand(ability, target, currentUnit.vUnit.AnimateMoveOut);
            c.delay = 0;
            c.priority = SequenceUtili.Priority.Attack;
			c.lockSequence = true;
			c.name = "backtoorigin";
            sequencer.Add(c);
        }
    }
    
    /// <summary>
    /// Strike callback; it uses whichever unit is currentUnit when the command runs.
    /// </summary>
    public void AnimateAbility(Ability ability, Unit target, KJSequenceCommand seqCom)
    {
        currentUnit.Cast(ability, target, seqCom);
    }
    
    /// <summary>
    /// Skipping queues the end-of-turn steps without PostExecute.
    /// </summary>
    public void SkipTurn()
    {
        AnimateSkipButton(0);
        combatScene.DeselectTarget();
        AddEndStep(false);
    }

    public void AnimateSkipButton(float scale)
    {
        if (combatScene.skipButton.activeInHierarchy == true && combatScene.skipBtnMode == CombatScene.SkipButtonMode.Skip)
        {
            KJTween.ScaleTo(combatScene.skipButton, scale, 0.5f);
        }
    }
    
	public void SetSkipToExit()
    {
        combatScene.SetSkipToExit();
        KJTween.ScaleTo(combatScene.skipButton, 1, 0.5f);
    }

    /// <summary>
    /// Resets the acting unit's focus, then queues, in this order: PostExecute (optional), the
    /// unit's EndTurn, a camera reset, and this controller's EndTurn after 0.25 seconds, all at
    /// Turn priority.
    /// </summary>
    void AddEndStep(bool addPostExecute = true)
    {
        currentUnit.SetFocus(0);
        isUnitTurn = false;

        if (addPostExecute)
        {
            KJSequenceCommand postExecuteCommand = new KJSequenceCommand(currentUnit.PostExecute);
            postExecuteCommand.delay = 0;
            postExecuteCommand.priority = SequenceUtili.Priority.Turn;
			postExecuteCommand.name = "postexe";
            sequencer.Add(postExecuteCommand);
        }

		KJSequenceCommand unitEndTurnCommand = new KJSequenceCommand(currentUnit.EndTurn);
        unitEndTurnCommand.delay = 0;
        unitEndTurnCommand.priority = SequenceUtili.Priority.Turn;
		unitEndTurnCommand.name = "turnend";
        sequencer.Add(unitEndTurnCommand);

		KJSequenceCommand c = new KJSequenceCommand(ResetCamera);
        c.delay = 0;
        c.priority = SequenceUtili.Priority.Turn;
		c.name = "resetcamera";
        sequencer.Add(c);

        //The final effect
        KJSequenceCommand endTurnCommand = new KJSequenceCommand(EndTurn);
		endTurnCommand.name = "turnhasend";
        endTurnCommand.delay = 0.25f;
        endTurnCommand.priority = SequenceUtili.Priority.Turn;
        sequencer.Add(endTurnCommand);
    }

    // CombatController > Command > ^ EndStep
    public void EndTurn(KJSequenceCommand seqCom)
    {
		AnimateSkipButton(0);
        combatScene.HideBlacker();
        
        playerTeam.CleanUnits();
        enemyTeam.CleanUnits();

        wave.currentTurnCount++;

        if (enemyTeam.ActiveUnits.Count == 0)
        {
            OnWaveEnd();
        }
        else if (playerTeam.ActiveUnits.Count == 0)
        {
            if (Profile.Singleton.globalManager.reviveAvailable && AdmobManager.Singleton.IsVideoReady())
            { 
                DeployRevivePopup();
            }
            else
            {
                Defeat();
            }
        }
        else
        {
            CheckStoryTriggers();
            sequencer.Add(ResetSpeedStep, 0.15f, SequenceUtili.Priority.Turn);
        }
    }

    /// <summary>
    /// Rebuilds the whole player team from its blueprints, makes the first unit playerUnit again
    /// and resets enemy focus. Speed stepping resumes 0.75 seconds later. After the first use it
    /// returns at once.
    /// </summary>
    public void Revive()
    {
        if (!Profile.Singleton.globalManager.reviveAvailable)
        {
            return;
        }

        Profile.Singleton.globalManager.reviveAvailable = false;
        
        UnitData[] teamBlueprints = Profile.Singleton.CombatUnitDataArray;

        for (int i = 0; i < teamBlueprints.Length; i++)
        {
            Unit o = playerTeam.CreateUnit(teamBlueprints[i], -1);

            if (i == 0)
            {
                playerUnit = o;
            }
        }
 
        playerTeam.AssignUnitAnchors(true);
        
        ResetAllUnitFocus();

        KJTime.Add(ResetAndResumeSpeedStep, 0.75f); 
    }

    void ResetAllUnitFocus()
    {
        foreach (Unit o in enemyTeam.unitList)
        {
            o.SetFocus(0);
        }
    }

    void ResetAndResumeSpeedStep()
    {
        SetSpeed();
        ResetSpeedStep();
    }

    void ClosePopupAndDefeat()
    {
        KJPopUp.Close();

        Defeat();
    }

    void ClosePopupAndWatchAds()
    {
        KJPopUp.Close();

        // Revive runs on a finished video; the second delegate leads to DeleyDefeat.
        AdmobManager.Singleton.SetVdoDelegate(Revive, DeleyDefeat);

        WatchAds();
    }

    void DeployRevivePopup()
    {
        StandardPopup.Deploy("Revive", "Your team has been wiped out! You may revive once per battle by watching an Ad. Would you like to revive?", "YES", ClosePopupAndWatchAds, "NO", ClosePopupAndDefeat, StandardPopup.ButtonColor.Green, StandardPopup.ButtonColor.Red);
    }

    /// <summary>
    /// After 1.2 seconds, defeats only if the revive is still unused, so a Revive that runs in the
    /// meantime prevents the defeat.
    /// </summary>
    private void DeleyDefeat()
    {
        KJTime.Add(DefeatOrRevive, 1.2f);
    }

    void DefeatOrRevive()
    {
        if (Profile.Singleton.globalManager.reviveAvailable)
        {
            Defeat();
        }
    }

    void WatchAds()
    {
        Show();
    }

    void Show()
    {
        AdmobManager.Singleton.ShowRewardedVideoAd();
    }

    void DeployError()
    {
        StandardPopup.Deploy("ERROR", "ERROR", "OK", KJPopUp.Close, string.Empty);
    }

    public void Defeat()
    {
        Profile.Global.wonFight = false;
        EndGame();
    }

    // CombatController > Command > ^ EndStep
    void CheckStoryTriggers()
    {
        // After a removal, i-- keeps the loop from skipping the cue that shifts into the freed
        // slot. The post-decrement passes the original index first. A buff cue fires if any unit,
        // alive or not, holds a buff whose UDID equals skill_id.
        if (currentUnit != null)
        {
            for (int i = 0; i < script_cues.Count; i++)
            {
                ScriptCue storyTrigger = script_cues[i];

                if (storyTrigger.type == ScriptCue.Type.OnAbilityUse)
                {
                    if (currentUnit.ability != null && currentUnit.ability.UDID == storyTrigger.skill_id)
                    {
                        AddStoryExecution(i--);
                    }
                }
                else if (storyTrigger.type == ScriptCue.Type.OnBuffDetected)
                {
                    bool buffFound = false;

                    foreach (Unit u in Team.AllUnits)
                    {
                        foreach (Buff b in u.buffGrid.buffList)
                        {
                            if (b.UDID == storyTrigger.skill_id)
                            {
                                buffFound = true;
                            }
                        }
                    }

                    if (buffFound)
                    {
                        AddStoryExecution(i--);
                    }
                }
            }
        }

        foreach(Unit u in Team.AllUnits)
        {
            if(u.isAlive && u.CanTriggerLifeCue)
            {
                sequencer.Add(u.ExecuteLifeCue, 0.15f, SequenceUtili.Priority.StoryCue);
            }

            if(u.isAlive && u.CanTriggerTurnCue)
            {
                sequencer.Add(u.ExecuteTurnCue, 0.15f, SequenceUtili.Priority.StoryCue);
            }
        }

        ScriptCue waveTrigger = wave.WaveTurnCue;

        // The wave cue fires only on the turn whose count equals its limit exactly.
        if (waveTrigger != null && wave.currentTurnCount == waveTrigger.limit)
        {
            sequencer.Add(wave.ExecuteWaveCue, 0.15f, SequenceUtili.Priority.StoryCue);
        }
    }

    void AddStoryExecution(int index)
    {
        ScriptCue t = script_cues[index];
        script_cues.RemoveAt(index);
        sequencer.Add(t.Execute, 0.15f, SequenceUtili.Priority.StoryCue);
    }

    /// <summary>
    /// The end script is queued before NextWave, which runs after a one-second delay.
    /// </summary>
    void OnWaveEnd()
    {
        if (!string.IsNullOrEmpty(wave.endScriptId))
        {
            sequencer.Add(wave.DeployEndScript, 0.35f);
        }

        sequencer.Add(NextWave, 1);
    }
    
    public void ExitScene()
    {
        isUnitTurn = false;
        isSpeedStepping = false;
        
        sequencer.Clear();

        KJ2dParticleSystem.Singleton.Terminate();
    }
    
    public void ForceEndGame()
    {
        // forceEnded blocks later speed-step restarts and the start-of-wave story, and the fight
        // counts as won.
        forceEnded = true;
        
        isUnitTurn = false;
        isSpeedStepping = false;
        
        sequencer.Clear();

        Profile.Global.wonFight = true;

        KJTime.Add(EndGame, 0.5f);
    }

    public void EndGame()
    {
        sequencer.Clear();
        KJ2dParticleSystem.Singleton.Terminate();

        // AdsRewarded is shown only when the revive is unused, the fight is won, progress is past
        // the first fight (zoneMaxId > 0 or fightMaxId > 1) and a video is ready. Every other
        // case, losses included, goes to Victory.
        if (Profile.Singleton.globalManager.reviveAvailable && Profile.Global.wonFight && (Profile.Singleton.zoneMaxId  > 0 || Profile.Singleton.fightMaxId > 1))
        {
            if (AdmobManager.Singleton.IsVideoReady())
            {
                KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("AdsRewarded");
            }
            else
            {
                KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Victory");
            }
        }
        else
        {
            KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Victory");
        }
    }


    /// <summary>
    /// True only while the player unit holds an active turn, which Execute and AddEndStep end.
    /// </summary>
    public bool IsPlayerTurn { get { return currentUnit == playerUnit && isUnitTurn; } }

    private static KJ.VoidDelegate fk;

    public bool deserveReward = true;
}
