/*
 * Places a UI element over a camera subject by scaling the subject's projected position from world
 * units into canvas reference units; it also runs in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class KJCameraProjector : MonoBehaviour {
	
	[SerializeField]
	private CanvasScaler canvasScaler;
	[SerializeField]
	private Camera camera;
	
	public Vector3 offset;
	public KJCameraSubject subject;
	
	private float cameraRatio = 1f;
	
	void Awake () {
	
		Scan ();
	}
	
	private void Scan () {
		
		if (camera == null) {
			
			camera = FindObjectOfType <Camera>();
		}
		
		if (canvasScaler == null) {
			
			canvasScaler = FindObjectOfType <CanvasScaler>();
		}
		
		// Canvas units per world unit; for example, a reference height of 1080 with an
		// orthographic size of 5.4 gives 1080 / 10.8 = 100.
		cameraRatio = canvasScaler.referenceResolution.y / (camera.orthographicSize * 2f);
	}
	
	void Update () {
		
		if (subject == null) { return; }
		transform.localPosition = cameraRatio * subject.ProjectedVectorWithOffset (offset);
	}
}
