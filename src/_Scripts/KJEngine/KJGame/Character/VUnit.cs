/*
 * Draws one combat Unit: its sprite and shadow, an HP/focus/evo bar, popup numbers and texts, and
 * tweened attack, move and death animations. Animations take a KJSequenceCommand from the combat
 * sequencer and call Unlock when they finish, which lets the sequence continue. SetSequenceVars
 * stores the ability, target and command in fields that the chained animation callbacks read
 * later. Initialilze must run before Deploy so that the combat bar exists. Queued buff texts are
 * kept in seqComList and unlocked oldest first.
 */
using UnityEngine;
using System.Collections.Generic;
using Sonny;
using SimpleBase;

public class VUnit : KJCameraSubject {
	
	[SerializeField]
	private GameObject combatBarPrefab;
	[SerializeField]
	private GameObject unitHolder;
	[SerializeField]
	private tk2dSprite sprite;
	[SerializeField]
	private tk2dSprite shadow;
	[SerializeField]
	public VUnitEffect unitEffect;
	
	
	/// <summary>
	/// Stays null until Initialilze; Deploy checks for that, but most other members use it
	/// directly.
	/// </summary>
	public VCombatBar combatBar = null;
	public Unit unit;
	public KJButtonCore button;
	
	private Color shadowColor = new Color(0, 0, 0, 1);
	
	private Color hit_color = new Color(0.4f, 0.15f, 0.05f, 1);
	private Color heal_color = new Color(0.1f, 0.4f, 0.0f, 1);
	
	private Vector2 anchorPosition;
	
	public int dir = 1;
	
	private KJTweenManager colorTM;
	private KJTweenManager shakeTM;
	private KJTweenManager moveTM;
	
	private KJSequenceCommand seqCom;
	/// <summary>
	/// Status-text commands still waiting to be unlocked; OnTextDisplayComplete pops them from the
	/// front.
	/// </summary>
	private List<KJSequenceCommand> seqComList = new List<KJSequenceCommand>(); 
	
	private string icon;
	
	private bool hasBeenInit = false;
	
	public bool isReadyToBeTerminated = false;
	
	public float yUnitOffset = 0;
	public float xUnitOffset = 0;
	
	/// <summary>
	/// Runs only once per object, guarded by hasBeenInit. It creates separate tween managers for
	/// color, shake and movement, then instantiates the bar under the combat UI parent.
	/// </summary>
	public void Initialilze(){
		if (hasBeenInit)
			return;
		
		hasBeenInit = true;
		colorTM = new KJTweenManager();
		shakeTM = new KJTweenManager();
		moveTM = new KJTweenManager();
		
		combatBar = Object.Instantiate(combatBarPrefab).GetComponent<VCombatBar>();
		combatBar.transform.parent = CombatController.Singleton.combatScene.uiParent;
		combatBar.transform.localScale = Vector3.one;
		combatBar.vUnit = this;
		combatBar.SetFC(0, true);
	}
	
	/// <summary>
	/// Readies the view for a new unit. It clears effects and pending texts, sets the color to
	/// opaque black and shows a red bar for any team other than the player's. The evo bar is shown
	/// only when the unit can use evo.
	/// </summary>
	public void Deploy(Unit unit){
		unitEffect.Reset();
		seqComList.Clear();
		this.unit = unit;
		Color = new Color(0, 0, 0, 1);
		isReadyToBeTerminated = false;
		
		if (combatBar != null){
			if (unit.team != CombatController.Singleton.playerTeam){
				combatBar.SetBarRed();
			}
			combatBar.SetHP(unit.HP.Percent, true);
			combatBar.SetFC(unit.focus, true);
			
			if (unit.canUseEvo){
				combatBar.ShowEvoBar();
				combatBar.SetEP(0, true);
			}else{
				combatBar.HideEvoBar();
			}
		}
		
		SetGraphic(unit.icon);
	}
	/// <summary>
	/// The unit's offsets move the sprite child, not this object, so x and y remain the unit's
	/// ground position.
	/// </summary>
	private void SetGraphic(string icon){
		this.icon = icon;
		KJRender.SetSprite(this.sprite, icon, "Unit");
		yUnitOffset = unit.GetOffsetY();
		xUnitOffset = unit.xGraphicOffset;
		
		KJMath.SetY(sprite.transform, yUnitOffset);
		KJMath.SetX(sprite.transform, xUnitOffset);
		
		
		KJRender.SetSprite(shadow, "Shadow", "Unit");
	}
	
