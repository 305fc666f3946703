/*
 * Registers six enemy abilities under the prefix "ES2" in Initialize, with Physical as the default
 * element. Each block begins with NewAbility, and the statements below it, up to the next
 * NewAbility call, configure it through ability, Condition and Reaction. Only two blocks build
 * reactions: Bloody Claw changes power under a buff check, and Rage gives itself MINIRAGE.
 */
using UnityEngine;

public class Enemy_Ability_Zone2 : CoreAbilitySet {
	protected override void Initialize()
	{		
		prefix = "ES2";
		defaultElement = Sonny.Element.Physical;

		// Toxic Splash is a Nature projectile at factor 2 with cooldown 5 that places MINIPOISON
		// on the target.
		NewAbility("Toxic Splash","TOXICSPLASH","Nature/SN_AcidSlash");
		SetCDAndTarget(5, AbilityData.Target.Enemy);
		ability.targetBuffUDID = "MINIPOISON";
		ability.power.Factor = 2;
		ability.hit.Flat = 1;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;
		ability.hitSound = AbilityData.HitSoundType.AcidBomb;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		ability.element = Sonny.Element.Nature;

		// Bloody Claw is a melee attack at factor 0.8 with no cooldown.
		NewAbility("Bloody Claw","BLOODYCLAW","Physical/PS_Claw");
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		ability.power.Factor = 0.8f;
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.Claw;
		ability.combatAnimation = AbilityData.CombatAnimationType.Sharp;
		// SetCheckBuff(Physical, true, 1) gates the PreExecute ModifyPower reaction, whose first
		// variable of 0.8 matches the block's power.Factor.
		Condition.SetCheckBuff(Sonny.Element.Physical,true,1);
		CreateReaction(AbilityReaction.Type.ModifyPower);
		Reaction.phase = AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(0.8f,0,0);

		// Rage targets itself with zero power, cooldown 6 and cooldownOnStart 3; a proc-100
		// Execute reaction applies MINIRAGE to the caster, and its element is Fire despite the
		// Physical default.
		NewAbility("Rage","RAGE","Physical/PS_Cruelty");
		SetCDAndTarget(6, AbilityData.Target.Self);
		ability.hitSound = AbilityData.HitSoundType.Enrage;
		ability.power.Factor = 0;
		ability.aiFactorFlat = 5;
		ability.cooldownOnStart = 3;
		Condition.SetProcChance(100);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetStringVar("MINIRAGE");
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		ability.element = Sonny.Element.Fire;

		// Heavy Strike is a super at factor 3 with cooldown 4 and cooldownOnStart 3 that puts
		// DAZED on the caster through selfBuffUDID; it sets no element of its own.
		NewAbility("Heavy Strike","HEAVYSTRIKE","Physical/PS_Break");
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		ability.selfBuffUDID = "DAZED";
		ability.power.Factor = 3;
		ability.hit.Flat = 1;
		ability.cooldownOnStart = 3;
		ability.isSuper = true;
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.DrillStrike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Drill;

		// Water Strike and Shadow Strike differ only in name, identifier and element (Frost,
		// Shadow); both are melee Strike types with no cooldown, aiFactorMod 0.3 and no power
		// factor set here.
		NewAbility("Water Strike","WaterStrike","Physical/PS_Strike");
		ability.element = Sonny.Element.Frost;
		ability.abilityType = AbilityData.AbilityType.Strike;
		ability.hitSound = AbilityData.HitSoundType.Strike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		ability.aiFactorMod = 0.3f;
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		ability.animationType = AbilityData.AnimationType.Melee;
		
		NewAbility("Shadow Strike","ShadowStrike","Physical/PS_Strike");
		ability.element = Sonny.Element.Shadow;
		ability.abilityType = AbilityData.AbilityType.Strike;
		ability.hitSound = AbilityData.HitSoundType.Strike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		ability.aiFactorMod = 0.3f;
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		ability.animationType = AbilityData.AnimationType.Melee;
	}
}
