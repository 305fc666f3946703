/*
 * Builds the Lightning element's ability catalogue for the Lighting_AbilitySet class, following
 * the same block pattern: nine actives, then three passives. Each block starts with NewAbility or
 * NewPassive and configures that entry through the shared ability, Condition and Reaction members.
 * Several entries reward the caster holding a Lightning buff, checked with SetCheckBuff and a
 * false flag. Across the reactions, the first var lines up with effects on the caster and the
 * second with effects on the target.
 */
using UnityEngine;

public class Lighting_AbilitySet : CoreAbilitySet
{
	public Lighting_AbilitySet()
	{
	}
	
	protected override void Initialize()
	{
		// The SL prefix matches the stem of every icon path below. defaultElement is Lightning,
		// despite the class name.
		prefix = "SL";
		defaultElement = Sonny.Element.Lightning;
		
		// Zero-cooldown strike with a base proc chance of 30 plus 5 per level. Unlike the other
		// sets' strikes, its proc applies POWERUP to the caster through ApplyBuffToSelf.
		NewAbility("Electro Bolt", "ELECTROBOLT", "Lightning/SL_ElectroBolt", string.Empty);
		SetCDAndTarget(		0,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.90f;
		ability.abilityType = 	AbilityData.AbilityType.Strike;
		ability.procChancePerLv = 5;
		Condition.SetProcChance(30, 0, 0);
		CreateReaction(		AbilityReaction.Type.ApplyBuffToSelf);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetStringVar(	"POWERUP");
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		ability.hitSound =	AbilityData.HitSoundType.ElectroBolt;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Hit;
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
		Description = "Deal @Damage with a @ProcChance chance to gain @Buff, increasing your @kPower by 50%.";
		
		
		// No proc chance is set; the condition is the caster holding a Lightning buff, per the
		// false flag and "If you have" in the text. The PreExecute reaction then adds 1.5 crit
		// damage before the hit. critDamagePerLv of 13 feeds the @CritDamage token.
		NewAbility("Arc Flash", "ARCFLASH", "Lightning/SL_ArcFlash", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.60f;
		ability.critDamagePerLv = 13;
		ability.hit.Flat = 		1.00f;
		Condition.SetCheckBuff(				Sonny.Element.Lightning,	false,	1);
		CreateReaction(		AbilityReaction.Type.ModifyCritDamage);
		Reaction.phase = 	AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(	1.5f,	0.0f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.ArcFlash;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Boom;
		Description = "Deal @Damage";
		ability.upgradeType = 	AbilityData.UpgradeType.CritDamage;
		ConditionDescription = "If you have a @Element buff, then critical strikes will deal @CritDamage% additional damage.";
		
		// ModifyFocus uses both slots: +0.75 gives the caster 75 Focus, and -0.75 removes 75 from
		// the target. The long cooldown of 8 matches that swing.
		NewAbility("Warp Strike", "WARPSTRIKE", "Lightning/SL_WarpStrike", string.Empty);
		SetCDAndTarget(		8,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.85f;
		ability.power.FactorLevel = 1.05f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.75f,	-0.75f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Melee;
		ability.isSuper = 		true;
		ability.hitSound =	AbilityData.HitSoundType.WarpStrike;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Fist;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and deplete the target's @kFocus by 75. You gain 75 @kFocus";
		
		// The target is All, and allyEffectFactor is -1 as on Ice Wall, which the text reads as
		// healing an ally instead of damaging it. The dispel condition looks for a
		// Neutral-polarity buff of any element. LUCKY goes to the caster regardless.
		NewAbility("Disrupt", "DISRUPT", "Lightning/SL_Disrupt", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.All);
		ability.power.Factor = 	1.00f;
		ability.power.FactorLevel = 1.15f;
		ability.hit.Flat = 		1.00f;
		ability.selfBuffUDID = 		"LUCKY";
		Condition.SetCheckBuffForDispel(Sonny.Element.None,	true,	1, BuffData.Polarity.Neutral);
		CreateReaction(		AbilityReaction.Type.DispelTarget);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.0f,	10f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.allyEffectFactor = 	-1.0f;
		ability.hitSound =	AbilityData.HitSoundType.Disrupt;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Shock;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and dispel all effects on the target. If used on an ally, will heal them instead. Also grants you @Buff, increasing @kCritChance by 50% for one attack.";
		
		
		// Applies the same ENVELOPE buff as Nature's Constrict, with hit.Flat of 0.30 instead of
		// 1.00.
		NewAbility("Volt Snare", "VOLTSNARE", "Lightning/SL_VoltSnare", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.00f;
		ability.power.FactorLevel = 1.15f;
		ability.hit.Flat = 		0.30f;
		ability.targetBuffUDID = 	"ENVELOPE";
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		ability.hitSound =	AbilityData.HitSoundType.VoltSnare;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Shatter;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage and @Buff the target, reducing @kSpeed by 80% for two turns, or until it is hit.";
		
		// Heal with a negative factor. speedToPowerMod carries the same negative sign this set
		// gives to heals. HASTE is the speed buff granted to the target.
		NewAbility("Energize", "ENERGIZE", "Lightning/SL_Energize", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.SelfAndFriend); 
		ability.power.Factor = 	-1.25f;
		ability.power.FactorLevel = 1.15f;
		ability.speedToPowerMod.Flat = -1.25f;
		ability.targetBuffUDID = "HASTE";
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Energize;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Charge;
		ability.upgradeType = 	AbilityData.UpgradeType.Healing;
		Description = "Restore @Healing, gaining 100% @kSpeed as healing. Also grants the target @Buff, increasing its @kSpeed by 30%.";
		
		// strikeCount.Flat 4 gives the four hits. The condition is set after the presentation
		// fields but still belongs to this block. With a Lightning buff on the caster, each hit's
		// -0.1 second var removes 10 Focus (0.1 × 100).
		NewAbility("Pulse", "PULSE", "Lightning/SL_Pulse", string.Empty);
		SetCDAndTarget(		4,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.30f;
		ability.power.FactorLevel = 1.10f;
		ability.strikeCount.Flat = 	4f;
		ability.animationType = 		AbilityData.AnimationType.Projectile;
		ability.projectileSound =		AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		ability.hitSound =	AbilityData.HitSoundType.Pulse;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Hit;
		Condition.SetCheckBuff(				Sonny.Element.Lightning,	false,	1);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.0f,	-0.1f,	0.0f);
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage four times to the target.";
		ConditionDescription = "If you have a @Element buff, then each hit also depletes 10 @kFocus";
		
		// ability.AoE reaches all enemies. The ModifyFocus second var of -1.00 is the full
		// depletion in the text, the same value Ground Shock uses only on crits.
		NewAbility("Shockwave", "SHOCKWAVE", "Lightning/SL_Shockwave", string.Empty);
		SetCDAndTarget(		8,	AbilityData.Target.Enemy);
		ability.power.Factor = 	1.50f;
		ability.AoE = 			true;
		ability.isSuper = 		true;
		ability.power.FactorLevel = 1.05f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifyFocus);
		Reaction.phase = 	AbilityReaction.Phase.Execute;
		Reaction.SetVars(	0.0f,	-1.00f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Shock;
		ability.hitSound =	AbilityData.HitSoundType.Shockwave;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Shock;
		ability.upgradeType = 	AbilityData.UpgradeType.Damage;
		Description = "Deal @Damage to all enemies and deplete their @kFocus";
		
		// speedToPowerMod 0.7 plus 12 per level feeds @SpeedToPower. On a critical hit,
		// ModifySelfCooldown applies -3, matching the 3-turn cooldown set above: 3 - 3 = 0, the
		// "to zero" in the text.
		NewAbility("Phase Blade", "PHASEBLADE", "Lightning/SL_PhaseBlade", string.Empty);
		SetCDAndTarget(		3,	AbilityData.Target.Enemy);
		ability.power.Factor = 	0.50f;
		ability.speedToPowerPerLv = 12;
		ability.speedToPowerMod.Flat = 0.7f;
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(		AbilityReaction.Type.ModifySelfCooldown);
		Reaction.phase = 	AbilityReaction.Phase.OnCritical;
		Reaction.SetVars(	-3f,	0.0f,	0.0f);
		ability.animationType = 		AbilityData.AnimationType.Melee;
		ability.isSuper = 		true;
		ability.hitSound =	AbilityData.HitSoundType.PhaseBlade;
		ability.combatAnimation = 		AbilityData.CombatAnimationType.Slash;
		ability.upgradeType = 	AbilityData.UpgradeType.SpeedToPower;
		Description = "Deal @Damage, gaining @SpeedToPower% of @kSpeed as damage. Critical strikes will reduce this ability's cooldown to zero.";
		
		// Passives set only an upgrade type. Conductivity and Force Field both use ProcChance.
		NewPassive("Conductivity", "CONDUCTIVITY", "CONDUCTIVITY", "Lightning/SL_Conductivity", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
		
		NewPassive("Supercharge", "SUPERCHARGE", "SUPERCHARGE", "Lightning/SL_Supercharge", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.EffectPower;
		
		NewPassive("Force Field", "FORCEFIELD", "FORCEFIELD", "Lightning/SL_Forcefield", string.Empty);
		ability.upgradeType = 	AbilityData.UpgradeType.ProcChance;
	}
}