	/// <summary>
	/// Acts only during the player's turn: it aims the player unit at this unit, then opens the
	/// ability grid for that pair.
	/// </summary>
	public void OnTap(){
		if (CombatController.Singleton.IsPlayerTurn){
			KJCanary.PlaySoundEffect("NormalClick", false);
			CombatController.Singleton.playerUnit.CalibrateForTarget(this.unit);
			CombatController.Singleton.combatScene.ShowAbilityGrid(CombatController.Singleton.playerUnit, this.unit);
		}
	}
	
	public void OnHold(){
	}
	
	public void ShowBar(){
		if (CombatController.Singleton.combatScene.IsUnitLocked == false){
			combatBar.Show();
		}
	}
	
	public void HideBar(bool instant = false){
		combatBar.Hide( instant );
	}
	
	/// <summary>
	/// A negative power means healing and shows a heal-colored popup: -12.4 shows 12. Zero returns
	/// before the popup and before the bar update.
	/// </summary>
	public void ModifyHP(float power, Element element, bool critical = false){
		if (power == 0){
			return;
		}
		
		bool isHeal = false;
		if (power < 0){
			isHeal = true;
			power = -power;
		}
		
		NumberPopper nb = KJPool.GetNew<NumberPopper>();
		
		if (isHeal){
			nb.SetHealColor();
		}else{
			nb.SetColor(element);
		}
		
		nb.animateTime = 1.0f;
		nb.transform.parent = CombatController.Singleton.combatScene.overlayParent;
		nb.Deploy( Mathf.RoundToInt(power), RandomDeployPosition, critical);
		
		combatBar.SetHP(unit.HP.Percent);
	}
	
	public void TakeDamage(float power, Element element){
		KJCamera.Shake(30, KJCamera.ShakeAxis.Y, 0.95f, 0.85f);
		combatBar.SetHP(unit.HP.Percent);
		ShowText(Mathf.RoundToInt(power).ToString(), element);
	}
	
	public void Miss(Element element){
		ShowText("Miss", element);
	}
	
	private Vector2 RandomDeployPosition{
		get{
				// A random point up to 30 units away, halved vertically, so the popups spread over
				// an ellipse 30 wide and 15 high around the unit.
				Vector2 offset = Random.insideUnitCircle * 30;
				offset.y *= 0.5f;
				return new Vector2(x, y) + offset;	
		}
	}
	
	private Vector2 BottomDeployPosition{
		get{
			Vector2 pos = new Vector2(x, y);
			// Puts bottom texts 80 units below the unit.
			pos.y -= 80;
			return pos;
		}
	}
	
	public void ShowText(string text, Element element){
		
		NumberPopper nb = KJPool.GetNew<NumberPopper>();
		nb.SetColor(element);
		nb.transform.parent = CombatController.Singleton.combatScene.overlayParent;
		nb.Deploy(text, RandomDeployPosition, false);
		
	}
	
	/// <summary>
	/// The ShowBuffText closure copies its parameter here just before the text is shown, because
	/// the parameter hides this field.
	/// </summary>
	private bool shouldMoveCamera = true;
	/// <summary>
	/// Dead units get no text. The command locks the sequencer until its text finishes, and it is
	/// also stored in seqComList so OnTextDisplayComplete can unlock it.
	/// </summary>
	public void ShowBuffText(string text, string details, Element element, bool shouldMoveCamera = true) {
		if (!unit.isAlive)
			return;
		
		StatusTextCommand statusTextCom = new StatusTextCommand(text, details, element, (t, d, e) => { this.shouldMoveCamera = shouldMoveCamera; DisplayTextActual(t, d, e); }); 
		statusTextCom.delay = 0.05f;
		statusTextCom.lockSequence = true;
		statusTextCom.name = "showbufftext";
		CombatController.Singleton.sequencer.Add(statusTextCom);
		seqComList.Add(statusTextCom);
	}
	
	
	private void DisplayTextActual(string text, string details, Element element) {
		// If the unit died after the text was queued, the command is still unlocked, so the
		// sequence does not wait on it.
		if (!unit.isAlive)	{
			OnTextDisplayComplete();
			return;
		}
		DisplayTextOrMoveCamera(text, details, element);
	}
	
