/*
 * Builds the ES7 ability set, with Shadow as defaultElement. Initialize first declares six
 * passives with NewPassive, then a series of active entries with NewAbility, each tuned by the
 * lines that follow it until the next call. Three entries override the element to Physical, and
 * several attach a reaction in the same order as the other zone sets: Condition, then
 * CreateReaction, then phase, then values. Descriptions are written here only for the two Forbid
 * entries, whose text states the cooldown increase that SetVars carries.
 */
using UnityEngine;

public class Enemy_Ability_Zone7 : CoreAbilitySet
{
	public Enemy_Ability_Zone7():base()
	{
	}
	
	protected override void Initialize ()
	{
		prefix = "ES7";
		defaultElement = Sonny.Element.Shadow;

		NewPassive(
			"Decay", "Rotten",
			"Rotten", "Shadow/SS_DarkPact", string.Empty);
		
		NewPassive(
			"Intimidate", "Hangman",
			"Hangman", "Shadow/SS_Curse", string.Empty);
		
		NewPassive(
			"Black Mirror", "DARKREFLECT",
			"DARKREFLECT", "Shadow/SS_Reflect", string.Empty);
		NewPassive(
			"Outlast", "OUTLAST",
			"Outlast", "Shadow/SS_ShadowWaltz", string.Empty);
		
		NewPassive(
			"Stone", "Stone",
			"Stone", "Shadow/SS_DarkPact", string.Empty);
		
		NewPassive(
			"Chroma Screen", "CHROMASCREEN",
			"CHROMASCREEN", "Shadow/SS_ChromaShell", string.Empty);

		//Infect
		NewAbility(
			"Infect", "Infect",
			"Skill0", string.Empty);
		SetCDAndTarget(0, AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Melee);
		
		ability.power.Factor = 1;
		
		// Infect uses SetProcChance(50, 0, 0), half the 100 that most reacting entries pass,
		// before its ApplyBuffToTarget reaction with MELT.
		Condition.SetProcChance(50, 0, 0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToTarget);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		this.Reaction.SetStringVar("MELT");
		ability.hitSound = AbilityData.HitSoundType.Weave;
		ability.combatAnimation = AbilityData.CombatAnimationType.Drill;
		
		
		//Stone Strike
		NewAbility(
			"Stone Strike", "Stonegaze",
			"Skill0", string.Empty);
		SetCDAndTarget(1, AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Melee);
		
		ability.power.Factor = 1.2f;
		ability.targetBuffUDID = "STUN";
		// Element is overridden to Physical here, as on Execute and Shuriken. Forbid, Area Forbid
		// and Speed Absorb instead set Shadow explicitly, which equals the default.
		ability.element = Sonny.Element.Physical;
		ability.hitSound = AbilityData.HitSoundType.StoneStrike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
		
		//Blood Bite
		NewAbility(
			"Blood Bite", "Vampirebite",
			"Skill0", string.Empty);
		SetCDAndTarget(3, AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Melee);
		
		ability.power.Factor = 2.2f;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyHPxTrigger);
		this.Reaction.SetVars(-2.0f, 0, 0);
		
		ability.cooldownOnStart = 2;
		// The phase is assigned after cooldownOnStart, yet it still belongs to the
		// ModifyHPxTrigger reaction created above, because no CreateReaction call comes in
		// between.
		this.Reaction.phase = AbilityReaction.Phase.PostExecute;
		ability.hitSound = AbilityData.HitSoundType.VampireBite;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		
		//Voodoo Hex
		NewAbility(
			"Voodoo Hex", "BlackMagic",
			string.Empty, string.Empty);
		SetCDAndTarget(4, AbilityData.Target.Enemy);

		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
		
		ability.power.Factor = 1;
		
		ability.AoE = true;
		ability.targetBuffUDID = "BlackMagic";
		ability.hitSound = AbilityData.HitSoundType.Curse;
		ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
		
		//execute
		NewAbility(
			"Execute", "Execute",
			"Physical/PS_Break", string.Empty);
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		
		// Execute is the only entry in these sets with a selfBuffUDID. Its power factor of 3.1 is
		// also the largest here, ahead of Mindfreeze at 2.5 and Blood Bite at 2.2.
		ability.selfBuffUDID = "DAZED2";
		ability.power.Factor = 3.1f;
		ability.hit.Flat = 1;
		ability.cooldownOnStart = 2;
		ability.isSuper = true;
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.element = Sonny.Element.Physical;
		ability.hitSound = AbilityData.HitSoundType.Execute;
		ability.combatAnimation = AbilityData.CombatAnimationType.Sharp;
		
		//dreaming
		NewAbility(
			"Dream State", "Dreaming",
			string.Empty, string.Empty);
		// Dream State is the only entry in these sets targeting All, and it has a power factor of
		// 0.
		SetCDAndTarget(3, AbilityData.Target.All);
		
		SetAnimationType(AbilityData.AnimationType.Shock);
		ability.power.Factor = 0;
		ability.aiFactorFlat = 1.5f;	
		ability.targetBuffUDID = "Dreaming";
		ability.hitSound = AbilityData.HitSoundType.Nightmare;
		ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
		
		//Shadow Heal
		NewAbility (
			"Shadow Heal", "Rest",
			string.Empty, string.Empty);
		SetCDAndTarget(0, AbilityData.Target.SelfAndFriend);
		
