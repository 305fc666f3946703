/*
 * Sets one axis of a component's local position. The Vector3 is copied out, changed and written
 * back, because the property returns a struct copy.
 */
using UnityEngine;

public static class KJTransformExtensions
{
	public static void SetX(this Component component, float x)
	{
		Vector3 p = component.transform.localPosition;
		p.x = x;
		component.transform.localPosition = p;
	}

	public static void SetY(this Component component, float y)
	{
		Vector3 p = component.transform.localPosition;
		p.y = y;
		component.transform.localPosition = p;
	}
}