	private void DisplayTextOrMoveCamera(string text, string details, Element element) {
		NumberPopper nb = KJPool.GetNew<NumberPopper>();
		// The camera moves only when it is more than 300 units from the lock point. The text then
		// lasts 1.7 s instead of 0.7 s, which covers the 1.2 s camera move.
		if (shouldMoveCamera == true && Vector2.Distance(KJCamera.Singleton.cameraPosition, CameraLockPosition) > 300) {
			KJCamera.MoveCameraTo(CameraLockPosition, -1, KJ.EaseType.InOut, 1.2f);
			nb.animateTime = 1.7f;
		} else {
			nb.animateTime = 0.7f;
		}
		
		nb.SetColor(element);
		nb.transform.parent = CombatController.Singleton.combatScene.overlayParent;
		nb.DeployBottomText(text, details, BottomDeployPosition, OnTextDisplayComplete);
	}
	private void OnTextDisplayComplete() {
		// Unlocks and removes the oldest queued status command.
		seqComList[0].Unlock();
		seqComList.RemoveAt(0);
	}
	
	public void ShowResist(Element element){
		ShowBuffText("Resist!", string.Empty, element);
	}
	
	
	
	public void SetAnchor(Vector2 anchor, int direction){
		anchorPosition = anchor;
		dir = direction;
		
		// Only -1 sets isFlipped; a later direction of 1 leaves the flag as it was.
		if (dir == -1){
			isFlipped = true;
		}
	}
	
	public void SetPosition(float x, float y) {
		this.x = x;
		this.y = y;
		Project();
		HideBar(true);
	}
	
	public override void Project() {
		base.Project();
		// Lower y draws in front: y = 200 gives order floor(80) = 80, and y = 1000 gives 0.
		sprite.SortingOrder = Mathf.FloorToInt((1000 - y) * 0.1f);
	}
	
	
	public void MoveToAnchor() {
		// Already at the anchor: no tween and no delayed ShowBar.
		if (x != anchorPosition.x || y != anchorPosition.y) {
			float duration = 1.0f;
			moveTM.Run( KJTween.MoveTo(this, anchorPosition, duration ) );
			KJTime.Add(OnMoveToAnchor, duration);
		}
	}
	private void OnMoveToAnchor() {
		ShowBar();
	}
	
	private Ability animateAbility;
	private Unit animateTarget;
	public void ExecuteAnimation(Ability ability, Unit target, KJSequenceCommand seqCom) {
		SetSequenceVars(ability, target, seqCom);
		
		// A self-targeted ability always plays the small shock swing, whatever its animation type.
		if (target == unit) {
			AnimateShock();
			return;
		}
		
		switch (ability.animationType) {
		case AbilityData.AnimationType.Melee:
			AnimateMelee();
			break;
		case AbilityData.AnimationType.Projectile:
			AnimateProjectile(ability.projectileSound);
			break;
		case AbilityData.AnimationType.Shock:
			AnimateShock();
			break;
		}
	}
	
	float swingSize = 0;
	private void AnimateShock() {
		swingSize = 60;
		Ani_BackSwing();
	}
	
	private void AnimateProjectile(AbilityData.ProjectileSoundType sound) {
		KJCanary.PlaySoundEffect(sound.ToString(), false);
		Projectile p = KJPool.GetNew<Projectile>();
		// The projectile receives seqCom and is responsible for unlocking it.
		p.Deploy(this, animateTarget.vUnit, animateAbility, seqCom);
	}
	
	private void AnimateMelee() {
		swingSize = 140;
		Ani_BackSwing();
	}
	
	
	private void SetSequenceVars(Ability ability, Unit target, KJSequenceCommand seqCom) {
		this.seqCom = seqCom;
		animateAbility = ability;
		animateTarget = target;
	}
	
	private Vector2 previousTrailLocation;
	public void AnimateMoveIn(Ability ability, Unit target, KJSequenceCommand seqCom) {
		SetSequenceVars(ability, target, seqCom);
		// Moves 70% of the way toward the target in 0.35 s and unlocks seqCom on arrival. A super
		// ability also leaves a trail.
		Vector3 targetPosition = Vector3.Lerp(this.Position, target.vUnit.Position, 0.7f);
		
		moveTM.Run(KJTween.MoveTo(this, targetPosition, 0.35f, seqCom.Unlock, KJ.EaseType.Out));
		
		if (unit.ability.isSuper)
			StartTrail();
		
	}
	
	public void AnimateMoveOut(Ability ability, Unit target, KJSequenceCommand seqCom) {
		SetSequenceVars(ability, target, seqCom);
		// OnMoveDone unlocks seqCom and ends the trail when the ability is super.
		moveTM.Run(KJTween.MoveTo(this, anchorPosition, 0.35f, OnMoveDone, KJ.EaseType.Out));
		
		CombatController.Singleton.ResetCamera();
	}
	
