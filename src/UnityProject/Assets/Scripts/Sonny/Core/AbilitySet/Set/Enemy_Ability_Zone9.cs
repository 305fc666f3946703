/// <summary>
/// Registers one set of enemy abilities and passives through the base class's registration helpers.
/// Initialize sets the prefix and default element, then runs a long chain of NewAbility and
/// NewPassive calls, each followed by writes to the `ability`, `Condition` and `Reaction` members
/// that this class uses but does not declare. Order is what ties a setting to an ability. A write
/// placed before the next NewAbility call configures the entry that `ability` still refers to, and
/// a later write to the same field replaces an earlier one. Inside each block, a Condition setter
/// comes before CreateReaction, and the Reaction setters come after it.
/// </summary>
public class Enemy_Ability_Zone9 : CoreAbilitySet{
	/// <summary>
	/// The constructor does nothing itself; all set-up is done in Initialize.
	/// </summary>
	public Enemy_Ability_Zone9(){
	}
	/*
	 * Enemy:Zone9
	 * Category:Ability
	 */
	
	protected override void Initialize()
	{
		// Both values are assigned ahead of every registration call in this method, so they are
		// already set when the first NewPassive runs.
		prefix = "ES9";
		defaultElement = Sonny.Element.Physical;
		NewPassive("Unification", "SOLIDARITY", "SOLIDARITY", "Shadow/X_Solidarity");
		// Ghost Haste targets a friend and pairs a negative power factor of -0.5 with the HASTE
		// target buff; cooldownOnStart 2 is set alongside the regular cooldown of 4 below.
		NewAbility("Ghost Haste", "GHOSTHASTE", "Skill0");
		ability.element = Sonny.Element.Shadow;
		ability.cooldownOnStart = 2;
		ability.aiFactorFlat = 3.5f;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.TitanBlood;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		// SetCDAndTarget takes the cooldown first and the target kind second, here 4 and Friend.
		SetCDAndTarget(4,AbilityData.Target.Friend);
		ability.power.Factor = -0.5f;
		ability.targetBuffUDID = "HASTE";
		
		// Inspire reaches both self and friends, with a negative factor of -2.5 and the STONEFORM
		// target buff.
		NewAbility("Inspire", "ENCOURAGE", "Extra/X_Resonance");
		ability.element = Sonny.Element.Nature;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.Execute;
		SetCDAndTarget(5,AbilityData.Target.SelfAndFriend);
		ability.power.Factor = -2.5f;
		ability.targetBuffUDID = "STONEFORM";
		
		// No NewAbility call has run since Inspire, so these two writes configure Inspire,
		// replacing the Execute hit sound set just above with Enrage; moving them below the next
		// line would hand them to Shield Slam instead.
		ability.hitSound = AbilityData.HitSoundType.Enrage;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		NewAbility("Shield Slam", "SHIELDSLAM", "Physical/PS_Guard");
		SetCDAndTarget(4,AbilityData.Target.Enemy);
		ability.power.Factor = 0.5f;
		ability.targetBuffUDID = "CURSED";
		// A flat defenseToPowerMod of 1 is the one defense-related power setting in this file,
		// alongside a modest 0.5 factor and the CURSED target buff.
		ability.defenseToPowerMod.Flat = 1;
		
		// This is still Shield Slam's block, because no NewAbility call lies between; these lines
		// give it melee visuals and mark it super.
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.ShieldBash;
		ability.combatAnimation = AbilityData.CombatAnimationType.Guard;
		ability.isSuper = true;
		
		NewAbility("Rage", "RAGE", "Physical/PS_Cruelty");
		SetCDAndTarget(8,AbilityData.Target.Self);
		
		ability.hitSound = AbilityData.HitSoundType.Enrage;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		
		// The same fields are written twice, and the later writes win: Rage ends with aiFactorFlat
		// 5 rather than 999, and cooldownOnStart 3 rather than 2.
		ability.cooldownOnStart = 2;
		ability.aiFactorFlat = 999f;
		ability.power.Factor = 0f;
		
		ability.aiFactorFlat = 5;
		ability.cooldownOnStart = 3;
		// The proc chance is set to 100 before CreateReaction; the ApplyBuffToSelf reaction then
		// runs in the Execute phase with the MINIRAGE buff key as its string variable.
		Condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetStringVar("MINIRAGE");
		
		// These come before Storm Web is created, so they land on Rage, giving it Shock animation
		// and the Fire element.
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.element = Sonny.Element.Fire;
		NewAbility("Storm Web", "SCREAM", "Shadow/SS_ShadowBolt");
		
		SetCDAndTarget(3,AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Projectile);
		
		ability.projectileSound = AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;
		ability.combatAnimation = AbilityData.CombatAnimationType.Boom;
		ability.power.Factor = 1.5f;
		ability.aiFactorFlat = 1;
		ability.AoE = true;
		ability.isSuper = true;
		ability.hitSound = AbilityData.HitSoundType.Nightmare;
		// After the hit, a ModifyHPxTrigger reaction runs in PostExecute with -0.5 as its first
		// variable; Storm Web itself is an AoE projectile with a 1.5 factor.
		Condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ModifyHPxTrigger);
		Reaction.phase = AbilityReaction.Phase.PostExecute;
		Reaction.SetVars(-0.5f,0,0);
		