		SetAnimationType(AbilityData.AnimationType.Shock);
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyTargetStats);
		this.Reaction.phase = AbilityReaction.Phase.PostExecute;
		// The ModifyTargetStats reaction adds 0.05f in PostExecute on top of the negative power
		// factor of -2.35 set below.
		this.Reaction.SetVars(0.05f, 0, 0);
		
		ability.power.Factor = -2.35f;
		ability.hitSound = AbilityData.HitSoundType.SpamHeal;
		ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
		
		//Shadow Attack
		NewAbility(
			"Shuriken", "Shuriken",
			"Shadow/SS_SilentBlade", "Shadow/SS_SilentBlade");
		// Shuriken is the only entry that passes the same path for both of the last two NewAbility
		// arguments; the rest pass string.Empty for the fourth.
		SetCDAndTarget(0, AbilityData.Target.Enemy);

		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.GenericEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
		
		ability.power.Factor = 0.4f;
		ability.targetBuffUDID = "MINIPOISON";
		
		// The 50 matches Infect's proc value. Here the ApplyBuffToSelf reaction with HASTE is tied
		// to the OnCritical phase.
		Condition.SetProcChance(50, 0, 0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		this.Reaction.phase = AbilityReaction.Phase.OnCritical;
		this.Reaction.SetStringVar("HASTE");
		
		ability.element = Sonny.Element.Physical;
		ability.hitSound = AbilityData.HitSoundType.Shuriken;
		ability.combatAnimation = AbilityData.CombatAnimationType.Sharp;
		
		//Smoke Bomb AoE
		NewAbility(
			"Smoke Bomb", "SmokeBomb",
			"Shadow/SS_SilentBlade", string.Empty);
		SetCDAndTarget(5, AbilityData.Target.Enemy);
		// cooldownOnStart of 3 is two below this entry's cooldown of 5.
		ability.cooldownOnStart = 3;
		
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
		
		ability.power.Factor = 0.8f;
		ability.AoE = true;
		ability.targetBuffUDID = "Blind";
		
		ability.hitSound = AbilityData.HitSoundType.Smoke;
		ability.combatAnimation = AbilityData.CombatAnimationType.Boom;
		
		//Awaken
		NewAbility(
			"Awaken", "Awaken",
			"Shadow/SS_Blend", string.Empty);
		SetAnimationType(AbilityData.AnimationType.Shock);
		// Awaken targets Self but is marked AoE, and it carries a negative factor of -1.5 along
		// with the BLEND buff.
		SetCDAndTarget(5, AbilityData.Target.Self);
		
		ability.power.Factor = -1.5f;
		ability.targetBuffUDID = "BLEND";
		ability.AoE = true;
		ability.cooldownOnStart = 2;
		ability.aiFactorFlat = 1;
		ability.hitSound = AbilityData.HitSoundType.Blend;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		
		
		//Forbid
		NewAbility (
			"Forbid", "FORBID",
			"Skill6", string.Empty);
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;

		// cooldownOnStart of 5 is one above the cooldown of 4; Area Forbid follows the same
		// pattern with 7 over 6.
		ability.cooldownOnStart = 5;
		ability.aiFactorFlat = 2.5f;
		ability.power.Factor = 1.5f;
		ability.isSuper = true;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		this.Reaction.SetVars(0, 5, 0);
		
		ability.element = Sonny.Element.Shadow;
		Description = "Increases target's CD of previous spell by 5 turns.";
		ability.hitSound = AbilityData.HitSoundType.Forbid;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		
		NewAbility (
			"Area Forbid", "AREAFORBID",
			"Skill6", string.Empty);
		SetCDAndTarget(6, AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;

		ability.cooldownOnStart = 7;
		ability.aiFactorFlat = 5.5f;
		ability.power.Factor = 1.3f;
		ability.isSuper = true;
		ability.AoE = true;

		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		// The second value, 50, is ten times Forbid's 5, and each matches the turn count written
		// in its own Description, so each value and its text must change together.
		this.Reaction.SetVars(0, 50, 0);
		
		ability.element = Sonny.Element.Shadow;
		Description = "Increases target's CD of previous spell by 50 turns.";
		ability.hitSound = AbilityData.HitSoundType.Forbid;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		ability.warningSound = "boss_ultimate";
		
		//Shadow Slice
		NewAbility (
			"Shadow Slice", "SHADOWSLICE",
			"Shadow/SS_Blend", string.Empty);
		SetAnimationType(AbilityData.AnimationType.Melee);
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		
		ability.power.Factor = 0.3f;
		ability.cooldownOnStart = 2;
		// Shadow Slice splits power between a plain factor of 0.3 and a power_x_remaining_hp of
		// 0.35.
		ability.power_x_remaining_hp = 0.35f;
		ability.aiFactorFlat = 1.2f;
		ability.hitSound = AbilityData.HitSoundType.Blend;
		ability.combatAnimation = AbilityData.CombatAnimationType.Slash;
		
		NewAbility (
			"Speed Absorb", "SPEEDABSORB",
			"Physical/PS_Strike", string.Empty);
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		
		ability.targetBuffUDID = "SLOW";
		ability.power.Factor = 0.9f;
		// A hit.Flat of 0.5 is half the 1 used on Glacier Shock, Mindfreeze and Execute.
		ability.hit.Flat = 0.5f;
		
		Condition.SetProcChance(100, 0, 0);
		CreateReaction(AbilityReaction.Type.ModifyStats);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		// This is the only SetVars call in these sets with a nonzero third value, 0.2f, here on a
		// ModifyStats reaction.
		this.Reaction.SetVars(0, 0, 0.2f);
		
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.FlashBang;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		ability.element = Sonny.Element.Shadow;
	}
}
