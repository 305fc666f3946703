/*
 * Builds the ES6 ability set, with Lightning as defaultElement. Initialize adds two passives, then
 * a run of active entries, each opened by NewAbility and configured by the lines beneath it
 * through the shared ability, Condition and Reaction members. Entries that react follow one order:
 * a Condition call, then CreateReaction to pick the reaction type, then the Reaction phase and its
 * SetVars or SetStringVar values. Every line must stay between its own NewAbility call and the
 * next one.
 */
using UnityEngine;

public class Enemy_Ability_Zone6 : CoreAbilitySet
{
	public Enemy_Ability_Zone6():base()
	{
	}
	
	protected override void Initialize ()
	{
		prefix = "ES6";
		defaultElement = Sonny.Element.Lightning;

		//PASSIVE
		NewPassive (
			"Power Pulse", "Power_Pulse",
			"Power_Pulse", "Lightning/SL_Supercharge", string.Empty);
		
		NewPassive (
			"Divine Wind", "Spirit of the Wind",
			"Spirit of the Wind", "Lightning/SL_Supercharge", string.Empty);
		
		NewAbility (
			"Quickness", "Quickness",
			"Lightning/SL_Energize", string.Empty);
		SetCDAndTarget(4, AbilityData.Target.Friend);
		
		ability.power.Factor = 0.0f;
		ability.targetBuffUDID = "Quickness";
		ability.animationType = AbilityData.AnimationType.Shock;
		// Description is written out in full here, while Chain Bolt and Phase Blade use @-tokens
		// such as @Damage in theirs.
		Description = "Target gains HASTE + 75% Speed for 2 turns.";
		ability.hitSound = AbilityData.HitSoundType.Energize;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		
		//STORM HAMMER
		NewAbility (
			"Storm Hammer", "Thunder_Lock",
			"Lightning/SL_Energize", string.Empty);
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		
		ability.power.Factor = 1.2f;
		ability.targetBuffUDID = "STUN";
		
		// SetProcChance(100, 0, 0) comes before CreateReaction in every reacting entry of this set
		// except two: Area Purge sets a dispel check and Chemical Injection a life comparison.
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		this.Reaction.phase = AbilityReaction.Phase.PostExecute;
		// These are the same ModifyPreviousCooldown values, (0, 5, 0), as Mindfreeze in the zone 5
		// set, but here the phase is PostExecute rather than Execute.
		this.Reaction.SetVars(0, 5, 0);
		
		ability.hitSound = AbilityData.HitSoundType.StormHammer;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
		
		//AREA PURGE
		NewAbility (
			"Area Purge", "DISRUPT2",
			string.Empty, string.Empty);
		SetCDAndTarget(2, AbilityData.Target.Enemy);
		
		ability.power.Factor = 0.7f;
		ability.AoE = true;
		
		// This condition is a dispel check built from Sonny.Element.None and
		// BuffData.Polarity.Neutral rather than a proc chance, and the DispelTarget reaction after
		// it runs in Execute.
		Condition.SetCheckBuffForDispel(Sonny.Element.None, true, 1, BuffData.Polarity.Neutral);
		CreateReaction(AbilityReaction.Type.DispelTarget);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		this.Reaction.SetVars(1, 10, 0);
		
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		ability.hitSound = AbilityData.HitSoundType.Purge;
		ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
		
		//ZAP
		NewAbility(
			"Zap", "Lightning_Charge",
			string.Empty, string.Empty);
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		ability.power.Factor = 0.6f;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.Multistrike);
		// Zap's Multistrike is the only reaction in these sets given the PreExecute phase.
		this.Reaction.phase = AbilityReaction.Phase.PreExecute;
		this.Reaction.SetVars(1, 0, 0);
		
		ability.hitSound = AbilityData.HitSoundType.Zap;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		
		//AREA SHOCK
		NewAbility(
			"Area Shock", "Shock",
			string.Empty, string.Empty);
		SetCDAndTarget(0, AbilityData.Target.Enemy);

		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		
		ability.AoE = true;
		ability.power.Factor = 0.9f;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		this.Reaction.phase = AbilityReaction.Phase.PostExecute;
		// ModifyFocus appears twice in this set: here with (0, -0.2f, 0) and on Duel Strike with
		// (0.9f, 1, 0), so the second value changes sign between them.
		this.Reaction.SetVars(0, -0.2f, 0);
		
		ability.hitSound = AbilityData.HitSoundType.Shockwave;
		ability.combatAnimation = AbilityData.CombatAnimationType.Fist;
		
		NewAbility (
			"Chain Bolt", "Chain_Bolt",
			"Lightning/SL_Disrupt", string.Empty);
		ability.hitSound = AbilityData.HitSoundType.Disrupt;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		
		ability.targetBuffUDID = "BLEED";
		ability.power.Factor = 1.2f;
		ability.animationType = AbilityData.AnimationType.Melee;
		// The Description text only names @Damage and @Buff and carries no numbers.
		Description = "Deal @Damage and apply @Buff to the target.";
		
		//RAGE
		NewAbility (
			"Rage", "RAGE2",
			"Physical/PS_Cruelty", string.Empty);
		// Rage is self-targeted with a cooldown of 6 but a cooldownOnStart of 3, and it has a
		// power factor of 0.
		SetCDAndTarget(6, AbilityData.Target.Self);
		