		// This is written before Justice Slash is created, so the Lightning element goes to Storm
		// Web.
		ability.element = Sonny.Element.Lightning;
		// The three Justice entries (RAZE1 to RAZE3) share one icon, cooldown 1 and the Lightning
		// element. Their power factors step down from 1.5 to 1.25 to 1.0. Each adds one extra in
		// turn: a LUCKY self buff, AoE, or the MELT target buff with a bolt projectile.
		NewAbility("Justice Slash", "RAZE1", "Physical/PS_Snapkick");
		
		SetCDAndTarget(1,AbilityData.Target.Enemy);
		
		ability.element = Sonny.Element.Lightning;
		ability.power.Factor = 1.5f;
		ability.selfBuffUDID = "LUCKY";
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.BladeSlash;
		ability.combatAnimation = AbilityData.CombatAnimationType.Slash;
		
		NewAbility("Justice Wave", "RAZE2", "Physical/PS_Snapkick");
		SetCDAndTarget(1,AbilityData.Target.Enemy);
		
		ability.element = Sonny.Element.Lightning;
		ability.power.Factor = 1.25f;
		ability.AoE = true;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.Shockwave;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
		
		NewAbility("Justice Bolt", "RAZE3", "Physical/PS_Snapkick");
		SetCDAndTarget(1,AbilityData.Target.Enemy);
		
		ability.element = Sonny.Element.Lightning;
		ability.power.Factor = 1.0f;
		ability.targetBuffUDID = "MELT";
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.LightningEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
		ability.hitSound = AbilityData.HitSoundType.ElectroBolt;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		
		///////////////////////////////////////////////////////////
		NewAbility("Avatar Forbid", "AREAFORBID", "Skill6");
		
