using UnityEngine;

public static class KJMath
{
	public static void Cap<T>(ref T value, T min, T max) where T : System.IComparable<T>
	{
		if (value.CompareTo(min) < 0)
			value = min;
		else if (value.CompareTo(max) > 0)
			value = max;
	}

	public static void SetX(Component component, float x) { component.SetX(x); }

	public static void SetY(Component component, float y) { component.SetY(y); }

	// Moves value a factor of the way to target, snapping onto it when closer than snap.
	public static void ConvergeToTarget(ref float value, float target, float factor, float snap)
	{
		value += (target - value) * factor;
		if (Mathf.Abs(target - value) < snap)
			value = target;
	}

	// Radians clockwise from up (x = sin, y = cos), as Projectile steers.
	public static float DirectionFromPosition(Vector2 from, Vector2 to) { return Mathf.Atan2(to.x - from.x, to.y - from.y); }

	// How far value falls short of reference, as a fraction of reference.
	public static float DifferenceFactor(float value, float reference) { return reference == 0 ? 0 : Mathf.Abs(reference - value) / Mathf.Abs(reference); }
}
