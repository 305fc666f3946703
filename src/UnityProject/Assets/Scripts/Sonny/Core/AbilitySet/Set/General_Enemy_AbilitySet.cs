/// <summary>
/// Builds a pool of enemy abilities and passives using the same registration order as the zone
/// sets. Initialize sets the prefix and default element, then each NewAbility or NewPassive call is
/// followed by writes to `ability`. Where an entry has conditional behaviour, a Condition setter,
/// CreateReaction and Reaction setters follow as well. The conditional entries key either on a life
/// threshold (Trislash, Fury Flame, Execute) or on a proc chance of 100 (Sacrifice, Refresh). The
/// position of each write decides which entry it configures.
/// </summary>
public class General_Enemy_AbilitySet : CoreAbilitySet{
	/// <summary>
	/// The constructor is empty; everything is set up in Initialize.
	/// </summary>
	public General_Enemy_AbilitySet(){
	}
	/*
	 * Global Enemy Abilities
	 * Category:Ability
	 */
	
	protected override void Initialize()
	{
		// Both values are assigned before the first registration call in this method.
		prefix = "SGE";
		defaultElement = Sonny.Element.Physical;

		// Attack
		NewAbility("Attack", "ATTACK", "Physical/PS_Strike");
		// Attack is a Strike-type melee hit with zero cooldown and aiFactorMod 0.3.
		ability.abilityType = AbilityData.AbilityType.Strike;
		ability.hitSound = AbilityData.HitSoundType.Strike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		ability.aiFactorMod = 0.3f;
		// This is one of five SetCDAndTarget calls here with a zero cooldown; the others are for
		// Trislash, Fire Spit, Fury Flame and Frost Arrow.
		SetCDAndTarget(0,AbilityData.Target.Enemy);
		ability.animationType = AbilityData.AnimationType.Melee;
		
		NewAbility("Trislash", "TRISLASH", "Physical/PS_Strike");
		ability.abilityType = AbilityData.AbilityType.Strike;
		ability.hitSound = AbilityData.HitSoundType.TriSlash;
		ability.combatAnimation = AbilityData.CombatAnimationType.Slash;
		SetCDAndTarget(0,AbilityData.Target.Enemy);
		ability.power.Factor = 1f;
		ability.element = Sonny.Element.Frost;
		ability.animationType = AbilityData.AnimationType.Melee;

		// The reaction fires on a LessThan check against 1.0 with the flag false: at 0.99 life the
		// check holds and ModifyPower applies 1.4 in PreExecute, while at 1.0 it does not.
		Condition.SetCompareLife(AbilityCondition.Compare.LessThan,1.0f,false);
		CreateReaction(AbilityReaction.Type.ModifyPower);
		Reaction.phase = AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(1.4f,0,0);

		NewAbility("Shield Charge", "SHEILDCHARGE", "Physical/PS_Guard");
		ability.hitSound = AbilityData.HitSoundType.ShieldBash;
		ability.combatAnimation = AbilityData.CombatAnimationType.Guard;
		
		SetCDAndTarget(2,AbilityData.Target.Enemy);
		ability.power.Factor = 1f;
		// The self key STUNS and the target key STUN differ by one letter; each is used exactly as
		// written.
		ability.selfBuffUDID = "STUNS";
		ability.targetBuffUDID = "STUN";
		ability.animationType = AbilityData.AnimationType.Melee;

		NewAbility("Retaliation", "REINFORCEMENT", "Physical/PS_Guard");
		ability.hitSound = AbilityData.HitSoundType.Enrage;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		ability.cooldownOnStart = 6;
		// Retaliation, with cooldown 4 and cooldownOnStart 6, applies STUNS to both itself and its
		// targets as an AoE super with factor 2.
		SetCDAndTarget(4,AbilityData.Target.Enemy);
		ability.power.Factor = 2f;
		ability.selfBuffUDID = "STUNS";
		ability.targetBuffUDID = "STUNS";
		
		ability.AoE = true;
		ability.isSuper = true;
		
		ability.animationType = AbilityData.AnimationType.Melee;

		NewAbility("Blizzard", "BLIZZARD", "Frost/SI_IceBeam");
		ability.hitSound = AbilityData.HitSoundType.FrostMist;
		ability.cooldownOnStart = 6;
		SetCDAndTarget(4,AbilityData.Target.Enemy);
		// Blizzard's factor of 3 is one of the largest in this set, paired with SLOW on every
		// target it hits.
		ability.power.Factor = 3f;
		ability.targetBuffUDID = "SLOW";
		
		ability.AoE = true;
		ability.isSuper = true;
		
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
		ability.element = Sonny.Element.Frost;
		ability.warningSound = "boss_ultimate";
		
		NewAbility("Sacrifice", "DARKRITE", "Physical/PS_Regeneration");
		
		SetCDAndTarget(4,AbilityData.Target.Friend);
		ability.cooldownOnStart = 8;
		// Sacrifice targets a friend with a flat power of 9999 and grants BLESSING to its user.
		ability.power.Flat = 9999;

		ability.element = Sonny.Element.Shadow;
		ability.selfBuffUDID = "BLESSING";
		
		// The reaction always procs and in Execute runs ModifyHPxTrigger with -2.5 as its first
		// variable.
		Condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ModifyHPxTrigger);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetVars(-2.5f,0,0);
		ability.isSuper = true;
		
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.Curse;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;

