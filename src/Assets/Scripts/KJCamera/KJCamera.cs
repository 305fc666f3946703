/*
 * Runs a 2.5D virtual camera as a lazily found or created singleton. Run, registered with KJTime,
 * updates in order shake, follow, eased movement and jitter. It then adds the base position, shake
 * offset and jitter offset, plus the punch offset on z, to get finalPosition. From that it caches
 * tFactor, the perspective scale at z = 0 that subjects use to project themselves. The static
 * methods pass through to private instance methods on Singleton.
 */
using UnityEngine;

public class KJCamera : MonoBehaviour {

	private static KJCamera _Singleton;
	public static KJCamera Singleton {
		
		get {
			
			if (_Singleton == null) {
				
				// Reuses a scene object named "KJCamera", or creates one with this component, so
				// every caller shares one instance.
				GameObject holder = GameObject.Find ("KJCamera");
				if (holder == null) {
					
					holder = new GameObject ();
					holder.name = "KJCamera";
					holder.AddComponent <KJCamera>();
				}
				
				_Singleton = holder.GetComponent <KJCamera>();
			}
			
			return _Singleton;
		}
	}
	
	/// <summary>
	/// Distance used in the perspective divide for tFactor and for subject projection.
	/// </summary>
	public float FocalLength = 100;
	
	[HideInInspector]
	public Vector3 cameraPosition;
	[HideInInspector]
	public Vector3 shakePosition;
	[HideInInspector]
	public Vector3 targetPosition;
	[HideInInspector]
	public Vector3 finalPosition;
	[HideInInspector]
	public Vector3 currentJitterPos;
	[HideInInspector]
	public Vector3 targetJitterPos;
	
	private KJTweenManager tweenManager;
	
	/// <summary>
	/// Fraction of the remaining distance to targetPosition covered on each Run while no tween is
	/// active.
	/// </summary>
	public float cameraSpeed = 0.1f;
	
	private bool isTweeningMovement;
	
	private float _tFactor;
	public float tFactor { get { return _tFactor; } }
	
	private float sinAdder;
	private float sinAdder2;
	
	private void Awake () {
		
		cameraPosition = Vector3.zero;
		shakePosition = Vector3.zero;
		targetPosition = Vector3.zero;
		finalPosition = Vector3.zero;
		currentJitterPos = Vector3.zero;
		targetJitterPos = Vector3.zero;
		
		tweenManager = new KJTweenManager ();
		
		Deploy ();
	}
	
	private void Deploy () {
		
		KJTime.Add (Run, 0f);
	}
	
	private void Run () {
	
		if (isShaking) { RunShake (); }
		if (isFollowing) { RunFollow (); }
		RunMovement ();
		RunJitter ();
		
		// For example, with FocalLength 100 and a final z of 20, tFactor is 100 / 80 = 1.25.
		finalPosition = cameraPosition + shakePosition + currentJitterPos;
		finalPosition.z += currentPunchZ;
		
		_tFactor = FocalLength / (FocalLength - finalPosition.z);
	}
	
	
	
	//############
	//##PUNCH##
	//############
	private float currentPunchZ = 0f;
	private float startPunchZ;
	private float differencePunchZ;
	private KJTweenManager punchTweenManager = new KJTweenManager ();
	
	public static void Punch (float targetZ = 20f, float punchTime = 0.3f) {
		
		Singleton._Punch (targetZ, punchTime);
	}
	
	private void _Punch (float targetZ = 20f, float punchTime = 0.3f) {
		
		// Starts from the current punch offset, so a new punch continues smoothly from where the
		// last one left off.
		startPunchZ = currentPunchZ;
		differencePunchZ = targetZ - startPunchZ;
		punchTweenManager.Run (KJTween.ValueTo (RunPunch, punchTime, null, KJ.EaseType.InOut, KJTime.TimeSpaceType.Game, false));
	}
	