		ability.hitSound = AbilityData.HitSoundType.Enrage;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		
		ability.power.Factor = 0.0f;
		ability.aiFactorFlat = 5;
		ability.cooldownOnStart = 3;
		ability.isSuper = true;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		// MINIRAGE is applied here through an ApplyBuffToSelf reaction, while Overcharge below
		// names the same buff in targetBuffUDID instead.
		this.Reaction.SetStringVar("MINIRAGE");
		
		ability.animationType = AbilityData.AnimationType.Shock;
		// Element is set to Lightning, equal to defaultElement, although this entry's path
		// argument is under Physical/.
		ability.element = Sonny.Element.Lightning;		
		
		//STORM SLASH
		NewAbility (
			"Storm Slash", "CHOP",
			"Physical/PS_Strike", string.Empty);
		// Storm Slash is the only entry in these sets that assigns abilityType.
		ability.abilityType = AbilityData.AbilityType.Strike;
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		ability.power.Factor = 1.2f;
		ability.element = Sonny.Element.Lightning;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		this.Reaction.phase = AbilityReaction.Phase.PostExecute;
		this.Reaction.SetStringVar("LUCKY");
		
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.TriSlash;
		ability.combatAnimation = AbilityData.CombatAnimationType.Sharp;
		
		//PHASE BLADE
		NewAbility (
			"Phase Blade", "PHASEBLADE",
			"Lightning/SL_PhaseBlade", string.Empty);
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		
		ability.power.Factor = 1;
		ability.speedToPowerMod.Flat = 0.7f;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifySelfCooldown);
		this.Reaction.phase = AbilityReaction.Phase.OnCritical;
		// Worked example: SetCDAndTarget gives this entry 3, and the OnCritical ModifySelfCooldown
		// value is -3, so 3 + (-3) = 0. That matches the Description's claim of reducing the
		// cooldown to zero on a critical, so these two numbers must change together.
		this.Reaction.SetVars(-3, 0, 0);
		
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.isSuper = true;
		Description = "Deal @Damage Gain @SpeedToPower% of Speed as damage. If Critical reduce Cooldown to zero.";
		ability.hitSound = AbilityData.HitSoundType.PhaseBlade;
		ability.combatAnimation = AbilityData.CombatAnimationType.Slash;
		
		//DUEL STRIKE
		NewAbility (
			"Duel Strike", "DUEL",
			"Lightning/SL_PhaseBlade", string.Empty);
		// cooldownOnStart is assigned before SetCDAndTarget here, while the other entries assign
		// it after.
		ability.cooldownOnStart = 3;
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		
		ability.power.Factor = 0.9f;
		ability.speedToPowerMod.Flat = 0.4f;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		this.Reaction.phase = AbilityReaction.Phase.PostExecute;
		this.Reaction.SetVars(0.9f, 1, 0);
		
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.isSuper = true;
		ability.aiFactorFlat = 5;
		ability.hitSound = AbilityData.HitSoundType.PhaseBlade;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
		
		//CHEMICAL INJECTION
		NewAbility (
			"Chemical Injection", "Fobbiden Experiment",
			"Lightning/SL_PhaseBlade", string.Empty);
		// Chemical Injection targets SelfAndFriend with a negative power factor of -2. It has no
		// SetProcChance call: its condition is a LessThan life comparison at 0.35f, followed by a
		// ModifyHP reaction with -2.5f in the Execute phase.
		SetCDAndTarget(5, AbilityData.Target.SelfAndFriend);
		
		ability.cooldownOnStart = 2;
		ability.power.Factor = -2;
		
		ability.targetBuffUDID = "UNDEAD";
		Condition.SetCompareLife(AbilityCondition.Compare.LessThan, 0.35f, true);
				
		CreateReaction(AbilityReaction.Type.ModifyHP);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		this.Reaction.SetVars(-2.5f, 0, 0);
		
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.isSuper = true;
		ability.hitSound = AbilityData.HitSoundType.Blend;
		ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
		
		//PARALYSIS
		NewAbility (
			"Paralyse", "Paralysis",
			"Lightning/SL_PhaseBlade", string.Empty);
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		ability.cooldownOnStart = 3;
		
		ability.power.Factor = 1.35f;
		// An aiFactorFlat of 10 is the largest in these three sets; the other values run from 1 to
		// 5.5.
		ability.aiFactorFlat = 10;
		ability.isSuper = true;
		
		ability.targetBuffUDID = "STUN";
		
		ability.hitSound = AbilityData.HitSoundType.Shockwave;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		
		//Overcharge
		NewAbility (
			"Overcharge", "OVERCHARGE",
			"Lightning/SL_ElectroBolt", string.Empty);
		SetCDAndTarget(5, AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Melee);
		ability.isSuper = true;
		ability.cooldownOnStart = 3;
		
		ability.power.Factor = 1.35f;
		// Overcharge combines a plain factor of 1.35 with a power_x_remaining_hp of 0.25, while
		// Glacier Shock in the zone 5 set relies on the remaining-hp term alone.
		ability.power_x_remaining_hp = 0.25f;
		ability.targetBuffUDID = "MINIRAGE";
		
		ability.hitSound = AbilityData.HitSoundType.ElectroBolt;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		// This is the same boss_ultimate warning string as Glacier Shock and Area Forbid, and all
		// three are marked isSuper.
		ability.warningSound="boss_ultimate";
	}
}