		NewAbility("Fire Spit", "FIRESPIT", "Fire/SF_Sear");
		ability.element = Sonny.Element.Fire;

		SetCDAndTarget(0,AbilityData.Target.Enemy);
		ability.power.Factor = 1;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;

		ability.hitSound = AbilityData.HitSoundType.Sear;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
		// The element is written twice in this block, both times as Fire, so the second write
		// leaves it unchanged.
		ability.element = Sonny.Element.Fire;
		
		NewAbility("Fury Flame", "ROARINGFLAME", "Extra/X_RoaringFlame");
		SetCDAndTarget(0,AbilityData.Target.Enemy);
		ability.power.Factor = 1;

		// The LessThan 0.5 check with the flag false decides the AoE reaction: at 0.4 life it
		// holds and the reaction applies 1.0 in PreExecute, while at 0.6 the hit stays
		// single-target.
		Condition.SetCompareLife(AbilityCondition.Compare.LessThan,0.5f,false);
		CreateReaction(AbilityReaction.Type.AoE);
		Reaction.phase = AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(1.0f,0,0);
		
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;

		ability.hitSound = AbilityData.HitSoundType.Blast;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		ability.element = Sonny.Element.Fire;
		
		NewAbility("Flame Splitter", "ROARINGFLAMETEXT", "Extra/X_RoaringFlame");
		// Flame Splitter only names a passive buff; it gets no cooldown, target or power setting
		// and shares its icon with Fury Flame.
		ability.passiveBuffUDID = "ROARINGFLAME";

		NewAbility("Ampify", "AMPIFY", "Fire/SF_MagmaBeam");
		SetCDAndTarget(2,AbilityData.Target.Enemy);
		ability.power.Factor = 1;
		ability.targetBuffUDID = "AMPIFY";
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;

		ability.hitSound = AbilityData.HitSoundType.Cripple;
		ability.combatAnimation = AbilityData.CombatAnimationType.Drill;

		NewAbility("Area Magma Beam", "SUPERMAGMABEAM", "Fire/SF_MagmaBeam");
		SetCDAndTarget(3,AbilityData.Target.Enemy);
		ability.power.Factor = 1f;
		ability.targetBuffUDID = "MELT";
		// MELT is applied to both the targets and the user of this AoE beam.
		ability.selfBuffUDID = "MELT";
		ability.element = Sonny.Element.Fire;
		ability.AoE = true;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;

		ability.hitSound = AbilityData.HitSoundType.Shotgun;
		ability.combatAnimation = AbilityData.CombatAnimationType.Drill;
		ability.warningSound = "boss_ultimate";
		
		NewAbility("Hunger Mark", "SATANIC", "Physical/PS_Bloodbath");
		SetCDAndTarget(4,AbilityData.Target.Enemy);
		ability.power.Factor = 1.5f;
		// Hunger Mark is a super melee hit with factor 1.5 that grants SATANIC to its user.
		ability.selfBuffUDID = "SATANIC";
		ability.isSuper = true;
		ability.animationType = AbilityData.AnimationType.Melee;

		ability.hitSound = AbilityData.HitSoundType.VampireBite;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		ability.warningSound = "boss_ultimate";
		
		NewAbility("Frost Arrow", "FROSTARROW", "Physical/PS_Strike");
		ability.abilityType = AbilityData.AbilityType.Strike;
		SetCDAndTarget(0,AbilityData.Target.Enemy);
		ability.power.Factor = 1;
		ability.element = Sonny.Element.Frost;
		// Frost Arrow is a zero-cooldown Strike projectile that applies the FROSTARROW buff key.
		ability.targetBuffUDID = "FROSTARROW";
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.Crossbow;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;

		ability.hitSound = AbilityData.HitSoundType.Shotgun;
		ability.combatAnimation = AbilityData.CombatAnimationType.Hit;

		NewAbility("Fog Strike", "FROSTMOST", "Physical/PS_Strike");
		SetCDAndTarget(3,AbilityData.Target.Enemy);
		ability.power.Factor = 1.1f;
		ability.element = Sonny.Element.Frost;
		// The mixed-case "Blind" key is kept exactly as written.
		ability.targetBuffUDID = "Blind";
		ability.animationType = AbilityData.AnimationType.Melee;

