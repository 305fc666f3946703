/*
 * Registers one passive and sixteen active enemy abilities under the prefix "ZPCI" when Initialize
 * runs. Each block opens with NewAbility or NewPassive, and the statements under it, up to the
 * next such call, set that entry's cooldown, target, power, element, AI values and presentation
 * through ability, Condition and Reaction. Where a block has a triggered effect, it sets Condition
 * first, then calls CreateReaction, and only then assigns Reaction.phase and its variables, so the
 * settings go to the reaction it has just created. Physical is the default element, yet every
 * active block here sets its own element.
 */
using UnityEngine;

public class Enemy_Ability_ZPCI : CoreAbilitySet {
	protected override void Initialize()
	{
		// Prefix and default element are assigned ahead of every NewAbility and NewPassive call in
		// this method.
		prefix = "ZPCI";
		defaultElement = Sonny.Element.Physical;

		// Passive entry with two identical identifier strings and an icon path; no ability fields
		// are set for it before the next block begins.
		NewPassive("Vantage Point","VANTAGE","VANTAGE","Physical/PS_Execute");
		
		// Searing Shot is a Fire projectile at power factor 1.5 with cooldown 2, and its reaction
		// runs in the Execute phase.
		NewAbility("Searing Shot","FIRESHOT","Fire/SF_Firestrike");
		SetCDAndTarget(2,AbilityData.Target.Enemy);
		ability.power.Factor = 1.5f;
		// The same proc chance of 100 appears on every block in this file that builds a
		// ModifyFocus reaction (Searing Shot, Frost Nova, Scatter Shot).
		Condition.SetProcChance(100);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		Reaction.phase = AbilityReaction.Phase.Execute;
		// Only the second variable is nonzero; Frost Nova and Scatter Shot pass -1 there with the
		// same reaction type, twice this shot's -0.5.
		Reaction.SetVars(0,-0.5f,0);
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FirearmEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.hitSound = AbilityData.HitSoundType.SniperRifle;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		ability.element = Sonny.Element.Fire;

		NewAbility("Heal","HEAL","Physical/PS_Regeneration");
		SetCDAndTarget(1,AbilityData.Target.SelfAndFriend);
		ability.hitSound = AbilityData.HitSoundType.Regenerate;
		ability.element = Sonny.Element.Nature;
		// Every Self or SelfAndFriend entry in this file with a nonzero factor uses a negative
		// one: Heal -3, First Aid -30, Auto Heal -3, Boosted Growth -3.5.
		ability.power.Factor = -3;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Heal;

		// Assigned before the next NewAbility call, which keeps this text with Heal; @Power is a
		// placeholder in the string.
		Description = "Heal @Power HP.";

		// Ice Drill has power factor 1.3 and ignores defense, plus an Execute-phase
		// ModifyPreviousCooldown reaction with 5 as its second variable; unlike Searing Shot, it
		// sets no Condition before creating the reaction.
		NewAbility("Ice Drill","Ice_Pick","Physical/PS_Drillstrike");
		ability.hitSound = AbilityData.HitSoundType.DrillStrike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Drill;
		SetCDAndTarget(2, AbilityData.Target.Enemy);
		ability.power.Factor = 1.3f;
		ability.ignoreDefense = true;
		ability.element = Sonny.Element.Frost;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetVars(0,5,0);

		// Frost Nova is an AoE super with cooldown 5 and cooldownOnStart 3 that places SLOW on
		// targets; its aiFactorFlat of 5 sits between Strike Order's 1.5 and Prism Beam's 10.
		NewAbility("Frost Nova","Frost_Nova","Physical/PS_Drillstrike");
		SetCDAndTarget(5,AbilityData.Target.Enemy);
		ability.power.Factor = 1f;
		ability.AoE = true;
		ability.hit.Flat = 1;
		ability.element = Sonny.Element.Frost;
		ability.cooldownOnStart = 3;
		ability.isSuper = true;
		ability.targetBuffUDID = "SLOW";
		ability.aiFactorFlat = 5f;
		Condition.SetProcChance(100);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetVars(0,-1,0);
		ability.hitSound = AbilityData.HitSoundType.FrostMist;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FirearmEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;

		// Taser Shot has no cooldown and power factor 0.75; its STUN comes only from a PostExecute
		// reaction behind a proc chance of 25, against the 100 used by the other blocks here that
		// set one.
		NewAbility("Taser Shot","DISARM","Physical/PS_Break");
		ability.power.Factor = 0.75f;
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		Condition.SetProcChance(25);
		CreateReaction(AbilityReaction.Type.ApplyBuffToTarget);
		Reaction.phase = AbilityReaction.Phase.PostExecute;
		Reaction.SetStringVar("STUN");
		SetAnimationType (AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.GenericEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
		ability.hitSound = AbilityData.HitSoundType.Disrupt;
		ability.element = Sonny.Element.Lightning;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;

		// Pyro Nova hits all targets at factor 1 with Affliction on them and cooldown 3; unlike
		// Frost Nova and Eco Nova, it has no reaction and is not marked isSuper.
		NewAbility("Pyro Nova","PYRONOVA","Fire/SF_Firestrike");
		ability.power.Factor = 1f;
		ability.AoE = true;
		ability.targetBuffUDID = "Affliction";
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		ability.hitSound = AbilityData.HitSoundType.FireStrike;
		SetAnimationType (AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
		ability.element = Sonny.Element.Fire;

		// Heat Shift targets only itself with zero power and cooldown 90, far above the 0 to 6
		// range of the repeatable entries here. It shares aiMaxLife 0.5 with First Aid, whose
		// cooldown is 99.
		NewAbility("Heat Shift","PYROFORM","Fire/SF_Firestrike");
		ability.power.Factor = 0;
		ability.aiMaxLife = 0.5f;
		CreateReaction(AbilityReaction.Type.ModifyStats);
		Reaction.phase = AbilityReaction.Phase.PostExecute;
		// This ModifyStats reaction passes 0.7 and -0.7 as its first two variables, against 0.28
		// and 0 on Boosted Growth.
		Reaction.SetVars(0.7f,-0.7f,0);
		SetCDAndTarget(90, AbilityData.Target.Self);
		SetAnimationType (AbilityData.AnimationType.Shock);
		ability.hitSound = AbilityData.HitSoundType.Barrier;
		ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
		ability.element = Sonny.Element.Fire;

		// Strike Order mixes a 0.4 power factor with power_x_remaining_hp 0.2 and places DEATHMARK
		// on the target, with cooldown 6 and the Shadow element.
		NewAbility("Strike Order","DEATHMARK","Shadow/SS_Curse");
		ability.power.Factor = 0.4f;
		ability.power_x_remaining_hp = 0.2f;
		ability.aiFactorFlat = 1.5f;
		ability.targetBuffUDID = "DEATHMARK";
		SetCDAndTarget(6, AbilityData.Target.Enemy);
		SetAnimationType (AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.Arrow;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
		ability.element = Sonny.Element.Shadow;
		ability.hitSound = AbilityData.HitSoundType.Curse;

		// Trapping Shot is a super at factor 1.2 with cooldown 5 that applies STUN directly
		// through targetBuffUDID, while Taser Shot reaches STUN only through its 25 proc reaction.
		NewAbility("Trapping Shot","TRAPSHOT","Physical/PS_Break");
		ability.hitSound = AbilityData.HitSoundType.Break;
		SetCDAndTarget(5, AbilityData.Target.Enemy);
		ability.targetBuffUDID = "STUN";
		ability.power.Factor = 1.2f;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FirearmEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
		ability.element = Sonny.Element.Frost;
		ability.hitSound = AbilityData.HitSoundType.ColdSnap;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		ability.isSuper = true;

		// Prism Beam combines a 0.375 power factor with 0.425 from defenseToPowerMod.Flat, ignores
		// defense, hits all targets and has this file's highest aiFactorFlat, 10. Its
		// cooldownOnStart of 4 equals its cooldown of 4.
		NewAbility("Prism Beam","DIAMONSTRIKE","Fire/SF_Firestrike");
		ability.power.Factor = 0.375f;
		ability.defenseToPowerMod.Flat = 0.425f;
		ability.aiFactorFlat = 10;
		ability.isSuper = true;
		ability.hit.Flat = 1;
		ability.ignoreDefense = true;
		ability.cooldownOnStart = 4;
		ability.AoE = true;
		Condition.SetProcChance(100);
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		SetAnimationType (AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		// After the hit, MELT goes on the caster through ApplyBuffToSelf rather than through
		// targetBuffUDID.
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		Reaction.phase = AbilityReaction.Phase.PostExecute;
		Reaction.SetStringVar("MELT");
		ability.element = Sonny.Element.Lightning;
		ability.hitSound = AbilityData.HitSoundType.SuperCannon;
		ability.combatAnimation = AbilityData.CombatAnimationType.Boom;
		ability.warningSound = "boss_ultimate";

		// Snipe has no cooldown; its Condition is PreviousTurnNoDmg with element None, and the
		// PreExecute ModifyPower reaction passes 1.1, the same value as its own power.Factor.
		NewAbility("Snipe","SNIPE","Fire/SF_Firestrike");
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		ability.power.Factor = 1.1f;
		ability.hit.Flat = 1;
		Condition.PreviousTurnNoDmg(Sonny.Element.None);
		CreateReaction(AbilityReaction.Type.ModifyPower);
		Reaction.phase = AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(1.1f,0,0);
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FirearmEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.hitSound = AbilityData.HitSoundType.SniperRifle;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		ability.element = Sonny.Element.Fire;

		// First Aid targets itself with cooldown 99 and factor -30, ten times Heal's -3, and uses
		// aiMaxLife 0.5.
		NewAbility("First Aid","FIRSTAID","Fire/SF_Firestrike");
		SetCDAndTarget(99, AbilityData.Target.Self);
		ability.power.Factor = -30;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.SpamHeal;
		ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
		ability.element = Sonny.Element.Nature;
		ability.aiMaxLife = 0.5f;
		Condition.SetProcChance(100);
		// The DispelSelf reaction gets 10 as its second variable; no phase is assigned here,
		// unlike every other reaction in this file.
		CreateReaction (AbilityReaction.Type.DispelSelf);
		Reaction.SetVars(0,10,0);

		// Auto Heal targets itself with no cooldown and factor -3; its aiMaxLife of 0.85 is higher
		// than the 0.5 on First Aid and Heat Shift.
		NewAbility("Auto Heal","AUTOHEAL","Fire/SF_Firestrike");
		SetCDAndTarget(0, AbilityData.Target.Self);
		ability.power.Factor = -3;
		ability.aiMaxLife = 0.85f;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.SpamHeal;
		ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
		ability.element = Sonny.Element.Nature;

		// Eco Nova is an AoE super at factor 1.75 whose cooldown and cooldownOnStart are both 4;
		// its PostExecute ModifyHPxTrigger reaction passes -1 as its first variable.
		NewAbility("Eco Nova","ECONOVA","Fire/SF_Firestrike");
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		ability.cooldownOnStart = 4;
		ability.power.Factor = 1.75f;
		ability.aiFactorFlat = 1.8f;
		ability.AoE = true;
		ability.isSuper = true;
		Condition.SetProcChance(100);
		CreateReaction (AbilityReaction.Type.ModifyHPxTrigger);
		Reaction.phase = AbilityReaction.Phase.PostExecute;
		Reaction.SetVars(-1f,0,0);
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.hitSound = AbilityData.HitSoundType.Blast;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
		ability.element = Sonny.Element.Nature;
		ability.warningSound = "boss_ultimate";

		// Boosted Growth is a super that targets itself at factor -3.5, with aiFactorFlat 5.5 and
		// cooldown 3 matching cooldownOnStart 3.
		NewAbility("Boosted Growth","BOOSTGROWTH","Fire/SF_Firestrike");
		SetCDAndTarget(3, AbilityData.Target.Self);
		ability.power.Factor = -3.5f;
		ability.aiFactorFlat = 5.5f;
		ability.cooldownOnStart = 3;
		ability.isSuper = true;
		Condition.SetProcChance(100);
		CreateReaction(AbilityReaction.Type.ModifyStats);
		Reaction.phase = AbilityReaction.Phase.PostExecute;
		Reaction.SetVars(0.28f, 0, 0);
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.Enrage;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		ability.element = Sonny.Element.Nature;
		ability.warningSound = "boss_ultimate";

		// Scatter Shot is a Lightning AoE super at factor 1 with cooldown and cooldownOnStart both
		// 4, and it carries the same -1 Execute-phase ModifyFocus reaction as Frost Nova.
		NewAbility("Scatter Shot","SCATTERSHOT","Fire/SF_Firestrike");
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		ability.power.Factor = 1f;
		ability.hit.Flat = 1;
		ability.AoE = true;
		ability.isSuper = true;
		ability.cooldownOnStart = 4;
		Condition.SetProcChance(100);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetVars(0, -1, 0);
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FirearmEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.hitSound = AbilityData.HitSoundType.SmgBurst;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		ability.element = Sonny.Element.Lightning;
		ability.warningSound = "boss_ultimate";
	}
}
