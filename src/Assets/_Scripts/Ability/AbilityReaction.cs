/*
 * Per-level effect of an ability mechanic. Each var is base + perLevel * (level - 1): SetVars sets
 * the bases and current values, and SetVarsPerLevel sets the growth. Calibrate(mechanic) must come
 * before Proc, which reads the mechanic's ability, caster and target. Proc recomputes the vars at
 * the ability's level and then applies the effect for its type.
 */
using UnityEngine;

public class AbilityReaction
{
	public enum Type { None, AoE, ApplyBuffToSelf, ApplyBuffToTarget, DispelSelf, DispelTarget, IgnoreDefense, ModifyCritChance, ModifyCritDamage, ModifyFocus, ModifyHP, ModifyHPxTrigger, ModifyPower, ModifyPreviousCooldown, ModifySelfCooldown, ModifyStats, ModifyTargetStats, Multistrike }
	// Execute is the default and runs on each hit (AbilityMechanic.ExecuteOnHit)
	public enum Phase { Execute, PreExecute, PostExecute, OnCritical, OnKill, OnMiss, OnHit = Execute }

	public Type type;
	public Phase phase;
	public float var1, var2, var3;
	/// <summary>
	/// b* are the bases and p* the per-level growth of var1 to var3.
	/// </summary>
	float b1, b2, b3, p1, p2, p3;
	string buffUDID;
	AbilityMechanic mechanic;

	/// <summary>
	/// Null without a buff id; otherwise the id must exist in BuffPool, or the dictionary indexer
	/// throws.
	/// </summary>
	public BuffData buffData { get { return string.IsNullOrEmpty(buffUDID) ? null : KJSingleton<BuffPool>.Singleton.buffDataDict[buffUDID]; } }

	public static AbilityReaction GetNew(Type type)
	{
		AbilityReaction reaction = new AbilityReaction();
		reaction.type = type;
		return reaction;
	}

	public static AbilityReaction CopyFrom(AbilityReaction model)
	{
		// MemberwiseClone is shallow, so the copy shares the mechanic reference until it is given
		// its own through Calibrate.
		return model == null ? null : (AbilityReaction)model.MemberwiseClone();
	}

	public void Calibrate(AbilityMechanic mechanic)
	{
		this.mechanic = mechanic;
	}

	public void Calibrate(int level)
	{
		var1 = Var1(level);
		// Example: b2 10, p2 2 at level 4 gives 10 + 2 * 3 = 16.
		var2 = b2 + p2 * (level - 1);
		var3 = b3 + p3 * (level - 1);
	}

	public float Var1(int level)
	{
		return b1 + p1 * (level - 1);
	}

	public void SetVars(float v1, float v2, float v3)
	{
		// Bases are written too, so a later Calibrate starts from these values.
		var1 = b1 = v1;
		var2 = b2 = v2;
		var3 = b3 = v3;
	}

	public void SetVarsPerLevel(float v1, float v2, float v3)
	{
		p1 = v1;
		p2 = v2;
		p3 = v3;
	}

	public void SetStringVar(string s)
	{
		buffUDID = s;
	}

	// PreExecute effects run again on every strike and AI simulation, so they raise a value to a level instead of adding
	public void Proc(float triggerValue)
	{
		Ability a = mechanic.ability;
		Unit c = mechanic.caster, t = mechanic.target;
		// Recomputing here makes every proc use the ability's current level.
		Calibrate(a.Level);
		switch (type)
		{
		case Type.AoE: a.willAoE = true; break;
		case Type.IgnoreDefense: a.willIgnoreDefense = true; break;
		// Example: ExeFlat 2 and var1 3 gives 3, and a second proc keeps it at 3.
		case Type.Multistrike: a.strikeCount.ExeFlat = Mathf.Max(a.strikeCount.ExeFlat, var1); break;
		// Example: var1 0.2 raises TurnMod to at least 1.2.
		case Type.ModifyPower: a.power.TurnMod = Mathf.Max(a.power.TurnMod, 1 + var1); break;
		case Type.ModifyCritChance: a.critChanceMod.ExeFlat = Mathf.Max(a.critChanceMod.ExeFlat, var1); break;
		case Type.ModifyCritDamage: a.critDamageMod.ExeFlat = Mathf.Max(a.critDamageMod.ExeFlat, var1); break;
		case Type.ApplyBuffToSelf: c.ApplyBuff(new Buff(buffData, c, a.element, a.Level)); break;
		case Type.ApplyBuffToTarget: t.ApplyBuff(new Buff(buffData, c, a.element, a.Level)); break;
		// var1 picks the polarity by value (-1, 0 or 1 in BuffData.Polarity), and var2 is passed
		// on as an int.
		case Type.DispelSelf: c.buffGrid.Dispel((BuffData.Polarity)(int)var1, (int)var2); break;
		case Type.DispelTarget: t.buffGrid.Dispel((BuffData.Polarity)(int)var1, (int)var2); break;
		case Type.ModifyFocus:
			if (var1 != 0) c.ModifyFocus(var1);
			if (var2 != 0) t.ModifyFocus(var2);
			break;
		// Example: var1 -0.5 with a final power of -40 or 40 gives ModifyHP(-20).
		case Type.ModifyHP: c.ModifyHP(var1 * Mathf.Abs(a.power.Final), a.element); break;
		// Negative trigger values count as 0.
		case Type.ModifyHPxTrigger: c.ModifyHP(var1 * Mathf.Max(0, triggerValue), a.element); break;
		case Type.ModifyPreviousCooldown:
			// The int cast drops the fraction toward zero, so 1.7 adds 1.
			if (var1 != 0 && c.abilityGrid.PreviousAbilityOut != null) c.abilityGrid.PreviousAbilityOut.cooldown += (int)var1;
			if (var2 != 0 && t.abilityGrid.PreviousAbilityOut != null) t.abilityGrid.PreviousAbilityOut.cooldown += (int)var2;
			break;
		case Type.ModifySelfCooldown:
			a.cooldown += (int)var1;
			// Every other ability in the caster's grid changes by var2.
			foreach (Ability other in c.abilityGrid.abilityList)
				if (other != a) other.cooldown += (int)var2;
			break;
		case Type.ModifyStats: ModifyStats(c, a.element); break;
		case Type.ModifyTargetStats: ModifyStats(t, a.element); break;
		}
	}

	/// <summary>
	/// A zero var skips that stat's call.
	/// </summary>
	void ModifyStats(Unit u, Sonny.Element element)
	{
		if (var1 != 0) u.ModifyPower(var1, element);
		if (var2 != 0) u.ModifyDefense(var2, element);
		if (var3 != 0) u.ModifySpeed(var3, element);
	}
}
