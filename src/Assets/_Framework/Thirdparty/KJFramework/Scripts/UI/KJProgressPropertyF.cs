using UnityEngine;

public class KJProgressPropertyF
{
	float value;
	bool clamp;

	public float MaxValue { get; private set; }

	public KJProgressPropertyF(float maxValue, float value, bool clamp)
	{
		MaxValue = maxValue;
		this.clamp = clamp;
		// A negative starting value means the property starts full.
		Value = value < 0 ? maxValue : value;
	}

	public float Value
	{
		get { return value; }
		// With clamp set, values are kept within 0 to MaxValue, including the value set in the
		// constructor.
		set { this.value = clamp ? Mathf.Clamp(value, 0, MaxValue) : value; }
	}

	/// <summary>
	/// A zero maximum gives 0 instead of dividing by zero.
	/// </summary>
	public float Percent { get { return MaxValue == 0 ? 0 : value / MaxValue; } }
}
