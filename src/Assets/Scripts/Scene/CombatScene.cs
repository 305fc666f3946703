/*
 * Drives the combat scene's presentation layer. Start resets the combat controller, sets camera
 * motion, deploys the zone environment and picks the music. The remaining methods serve combat
 * code: creating pooled unit views, target selection, broadcasts, trails and the dimming overlay.
 * Selecting a target shows the ability grid and locks all unit buttons; deselecting, or tapping
 * the stage once armed, undoes it. Leaving goes through the menu or the skip button, and both
 * routes end in a lost-fight transition to the Victory scene.
 */
using Sonny;
using UnityEngine;
using UnityEngine.UI;

public class CombatScene : MonoBehaviour
{
    [SerializeField] private VUnit unitPrefab;
    [SerializeField] private Transform unitParent;
    [SerializeField] private VAbilityGrid vAbilityGrid;
    [SerializeField] private UnitPanel unitPanel;
    [SerializeField] private CombatEnvironment combatEnvironment;
    [SerializeField] private GameObject unitTrailHolder;
    [SerializeField] private CombatBlacker combatBlacker;

    [SerializeField] public  GameObject skipButton;
    [SerializeField] public GameObject pauseButton;

    public WavePanel wavePanel;

    public  Transform uiParent;
    public  Transform overlayParent;
    public Transform broadCastParent;

    /// <summary>
    /// Regular fights cycle through these by fightId; bossMusic[0] serves big bosses and the easter
    /// path, bossMusic[1] mini bosses.
    /// </summary>
    private string[] combatMusics = {"HeroicIntervention", "Outnumbered","SecondWind"};
    private string[] bossMusic = { "FinalEncounter", "CloseCombat" };

    public bool IsUnitLocked = false;

    public const float UNIT_Y_POS = 0f;

    public const float UNIT_X_POS = 320f;

    private bool backPanelActive = false;

    public SkipButtonMode skipBtnMode = SkipButtonMode.Skip;

    private BroadcastBar broadcastBar;

	public void Start()
	{
        CombatController.Singleton.Reset();
        KJTime.Add(ChangeCameraPos, 2f);
        vAbilityGrid.Initialize();
        KJCamera.SetCameraSpeed(0.035f);
        KJCamera.StartJitter(0.4f, 0.6f);
        combatEnvironment.Deploy(Profile.Singleton.Zone);
		
        // The skip button appears only once zoneMaxId is above 0.
        skipButton.SetActive(Profile.Singleton.zoneMaxId>0);
        KJCanary.Singleton.StopBGMusic();
        // Music was stopped just above, so training fights without an easter id stay silent.
        if (Profile.Singleton.globalManager.easterUDID != "NULL")
        {
            KJCanary.PlayRenderedMusic(bossMusic[0]);
        }
        else if (!Profile.Singleton.globalManager.isTraining)
        {
            if (Profile.Singleton.Fight.hasBigBoss)
            {
                KJCanary.PlayRenderedMusic(bossMusic[0]);
            }
            else if (Profile.Singleton.Fight.hasMiniBoss)
            {
                KJCanary.PlayRenderedMusic(bossMusic[1]);
            }
            else
            {
                // Example: fightId 4 gives 4 % 3 = 1, "Outnumbered"; the modulo keeps any
                // non-negative fightId in range.
                KJCanary.PlayRenderedMusic(combatMusics[Profile.Singleton.fightId % combatMusics.Length]);
            }
        }

        KJSingleton<AchievementManager>.Singleton.Reset();
        KJSingleton<AchievementManager>.Singleton.EventSoloForUnit();
	}

	public VUnit CreateUnit(Unit unit)
	{
		// The view comes from the pool and is linked back through unit.vUnit, which ShowUnitPanel
		// and SetUnitLock read later.
		VUnit vUnit = KJPool.GetNew<VUnit>();
        unit.vUnit = vUnit;
        vUnit.name = unit.name;
        vUnit.Initialilze(); 
        vUnit.Deploy(unit);
        vUnit.transform.parent = unitParent;
        return vUnit;
	}

    private void ChangeCameraPos()
    {

    }

	public void ShowUnitPanel(Unit unit)
	{
		KJCamera.MoveCameraTo(unit.vUnit.CameraLockPosition,12f);
		unitPanel.Show(unit);
	}

	public void ShowAbilityGrid(Unit caster, Unit target)
	{
		ShowUnitPanel(target);
		KJCamera.MoveCameraTo(target.vUnit.CameraLockPosition,12f);
		vAbilityGrid.Show(caster, target);
        CombatController.Singleton.currentTarget = target;
        // backPanelActive turns true only 0.2 s later on system time; until then
        // OnStageButtonPress ignores stage taps.
        KJTime.Add(KJTime.TimeSpaceType.System, SetBackPanelActive, 0.2f);
        SetUnitLock(true);
	}

