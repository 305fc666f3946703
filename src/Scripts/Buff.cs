/*
 * A live buff on a unit, made from a BuffData template. The constructor copies every public
 * BuffData field by reflection and adds each _pLvl growth to its base field. It then sets the
 * caster, level, element, charges and duration, and computes the reaction values. Description
 * fills the template text with the final numbers.
 */
using System.Reflection;
using Sonny;

public class Buff : BuffData
{
	public Unit caster, target;
	public int currentCharges, duration;
	// applied by its owner during its own turn: that turn's end does not count
	public bool fresh;
	public float finalVar1, finalVar3;
	float defaultPower;

	public Buff(BuffData data, Unit caster, Element element, int level)
	{
		FieldInfo[] fields = typeof(BuffData).GetFields();
		foreach (FieldInfo f in fields)
			f.SetValue(this, f.GetValue(data));
		foreach (FieldInfo f in fields)
		{
			// Example: powerMod 0.1 and powerMod_pLvl 0.05 at level 3 gives 0.1 + 0.05 * 2 = 0.2.
			// The float casts need both fields of each pair to be floats.
			FieldInfo b = f.Name.EndsWith("_pLvl") ? typeof(BuffData).GetField(f.Name.Replace("_pLvl", "")) : null;
			if (b != null)
				b.SetValue(this, (float)b.GetValue(this) + (float)f.GetValue(this) * (level - 1));
		}
		this.caster = caster;
		this.level = level;
		// The passed element wins unless the template overrides it or None is passed.
		if (!overrideElement && element != Element.None)
			this.element = element;
		// Starts at the template limits, where 0 means no limit.
		currentCharges = maxCharges;
		duration = maxDuration;
		CalibrateReaction();
	}

	public void SetDefaultPower(float power)
	{
		defaultPower = power;
	}

	public void CalibrateReaction()
	{
		if (reaction == null)
			return;
		// Power comes from defaultPower when it is non-zero, else from the caster's power for the
		// element, else 0 when there is no caster or the element is None. After SetDefaultPower,
		// call this again for the new power to apply.
		float power = defaultPower != 0 ? defaultPower : caster == null || element == Element.None ? 0 : caster.PowerForElement(element);
		// Example: Var1 0.5 with a B_ModifyHP that scales by power 40 gives finalVar1 20.
		finalVar1 = reaction.Var1(level) * reaction.Scale(power);
		finalVar3 = reaction.Var3(level) * reaction.Scale(power);
	}

	public string Description
	{
		get
		{
			string s = description;
			ReplaceToken(ref s, "@FinalVar1", finalVar1);
			ReplaceToken(ref s, "@FinalVar3", finalVar3);
			// @Healing shows the same value as @FinalVar1.
			ReplaceToken(ref s, "@Healing", finalVar1);
			ReplaceToken(ref s, "@Pct1", finalVar1, true);
			ReplaceToken(ref s, "@Pct3", finalVar3, true);
			ReplaceToken(ref s, "@ProcChance", procChance, true);
			ReplaceToken(ref s, "@PowerMod", powerMod, true);
			ReplaceToken(ref s, "@DefenseMod", defenseMod, true);
			ReplaceToken(ref s, "@HealTakenMod", healTakenMod, true);
			ReplaceToken(ref s, "@CritDamageMod", critDamageMod, true);
			return ReplaceTokens(s);
		}
	}
}
