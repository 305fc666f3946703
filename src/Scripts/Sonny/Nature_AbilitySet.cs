/*
 * Builds the Nature element's ability catalogue inside the Initialize override: nine active
 * abilities, then three passives. Each entry is begun by NewAbility or NewPassive from
 * CoreAbilitySet. The lines after it write through the shared ability, Condition and Reaction
 * members, so they configure the entry most recently begun. Active entries set cooldown and target
 * first, then power values, an optional condition with its reaction, presentation fields and an
 * upgrade type. Each ends with a Description whose @ tokens refer to values set in the same block.
 */
using UnityEngine;

public class Nature_AbilitySet : CoreAbilitySet
{
	public Nature_AbilitySet()
	{
	}
	
	/// <summary>
	/// Lines cannot move freely between blocks. A line shifted past a NewAbility call would
	/// configure the neighbouring ability. Each Reaction line follows the CreateReaction call of
	/// its own block.
	/// </summary>
	protected override void Initialize()
	{
		// The prefix and default element are set before the first NewAbility call. The prefix
		// matches the SN_ stem of every icon path below.
		prefix = "SN";
		defaultElement = Sonny.Element.Nature;
		
		// Basic strike with zero cooldown. The base proc chance of 15 grows through
		// procChancePerLv. On a proc, the Execute-phase reaction applies the buff named MELT to
		// the target. defenseToPowerMod.Flat 0.5 is the "50% of Defense as damage" in the text.
		NewAbility("Savage Strike", "SAVAGESTRIKE", "Nature/SN_SavageStrike", string.Empty);
		SetCDAndTarget(		0,	AbilityData.Target.Enemy);
		ability.abilityType = 	AbilityData.AbilityType.Strike;
		ability.power.Factor = 	0.70f;
		ability.procChancePerLv = 3;
		ability.defenseToPowerMod.Flat = 0.5f;
		Condition.SetProcChance(15, 0, 0);
		CreateReaction(		AbilityReaction.Type.ApplyBuffToTarget);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetStringVar(	"MELT");
		ability.animationType = 		AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Strike;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Fist;
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
		Description = "Deal @Damage with a @ProcChance chance to apply @Buff to the target, reducing its @kDefense. This attack also deals 50% of @kDefense as damage.";
		
		// The negative power.Factor pairs with a healing description, as it does in Detox and in
		// the heals of the other sets. The AoE reaction with proc chance 100 runs in PreExecute,
		// which the text reads as reaching the whole team.
		NewAbility("Healing Wave", "HEALINGWAVE", "Nature/SN_HealingWave", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.SelfAndFriend);
		ability.power.Factor = 	-2.50f;
		ability.power.FactorLevel = 1.05f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.AoE);
		Reaction.phase = 	AbilityReaction.Phase.PreExecute;
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.HealingWave;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Heal;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Restore @Healing to all units in your team.";
		
