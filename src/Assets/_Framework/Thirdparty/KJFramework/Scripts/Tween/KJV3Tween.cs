/*
 * Linearly interpolates a Vector3 between the two set endpoints into currentVector before the base
 * progress handling runs, so subclasses can apply that vector; modVector keeps the end-minus-start
 * offset.
 */
using UnityEngine;

public class KJV3Tween : KJTween
{
	Vector3 startVector;
	Vector3 endVector;
	protected Vector3 modVector;

	protected Vector3 currentVector;



	public void SetTarget (Vector3 startPosition, Vector3 endPosition)
	{
		startVector = startPosition;
		endVector = endPosition;
		modVector = endPosition - startPosition;
	}

	protected override void OnProgress (float progress)
	{
		currentVector = Vector3.Lerp (startVector, endVector, progress);
		base.OnProgress (progress);
	}
}
