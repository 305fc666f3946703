/*
 * Positions and scales an object by projecting its virtual x, y, z through KJCamera. The result is
 * shifted by xOffset and yOffset and, when isSizeScaling is set, scaled by the same factor and
 * optionally mirrored on X. Update runs Project while autoProject is set.
 * ProjectedVectorWithOffset applies the same math to an offset point and returns the result
 * without moving anything.
 */
using UnityEngine;

[ExecuteInEditMode]
public class KJCameraSubject : KJObject {
	
	[SerializeField]
	private float xOffset;
	[SerializeField]
	private float yOffset;
	
	public bool isFlipped;
	public bool isSizeScaling = true;
	
	protected bool autoProject = true;
	
	private void Start () {
		
		AutoProjection = false;
	}
	
	
	
	
	
	private void SetPosition (Vector2 position) {
		
		x = position.x;
		y = position.y;
	}
	
	
	
	public Vector2 V2Position { get { return new Vector2 (x, y); } set { SetPosition (value); } }
	public Vector3 V3Position { get { return new Vector3 (x, y, z); } set { SetPosition (value); z = value.z; } }
	
	/// <summary>
	/// Empty override; Project alone sets this object's local position.
	/// </summary>
	protected override void SetLocalPosition () {
		
	}
	
	protected void Update () {
		
		if (autoProject) { Project (); }
	}
	
	protected override void SetScale () {
		
	}
	
	protected override float GetScale () {
		return _Scale;
	}
	
	public override void Project () {
		
		// Nearer subjects (smaller z than the camera) appear larger: with FocalLength 100, z 50
		// and camera z 0, tFactor is 100 / 150 ≈ 0.67, so a subject 30 units right of the camera
		// lands 20 units right.
		float tFactor = KJCamera.Singleton.FocalLength / (KJCamera.Singleton.FocalLength + (z - KJCamera.Singleton.finalPosition.z));
		float XpLocal = xOffset + (x - KJCamera.Singleton.finalPosition.x) * tFactor;
		float YpLocal = yOffset + (y - KJCamera.Singleton.finalPosition.y) * tFactor;
		
		transform.localPosition = new Vector3 (XpLocal, YpLocal, transform.localPosition.z);
          
		// Flipping mirrors X only, by negating the x scale.
		if (isSizeScaling) { if (isFlipped) transform.localScale = new Vector2 (-1f, 1f) * tFactor * Scale;
							     else transform.localScale = Vector2.one * tFactor * Scale; }
	}
	
	
	
	public Vector3 ProjectedVectorWithOffset (Vector3 offset) {
		
		Vector3 totalVector = new Vector3 ();
		totalVector.x = offset.x + x;
		totalVector.y = offset.y + y;
		totalVector.z = offset.z + z;
		
		// At z 0, reuses the camera's cached tFactor instead of computing it again.
		float tFactor = totalVector.z == 0f ? KJCamera.Singleton.tFactor : KJCamera.Singleton.FocalLength / (KJCamera.Singleton.FocalLength + (totalVector.z - KJCamera.Singleton.finalPosition.z));
		float XpLocal = xOffset + (totalVector.x - KJCamera.Singleton.finalPosition.x) * tFactor;
		float YpLocal = yOffset + (totalVector.y - KJCamera.Singleton.finalPosition.y) * tFactor;
          
		// Keeps this object's own local z in the returned vector.
		return new Vector3 (XpLocal, YpLocal, transform.localPosition.z);
	}
}
