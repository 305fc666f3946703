/*
 * Moves its object up and down on a sine wave around its starting local y.
 */
using UnityEngine;

public class KJAutoBouncer : MonoBehaviour {
	
	[SerializeField]
	private float valueIncreaser = 1f;
	[SerializeField]
	private float motionRange = 20f;
	
	private float currentWaveValue = 0f;
	private float originalPosition;
	
	void Awake () {
	
		originalPosition = transform.localPosition.y;
	}
	
	void Update () {
	
		currentWaveValue += valueIncreaser * Time.deltaTime;
		// The offset swings between -motionRange and +motionRange, which is ±20 by default.
		float newPosition = originalPosition + Mathf.Sin (currentWaveValue) * motionRange;
		KJMath.SetY (transform, newPosition);
	}
}
