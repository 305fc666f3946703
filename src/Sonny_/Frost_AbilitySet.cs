/*
 * Builds the Frost element's ability catalogue in the same pattern: nine actives, then three
 * passives. Each entry is begun by NewAbility or NewPassive, then configured through the shared
 * ability, Condition and Reaction members. Within a block, field writes follow no fixed order;
 * several set hitSound or combatAnimation after Description. None of them may move past the next
 * NewAbility call, because every write lands on the current entry. Focus amounts in the
 * descriptions appear as hundredths in the reaction vars.
 */
using UnityEngine;

public class Frost_AbilitySet : CoreAbilitySet
{
	
	public Frost_AbilitySet()
	{
	}
	
	protected override void Initialize()
	{
		// The SI prefix matches the stem of every Frost icon path below. It is set before the
		// first entry is created.
		prefix = "SI";
		defaultElement = Sonny.Element.Frost;
		
		// Zero-cooldown strike with a base proc chance of 20 and 5 more per level. On a proc, the
		// Execute-phase reaction applies SLOW to the target. Ice Spike applies the same buff, but
		// only on a critical hit.
		NewAbility("Arctic Strike", "ARCTICSTRIKE", "Frost/SI_ArcticStrike", string.Empty);
		SetCDAndTarget(		0, 	AbilityData.Target.Enemy);
		ability.abilityType = 	AbilityData.AbilityType.Strike;
		ability.hitSound = 		AbilityData.HitSoundType.ArcticStrike;
		ability.power.Factor = 	0.85f;
		ability.procChancePerLv = 5;
		Condition.SetProcChance(20, 0, 0);
		CreateReaction(			AbilityReaction.Type.ApplyBuffToTarget);
		Reaction.phase = 		AbilityReaction.Phase.Execute;
		Reaction.SetStringVar(	"SLOW");
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Hit;
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
		Description = "Deal @Damage with a @ProcChance chance to @Buff the target.";
		
		// Unlike Nature's Healing Wave, this heal sets ability.AoE directly instead of adding an
		// AoE reaction. The REGEN buff supplies the healing over time named in the text.
		NewAbility("Aqua Shield", "AQUASHIELD", "Frost/SI_AquaShield", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.SelfAndFriend);
		ability.hitSound =	AbilityData.HitSoundType.AquaShield;
		ability.power.Factor = 	-0.9f;
		ability.power.FactorLevel =	1.1f;
		ability.AoE = 			true;
		ability.targetBuffUDID = 	"REGEN";
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Restore @Healing and apply @Buff to the target, recovering additional HP over time.";
		
		// The ModifyFocus second var of -0.35 is the "35" in the text: -0.35 × 100 = 35 Focus
		// removed from the target. Reconstruct's +0.5 in the same slot reads as 50.
		NewAbility("Coldsnap", "COLDSNAP", "Frost/SI_ColdSnap", string.Empty);
		SetCDAndTarget(		2,	AbilityData.Target.Enemy);
		ability.power.Factor = 1.1f;
		ability.power.FactorLevel = 1.05f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.0f,	-0.35f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Sharp;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage damage and deplete the target's @kFocus by 35.";
		ability.hitSound =	AbilityData.HitSoundType.ColdSnap;
		
		// Two condition calls stack here. Proc chance is 100, and the target's focus must compare
		// LessThan 0.5, the "lower than 50%" in ConditionDescription. When both hold, the
		// PreExecute reaction adds 0.5 crit chance before the hit. Defense is ignored either way.
		NewAbility("Shatter", "SHATTER", "Frost/SI_IceBeam", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.30f;
		ability.power.FactorLevel = 1.05f;
		ability.ignoreDefense = 	true;
		Condition.SetProcChance(100, 0, 0);
		Condition.SetCompareFocus(			AbilityCondition.Compare.LessThan, 0.5f);
		CreateReaction(		AbilityReaction.Type.ModifyCritChance);
		Reaction.phase = 	AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(	0.5f,	0f,	0f);
		ability.isSuper = 		true;
		ability.hitSound =	AbilityData.HitSoundType.Shatter;
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Shatter;
		Description = "Deal @Damage and ignore the target's @kDefense.";
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		ConditionDescription = "If the target's @kFocus is lower than 50%, this ability gains @CritChance% increased @kCritChance";
		
		// The target is All, and allyEffectFactor is -1. The text reads this as healing when cast
		// on one's own team instead of damaging. defenseToPowerMod.Flat 1.0 is the "100% of
		// Defense" bonus. The ICEWALL buff applies to every unit hit, since AoE is set.
		NewAbility("Ice Wall", "ICEWALL", "Frost/SI_IceWall", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.All);
		ability.power.Factor = 	0.50f;
		ability.power.FactorLevel = 1.05f;
		ability.defenseToPowerMod.Flat = 1.0f;
		ability.aiFactorFlat = 		10f;
		ability.allyEffectFactor = 	-1f;
		ability.targetBuffUDID = 	"ICEWALL";
		ability.AoE = 				true;
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Guard;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage to the target's team, gaining an additional 100% of @kDefense as damage. If used on your own team, will heal instead of damage. Also applies @Buff, stunning the target but also increasing its @kDefense by 300%.";
		ability.hitSound =	AbilityData.HitSoundType.IceWall;
		
		// The negative factor makes this a heal. The ModifyFocus second var of 0.5 gives the
		// target the "50 Focus" in the text. Target is SelfAndFriend, so the caster can also
		// receive it.
		NewAbility("Reconstruct", "RECONSTRUCT", "Frost/SI_Reconstruct", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.SelfAndFriend);
		ability.power.Factor = 	-1.50f;
		ability.power.FactorLevel = 1.05f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.0f,	0.5f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Shock;
		Description = "Restore @Healing and 50 @kFocus to the target.";
		ability.hitSound =	AbilityData.HitSoundType.Rejuvination;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Heal;
		
		// hit.Flat is 0.50, and STUN comes from targetBuffUDID. The ModifyPreviousCooldown second
		// var, 3.0, is the "3 turns" added to the target's previous ability. Frost Charge uses the
		// first slot for its own cooldown.
		NewAbility("Mind Freeze", "MINDFREEZE", "Frost/SI_MindFreeze", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.00f;
		ability.targetBuffUDID = "STUN";
		ability.power.FactorLevel = 1.05f;
		ability.hit.Flat = 		0.50f;
		ability.isSuper = 		true;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyPreviousCooldown);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.0f,	3.0f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Shock;
		Description = "Deal @Damage. @Buff the target and also increases the cooldown of its previous ability by 3 turns.";
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		ability.hitSound =	AbilityData.HitSoundType.MindFreeze;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Shock;
		
		// Uses the same flat 0.1 crit bonus and 5-per-level @CritBonus as Ground Shock. The SLOW
		// reaction runs only in OnCritical, and ability.AoE makes it strike all enemies.
		NewAbility("Ice Spike", "ICESPIKE", "Frost/SI_IceSpike", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.25f;
		ability.critChanceMod.Flat = 0.1f;
		ability.criBonusPerLv =	5;
		ability.isSuper = 		true;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ApplyBuffToTarget);
		Reaction.phase = 	AbilityReaction.Phase.OnCritical;
		Reaction.SetStringVar(	"SLOW");
		ability.AoE = 				true;
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.upgradeType = 	AbilityData.UpgradeType.CritChance;
		Description = "Deal @Damage to all enemy targets. This skill has @CritBonus% increased @kCritChance. Critical strikes also apply @Buff to the target.";
		ability.hitSound =	AbilityData.HitSoundType.IceSpike;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Slash;
		
		// This self-targeted super heals through its negative factor. modifyTargetFocus of 100 is
		// the "100 Focus", and LUCKY is the crit buff. ModifyPreviousCooldown puts -5 in the first
		// slot: five turns off the caster's previously used ability. Mind Freeze instead adds 3
		// through the second slot to its target.
		NewAbility("Frost Charge", "FROSTCHARGE", "Frost/SI_IceCharge", string.Empty);
		SetCDAndTarget(		8,	AbilityData.Target.Self);
		ability.power.Factor = 	-1.50f;
		ability.power.FactorLevel = 1.05f;
		ability.selfBuffUDID = 		"LUCKY";
		ability.isSuper = 		true;
		ability.modifyTargetFocus = 100f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyPreviousCooldown);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	-5.0f,	0.0f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.projectileSound =		AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.upgradeType = AbilityData.UpgradeType.Damage;
		Description = "Restore @Healing, 100 Focus and reduce the cooldown of your previously used ability by 5 turns. Also grants @Buff, increasing @kCritChance for one turn.";
		ability.hitSound =	AbilityData.HitSoundType.IceSpike;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Charge;
		
		// The three passives set only an upgrade type. Frostbite and Fragment both use Focus.
		NewPassive("Endurance", "ENDURANCE", "ENDURANCE", "Frost/SI_Endurance", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.EffectPower;
		
		NewPassive("Frostbite", "FROSTBITE", "FROSTBITE", "Frost/SI_Frostbite", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.Focus;
		
		NewPassive("Fragment", "FRAGMENT", "FRAGMENT", "Frost/SI_Fragment", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.Focus;

	}
}
