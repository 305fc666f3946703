/// <summary>
/// Base of buff effects. It holds three base values and three per-level growths, and Var(i, level)
/// = base + growth * (level - 1). Example: base 2 and growth 0.5 at level 3 gives 3. GetNew maps
/// Type to its subclass, with ModifyFocus as the fallback. Subclasses supply Proc and may override
/// Scale.
/// </summary>
public abstract class BuffReaction
{
	public enum Type { ModifyHP, ModifyStat, ModifyFocus }

	float[] vars = new float[3], perLevel = new float[3];

	public static BuffReaction GetNew(Type type)
	{
		if (type == Type.ModifyHP)
			return new B_ModifyHP();
		if (type == Type.ModifyStat)
			return new B_ModifyStat();
		return new B_ModifyFocus();
	}

	public void SetVars(float v1, float v2, float v3)
	{
		vars = new float[] { v1, v2, v3 };
	}

	public void SetVarsPerLevel(float v1, float v2, float v3)
	{
		perLevel = new float[] { v1, v2, v3 };
	}

	public float Var(int i, int level)
	{
		return vars[i] + perLevel[i] * (level - 1);
	}

	public float Var1(int level)
	{
		return Var(0, level);
	}

	public float Var3(int level)
	{
		return Var(2, level);
	}

	// What Var1/Var3 are multiplied by in Buff.finalVar1/finalVar3
	public virtual float Scale(float power)
	{
		return 1;
	}

	public abstract void Proc(Buff buff, Unit other, float value);
}