		ability.hitSound = AbilityData.HitSoundType.ShadowSlash;
		ability.combatAnimation = AbilityData.CombatAnimationType.Slash;

		NewAbility("Terminate", "TERMINATE", "Fire/SF_Blast");
		SetCDAndTarget(4,AbilityData.Target.Enemy);
		// A factor of 3.2 is the highest in this set, offset by cooldown 4 and cooldownOnStart 3.
		ability.power.Factor = 3.2f;
		ability.cooldownOnStart = 3;
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FirearmEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;

		ability.hitSound = AbilityData.HitSoundType.Barrage;
		ability.element = Sonny.Element.Fire;
		ability.combatAnimation = AbilityData.CombatAnimationType.Boom;

		NewAbility("Execute", "EXECUTE", "Physical/PS_Execute");

		SetCDAndTarget(5,AbilityData.Target.Enemy);
		ability.power.Factor = 1.5f;
		
		// Here the flag is true, where Trislash and Fury Flame pass false, and the description
		// below speaks of the target's HP. At 0.3 the LessThan 0.4 check holds and ModifyPower
		// applies 2 in PreExecute, on top of the base factor of 1.5.
		Condition.SetCompareLife(AbilityCondition.Compare.LessThan,0.4f,true);
		CreateReaction(AbilityReaction.Type.ModifyPower);
		Reaction.phase = AbilityReaction.Phase.PreExecute;
		Reaction.SetVars(2,0,0);
		
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.Execute;
		Description = "Deal @Damage";
		ability.combatAnimation = AbilityData.CombatAnimationType.Sharp;
		ConditionDescription = "If the target's HP is lower than 40%, deal 200% extra damage.";

		// Expose is the only passive here whose two keys differ, EXPOSEFIRE and EXPOSE.
		NewPassive("Expose", "EXPOSEFIRE", "EXPOSE", "Physical/PS_Expose");
		ability.element = Sonny.Element.Fire;
		
		// Reset Cooldown
		NewAbility("Refresh", "Reset", "Skill6");
		// Refresh is self-targeted with cooldown 10, cooldownOnStart 8 and aiFactorFlat 10.
		SetCDAndTarget(10,AbilityData.Target.Self);
		SetAnimationType(AbilityData.AnimationType.Shock);
		ability.power.Factor = 0f;
		ability.aiFactorFlat = 10f;
		ability.cooldownOnStart = 8;

		// The reaction always procs and in Execute runs ModifySelfCooldown with -999 as its second
		// variable.
		Condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ModifySelfCooldown);
		Reaction.phase = AbilityReaction.Phase.Execute;
		Reaction.SetVars(0,-999,0);
		
		ability.element = Sonny.Element.Physical;
		ability.hitSound = AbilityData.HitSoundType.Detox;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;

		NewPassive("Bastion DNA", "Mountain", "Mountain", "Extra/X_Mountain");
		NewPassive("Frenzy DNA", "Frenzy", "Frenzy", "Extra/X_Frenzy");
		// Blood Hunger reuses the X_ShadowJustice icon, and the element write after it applies to
		// whatever `ability` holds once it is registered.
		NewPassive("Blood Hunger", "BLOODHUNGER", "BLOODHUNGER", "Extra/X_ShadowJustice");
		ability.element = Sonny.Element.Physical;
		
		// Each emblem passive is followed by its own element write: Nature for Healing, and
		// Physical for Power and Defense.
		NewPassive("Emblem of Healing", "EMBLEMOFHEAL", "EMBLEMOFHEAL", "Extra/X_EmblemOfHealing");
		ability.element = Sonny.Element.Nature;
		NewPassive("Emblem of Power", "EMBLEMOFPOWER", "EMBLEMOFPOWER", "Extra/X_EmblemOfPower");
		ability.element = Sonny.Element.Physical;
		NewPassive("Emblem of Defense", "EMBLEMOFDEFENSE", "EMBLEMOFDEFENSE", "Extra/X_EmblemOfDefense");
		ability.element = Sonny.Element.Physical;
		
		NewPassive("Dark Absorb", "GROWTH", "GROWTH", "Extra/X_ShadowShift");
		ability.element = Sonny.Element.Shadow;
		
		// Counter gets no element write before Unstable Core is registered.
		NewPassive("Counter", "COUNTER", "COUNTER", "Extra/X_Counter");
		
		NewPassive("Unstable Core", "SOULBURN", "SOULBURN", "Extra/X_Soulburn");
		ability.element = Sonny.Element.Fire;
		
		NewPassive("Essence Lapse", "OVERACTING", "OVERACTING", "Extra/X_Overacting");
		ability.element = Sonny.Element.Shadow;
	}
}