	public void DeselectTarget(bool resetCamera = false)
    {
        if(resetCamera)
        {
			KJCamera.MoveCameraTo(Vector2.zero);
        }

		vAbilityGrid.Hide(false);
		unitPanel.Hide();

        backPanelActive = false;
        SetUnitLock(false);
        // Removing the pending timer keeps a selection cancelled within 0.2 s from re-arming the
        // back panel afterwards.
        KJTime.Remove(SetBackPanelActive);
	}

    public void OnStageButtonPress()
    { 
        if(backPanelActive)
        {
            DeselectTarget(true);
        }
    }

    private void SetUnitLock(bool isLocked = true)
    {
        IsUnitLocked = isLocked;
        // Locking disables every unit's button and hides its bar; unlocking shows the bars again.
        foreach (Unit unit in Team.AllUnits)
        {
            unit.vUnit.button.isLocked = isLocked;
            if (isLocked)
            {
                unit.vUnit.HideBar(false);
            }
            else
            {
                unit.vUnit.ShowBar();           
            }
        }
    }

    private void SetBackPanelActive()
    {
        backPanelActive = true;
        KJTime.Remove(SetBackPanelActive);
    }

    public void Broadcast(string text, BroadcastBar.BroadcastType type = BroadcastBar.BroadcastType.Normal)
    {
        // Only the latest bar shown through this method stays visible, because the previous one is
        // hidden before a new pooled one is shown.
        if(broadcastBar != null)
        {
            broadcastBar.Hide();
        }
        broadcastBar = KJPool.GetNew<BroadcastBar>();
        broadcastBar.Show(text, broadCastParent, type);
    }

    private void HideBroadcast()
    {
    }

    public void DeployUnitTrail(float x, float y, string icon, bool isFlipped, Sonny.Element element)
    {
        UnitTrailParticle unitTrailParticle = KJPool.GetNew<UnitTrailParticle>();
        unitTrailParticle.transform.SetParent(unitTrailHolder.transform);
        unitTrailParticle.Deploy(x, y, icon, isFlipped, element);
    }

    public void ShowBlacker()
    {
        combatBlacker.FadeIn();
    }

    public void HideBlacker()
    {
        combatBlacker.FadeOut();
    }

    private void ExitScene()
    {
        // Marks the fight force-ended and clears queued sequencer steps, dismisses the story popup
        // if one exists or else the open popup, then defers the scene change by 0.05 s.
        CombatController.Singleton.forceEnded = true;
        CombatController.Singleton.sequencer.Clear();
        if (StoryPopup.Singleton != null)
        {
            StoryPopup.Singleton.OnSkip();
        }
        else
        {
            KJPopUp.Close();
        }


        KJTime.Add(ExitSceneReal, 0.05f, 1);
    }

    private void ExitSceneReal()
    {
        CombatController.Singleton.ExitScene();
        // Any exit through here records the fight as lost before fading to the Victory scene.
        Profile.Singleton.globalManager.wonFight = false;
        KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Victory");
    }


    public void OnTapManu()
    {
        MenuPopup.Deploy("RESUME", KJPopUp.Close, "EXIT", ExitScene);
    }

	void Update()
	{
        OnEscape();
	}


    public void OnTapSkip()
    {
        // In Exit mode the skip button goes straight to ExitSceneReal, bypassing the cleanup in
        // ExitScene.
        if (skipBtnMode == SkipButtonMode.Exit)
        {
            ExitSceneReal();
            return;
        }

        // In Skip mode the tap is ignored outside the player's turn.
        if (CombatController.Singleton.IsPlayerTurn)
        {
            CombatController.Singleton.SkipTurn();
        }
    }


    public void SetSkipToExit()
    {
        // Relabels the skip button and switches its mode; nothing in this class switches it back.
        skipButton.GetComponentInChildren<Text>().text = "EXIT";
        skipBtnMode = SkipButtonMode.Exit;
    }

	private void OnEscape()
	{
		// Escape is ignored while a popup is showing or a tutorial runs, so the pause menu cannot
		// stack over them.
		if (KJPopUp.Singleton.IsShowing || KJSingleton<TutorialController>.Singleton.TutorialInProgress)
        {
            return;
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            KJInput.OnEscapeToOpen();
            OnTapManu();
            return;
        }
	}

   public enum SkipButtonMode
    {
        Skip,
        Exit
    }
}
