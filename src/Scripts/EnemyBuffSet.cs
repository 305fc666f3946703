/*
 * Registers the buffs used by enemies by overriding Initialize from CoreBuffSet. Each entry starts
 * with a NewBuff call given a display name, a second string, an asset path, an empty string, an
 * element and a polarity. It is then configured through the inherited buff field, and ModifyHP or
 * ModifyStat reactions are built from BuffReaction.GetNew into the shared modHP and modStat
 * fields. Every statement acts on whatever those fields hold at that moment, so each one must stay
 * after its own NewBuff and before the next.
 */
using System;
using UnityEngine;

public class EnemyBuffSet : CoreBuffSet
{
	protected override void Initialize()
	{
		// defPolarity is set before any buff is made, although every NewBuff call below passes its
		// own polarity argument.
		defPolarity = BuffData.Polarity.Negative;
		NewBuff("Berserk", "MINIRAGE", "Extra/X_PowerUp", "", Sonny.Element.Physical, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.polarity = (BuffData.Polarity.Positive);
		buff.description = ("@kPower increased by 300%");
		buff.shortDescription = ("+ Power 300%");
		// Stat mods are fractions of the base value: 3f matches the 300% in the description, and
		// 1.3f in Titan Madness matches 130%.
		buff.powerMod = (3f);
		SetMaxChargesAndMaxDuration(1, 1);
		buff.effectType = (EffectPool.BuffEffectType.RedShock);

		NewBuff("Venom", "MINIPOISON", "Extra/X_Venom", "", Sonny.Element.Nature, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Take @FinalVar1 damage each turn.");
		buff.shortDescription = ("Losing HP");
		buff.effectType = (EffectPool.BuffEffectType.Poison);
		SetMaxChargesAndMaxDuration(5, 5);
		// A new reaction is requested for each buff instead of reusing the object left in modHP by
		// an earlier entry. The explicit cast throws InvalidCastException if GetNew returns
		// something that is not a B_ModifyHP.
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		// Only the first SetVars argument is non-zero, which lines up with the @FinalVar1 token in
		// the description. Damage entries pass positive values here, such as 0.85f.
		modHP.SetVars(0.85f, 0f, 0f);
		buff.reaction = (modHP);
		buff.overrideElement = (true);
		buff.element = (Sonny.Element.Nature);

		NewBuff("Super Dazed", "DAZED", "Extra/X_Dazed", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("This unit is stunned and taking 450% extra damage.");
		buff.shortDescription = ("Vulnerable!");
		// damageTakenMod uses the same fractional scale: 4.5f is the 450% in the description,
		// against 0.3f for plain Dazed.
		buff.damageTakenMod = (4.5f);
		buff.stun = (true);
		buff.effectType = (EffectPool.BuffEffectType.Bleed);
		SetMaxChargesAndMaxDuration(2, 2);

		NewBuff("Dazed", "DAZED2", "Extra/X_Dazed", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("This unit is stunned and taking 30% extra damage.");
		buff.shortDescription = ("Vulnerable!");
		buff.damageTakenMod = (0.3f);
		buff.stun = (true);
		buff.effectType = (EffectPool.BuffEffectType.Bleed);
		SetMaxChargesAndMaxDuration(2, 2);

		// Sets three mods together (speed 0.15f, power 1.3f, damage taken 3.0f), matching 15%,
		// 130% and 300%. Its duration argument is 0 while its charge argument is 3.
		NewBuff("Titan Madness", "Titan_Madness", "Extra/X_Resonance", "", Sonny.Element.Physical, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("@kSpeed increased by 15% and @kPower increased by 130% but also taking 300% extra damage");
		buff.shortDescription = ("+ Spd and Pow");
		buff.powerMod = (1.3f);
		buff.speedMod = (0.15f);
		buff.damageTakenMod = (3.0f);
		buff.effectType = (EffectPool.BuffEffectType.RedShock);
		SetMaxChargesAndMaxDuration(3, 0);

		NewBuff("Regrowth", "Lifebloom", "Nature/SN_Synthesis", "", Sonny.Element.Nature, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnTurnStart);
		buff.description = ("Recover @Healing each turn");
		buff.shortDescription = ("Recovering HP");
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		// The first value is negative, -0.8f, where the damage entries are positive, and the
		// description uses @Healing rather than @FinalVar1. No SetMaxChargesAndMaxDuration call is
		// made for this entry.
		modHP.SetVars(-0.8f, 0f, 0f);
		buff.reaction = (modHP);

		NewBuff("Wood Weave", "WoodEnhance", "Nature/SN_Harmony", "", Sonny.Element.Nature, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnCastHeal);
		buff.description = ("Whenever this unit casts a healing ability, its @kPower is increased by 20%");
		buff.shortDescription = ("+ Power 20%");
		modStat = (B_ModifyStat)BuffReaction.GetNew(BuffReaction.Type.ModifyStat);
		// 0.2f is the 20% power gain in the description. Nuke Calibration, Sharpen Steel and Dark
		// Absorb follow the same pattern with 0.5f, 0.05f and 0.07f.
		modStat.SetVars(0.2f, 0f, 0f);
		buff.reaction = (modStat);

		NewBuff("Super Burn", "Heavy_Burn", "Extra/X_HeavyBurn", "", Sonny.Element.Fire, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Take @FinalVar1 damage each turn.");
		buff.shortDescription = ("Losing HP");
		buff.effectType = (EffectPool.BuffEffectType.Burn);
		SetMaxChargesAndMaxDuration(3, 3);
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		// 2f is the largest first value among this set's ModifyHP damage reactions, against 0.85f
		// for Venom.
		modHP.SetVars(2f, 0f, 0f);
		buff.reaction = (modHP);

		NewBuff("Flame Splitter", "ROARINGFLAME", "Extra/X_RoaringFlame", "", Sonny.Element.Fire, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		// Only the name, condition and description are set for this entry, with no mod or reaction
		// attached here.
		buff.description = ("If this unit's HP is lower than 50%, it's Fury Flame ability will hit all enemy targets.");

		NewBuff("Radiation Burn", "RadianceAura", "Extra/X_RadianceAura", "", Sonny.Element.Fire, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnGetHitMelee);
		buff.description = ("Deal @FinalVar3 damage to enemies that uses a melee ability on this unit.");
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		// Here only the third SetVars slot is non-zero, and the description uses @FinalVar3 to
		// match.
		modHP.SetVars(0f, 0f, 0.35f);
		buff.reaction = (modHP);
		// procChance is written as 1f on this entry and the next two; the other entries in this
		// method leave it unset.
		buff.procChance = (1f);

		NewBuff("Nuke Calibration", "Recharge", "Extra/X_Aim", "", Sonny.Element.Fire, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnAttackHit);
		buff.description = ("Each time this unit attacks, its @kPower is increased by 50%.");
		modStat = (B_ModifyStat)BuffReaction.GetNew(BuffReaction.Type.ModifyStat);
		modStat.SetVars(0.5f, 0f, 0f);
		buff.reaction = modStat;
		buff.procChance = (1f);

		NewBuff("Sharpen Steel", "ShaderPassive", "Extra/X_Swipe", "", Sonny.Element.Fire, BuffData.Polarity.Positive);
		buff.condition = (BuffCondition.Type.OnTurnStart);
		buff.description = ("This unit's @kPower increases by 5% each turn.");
		modStat = (B_ModifyStat)BuffReaction.GetNew(BuffReaction.Type.ModifyStat);
		modStat.SetVars(0.05f, 0f, 0f);
		buff.reaction = modStat;
		buff.procChance = (1f);

		NewBuff("Dark Absorb", "GROWTH", "Extra/X_ShadowShift", "", Sonny.Element.Shadow, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnGetHit);
		buff.description = ("Increases @kPower by 7% each time this unit is hit.");
		modStat = (B_ModifyStat)BuffReaction.GetNew(BuffReaction.Type.ModifyStat);
		modStat.SetVars(0.07f, 0f, 0f);
		buff.reaction = modStat;
	}
}
