/*
 * Positions a floating combat bar over a VUnit and drives its HP, FC and EP KJBar children through
 * SetHP, SetFC and SetEP. vUnit must be assigned before Show, which reads vUnit.unit to set the
 * height offset. Update then places the bar at the unit's projected position plus that offset each
 * frame, and Show and Hide scale it in or out over 0.25 seconds.
 */
using UnityEngine;

/*
	How to use:
		-	show it with Show, hide it with Hide.
		-	set health with SetHP
*/
public class VCombatBar : KJObject{

	[SerializeField]
	private KJBar		hpBar,		fcBar,		epBar;
	[SerializeField]
	private Transform	container;
	
	[HideInInspector]
	public	VUnit vUnit;


	private Vector3 offset = new Vector3(0,hpBarYOffset,0);
	private const float hpBarYOffset = 135;
	private KJTweenManager tweenManager;

	void Awake(){
		tweenManager = new KJTweenManager();
		base.Awake();
	}

	public void SetHP(float value, bool instant = false){
		hpBar . SetValue(value, instant);
	}
	
	public void SetEP(float value, bool instant = false){
		epBar . SetValue(value, instant);
	}
	
	public void SetFC(float value, bool instant = false){
		fcBar . SetValue(value, instant);
	}
	
	void Update(){
		if(vUnit != null) {
			transform . localPosition = vUnit . ProjectedVectorWithOffset(offset);
		}
	}
	
	public void SetBarRed(){
		hpBar . barColor = KJBar.BColor.Red;
		hpBar . CalibrateColor();
	}
	public void ShowEvoBar(){
		epBar.gameObject.SetActive(true);
	}
	public void HideEvoBar(){
		epBar.gameObject.SetActive(false);
	}
	public void Show(){
		// Raises the bar by 1.5 times the unit's GetOffsetY: a value of 20 gives 135 + 30 = 165.
		offset = new Vector3(0, hpBarYOffset + (vUnit . unit.GetOffsetY() * 1.5f), 0);
		tweenManager . Run(KJTween.ScaleTo(this , 1 , .25f));
	}
	
	public void Hide(bool instant = false){
		if (!instant) tweenManager . Run(KJTween.ScaleTo(this , 0 , .25f));
		else Scale = 0;
	}
}
