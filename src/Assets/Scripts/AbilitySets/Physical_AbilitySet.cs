/*
 * Fills the physical ability set. Initialize gives its entries the prefix SP and the Physical
 * default element, then declares thirteen actives and one passive. Each entry opens with
 * NewAbility or NewPassive, and the lines after that call set it up through ability, Condition and
 * Reaction, so settings for an entry belong below its own opening call. Cooldown and target come
 * from SetCDAndTarget. Proc-driven effects pair a Condition with a Reaction and a phase.
 */
using UnityEngine;

public class Physical_AbilitySet : CoreAbilitySet
{
	public Physical_AbilitySet()
	{
	}

	protected override void Initialize()
	{
		prefix = "SP";
		defaultElement = Sonny.Element.Physical;

		// Cooldown 0 and the Strike ability type mark the basic attack. Shadow_AbilitySet opens
		// the same way with Shadow Bolt.
		NewAbility("Strike", "STRIKE", "Physical/PS_Strike", string.Empty);
		SetCDAndTarget(		0,	AbilityData.Target.Enemy);
		ability.abilityType = 	AbilityData.AbilityType.Strike;
		ability.power.Factor = 	1.00f;
		// FactorLevel is 1.05 in most entries here. Wound and Claw use 1.10, and Guard, Cruelty
		// and Iron Punch leave it unset.
		ability.power.FactorLevel = 1.05f;
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Strike;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Fist;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage";

		NewAbility("Regenerate", "REGENERATE", "Physical/PS_Regeneration", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.SelfAndFriend);
		// In both ability sets, every entry with the Healing upgrade type has a negative
		// power.Factor. Here it is -1.50, which goes with the restore wording of the description.
		ability.power.Factor = 	-1.50f;
		ability.power.FactorLevel = 1.05f;
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Regenerate;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Heal;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Restore @Healing to the target.";

		NewAbility("Cripple", "CRIPPLE", "Physical/PS_Cripple", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.80f;
		ability.power.FactorLevel = 1.05f;
		// The description's 50% is not a value in this block. It describes the ENFEEBLE buff named
		// here, so the text and that buff have to be kept in step.
		ability.targetBuffUDID = 	"ENFEEBLE";
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Cripple;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Bash;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and apply @Buff to the target, reducing its @kPower by 50%.";

		NewAbility("Break", "BREAK", "Physical/PS_Break", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.20f;
		ability.power.FactorLevel = 1.05f;
		// Break is the only entry in this set with a hit modifier, a hit.Flat of 0.50, which sits
		// alongside STUN and isSuper.
		ability.hit.Flat = 		0.50f;
		ability.targetBuffUDID = 	"STUN";
		ability.isSuper = 		true;
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Break;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Shatter;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and @Buff the target.";

		NewAbility("Wound", "WOUND", "Physical/PS_Wound", string.Empty);
		SetCDAndTarget(		2,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.70f;
		ability.power.FactorLevel = 1.10f;
		ability.targetBuffUDID = 	"BLEED";
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Wound;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Sharp;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and apply @Buff, causing the target to take extra damage each time it is hit.";

		NewAbility("Guard", "GUARD", "Physical/PS_Guard", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Self);
		// Power factor 0, as in Dark Pact: the entry works through its REACTIVEARMOR self buff and
		// the ModifyFocus reaction below.
		ability.power.Factor = 	0f;
		ability.selfBuffUDID = 	"REACTIVEARMOR";
		// A proc chance of 100 goes with reactions meant for every use, as in Bloodbath, Blood
		// Strike and Snap Kick. Shadow_AbilitySet uses 20 and 35 for chance-based buffs.
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		// Var1 starts at 0.30 and the next call adds 0.03 per level. The description shows this
		// through the @FinalVar1 token rather than a fixed number.
		Reaction.SetVars(	0.30f,	0.0f,	0.0f);
		Reaction.SetVarsPerLevel(	0.03f,	0.0f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Guard;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Guard;
		ability.upgradeType = 	AbilityData.UpgradeType.Focus;
		Description = "Gain @SBuff, increasing your @kDefense by 100% for one turn. Also restores @FinalVar1 @kFocus";

		NewAbility("Cruelty", "CRUELTY", "Physical/PS_Cruelty", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.10f;
		ability.critChancePerLv	= 5;
		// The crit reaction is gated on a buff check for the Physical element, which matches the
		// ConditionDescription. It runs in the PreExecute phase, unlike the Execute and
		// PostExecute reactions elsewhere in this set, and critChancePerLv 5 goes with the
		// CritChance upgrade type.
		Condition.SetCheckBuff(	Sonny.Element.Physical,	true,	1);
		CreateReaction(		AbilityReaction.Type.ModifyCritChance);
		Reaction.phase = 	AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(	0.50f,	0.0f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Execute;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Slash;
		ability.upgradeType = 	AbilityData.UpgradeType.CritChance;
		Description = "Deal @Damage";
		ConditionDescription = "If the target is affected by a @Element effect, gain @CritChance% increased @kCritChance";

		// Passive entry: NewPassive takes one more id argument than NewAbility, and upgradeType is
		// the only setting made here.
		NewPassive("Expose", "EXPOSE", "EXPOSE", "Physical/PS_Expose", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;

		NewAbility("Bloodbath", "BLOODBATH", "Physical/PS_Bloodbath", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.90f;
		ability.power.FactorLevel = 1.05f;
		ability.AoE = 			true;
		ability.isSuper = 		true;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyHPxTrigger);
		Reaction.phase = 	AbilityReaction.Phase.PostExecute;
		// Var1 of -0.25 is the 25% in the description, just as Blood Strike's -0.50 is its 50%.
		// Change the number and the text together.
		Reaction.SetVars(	-0.25f,	0.0f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Claw;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Splash;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage to all enemy targets and recover 25% of the damage done as HP.";

		NewAbility("Claw", "CLAW", "Physical/PS_Claw", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.45f;
		ability.power.FactorLevel = 1.10f;
		// A strikeCount.Flat of 3 is the 'three times' of the description.
		ability.strikeCount.Flat = 	3f;
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Claw;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Sharp;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage three times to the target.";

		NewAbility("Drill Strike", "DRILLSTRIKE", "Physical/PS_Drillstrike", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.25f;
		ability.power.FactorLevel = 1.05f;
		// Drill Strike is the only entry in this set that sets ignoreDefense, which matches its
		// description.
		ability.ignoreDefense = 	true;
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.DrillStrike;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Drill;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage. This attack ignores the target's @kDefense";

		NewAbility("Blood Strike", "BLOODSTRIKE", "Physical/PS_Bloodstrike", string.Empty);
		SetCDAndTarget(		2,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.05f;
		ability.power.FactorLevel = 1.05f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyHPxTrigger);
		Reaction.phase = 	AbilityReaction.Phase.PostExecute;
		Reaction.SetVars(	-0.50f,	0.0f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Wound;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Splash;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and recover 50% of the damage done as HP.";

		NewAbility("Iron Punch", "IRONPUNCH", "Physical/PS_IronPunch", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.00f;
		// A defenseToPowerMod.Flat of 1.0, with defenseToPowerPerLv 10, goes with the
		// @DefenseToPower token and the DefenseToPower upgrade type.
		ability.defenseToPowerMod.Flat = 1.0f;
		ability.defenseToPowerPerLv = 10;
		ability.isSuper = 		true;
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.TitanPunch;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Fist;
		ability.upgradeType = 	AbilityData.UpgradeType.DefenseToPower;
		Description = "Deal @Damage, gaining @DefenseToPower% of @kDefense as damage.";

		NewAbility("Snap Kick", "SNAPKICK", "Physical/PS_Snapkick", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.30f;
		ability.power.FactorLevel = 1.05f;
		ability.isSuper = 		true;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyPreviousCooldown);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		// The 2.0 sits in the second var, not the first, and is the '2 turns' of the description.
		Reaction.SetVars(	0.0f,	2.0f,	0.0f);
		ability.animationType = 	AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.SnapKick;
		ability.combatAnimation = 	AbilityData.CombatAnimationType.Bash;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and increase the cooldown of the target's previous ability by 2 turns.";
	}
}
