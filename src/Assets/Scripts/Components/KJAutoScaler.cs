/*
 * Pulses its object's uniform scale on a sine wave around 1.
 */
using UnityEngine;

public class KJAutoScaler : MonoBehaviour {
	
	[SerializeField]
	private float valueIncreaser = 1f;
	[SerializeField]
	private float motionRange = 0.3f;
	
	private float currentWaveValue = 0f;
	
	void Awake () {
		

	}
	
	// Update is called once per frame
	void Update () {
	
		currentWaveValue += valueIncreaser * Time.deltaTime;
		// With motionRange 0.3 the scale swings between 0.7 and 1.3.
		float newScale = 1 + Mathf.Sin (currentWaveValue) * motionRange;
		transform.localScale = Vector3.one * newScale;
	}
}
