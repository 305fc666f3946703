/*
 * Spins its object around the Z axis at a steady rate.
 */
using UnityEngine;

public class KJAutoRotator : MonoBehaviour {
	
	[SerializeField]
	private float speed = 3.5f;
	
	private float rotation = 0f;
	
	void Update () {
	
		rotation += speed * Time.deltaTime;
		transform.localEulerAngles = VectorRad2Eul * rotation;
	}
	
	/// <summary>
	/// Converts radians to degrees with the sign flipped, so a positive speed gives decreasing Z
	/// angles.
	/// </summary>
	const float Rad2Eul = -57.29578f;
	private static Vector3 VectorRad2Eul = new Vector3 (0, 0, Rad2Eul);
}
