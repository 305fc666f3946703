/*
 * Registers mostly harmful buffs by overriding CoreBuffSet.Initialize. These cover damage over
 * time, damage on hit or on melee use, reduced healing, lowered power, defense, speed and hit
 * chance, and stuns. The build pattern matches the enemy set: NewBuff opens an entry, the
 * following statements configure buff, and ModifyHP reactions come from BuffReaction.GetNew
 * through the shared modHP field. Every entry passes Neutral polarity to NewBuff, while
 * defPolarity is set to Negative.
 */
using UnityEngine;

public class NegativeBuffSet : CoreBuffSet
{
	/// <summary>
	/// The constructor body is empty; the definitions are built in Initialize.
	/// </summary>
	public NegativeBuffSet()
	{
	}

	protected override void Initialize()
	{
		defPolarity = BuffData.Polarity.Negative;

		NewBuff("Bleed", "BLEED", "Extra/X_Bleed", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnGetHit);
		buff.description = ("Take @FinalVar1 extra damage each time this unit is hit.");
		buff.shortDescription = ("Extra Hit Damage");
		// The charge cap of 99 is the highest in either set, while duration stays at 3.
		SetMaxChargesAndMaxDuration(99, 3);
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		modHP.SetVars(0.475f, 0f, 0f);
		buff.reaction = (modHP);
		// ai_attack_in and, on Deadly Wrap, ai_melee_out hold numbers kept apart from the
		// reaction. Bleed uses 1.5f, Snare -5f and Deadly Wrap -1000f.
		buff.ai_attack_in = (1.5f);
		buff.effectType = (EffectPool.BuffEffectType.Bleed);

		NewBuff("Super Venom", "HEAVYPOISON", "Extra/X_SuperVenom", "", Sonny.Element.Nature, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Take @FinalVar1 damage each turn.");
		buff.shortDescription = ("Losing HP");
		// Five charges with a duration argument of 0, the same pair used by the MINIPOISON2 Venom
		// below.
		SetMaxChargesAndMaxDuration(5, 0);
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		// 3f is the largest first value among this file's turn-end damage reactions; Burn uses
		// 0.7f, and Affliction and Venom use 0.5f.
		modHP.SetVars(3f, 0f, 0f);
		buff.reaction = (modHP);
		buff.effectType = (EffectPool.BuffEffectType.Poison);

		NewBuff("Affliction", "Affliction", "Extra/X_Affliction", "", Sonny.Element.Fire, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Take @FinalVar1 damage each turn.");
		buff.shortDescription = ("Losing HP");
		SetMaxChargesAndMaxDuration(3, 3);
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		modHP.SetVars(0.5f, 0f, 0f);
		buff.reaction = (modHP);

		// Shares the display name Venom with the enemy set's entry but uses the tag MINIPOISON2.
		// It has a smaller first value (0.5f against 0.85f) and a duration argument of 0 instead
		// of 5.
		NewBuff("Venom", "MINIPOISON2", "Extra/X_Venom", "", Sonny.Element.Nature, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Take @FinalVar1 damage each turn.");
		buff.shortDescription = ("Losing HP");
		buff.effectType = (EffectPool.BuffEffectType.Poison);
		SetMaxChargesAndMaxDuration(5, 0);
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		modHP.SetVars(0.5f, 0f, 0f);
		buff.reaction = (modHP);
		buff.overrideElement = (true);
		buff.element = (Sonny.Element.Nature);

		NewBuff("Burn", "FireBurn", "Extra/X_Burn", "", Sonny.Element.Fire, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Take @FinalVar1 damage each turn.");
		buff.shortDescription = ("Losing HP");
		SetMaxChargesAndMaxDuration(3, 3);
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		modHP.SetVars(0.7f, 0f, 0f);
		buff.reaction = (modHP);
		buff.effectType = (EffectPool.BuffEffectType.Burn);

		NewBuff("Deadly Wrap", "DEADLYWRAP", "Nature/SN_Vinewrap", "", Sonny.Element.Nature, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnSwingMelee);
		buff.description = ("This unit takes @FinalVar1 damage when it uses a melee (close-range) ability.");
		buff.shortDescription = ("Melee Deals Damage");
		buff.ai_melee_out = (-1000f);
		SetMaxChargesAndMaxDuration(1, 1);
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		// 4.5f is the first value for the damage this unit takes when its condition, OnSwingMelee,
		// applies.
		modHP.SetVars(4.5f, 0f, 0f);
		buff.reaction = (modHP);
		buff.effectType = (EffectPool.BuffEffectType.Poison);

		NewBuff("Suppress", "CURSED", "Extra/X_Suppress", "", Sonny.Element.Shadow, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Healing on this unit is reduced by 70%.");
		buff.shortDescription = ("- Healing 70%");
		buff.abilityDesc = ("reduces healing by 70% for 3 turns");
		// -0.7f is the 70% healing reduction the description states; the other argument is 0f.
		SetDamageAndHealTaken(-0.7f, 0f);
		SetMaxChargesAndMaxDuration(3, 4);

		NewBuff("Weaken", "ENFEEBLE", "Extra/X_Weaken", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("@kPower reduced by 50%");
		buff.shortDescription = ("- Power 50%");
		SetMaxChargesAndMaxDuration(1, 1);
		buff.powerMod = (-0.5f);

		// Two Expose entries share a name and icon but differ in tag. EXPOSE2 lowers
		// elementDefense by 0.35f with a duration cap of 2, while EXPOSE3 lowers defenseMod by
		// 0.75f with a cap of 3.
		NewBuff("Expose", "EXPOSE2", "Physical/PS_Expose", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnGetHit);
		buff.description = ("@Element @kDefense reduced by 35% for the next hit.");
		buff.shortDescription = ("- Defense 35%");
		buff.elementDefense = (-0.35f);
		SetMaxChargesAndMaxDuration(1, 2);

		NewBuff("Expose", "EXPOSE3", "Physical/PS_Expose", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnGetHit);
		buff.description = ("@kDefense reduced by 75% for the next hit.");
		buff.shortDescription = ("- Defense 75%");
		buff.defenseMod = (-0.75f);
		SetMaxChargesAndMaxDuration(1, 3);

		NewBuff("Breach", "MELT", "Extra/X_Melt", "", Sonny.Element.Fire, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("@kDefense reduced by 50%");
		buff.shortDescription = ("- Defense 50%");
		SetMaxChargesAndMaxDuration(2, 3);
		buff.defenseMod = (-0.5f);

		NewBuff("Ampify", "AMPIFY", "Extra/X_Erode", "", Sonny.Element.Fire, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Damage Taken +50%");
		buff.shortDescription = ("Damage Taken +50%");
		SetMaxChargesAndMaxDuration(1, 1);
		buff.damageTakenMod = (0.5f);

		NewBuff("Slow", "SLOW", "Extra/X_Cripple", "", Sonny.Element.Frost, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("@kSpeed reduced by 35%");
		buff.shortDescription = ("- Speed 35%");
		SetMaxChargesAndMaxDuration(2, 2);
		buff.speedMod = (-0.35f);

		NewBuff("Ice Wall", "ICEWALL", "Frost/SI_IceWall", "", Sonny.Element.Frost, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Target is stunned but gains 300% @kDefense");
		buff.shortDescription = ("+ Def and Stun");
		SetMaxChargesAndMaxDuration(2, 2);
		// Unlike the other entries in this file, this one raises a stat: defenseMod is +3f, the
		// 300% in the description, paired with stun.
		buff.defenseMod = (3f);
		buff.stun = (true);
		buff.effectType = (EffectPool.BuffEffectType.Frost);

		NewBuff("Snare", "ENVELOPE", "Fire/SF_Envelope", "", Sonny.Element.Fire, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnGetHit);
		// The condition is OnGetHit, matching the description's "until hit" for the 0.8f speed
		// loss.
		buff.description = ("@kSpeed reduced by 80% until hit.");
		buff.shortDescription = ("- Speed 80%");
		SetMaxChargesAndMaxDuration(1, 2);
		buff.speedMod = (-0.8f);
		buff.ai_attack_in = (-5f);
		buff.effectType = (EffectPool.BuffEffectType.YellowOrbit);

		NewBuff("Frost Arrow", "FROSTARROW", "Extra/X_FrostArrow", "", Sonny.Element.Frost, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnStart);
		buff.description = ("@kSpeed reduced by 80% for one turn.");
		buff.shortDescription = ("- Speed 80%");
		// ignoreWastedTurn is set only on this entry in either set.
		buff.ignoreWastedTurn = (true);
		SetMaxChargesAndMaxDuration(1, 1);
		buff.speedMod = (-0.8f);
		buff.effectType = (EffectPool.BuffEffectType.Frost);

		NewBuff("Stun", "STUN", "Extra/X_Stun", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Unit is stunned and cannot act.");
		SetMaxChargesAndMaxDuration(1, 1);
		buff.stun = (true);

		// Super Stun differs from Stun only by its tag and by charge and duration caps of 2
		// instead of 1.
		NewBuff("Super Stun", "STUNS", "Extra/X_Stun", "", Sonny.Element.Physical, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("Unit is stunned and cannot act.");
		SetMaxChargesAndMaxDuration(2, 2);
		buff.stun = (true);

		NewBuff("Blind", "Blind", "Extra/X_Swipe", "", Sonny.Element.Nature, BuffData.Polarity.Neutral);
		buff.condition = (BuffCondition.Type.OnTurnEnd);
		buff.description = ("@kHitChance reduced by 50%");
		buff.shortDescription = ("- Hit Chance");
		SetMaxChargesAndMaxDuration(2, 3);
		// hitMod is used only here; -0.5f is the 50% reduction in the description.
		buff.hitMod = (-0.5f);
	}
}
