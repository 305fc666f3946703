/*
 * Builds the fire ability set and three passives inside Initialize through the builder calls
 * inherited from CoreAbilitySet. Each region starts a new entry with NewAbility or NewPassive and
 * then configures it through ability. Where a region has a conditional effect, it also goes
 * through Condition, CreateReaction and Reaction, in that order. Description strings carry @
 * tokens for values, and ConditionDescription explains the conditional part where one exists. Most
 * damage abilities here also set power.FactorLevel and an upgradeType.
 */
using UnityEngine;

public class Fire_AbilitySet : CoreAbilitySet
{
		public Fire_AbilitySet ()
		{
		}

		protected override void Initialize ()
		{
				prefix = "SF";
				// Fire is the default element, and no block in this file assigns ability.element.
				defaultElement = Sonny.Element.Fire;
				#region SF_Flame Jet
				NewAbility ("Flame Jet", "FLAMEJET", "Fire/SF_FlameJet");
				SetCDAndTarget (2, AbilityData.Target.Enemy);
				ability.power.Factor = 0.4f;
				ability.power.FactorLevel = 1.05f; 
				// The condition checks whether the previous ability was Fire (Compare.Equal). On a
				// match, the Multistrike reaction with first variable 2 applies in PreExecute,
				// which the condition text calls "triple strike".
				Condition.SetCheckPreviousAbilityOut (Sonny.Element.Fire, false, AbilityCondition.Compare.Equal);
				CreateReaction (AbilityReaction.Type.Multistrike);
				this.Reaction.phase = AbilityReaction.Phase.PreExecute;
				this.Reaction.SetVars (2f, 0f, 0f);
				
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
				ability.hitSound = AbilityData.HitSoundType.FlameJet;
				ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
				
				ability.upgradeType = AbilityData.UpgradeType.Damage;
					
				Description = "Deal @Damage";
				ConditionDescription = "If your previous ability was @Element type, this ability gains triple strike.";
				#endregion

				#region SF_Firestrike
				NewAbility ("Fire Strike", "FIRESTRIKE", "Fire/SF_Firestrike");
				SetCDAndTarget (0, AbilityData.Target.Enemy);
				ability.power.Factor = 0.85f;
				// procChancePerLv 7 goes with the ProcChance upgrade type set below, while the
				// base chance of 30 is passed to SetProcChance. An Execute-phase reaction applies
				// Affliction, unlike the PostExecute buff reactions in the ally set.
				ability.procChancePerLv = 7;

				Condition.SetProcChance (30, 0, 0);
				CreateReaction (AbilityReaction.Type.ApplyBuffToTarget);
				this.Reaction.phase = AbilityReaction.Phase.Execute;
				this.Reaction.SetStringVar ("Affliction");
				
				ability.animationType = AbilityData.AnimationType.Melee;
				ability.hitSound = AbilityData.HitSoundType.FireStrike;
				ability.combatAnimation = AbilityData.CombatAnimationType.Fist;
				
				ability.upgradeType = AbilityData.UpgradeType.ProcChance;
				Description = "Deal @Damage with a @ProcChance chance to apply @Buff the target, causing extra damage over time.";
				#endregion

				#region SF_Magma Beam
				NewAbility ("Magma Beam", "MAGMABEAM", "Fire/SF_MagmaBeam");
				SetCDAndTarget (2, AbilityData.Target.Enemy);
				ability.power.Factor = 1f;
				ability.power.FactorLevel = 1.05f; 
				// MELT is named directly in targetBuffUDID, so this block has no Condition or
				// reaction. The 50% defense figure appears only in the description text.
				ability.targetBuffUDID = "MELT";
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
				ability.hitSound = AbilityData.HitSoundType.MagmaBeam;
				ability.combatAnimation = AbilityData.CombatAnimationType.Drill;
				ability.upgradeType = AbilityData.UpgradeType.Damage;
				Description = "Deal @Damage and apply @Buff to the target, reducing all defense by 50% for 2 turns.";
				#endregion

				#region SF_Barrage
				NewAbility ("Barrage", "BARRAGE", "Fire/SF_Barrage");
				SetCDAndTarget (2, AbilityData.Target.Enemy);
				ability.power.Factor = 1.3f;
				ability.power.FactorLevel = 1.05f; 
				Condition.SetProcChance (100, 0, 0);
				// Barrage reaches all enemies through an AoE reaction in PreExecute with proc
				// chance 100, not through ability.AoE as Explode does.
				CreateReaction (AbilityReaction.Type.AoE);
				this.Reaction.phase = AbilityReaction.Phase.PreExecute;
				
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
				ability.hitSound = AbilityData.HitSoundType.FireStrike;
				ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
				
				ability.upgradeType = AbilityData.UpgradeType.Damage;
				Description = "Deal @Damage to all enemy targets.";
				#endregion

				#region SF_Blast
				NewAbility ("Blast", "BLAST", "Fire/SF_Blast");
				SetCDAndTarget (4, AbilityData.Target.Enemy);
				ability.power.Factor = 2.25f;
				Condition.SetProcChance (100, 0, 0);
				// The variables for this ModifyCritDamage reaction are set further down, after the
				// visual fields; no other CreateReaction comes between.
				CreateReaction (AbilityReaction.Type.ModifyCritDamage);
				this.Reaction.phase = AbilityReaction.Phase.PreExecute;
				
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
				ability.hitSound = AbilityData.HitSoundType.Blast;
				ability.combatAnimation = AbilityData.CombatAnimationType.Boom;
				
				// The first variable, 0.6, sits in the same block as critDamagePerLv 15 and the
				// CritDamage upgrade type, which the @CritDamage token in the text refers to.
				this.Reaction.SetVars (0.6f, 0f, 0f);
				ability.critDamagePerLv = 15;
				ability.upgradeType = AbilityData.UpgradeType.CritDamage;
				Description = "Deal @Damage. Critical strikes deal @CritDamage% additional damage.";
				#endregion

				#region SF_Sear
				NewAbility ("Sear", "SEAR", "Fire/SF_Sear");
				SetCDAndTarget (3, AbilityData.Target.Enemy);
				ability.power.Factor = 1.15f;
				ability.power.FactorLevel = 1.05f; 
				Condition.SetProcChance (100, 0, 0);
				ability.targetBuffUDID = "FireBurn";
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
				ability.hitSound = AbilityData.HitSoundType.Sear;
				ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
				ability.upgradeType = AbilityData.UpgradeType.Damage;
				Description = "Deal @Damage and apply @Buff to the target.";
				#endregion

				#region SF_Envelope
				NewAbility ("Envelope", "ENVELOPE", "Fire/SF_Envelope");
				SetCDAndTarget (4, AbilityData.Target.Enemy);
				ability.power.Factor = 1f;
				// FactorLevel 1.1 and hit.Flat 0.3 set this apart from the other projectiles,
				// which use 1.05. ENVELOPE is named directly in targetBuffUDID.
				ability.power.FactorLevel = 1.1f; 
				ability.hit.Flat = 0.3f;
				ability.targetBuffUDID = "ENVELOPE";
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
				ability.hitSound = AbilityData.HitSoundType.Envelope;
				ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
				ability.upgradeType = AbilityData.UpgradeType.Damage;
				Description = "Deal @Damage and apply @Buff to the target, reducing its @kSpeed by 80% for one hit (or 2 turns).";
				#endregion

				#region SF_Shell Shock
				NewAbility ("Shell Shock", "SHELLSHOCK", "Fire/SF_ShellShock");
				SetCDAndTarget (4, AbilityData.Target.Enemy);
				ability.power.Factor = 1.45f;
				ability.power.FactorLevel = 1.05f; 
				ability.targetBuffUDID = "STUN";
				Condition.SetProcChance (100, 0, 0);
				// ModifyPreviousCooldown with second variable 3 matches the text's 3-turn
				// increase. Reset uses the same reaction with -10 in that slot, described as
				// resetting the cooldown.
				CreateReaction (AbilityReaction.Type.ModifyPreviousCooldown);
				this.Reaction.phase = AbilityReaction.Phase.Execute;
				this.Reaction.SetVars (0f, 3f, 0f);
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Ball;
				ability.hitSound = AbilityData.HitSoundType.ShellShock;
				ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
				ability.upgradeType = AbilityData.UpgradeType.Damage;
				Description = "Deal @Damage. Increases the current cooldown of the target's previous ability by 3 turns.";
				
				#endregion

				#region SF_Blaze Aura
				NewAbility ("Blaze Aura", "BLAZEAURA", "Fire/SF_BlazeAura");
				// Target.All lets this ability hit either side. allyEffectFactor -1 goes with the
				// text "If used on an ally, will heal them instead", and a negative factor is the
				// healing form everywhere else in these sets.
				SetCDAndTarget (3, AbilityData.Target.All);
				ability.power.Factor = 0.5f;
				ability.power.FactorLevel = 1.25f;
				ability.hit.Flat = 1;
				ability.selfBuffUDID = "BLAZEAURA";
				ability.allyEffectFactor = -1;
				
				// Electro Bolt uses DispelTarget with second variable 1 for a single buff. Here
				// that variable is 10, which goes with the text "dispels all effects".
				Condition.SetCheckBuffForDispel (Sonny.Element.None, true, 1, BuffData.Polarity.Neutral);
				CreateReaction (AbilityReaction.Type.DispelTarget);
				this.Reaction.phase = AbilityReaction.Phase.Execute;
				this.Reaction.SetVars (0f, 10f, 0f);

				ability.animationType = AbilityData.AnimationType.Shock;
				ability.hitSound = AbilityData.HitSoundType.Envelope;
				ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
				
				ability.upgradeType = AbilityData.UpgradeType.Damage;
				Description = "Deal @Damage and dispels all effects from the target. If used on an ally, will heal them instead. Also gain @Buff for one turn.";
				#endregion

				#region SF_Explode
				// Explode has cooldown 0 but cooldownOnStart 4, and hits all enemies at factor 6
				// through ability.AoE. A PostExecute ModifyHP reaction with first variable 4
				// follows the hit, which the text calls suicide.
				NewAbility ("Explode", "SUICIDE", "Skill0");
				SetCDAndTarget (0, AbilityData.Target.Enemy);
				ability.cooldownOnStart = 4;
				ability.power.Factor = 6;
				ability.AoE = true;
				
				Condition.SetProcChance (100, 0, 0);
				CreateReaction (AbilityReaction.Type.ModifyHP);
				this.Reaction.phase = AbilityReaction.Phase.PostExecute;
				this.Reaction.SetVars (4f, 0f, 0f);
				
				ability.animationType = AbilityData.AnimationType.Shock;
				ability.hitSound = AbilityData.HitSoundType.Blast;
				ability.combatAnimation = AbilityData.CombatAnimationType.Boom;
				ability.hit.Flat = 0.5f;
				Description = "Suicide to deal @Damage";
				#endregion
				#region SF_Phoenix Cycle
				NewAbility ("Phoenix Cycle", "PHOENIXCYCLE", "Skill0");
				SetCDAndTarget (5, AbilityData.Target.SelfAndFriend);
				ability.power.Factor = -1.75f;
				// For example, a target at 250 of 1000 HP sits at 0.25, below 0.3, so the
				// Multistrike reaction applies; at 300 of 1000 it does not, matching "below 30%".
				Condition.SetCompareLife (AbilityCondition.Compare.LessThan, 0.3f, true);
				CreateReaction (AbilityReaction.Type.Multistrike);
				this.Reaction.phase = AbilityReaction.Phase.PreExecute;
				this.Reaction.SetVars (2f, 0f, 0f);
				
				ability.animationType = AbilityData.AnimationType.Shock;
				ability.hitSound = AbilityData.HitSoundType.Regenerate;
				ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
				Description = "Recover @Healing";
				ConditionDescription = "If target's HP is below 30%, gain 2x @kMultiStrike";
				#endregion
		
				#region SF_Reset
				NewAbility ("Reset", "RESET", "Skill7");
				SetCDAndTarget (0, AbilityData.Target.SelfAndFriend);
				// With factor 0, the effect is the PostExecute ModifyPreviousCooldown at -10
				// together with modifyTargetFocus 25.
				ability.power.Factor = 0f;
		
				Condition.SetProcChance (100, 0, 0);
				CreateReaction (AbilityReaction.Type.ModifyPreviousCooldown);
				this.Reaction.phase = AbilityReaction.Phase.PostExecute;
				this.Reaction.SetVars (0f, -10f, 0f);
				
				ability.animationType = AbilityData.AnimationType.Shock;
				ability.hitSound = AbilityData.HitSoundType.Detox;
				ability.modifyTargetFocus = 25f;
				ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
				Description = "Reset the remaining cooldown of the target's previous spell.";
				#endregion
				#region Fire Passives
				// Each passive passes its id twice plus an icon path. The upgradeType line right
				// after each NewPassive configures that passive, so each pair of lines must stay
				// together.
				NewPassive ("Annihilation", "ANNIHILATION", "ANNIHILATION", "Fire/SF_Annihilation");
				ability.upgradeType = AbilityData.UpgradeType.EffectPower;
				NewPassive ("Heat Distortion", "HEATDISTORTION", "HEATDISTORTION", "Fire/SF_HeatDistortion");
				ability.upgradeType = AbilityData.UpgradeType.ProcChance;
				NewPassive ("Phoenix Soul", "PHOENIXSOUL", "PHOENIXSOUL", "Fire/SF_PhoenixSoul");
				ability.upgradeType = AbilityData.UpgradeType.Healing;
				#endregion
		}
}