		// power.Factor is 0, so this entry's effects come from selfBuffUDID STONEFORM and the
		// ModifyFocus reaction. That reaction's first var, 0.5, plus 0.05 per level from
		// SetVarsPerLevel, is the value behind @FinalVar1.
		NewAbility("Stone Form", "STONEFORM", "Nature/SN_Stoneform", string.Empty);
		SetCDAndTarget(		6,	AbilityData.Target.Self);
		ability.power.Factor = 	0f;
		ability.canUpgrade = 	true;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.5f,	0.0f,	0.0f);
		Reaction.SetVarsPerLevel(	0.05f,	0.0f,	0.0f);
		ability.selfBuffUDID = 	"STONEFORM";
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.StoneForm;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Charge;
		ability.upgradeType = 	AbilityData.UpgradeType.Focus;
		Description = "Gain @Buff for 2 turns, increasing @kPower and @kDefense by 50% for 2 turns. Also instantly restores @FinalVar1 @kFocus";
		
		// critChanceMod.Flat 0.1 is a flat bonus, and criBonusPerLv adds 5 per level for the
		// @CritBonus token. The focus reaction fires only in the OnCritical phase. Its second var,
		// -1.0, sits in the slot the text calls the target's Focus, the same slot Shockwave uses.
		NewAbility("Ground Shock", "GROUNDSHOCK", "Nature/SN_GroundShock", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.35f;
		ability.defenseToPowerMod.Flat = 0.5f;
		ability.critChanceMod.Flat = 0.1f;
		ability.criBonusPerLv =	5;
		ability.isSuper = 		true;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.OnCritical;
		Reaction.SetVars(	0.0f,	-1.0f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.GroundShock;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Bash;
		ability.upgradeType = 	AbilityData.UpgradeType.CritChance;
		Description = "Deal @Damage. Gaining 50% of @kDefense as damage, and a bonus @CritBonus% @kCritChance. Critical strikes will also deplete the target's @kFocus";
		
		// Spreading to all targets comes from an AoE reaction in PreExecute, not from ability.AoE.
		// The Blind buff named in targetBuffUDID is the @Buff in the text.
		NewAbility("Haze", "HAZE", "Nature/SN_Haze", string.Empty);
		SetCDAndTarget(		6,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.50f;
		ability.power.FactorLevel = 1.05f;
		ability.targetBuffUDID = "Blind";
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.AoE);
		Reaction.phase = 	AbilityReaction.Phase.PreExecute;
		ability.hitSound =	AbilityData.HitSoundType.GroundShock;
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Boom;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage to all targets and @Buff them, reducing @kHitChance by 50%";
		
		// No proc chance is set; the condition is a buff check on the Nature element. Its true
		// flag lines up with "the target" in ConditionDescription, whereas Arc Flash passes false
		// for "you". When the check holds, the PreExecute reaction adds 0.50 crit chance before
		// the hit resolves.
		NewAbility("Acid Slash", "ACIDSLASH", "Nature/SN_AcidSlash", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.85f;
		ability.critChancePerLv	= 7;
		Condition.SetCheckBuff(				Sonny.Element.Nature,		true,	1);
		CreateReaction(		AbilityReaction.Type.ModifyCritChance);
		Reaction.phase = 	AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(	0.50f,	0.0f,	0.0f);
		Description = "Deal @Damage";
		ability.animationType = 		AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.AcidSlash;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Slash;
		ability.isSuper = 		true;
		ability.upgradeType = 	AbilityData.UpgradeType.CritChance;
		ConditionDescription = "If the target is affected by a @Element effect, gain @CritChance% increased @kCritChance";
		
		// This block has no condition or reaction. The damage ignores defense, and MINIPOISON2 is
		// attached directly through targetBuffUDID.
		NewAbility("Venom Claw", "VENOMCLAW", "Nature/SN_TitanBlood", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.50f;
		ability.power.FactorLevel = 1.10f;
		ability.canUpgrade = 	true;
		ability.ignoreDefense = 	true;
		ability.targetBuffUDID = "MINIPOISON2";
		ability.animationType = 		AbilityData.AnimationType.Melee;
		ability.hitSound =	AbilityData.HitSoundType.Claw;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Sharp;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and apply @Buff, dealing additional damage over time. This attack ignores the target's @kDefense";
		
		// strikeCount.Flat 3 gives the three heals in the text. The dispel condition checks for a
		// Negative-polarity buff of any element, using Element.None. ConditionDescription ties the
		// Execute-phase DispelTarget reaction to each heal.
		NewAbility("Detox", "DETOX", "Nature/SN_Detox", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.SelfAndFriend);
		ability.power.Factor = 	-0.60f;
		ability.power.FactorLevel = 1.05f;
		ability.strikeCount.Flat = 	3f;
		Condition.SetCheckBuffForDispel(Sonny.Element.None,	true,	1, BuffData.Polarity.Negative);
		CreateReaction(		AbilityReaction.Type.DispelTarget);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	-1, 1,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.SpamHeal;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Barrier;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Heal the target 3 times, each time restoring @Healing";
		ConditionDescription = "Each heal also dispels a negative effect.";
		
		// hit.Flat is 1.00 here. Lightning's Volt Snare applies the same ENVELOPE buff with 0.30.
		NewAbility("Constrict", "VINEWHIP", "Nature/SN_Vinewrap", string.Empty);
		SetCDAndTarget(		5,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.40f;
		ability.power.FactorLevel = 1.10f;
		ability.hit.Flat = 		1.00f;
		ability.targetBuffUDID = 	"ENVELOPE";
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.hitSound =	AbilityData.HitSoundType.Wrap;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Charge;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and apply @Buff to the target, reducing @kSpeed by 80% for two turns or until it is hit.";
		
		// Each passive takes a display name, two identical upper-case ids and an icon path. Only
		// its upgradeType is set in this file.
		NewPassive("Synthesis", "SYNTHESIS", "SYNTHESIS", "Nature/SN_Synthesis", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		
		NewPassive("Harmony", "HARMONY", "HARMONY", "Nature/SN_Harmony", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
		
		NewPassive("Survival", "SURVIVAL", "SURVIVAL", "Nature/SN_Survival", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.EffectPower;
			
	}

}
