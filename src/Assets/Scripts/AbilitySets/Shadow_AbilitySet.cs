/*
 * Fills the shadow ability set with the prefix SS and the Shadow default element, using the same
 * block layout as the physical set: twelve actives, each opened by NewAbility and finished by the
 * lines that follow it. Projectile entries (Shadow Bolt, Curse, Chaos Wind) also choose a
 * projectile sound and graphic. The two chance-based entries, Shadow Bolt and Chaos Wind, combine
 * SetProcChance with procChancePerLv 5 and the ProcChance upgrade type.
 */
using UnityEngine;

public class Shadow_AbilitySet : CoreAbilitySet
{
	public Shadow_AbilitySet()
	{
	}

	protected override void Initialize()
	{
		prefix = "SS";
		defaultElement = Sonny.Element.Shadow;

		NewAbility("Shadow Bolt", "SHADOWBOLT", "Shadow/SS_ShadowBolt", string.Empty);
		SetCDAndTarget(		0,	AbilityData.Target.Enemy);
		ability.abilityType = 	AbilityData.AbilityType.Strike;
		ability.power.Factor = 	0.85f;
		// A base chance of 20 plus procChancePerLv 5 drives the @ProcChance text. The buff comes
		// from the reaction's string var rather than from targetBuffUDID.
		ability.procChancePerLv = 5;
		Condition.SetProcChance(20, 0, 0);
		CreateReaction(		AbilityReaction.Type.ApplyBuffToTarget);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetStringVar(	"ENFEEBLE");
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
		ability.hitSound =	AbilityData.HitSoundType.ShadowBolt;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Hit;
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
		Description = "Deal @Damage with a @ProcChance chance to apply @Buff to the target, reducing its @kPower by 50%.";

		NewAbility("Nightmare", "NIGHTMARE", "Shadow/SS_Nightmare", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.10f;
		ability.power.FactorLevel = 1.05f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		// The -0.5 in the second var is the 'deplete by 50' of the description. Guard and Dark
		// Pact restore focus through the first var instead.
		Reaction.SetVars(	0.0f,	-0.5f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Nightmare;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Barrier;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and deplete the target's @kFocus by 50.";

		NewAbility("Temporal Strike", "TEMPORALSTRIKE", "Shadow/SS_TemporalStrike", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.10f;
		ability.power.FactorLevel = 1.05f;
		// The condition compares the previous ability's element with Shadow, which is the 'if' in
		// the ConditionDescription. The cooldown reaction is set to the PostExecute phase.
		Condition.SetCheckPreviousAbilityOut(Sonny.Element.Shadow, false, AbilityCondition.Compare.Equal);
		CreateReaction(		AbilityReaction.Type.ModifySelfCooldown);
		Reaction.phase = 	AbilityReaction.Phase.PostExecute;
		// -999 dwarfs every cooldown set in these ability sets, the longest being 6, and stands
		// for the full reset the description promises.
		Reaction.SetVars(	-999f,	0.0f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.TemporalStrike;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Slash;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage";
		ConditionDescription = "If your previous ability was @Element type, this ability's cooldown is reset.";

		NewAbility("Shadow Waltz", "SHADOWWALTZ", "Shadow/SS_ShadowWaltz", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.55f;
		ability.power.FactorLevel = 1.10f;
		ability.strikeCount.Flat = 	2f;
		// critChanceMod.Flat 0.1 feeds the OnCritical HASTE reaction. The description calls that
		// buff @RBuff because it comes from a reaction.
		ability.critChanceMod.Flat = 0.1f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ApplyBuffToSelf);
		Reaction.phase = 	AbilityReaction.Phase.OnCritical;
		Reaction.SetStringVar(	"HASTE");
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.ShadowSlash;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Slash;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage twice. Critical strikes grant you @RBuff, increasing your @kSpeed.";

		NewAbility("Silent Blade", "SILENTBLADE", "Shadow/SS_SilentBlade", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.35f;
		ability.critChanceMod.Flat = 0.25f;
		// The crit bonus combines critChanceMod 0.25 with criBonusPerLv 5 and is shown through
		// @CritBonus. Like Cruelty, Silent Blade leaves FactorLevel unset.
		ability.criBonusPerLv =	5;
		ability.isSuper = 		true;
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.SilentBlade;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Sharp;
		ability.upgradeType = 	AbilityData.UpgradeType.CritChance;
		Description = "Deal @Damage. This ability has @CritBonus% increased @kCritChance.";

		NewAbility("Malevolent Aura", "MALEVOLENTAURA", "Shadow/SS_MalevolentAura", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.60f;
		ability.power.FactorLevel = 1.05f;
		ability.AoE = 			true;
		ability.targetBuffUDID = 	"AMPIFY";
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Curse;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Barrier;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage to all enemy targets and apply @Buff, increasing the damage they take by 50%.";

		NewAbility("Dark Pact", "DARKPACT", "Shadow/SS_DarkPact", string.Empty);
		SetCDAndTarget(		6,	AbilityData.Target.Self);
		ability.power.Factor = 	0f;
		// Buff ids are used exactly as written, case included. Titan_Madness is mixed case, as is
		// Blind further down.
		ability.selfBuffUDID = 	"Titan_Madness";
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.5f,	0.0f,	0.0f);
		Reaction.SetVarsPerLevel(	0.05f,	0.0f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Curse;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Charge;
		ability.upgradeType = 	AbilityData.UpgradeType.Focus;
		Description = "Gain @SBuff, increasing your @kPower and @kSpeed at the cost of taking extra damage. Also restores @FinalVar1 @kFocus";

		NewAbility("Curse", "CURSE", "Shadow/SS_Curse", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.90f;
		ability.power.FactorLevel = 1.10f;
		ability.targetBuffUDID = 	"CURSED";
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
		ability.hitSound =	AbilityData.HitSoundType.Curse;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Shock;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and apply @Buff, reducing healing on the target by 70%.";

		NewAbility("Weave", "WEAVE", "Shadow/SS_Weave", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.SelfAndFriend);
		ability.power.Factor = 	-1.25f;
		ability.power.FactorLevel = 1.05f;
		// The dispel reaction is gated on a buff check for negative polarity, with element None
		// and a count of 1.
		Condition.SetCheckBuffForDispel(Sonny.Element.None,	true,	1, BuffData.Polarity.Negative);
		CreateReaction(		AbilityReaction.Type.DispelTarget);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	-1,	1,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Weave;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Heal;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Restore @Healing to the target.";
		ConditionDescription = "Also dispels a negative effect.";

		NewAbility("Chaos Wind", "CHAOSWIND", "Shadow/SS_ChaosWind", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.00f;
		ability.AoE = 			true;
		ability.procChancePerLv = 5;
		// A base chance of 35, again plus 5 per level, puts the Blind reaction on this AoE attack.
		Condition.SetProcChance(35, 0, 0);
		CreateReaction(		AbilityReaction.Type.ApplyBuffToTarget);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetStringVar(	"Blind");
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
		ability.hitSound =	AbilityData.HitSoundType.ChaosWind;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Boom;
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
		Description = "Deal @Damage to all enemy targets with a @ProcChance chance to @Buff them, reducing @kHitChance by 50%.";

		NewAbility("Blend", "BLEND", "Shadow/SS_Blend", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.Self);
		ability.power.Factor = 	-1.00f;
		ability.power.FactorLevel = 1.05f;
		// Blend targets only the caster and adds its buff through selfBuffUDID, not through a
		// reaction.
		ability.selfBuffUDID = 	"BLEND";
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Blend;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Charge;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Restore @Healing and gain @SBuff.";

		NewAbility("Chroma Shell", "CHROMASHELL", "Shadow/SS_ChromaShell", string.Empty);
		SetCDAndTarget(		6,	AbilityData.Target.SelfAndFriend);
		ability.power.Factor = 	-0.80f;
		ability.power.FactorLevel = 1.05f;
		// Although it is a heal aimed at SelfAndFriend, Chroma Shell puts its buff on the target
		// through targetBuffUDID.
		ability.targetBuffUDID = 	"SHEILD";
		ability.isSuper = 		true;
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.ChromaShell;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Barrier;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Restore @Healing and grant the target @Buff, blocking the damage it takes for one turn.";
	}
}
