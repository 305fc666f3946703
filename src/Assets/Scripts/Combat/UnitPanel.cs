/*
 * Side panel that slides in to show one unit's name, level, HP, focus, stats and buffs. It also
 * hosts the element bonus panel opened from the Power and Defense rows. Show runs Initialize once,
 * places the panel at outPosition on the unit's team side and tweens it to inPosition. Hide tweens
 * it back out and deactivates it when done. Positions and the backer's x scale follow
 * team.direction, so one panel serves both sides. ShowElementPanel and ShowInfo act on the unit
 * from the last Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitPanel : MonoBehaviour
{
	[SerializeField]
	UnitPanelBar hpPanel;
	
	[SerializeField]
	UnitPanelBar fcPanel;
	
	[SerializeField]
	UnitPanelStat powerStat;
	
	[SerializeField]
	UnitPanelStat defenseStat;
	
	[SerializeField]
	UnitPanelStat speedStat;
	
	[SerializeField]
	Text headText;
	
	[SerializeField]
	Text subText;
	
	[SerializeField]
	KJSwipeList swipeList;
	
	[SerializeField]
	UnitPanelElement elementPanel;
	
	[SerializeField]
	ElementPlate elementPlatePrefab;
	
	[SerializeField]
	Image backer;
	
	[SerializeField]
	BuffDisplayList buffDisplayList;
	
	[SerializeField]
	GameObject infoBtutton;
	
	/// <summary>
	/// Signed by team.direction at use: for direction -1 the panel starts at x -900 and slides to
	/// -300.
	/// </summary>
	const float inPosition = 300f;
	const float outPosition = 900f;
	const float elementPanelGap = 180f;
	
	Unit unit;
	KJTweenManager tweenManager;
	bool hasBeenInit;
	bool isActive;
	
	
	void Start()
	{
	}
	
	/// <summary>
	/// The hasBeenInit guard keeps repeated Show calls from making a new tween manager or a further
	/// six element plates.
	/// </summary>
	void Initialize()
	{
		if (hasBeenInit)
		{
			return;
		}
		
		tweenManager = new KJTweenManager();
		hasBeenInit = true;
		
		powerStat.SetLabel("Power");
		defenseStat.SetLabel("Defense");
		speedStat.SetLabel("Speed");
		
		elementPanel.Initialize();
	}
	
	public void Show(Unit unit)
	{
		Initialize();
		
		transform.localPosition = new Vector2(unit.team.direction * outPosition, 0);
		
		this.unit = unit;
		headText.text = unit.name.ToUpper();
		subText.text = "Level " + unit.level;
		
		// The HP bar is green for the player's team and red for the other.
		if (CombatController.Singleton.playerTeam == unit.team)
		{
			hpPanel.bar.barColor = KJBar.BColor.Green;
		}

		else
		{
			hpPanel.bar.barColor = KJBar.BColor.Red;
		}
		
		// The info button appears only for the player's units and is then hidden again for "S1".
		infoBtutton.SetActive(CombatController.Singleton.playerTeam == unit.team);
		
		if (unit.UDID == "S1")
		{
			infoBtutton.SetActive(false);
		}
		
		hpPanel.bar.CalibrateColor();
		
		hpPanel.SetValue(unit.HP.Value, unit.HP.Percent);
		// Focus is a 0–1 fraction shown as a whole number, so 0.45 displays 45.
		fcPanel.SetValue((int) (unit.focus * 100f), unit.focus);
		
		powerStat.SetValue(unit.Power.Final);
		defenseStat.SetValue(unit.Defense.Final);
		speedStat.SetValue(unit.Speed.Final);
		
		
		gameObject.SetActive(true);
		backer.rectTransform.localScale = new Vector2(unit.team.direction, 1);
		tweenManager.Run(KJTween.MoveXTo(gameObject, inPosition * unit.team.direction, .35f, OnShowComplete, KJ.EaseType.Out));
		isActive = true;
		
		buffDisplayList.Deploy(unit.buffGrid.BuffAndAuraList);
	}
	
	public void Hide()
	{
		// Does nothing unless Show ran since the last Hide, so a repeated Hide starts no second
		// tween.
		if (!isActive)
		{
			return;
		}
		
		isActive = false;
		tweenManager.Run(KJTween.MoveXTo(gameObject, outPosition * unit.team.direction, .35f, OnHideComplete, KJ.EaseType.Out));
	}

	void OnShowComplete()
	{
	}

	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
	
	public void ShowElementPanel(Sonny.StatType statType, Vector2 position)
	{
		elementPanel.Calibrate(unit, statType);
		// The element panel slides out opposite to the unit's team direction.
		elementPanel.Show(position, -unit.team.direction);
	}
	
	public void HideElementPanel()
	{
		elementPanel.Hide();
	}
	
	public void ShowInfo()
	{
		UnitAbilityPopup.Deploy(unit);
	}
}