	/// <summary>
	/// A swing has three steps: back by half the swing, a jump forward by the full swing while the
	/// ability executes, then a tween back by half. With melee and dir 1, x goes from x0 to x0-70,
	/// then x0+70, then x0. A dead unit skips straight to unlocking.
	/// </summary>
	private void Ani_BackSwing() {
		if (unit.isAlive){
			moveTM.Run(KJTween.MoveXBy(this, swingSize * 0.5f * -dir, 0.15f, Ani_FrontSwing, KJ.EaseType.Out));
		}else{
			Ani_Done();
		}
												
	}
	
	private void Ani_FrontSwing() {
		animateAbility.Execute(animateTarget);
		x += swingSize * dir;
		moveTM.Run(KJTween.MoveXBy(this, swingSize * 0.5f * -dir, 0.35f, Ani_Done, KJ.EaseType.Out));
	}
	
	private void Ani_Done() {
		seqCom.Unlock();
	}
	
	private void OnMoveDone() {
		if (unit.ability.isSuper)
			EndTrail ();
		seqCom.Unlock();
	}
	
	private void StartTrail() {
		// RunTrail stays registered with KJTime until EndTrail removes it.
		KJTime.Add(RunTrail, 0, 0);
	}
	private void EndTrail() {
		KJTime.Remove(RunTrail);
	}
	private void RunTrail() {
		Vector2 curLocation = new Vector2(x, y);
		// Deploys a trail image only when the unit has moved since the last one. The x offset is
		// mirrored by dir to match the flipped sprite.
		if (previousTrailLocation != curLocation){
			CombatController.Singleton.combatScene.DeployUnitTrail(x + xUnitOffset * dir, y + yUnitOffset, icon, isFlipped, unit.ability.element);
			previousTrailLocation = curLocation;
		}
	}
	
	private KJSequenceCommand deathSeqCom;
	/// <summary>
	/// Turns the unit red, shrinks the bar to zero, fades to transparent red and shakes it over
	/// about 1 s. OnDie then unlocks the death command and marks the view for termination.
	/// </summary>
	public void Die(KJSequenceCommand seqCom) {
		KJCanary.PlaySoundEffect(unit.soundDeath.ToString(), false);
		KJCanary.PlaySoundEffect("Death", false);
		
		CombatController.Singleton.ResetCamera();
		
		Color = new Color(1, 0, 0, 1);
		KJTween.ScaleTo(this.combatBar.gameObject, 0, 0.25f);
		unitEffect.SetEffect(EffectPool.BuffEffectType.None, false);
		
		colorTM.Run(KJTween.ColorTo(this, new Color(1, 0, 0, 0), 1.0f));
		shakeTM.Run(KJTween.Shake( this, 80, 50, 0.9f, KJ.Axis.X));
		KJTime.Add(OnDie, 1);
		deathSeqCom = seqCom;
	}
	
	private void OnDie() {
		if (deathSeqCom != null) {
			deathSeqCom.Unlock();
		}
		
		isReadyToBeTerminated = true;
	}
	
	public void TakeHit() {
		KJCanary.PlaySoundEffect(unit.soundHit.ToString(), false);
		unitEffect.FlashHit(hit_color);
		shakeTM.Run( KJTween.Shake(this, 40, 40, 0.8f, KJ.Axis.X));
	}
	
	public void TakeHeal(){
		unitEffect.FlashHit(heal_color);
	}
	
	protected override void SetColor(){
		// The shadow stays black, with a quarter of the unit's alpha: alpha 0.6 gives 0.15.
		shadowColor.a = _Color.a * 0.25f;
		sprite.color = _Color;
		shadow.color = shadowColor;
	}
	
	
	public Vector2 CameraLockPosition{
		get{
			// Scales the position, for example (400, 200) becomes (200, 130).
			// DisplayTextOrMoveCamera compares the camera with this point and moves the camera to
			// it.
			Vector2 pos = (Vector2)this.Position;
			pos.x *= 0.5f;
			pos.y *= 0.65f;
			return pos;
		}
	}
	
	public override void Terminate()
	{
		this.Deactivate();
	}
	protected override void OnActivate(){
		if (combatBar != null){
			combatBar.gameObject.SetActive(true);
		}
	}
	protected override void OnDeactivate(){
		// Unlike OnActivate, this assumes combatBar exists, so Initialilze must have run.
		combatBar.gameObject.SetActive(false);
	}
	
	
}
