using UnityEngine;

public class KJRangedProperty
{
	float min, max;

	/// <summary>
	/// When both bounds are equal, the value is returned without drawing a random number.
	/// </summary>
	public float Value { get { return min == max ? min : Random.Range(min, max); } }

	public void SetValueMinMax(float min, float max = float.NaN)
	{
		this.min = min;
		// Leaving max out, as NaN, fixes the value at min.
		this.max = float.IsNaN(max) ? min : max;
	}

	public void SetValueBase(float baseValue, float range)
	{
		// For example, base 10 with range 2 gives values from 8 to 12.
		SetValueMinMax(baseValue - range, baseValue + range);
	}

	public void CopyDataFrom(KJRangedProperty model)
	{
		min = model.min;
		max = model.max;
	}
}