	private void RunPunch (float progress) {
	
		// Going from 0 to a target of 20, a progress of 0.5 gives an offset of 10.
		currentPunchZ = startPunchZ + progress * differencePunchZ;
	}
	
	
	
	//############
	//##FOLLOW ##
	//############
	private KJObject followTarget;
	private bool isFollowing = false;
	
	public static void StartFollow (KJObject _followTarget) {
		
		Singleton._StartFollow (_followTarget);
	}
	
	private void _StartFollow (KJObject _followTarget) {
		
		isFollowing = true;
		followTarget = _followTarget;
	}
	
	public static void EndFollow () {
		
		Singleton._EndFollow ();
	}
	
	public void _EndFollow () {
		
		isFollowing = false;
	}
	
	/// <summary>
	/// Copies only x and y, so the target z stays at whatever was last set.
	/// </summary>
	private void RunFollow () {
		
		targetPosition.x = followTarget.x;
		targetPosition.y = followTarget.y;
	}
	
	
	
	
	//############
	//##JITTER ##
	//############
	private float jitterDirection;
	private float targetJitterDirection;
	private float jitterSpeed;
	private float targetJitterSpeed;
	
	public static void StartJitter (float jitterSpeed = 0.5f, float jitterTime = 0.5f) {
	
		Singleton._StartJitter (jitterSpeed, jitterTime);
	}
	
	private void _StartJitter (float jitterSpeed = 0.5f, float jitterTime = 0.5f) {
	
		// Has KJTime call SetJitterTarget every jitterTime seconds, picking a new random heading
		// each time.
		KJTime.Add (SetJitterTarget, jitterTime);
		targetJitterSpeed = jitterSpeed;
	}
	
	public static void StopJitter () {
		
		Singleton._StopJitter ();
	}
	
	private void _StopJitter () {
		
		targetJitterSpeed = 0f;
	}
	
	private void SetJitterTarget () {
		
		targetJitterDirection = Random.Range (0f, Mathf.PI * 2f);
	}
	
	private void RunJitter () {
		
		KJMath.ConvergeToTarget (ref jitterSpeed, targetJitterSpeed, 0.3f, 0.01f);
		KJMath.ConvergeToTarget (ref jitterDirection, targetJitterDirection, 0.1f, 0.05f);
		
		// Steps the jitter offset along the current heading by the current speed.
		currentJitterPos.x += Mathf.Sin (jitterDirection) * jitterSpeed;
		currentJitterPos.y += Mathf.Cos (jitterDirection) * jitterSpeed;
		
		// Pulls the offset 3% back toward the origin on each run, so it stays bounded and settles
		// once the speed falls.
		currentJitterPos = Vector3.Lerp (currentJitterPos, Vector3.zero, 0.03f);
		
		// Jitter ends only when the speed has converged to exactly 0 and the offset is within 1
		// unit; the timer is removed and the offset snaps to zero.
		if (jitterSpeed == 0f && currentJitterPos.sqrMagnitude < 1f) { KJTime.Remove (SetJitterTarget); currentJitterPos = Vector3.zero; }
	}
	
	
	
	//###############
	//##MOVEMENT ##
	//###############
	private void RunMovement () {
		
		if (!isTweeningMovement) {

			// With cameraSpeed 0.1, moving from 0 toward 100 gives 10, then 19, then about 27.
			cameraPosition = Vector3.Lerp (cameraPosition, targetPosition, cameraSpeed);
		}
	}
	
	#region Utility
	
	public static void SetCameraTo (Vector3 targetPosition) {
		
		Singleton._SetCameraTo (targetPosition);
	}
	
	private void _SetCameraTo (Vector3 targetPosition) {
		
		// Snaps the camera: final, current and target positions all become the given point, with
		// no easing.
		finalPosition = new Vector3 (targetPosition.x, targetPosition.y, targetPosition.z);
		cameraPosition = this.targetPosition = finalPosition;
		isTweeningMovement = false;
	}
	
	public static void SetCameraSpeed (float speed = 0.1f) {
		
		Singleton._SetCameraSpeed (speed);
	}
	