		// Avatar Forbid is an AoE super with cooldown 6 and cooldownOnStart 5, and it applies
		// DAZED to its own user.
		SetCDAndTarget(6,AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
		
		ability.cooldownOnStart = 5;
		ability.aiFactorFlat = 5.5f;
		ability.power.Factor = 1.3f;
		ability.isSuper = true;
		ability.AoE = true;
		ability.selfBuffUDID = "DAZED";
		
		// The reaction always procs (chance 100) and in Execute applies ModifyPreviousCooldown
		// with 25 as its second variable.
		Condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetVars(0,25,0);
		
		// These writes follow the reaction but still go to Avatar Forbid, since `ability` has not
		// been replaced.
		ability.element = Sonny.Element.Shadow;
		ability.hitSound = AbilityData.HitSoundType.Forbid;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		ability.warningSound = "boss_ultimate";
		////////////////////////////////////////////////////////////////
		
		NewPassive("Consolidate", "ACCUMULATION", "ACCUMULATION", "Extra/X_Accumulation");
		// This is written right after NewPassive, so it applies to whatever `ability` holds once
		// Consolidate is registered; the same holds for Phantom's Revenge below.
		ability.element = Sonny.Element.Lightning;
		
		NewPassive("Phantom's Revenge", "SHADOWJUSTICE", "SHADOWJUSTICE", "Extra/X_ShadowJustice");
		ability.element = Sonny.Element.Shadow;
		
		NewPassive("Fragile", "FRAGILE", "FRAGILE", "Extra/X_Fragile");
		
		// Lunar Heal pairs a negative factor of -1.8 with a heal description, and aiMaxLife 0.7
		// limits when the AI uses it; the heal is an AoE projectile on self and friends.
		NewAbility("Lunar Heal", "MOONHEAL", "Physical/PS_Regeneration");
		SetCDAndTarget(4,AbilityData.Target.SelfAndFriend);
		ability.hitSound = AbilityData.HitSoundType.Regenerate;
		ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
		ability.element = Sonny.Element.Nature;
		ability.aiMaxLife = 0.7f;
		ability.cooldownOnStart = 4;
		ability.power.Factor = -1.8f;
		ability.AoE = true;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		Description = "Heal @Power HP.";
		
		// Solar Flare is an AoE super with cooldown 6 that applies the mixed-case "Affliction"
		// key, which Heat Ray also uses; keep it exactly as written.
		NewAbility("Solar Flare", "SOLARFLARE", "Fire/SF_Firestrike");
		ability.power.Factor = 1;
		ability.AoE = true;
		ability.isSuper = true;
		ability.targetBuffUDID = "Affliction";
		SetCDAndTarget(6,AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Projectile);
		
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;
		ability.element = Sonny.Element.Fire;
		ability.hitSound = AbilityData.HitSoundType.FireStrike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		
		NewAbility("Shadow Spear", "SHADOWSPEAR", "Physical/PS_Regeneration");
		SetCDAndTarget(5,AbilityData.Target.Enemy);
		ability.hitSound = AbilityData.HitSoundType.ShadowBolt;
		ability.element = Sonny.Element.Shadow;
		ability.cooldownOnStart = 5;
		ability.power.Factor = 0f;
		// The power factor is zeroed, so power_x_remaining_hp 0.5 is the only nonzero power value
		// set for Shadow Spear, which also stuns its target.
		ability.power_x_remaining_hp = 0.5f;
		ability.targetBuffUDID = "STUN";
		ability.isSuper = true;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.GenericEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Slash;
		ability.warningSound = "boss_ultimate";
		
		// Heat Surge is self-targeted with a -1.35 factor and repeats Rage's always-proc MINIRAGE
		// reaction.
		NewAbility("Heat Surge", "HEATSURGE", "Physical/PS_Cruelty");
		
		SetCDAndTarget(4,AbilityData.Target.Self);
		ability.hitSound = AbilityData.HitSoundType.Blast;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
		ability.power.Factor = -1.35f;
		ability.aiFactorFlat = 3;
		ability.cooldownOnStart = 4;
		
		Condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetStringVar("MINIRAGE");
		
		// Unlike the matching lines after Rage, these sit before the next NewAbility call, so they
		// configure Heat Surge itself.
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.element = Sonny.Element.Fire;
		
		// Hydrogen Shell is a self-targeted Frost entry with the file's most negative factor, -4,
		// and the HYDROGEN self buff.
		NewAbility("Hydrogen Shell", "HYDROGEN", "Physical/PS_Cruelty");
		SetCDAndTarget(6,AbilityData.Target.Self);
		ability.power.Factor = -4f;
		ability.cooldownOnStart = 4;
		ability.selfBuffUDID = "HYDROGEN";
		ability.element = Sonny.Element.Frost;
		ability.hitSound = AbilityData.HitSoundType.AquaShield;
		ability.combatAnimation = AbilityData.CombatAnimationType.Guard;

		
		NewAbility("Heat Ray", "HEATRAY", "Fire/SF_MagmaBeam");
		SetCDAndTarget(5,AbilityData.Target.Enemy);
		ability.power.Factor = 1.6f;
		ability.targetBuffUDID = "Affliction";
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;
		ability.hitSound = AbilityData.HitSoundType.MagmaBeam;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
		ability.element = Sonny.Element.Fire;
		// Heat Ray adds a flat 0.3 crit chance; Divine Strike, Frozen Fog and Shade Strike use the
		// same bonus.
		ability.critChanceMod.Flat = 0.3f;
		
		///////////////////////////////////////////////////////////
		NewAbility("Chaos Storm", "SHADOWSTORM", "Skill6");
		
		// Chaos Storm has the longest cooldown in this set, 10 with cooldownOnStart 8. Its factor
		// is zeroed, so power comes from power_x_remaining_hp 0.725, and it applies SHADOWSHIFT to
		// its user.
		SetCDAndTarget(10,AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.ShadowEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Boom;
		ability.AoE = true;
		ability.cooldownOnStart = 8;
		ability.aiFactorFlat = 5.5f;
		ability.power.Factor = 0f;
		ability.power_x_remaining_hp = 0.725f;
		ability.isSuper = true;
		ability.selfBuffUDID = "SHADOWSHIFT";
		ability.element = Sonny.Element.Shadow;
		ability.hitSound = AbilityData.HitSoundType.ChaosWind;
		ability.warningSound = "boss_ultimate";
		////////////////////////////////////////////////////////////////
		
		///////////////////////////////////////////////////////////
		NewAbility("Divine Strike", "DIVINESTRIKE", "Skill6");
		
		// Divine Strike is a single-target melee Lightning hit with factor 1.35 that grants
		// DIVINECHARGE to its user.
		SetCDAndTarget(6,AbilityData.Target.Enemy);
		
		ability.power.Factor = 1.35f;
		ability.cooldownOnStart = 6;
		ability.aiFactorFlat = 5f;
		ability.selfBuffUDID = "DIVINECHARGE";
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.PhaseBlade;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
		ability.element = Sonny.Element.Lightning;
		ability.critChanceMod.Flat = 0.3f;
		ability.warningSound = "boss_ultimate";
		////////////////////////////////////////////////////////////////
		
		///////////////////////////////////////////////////////////
		NewAbility("Frozen Fog", "FROSTMIST", "Skill6");
		SetCDAndTarget(5,AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Projectile);
		ability.projectileSound = AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.AoE = true;
		ability.aiFactorFlat = 2.5f;
		ability.cooldownOnStart = 3;
		ability.power.Factor = 0.5f;
		ability.critChanceMod.Flat = 0.3f;
		ability.element = Sonny.Element.Frost;
		ability.isSuper = true;
		
		// Unlike the other reactions in this file, no Condition setter runs just before this one.
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		Reaction.phase = AbilityReaction.Phase.Execute;
		
		ability.hitSound = AbilityData.HitSoundType.FrostMist;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		// No CreateReaction call lies between, so this still configures the ModifyPreviousCooldown
		// reaction created above, with 3 as its second variable.
		Reaction.SetVars(0,3,0);
		ability.warningSound = "boss_ultimate";
		////////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////
		NewAbility("Shade Strike", "SHADESTRIKE", "Skill6");
		
		SetCDAndTarget(5,AbilityData.Target.Enemy);
		SetAnimationType(AbilityData.AnimationType.Melee);
		ability.isSuper = true;
		ability.aiFactorFlat = 2.5f;
		ability.power.Factor = 0.75f;
		// Shade Strike ignores defense and carries a flat 0.3 crit bonus on a 0.75 factor.
		ability.ignoreDefense = true;
		ability.critChanceMod.Flat = 0.3f;
		ability.element = Sonny.Element.Shadow;

		Condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		Reaction.phase = AbilityReaction.Phase.Execute;

		ability.hitSound = AbilityData.HitSoundType.ShadowBolt;
		ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
		// These variables go to the ModifyFocus reaction created above: 0.85 first and -0.25
		// second.
		Reaction.SetVars(0.85f,-0.25f,0);
		ability.warningSound = "boss_ultimate";
		////////////////////////////////////////////////////////////////
		
	}
}
