/*
 * Registers fifteen active abilities and three passives under the prefix "ES3" in Initialize, with
 * Nature as the default element. Each block starts with NewAbility or NewPassive and is configured
 * by the statements after it until the next such call, and the passives sit between active blocks.
 * Only Wood Strike, Titan Kick, Titan Strike and Titan Madness set an element explicitly. Only
 * Sand Strike and Acid Bomb build reactions.
 */
using UnityEngine;

public class Enemy_Ability_Zone3 : CoreAbilitySet {
	protected override void Initialize()
	{		
		prefix = "ES3";
		defaultElement = Sonny.Element.Nature;

		// Anaesthetic is a projectile at factor 1 with cooldown 3 that places ENFEEBLE on the
		// target.
		NewAbility("Anaesthetic","Anaesthetic","Nature/SN_Anaesthetic");
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		ability.targetBuffUDID = "ENFEEBLE";
		ability.power.Factor = 1;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.hitSound = AbilityData.HitSoundType.Corrode;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;

		// Deadly Wrap is a factor 1 projectile with cooldown 3 that applies DEADLYWRAP.
		NewAbility("Deadly Wrap","DEADLYWRAP","Nature/SN_Vinewrap");
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		ability.targetBuffUDID = "DEADLYWRAP";
		ability.power.Factor = 1;
		ability.hit.Flat = 1;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.hitSound = AbilityData.HitSoundType.Wrap;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;

		// Super Deadly Wrap keeps the DEADLYWRAP buff but raises the factor from 1 to 1.35 and the
		// cooldown from 3 to 5, and adds AoE, cooldownOnStart 3, aiFactorFlat 3.5 and the
		// boss_ultimate warning sound.
		NewAbility("Super Deadly Wrap","FURYDEADLYWRAP","Nature/SN_Vinewrap");
		SetCDAndTarget(5, AbilityData.Target.Enemy);
		ability.targetBuffUDID = "DEADLYWRAP";
		ability.cooldownOnStart = 3;
		ability.power.Factor = 1.35f;
		ability.hit.Flat = 1;
		ability.aiFactorFlat = 3.5f;
		ability.AoE = true;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.hitSound = AbilityData.HitSoundType.Wrap;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		ability.warningSound = "boss_ultimate";

		// Thrash is a melee attack at factor 1.5 with cooldown 1; its hit.Flat of 0.35 is the
		// lowest nonzero hit value in this file.
		NewAbility("Thrash","Thrash","Skill0");
		SetCDAndTarget(1, AbilityData.Target.Enemy);
		ability.power.Factor = 1.5f;
		ability.hit.Flat = 0.35f;
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.TitanPunch;
		ability.combatAnimation = AbilityData.CombatAnimationType.Fist;
		
		// ability.AoE is not set for Sand Strike. Instead, a proc-100 reaction of type AoE runs
		// PreExecute, and the Description's @kAoE and @Buff placeholders stand for that spread and
		// the Blind buff. FactorLevel 1.05 is set next to Factor 1.
		NewAbility("Sand Strike","Swipe","Skill0");
		SetCDAndTarget(5, AbilityData.Target.Enemy);
		ability.power.Factor = 1f;
		ability.power.FactorLevel = 1.05f;
		ability.targetBuffUDID = "Blind";
		Condition.SetProcChance(100);
		CreateReaction(AbilityReaction.Type.AoE);
		Reaction.phase = AbilityReaction.Phase.PreExecute;
		ability.hitSound = AbilityData.HitSoundType.GroundShock;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
		Description = "Deal @Damage with @kAoE and apply @Buff to all targets.";
		
		// Acid Bomb has no cooldown but cooldownOnStart 4 and this file's largest factor, 6.5. It
		// places HEAVYPOISON on the target and sets critChanceMod.ExternalValue to 0.
		NewAbility("Acid Bomb","SEEDBOMB","Nature/SN_AcidSlash");
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		ability.cooldownOnStart = 4;
		ability.power.Factor = 6.5f;
		ability.targetBuffUDID = "HEAVYPOISON";
        ability.critChanceMod.ExternalValue = 0;
		Condition.SetProcChance(100);
		// The PostExecute ModifyHP reaction passes 10 as its first variable.
		CreateReaction(AbilityReaction.Type.ModifyHP);
		Reaction.phase = AbilityReaction.Phase.PostExecute;
		Reaction.SetVars(10,0,0);
		ability.isSuper = true;
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.AcidBomb;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		ability.hit.Flat = 1.5f;

		// Widow Sting is a super at factor 0.3 with aiFactorFlat 10, cooldown 4 and
		// cooldownOnStart 2, applying the same HEAVYPOISON buff as Acid Bomb.
		NewAbility("Widow Sting","HEAVYPOISON","Nature/SN_AcidSlash");
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		ability.cooldownOnStart = 2;
		ability.power.Factor = 0.3f;
		ability.hit.Flat = 1f;
		ability.aiFactorFlat = 10;
		ability.isSuper = true;
		ability.targetBuffUDID = "HEAVYPOISON";
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;
		ability.hitSound = AbilityData.HitSoundType.AcidBomb;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;

		// Acid Vapor is an AoE with a 0.3 power factor plus power_x_remaining_hp 0.35 that places
		// Affliction on targets, with cooldown 6.
		NewAbility("Acid Vapor","AcidVapor","Skill0");
		SetCDAndTarget(6, AbilityData.Target.Enemy);
		ability.power.Factor = 0.3f;
		ability.power_x_remaining_hp = 0.35f;
		ability.hit.Flat = 1;
		ability.aiFactorFlat = 10;
		ability.AoE = true;
		ability.targetBuffUDID = "Affliction";
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.AcidSlash;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		
		// Rejuvenation uses factor -1 on SelfAndFriend with cooldown 2 and applies the
		// Rejuvenation buff; cooldownOnStart is set explicitly to 0.
		NewAbility("Rejuvenation","Rejuvenation","Skill0");
		SetCDAndTarget(2, AbilityData.Target.SelfAndFriend);
		ability.targetBuffUDID = "Rejuvenation";
		ability.power.Factor = -1;
		ability.cooldownOnStart = 0;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.Detox;
		ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
				
		// Wood Strike is a Strike type projectile at factor 1.5 with no cooldown, and it sets
		// Nature explicitly even though Nature is already the default.
		NewAbility("Wood Strike","BRANCHSTING","Skill0");
		ability.abilityType = AbilityData.AbilityType.Strike;
		ability.hitSound = AbilityData.HitSoundType.Strike;
		ability.element = Sonny.Element.Nature;
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		ability.power.Factor = 1.5f;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Sharp;
		
		// Growth Seed shares the Rejuvenation buff and SelfAndFriend target, with factor -1.35,
		// cooldown 4 and aiFactorFlat 100.
		NewAbility("Growth Seed","Regrowth","Skill0");
        SetCDAndTarget(4, AbilityData.Target.SelfAndFriend);
		ability.targetBuffUDID = "Rejuvenation";
		ability.power.Factor = -1.35f;
		ability.aiFactorFlat = 100;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.Detox;
		ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
		
		// Like the other two passives in this file, it sets no fields after creation.
		NewPassive("Blast Bomb","BLASTBOME","BLASTBOME","Nature/SN_Synthesis");
		
		// Titan Kick is a Physical melee attack at factor 2 with cooldown 2 that places MELT on
		// the target.
		NewAbility("Titan Kick","Titan_Kick","Skill0");
		ability.hitSound = AbilityData.HitSoundType.SnapKick;
		SetCDAndTarget(2, AbilityData.Target.Enemy);
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
		ability.power.Factor = 2;
		ability.targetBuffUDID = "MELT";
		ability.element = Sonny.Element.Physical;

		// Titan Strike has the same factor 2 as Titan Kick but cooldown 1 and no buff.
		NewAbility("Titan Strike","Titan_Punch","Skill0");
		ability.hitSound = AbilityData.HitSoundType.TitanPunch;
		ability.combatAnimation = AbilityData.CombatAnimationType.Fist;
		SetCDAndTarget(1, AbilityData.Target.Enemy);
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.power.Factor = 2f;
		ability.element = Sonny.Element.Physical;
		
		// Titan Madness targets only itself with power and hit both 0, and its remaining settings
		// name the Titan_Madness self buff, aiFactorFlat 100, cooldown 4 and cooldownOnStart 3.
		NewAbility("Titan Madness","Titan_Madness","Fire/SF_BlazeAura");
		SetCDAndTarget(4, AbilityData.Target.Self);
		ability.selfBuffUDID = "Titan_Madness";
		ability.power.Factor = 0;
		ability.hit.Flat = 0;
		ability.cooldownOnStart = 3;
		ability.aiFactorFlat = 100;
		ability.isSuper = true;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.TitanBlood;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		ability.element = Sonny.Element.Fire;
		
		// Bio Rupture is a melee attack at factor 1.5 with cooldown 2 that applies MELT like Titan
		// Kick, and it sets no element.
		NewAbility("Bio Rupture","Broach_Wood","Skill0");
		ability.hitSound = AbilityData.HitSoundType.Strike;
		SetCDAndTarget(2, AbilityData.Target.Enemy);
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.combatAnimation = AbilityData.CombatAnimationType.Drill;
		ability.power.Factor = 1.5f;
		ability.targetBuffUDID = "MELT";
		
		NewPassive("Wood Weave","WoodEnhance","WoodEnhance","Nature/SN_Harmony");

		NewPassive("Synthesis","Lifebloom","Lifebloom","Nature/SN_Synthesis");
	}
}