	private void _SetCameraSpeed (float speed) {
		
		cameraSpeed = speed;
	}
	
	#endregion
	
	public static void MoveCameraTo (Vector2 position) {
		
		Singleton._MoveCameraTo (position, Singleton.targetPosition.z, KJ.EaseType.Out, 0.35f);
	}
	
	public static void MoveCameraTo (Vector2 position, float z) {
		
		Singleton._MoveCameraTo (position, z, KJ.EaseType.Out, 0.35f);
	}
	
	public static void MoveCameraTo (Vector2 position, float z, KJ.EaseType easeType, float easeTime = 0.35f) {
		
		Singleton._MoveCameraTo (position, z, easeType, easeTime);
	}
	
	private void _MoveCameraTo (Vector2 position, float z, KJ.EaseType easeType = KJ.EaseType.Out, float easeTime = 0.35f) {
		
		// A z of -1 means "keep the current target z".
		if (z == -1f) { z = Singleton.targetPosition.z; }
		
		targetPosition = new Vector3 (position.x, position.y, z);
		
		// EaseType.Out uses the per-run Lerp in RunMovement instead of a tween; any other ease
		// type tweens from the current position.
		if (easeType == KJ.EaseType.Out) {
			
			isTweeningMovement = false;
			tweenManager.Stop ();
			
		} else {
			
			isTweeningMovement = true;
			tweenAnchorPos = cameraPosition;
			tweenManager.Stop ();
			tweenManager.Run (KJTween.ValueTo (OnTweenProgress, easeTime, TweenDone, easeType, KJTime.TimeSpaceType.Game, false));
		}
	}
	
	private Vector3 tweenAnchorPos;
	private void OnTweenProgress (float progress) {
		
		cameraPosition = Vector3.Lerp (tweenAnchorPos, targetPosition, progress);
	}
	
	private void TweenDone () {
		
		isTweeningMovement = false;
	}
	
	
	
	
	//#############
	//##  SHAKE ##
	//#############
	private bool isShaking;
	private float shakeMagnitude;
	private float shakeSin;
	private float shakeDecay = 0.9f;
	private float shakeSpeed = 0.85f;
	private float shakeRotationFactor = 0.1f;
	
	/// <summary>
	/// Chooses the single axis the shake offset is applied on.
	/// </summary>
	private ShakeAxis shakeAxis;
	public enum ShakeAxis {
		
		X,
		Y,
		Z
	}
	
	private void RunShake () {
	
		shakeSin += shakeSpeed;
		// shakeSin advances by speed on each run, so speed sets how fast the shake oscillates.
		float shakeMag = Mathf.Sin (shakeSin) * shakeMagnitude;
		shakePosition = Vector3.zero;
		switch (shakeAxis) {
			
		case ShakeAxis.X:
			shakePosition.x = shakeMag;
			break;
			
		case ShakeAxis.Y:
			shakePosition.y = shakeMag;
			break;
			
		case ShakeAxis.Z:
			shakePosition.z = shakeMag;
			break;
		}
		
		// With magnitude 30 and decay 0.85, the magnitude falls below 0.1 on the 36th run, and the
		// shake then stops and its offset clears.
		shakeMagnitude *= shakeDecay;
		if (shakeMagnitude < 0.1f) { isShaking = false; shakePosition = Vector3.zero; }
	}
	
	public static void Shake (float magnitude = 30f, ShakeAxis axis = ShakeAxis.Y, float speed = 0.95f, float decay = 0.85f) {
	
		Singleton._Shake (magnitude, axis, speed, decay);
	}
	
	private void _Shake (float magnitude, ShakeAxis axis, float speed, float decay) {
		
		isShaking = true;
		// Starts the phase at -1 rather than 0.
		shakeSin = -1f;
		
		shakeMagnitude = magnitude;
		shakeSpeed = speed;
		shakeDecay = decay;
		shakeAxis = axis;
	}
}
