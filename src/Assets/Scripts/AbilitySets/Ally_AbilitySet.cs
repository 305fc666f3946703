/*
 * Builds the ally ability roster inside Initialize through the builder calls it inherits from
 * CoreAbilitySet. Each region opens with NewAbility, and every later assignment to ability,
 * Condition and Reaction in that region configures the ability just opened. A setting moved past
 * the next NewAbility call would therefore land on the following ability instead. Where a region
 * has a triggered effect, the Condition setter comes first, then CreateReaction, then the
 * reaction's phase and variables. Healing abilities here carry a negative power factor, and damage
 * abilities a positive one.
 */
using UnityEngine;

public class Ally_AbilitySet : CoreAbilitySet
{

		public Ally_AbilitySet ()
		{
		}

		protected override void Initialize ()
		{
				// SA matches the prefix on every region name in this set.
				prefix = "SA";
        

				// Physical is the default element here. Attack and Silver Edge never assign
				// ability.element, while every other block in this set sets its own.
				defaultElement = Sonny.Element.Physical;
				
				#region SA_Attack
				// The basic attack has cooldown 0 and factor 1, the baseline the other multipliers
				// can be read against, for example Electro Bolt at 1.85 and EMP Blast at 3.2.
				NewAbility ("Attack", "ATTACK", "Physical/PS_Strike");
				ability.abilityType = AbilityData.AbilityType.Strike;
				ability.hitSound =  AbilityData.HitSoundType.Strike;
				SetCDAndTarget (0, AbilityData.Target.Enemy);
				ability.power.Factor = 1f;
				ability.animationType = AbilityData.AnimationType.Melee;
				ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
				Description = "Deal @Damage .";
				#endregion

				#region SA_Heal
				NewAbility ("Heal", "HEAL", "Physical/PS_Regeneration");
				SetCDAndTarget (3, AbilityData.Target.SelfAndFriend);
				ability.hitSound =AbilityData.HitSoundType.HealingWave;
                
				ability.element = Sonny.Element.Nature;
				// The negative factor marks this as a heal, as in every other healing block. The
				// flat 50 is set on the same power value alongside it.
				ability.power.Factor = -3.25f;
				ability.power.Flat = 50;
				// aiMaxLife is set only on the healing abilities in this set: 0.65 here, on Area
				// Heal and on Vitamin Spray, and 0.75 on Hydro Shield.
				ability.aiMaxLife = 0.65f;
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
				ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
            
				Description = "Recover @Healing.";
				#endregion

				#region SA_AreaHeal
				NewAbility ("Area Heal", "AREAHEAL", "Nature/SN_HealingWave");
				SetCDAndTarget (7, AbilityData.Target.SelfAndFriend);

				ability.hitSound = AbilityData.HitSoundType.SpamHeal;
				ability.element = Sonny.Element.Nature;
				ability.aiMaxLife = 0.65f;
				// Every ability flagged isSuper in this set is also AoE and has a cooldownOnStart.
				// Here that is 5, against a regular cooldown of 7.
				ability.cooldownOnStart = 5;
				ability.power.Flat = 100;
				ability.power.Factor = -2f;
				ability.AoE = true;
				ability.isSuper = true;
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
				ability.combatAnimation = AbilityData.CombatAnimationType.Heal;

				Description = "Restore @Healing to all units in your team.";
				#endregion

				#region SA_Electro Bolt
				NewAbility ("Electro Bolt", "ELECTRO", "Lightning/SL_ElectroBolt");
				SetCDAndTarget (3, AbilityData.Target.Enemy);
				ability.power.Factor = 1.85f;
				ability.element = Sonny.Element.Lightning;
				ability.hitSound = AbilityData.HitSoundType.ElectroBolt;
				// hit.Flat is 0.3 here. Rogue Shot's value of 1 is paired with the text "100% Hit
				// Chance", so this is the lower of the two figures.
				ability.hit.Flat = 0.3f;

				// The condition checks the target for one dispellable buff (count 1). The
				// DispelTarget reaction then runs in the Execute phase with variables 1, 1, 0.
				Condition.SetCheckBuffForDispel(Sonny.Element.None, true, 1, BuffData.Polarity.Neutral);
				CreateReaction (AbilityReaction.Type.DispelTarget);
				this.Reaction.phase = AbilityReaction.Phase.Execute;
				this.Reaction.SetVars (1f, 1f, 0f);
            
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.LightningEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
				ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
            
				Description = "Deal @Damage and dispel a positive buff from the target.";
				#endregion

				#region SA_Flashbang
				NewAbility ("EMP Blast", "FLASHBANG", "Lightning/SL_Shockwave");
				SetCDAndTarget (7, AbilityData.Target.Enemy);
				ability.power.Factor = 3.2f;
				ability.AoE = true;
				ability.isSuper = true;
				ability.cooldownOnStart = 5;
				ability.hit.Flat = 1f;

				// The only condition is a proc chance of 100. The ModifyFocus reaction's second
				// variable is -1, the same as Shock's, and both descriptions state a 100 Focus
				// drain.
				Condition.SetProcChance (100, 0, 0);
				CreateReaction (AbilityReaction.Type.ModifyFocus);
				this.Reaction.phase = AbilityReaction.Phase.Execute;
				this.Reaction.SetVars (0f, -1f, 0f);
            
				ability.animationType = AbilityData.AnimationType.Shock;
				ability.hitSound = AbilityData.HitSoundType.FlashBang;
				ability.combatAnimation = AbilityData.CombatAnimationType.Boom;
				ability.element = Sonny.Element.Lightning;
				Description = "Deal @Damage to all enemy units and drain 100 Focus.";
				#endregion

				#region SA_Shadow Blade
				NewAbility ("Shadow Blade", "SHADOWBLADE", "Shadow/SS_SilentBlade");
				SetCDAndTarget (3, AbilityData.Target.Enemy);
				// Shadow Blade sets its animation through SetAnimationType rather than assigning
				// ability.animationType directly, and Eco Strike does the same.
				SetAnimationType(AbilityData.AnimationType.Melee);
				ability.power.Factor = 1.8f;
				ability.cooldownOnStart = 3;
				Condition.SetProcChance (100, 0, 0);
				// IgnoreDefense goes in PreExecute, the phase that every IgnoreDefense,
				// Multistrike, AoE and ModifyCritDamage reaction in these sets uses.
				CreateReaction (AbilityReaction.Type.IgnoreDefense);
				this.Reaction.phase = AbilityReaction.Phase.PreExecute;
				Description = "Deal @Damage and ignore the target's @kDefense.";
				ability.hitSound = AbilityData.HitSoundType.ShadowSlash;
				ability.combatAnimation = AbilityData.CombatAnimationType.Slash;
				ability.element = Sonny.Element.Shadow;
				#endregion

				#region SA_Rogue Shot
				NewAbility ("Rogue Shot", "ROGUESHOT", "Extra/X_Aim");
				SetCDAndTarget (0, AbilityData.Target.Enemy);
				ability.power.Factor = 1.2f;

				// hit.Flat 1 is the value the "100% Hit Chance" text describes. The 1.2 factor
				// keeps this ability a little above a plain Attack, which also has cooldown 0.
				ability.hit.Flat = 1f;
            
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.hitSound = AbilityData.HitSoundType.SniperRifle;
				ability.projectileSound = AbilityData.ProjectileSoundType.FirearmEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
				ability.combatAnimation = AbilityData.CombatAnimationType.Hit;
				ability.element = Sonny.Element.Fire;
				Description = "Deal @Damage with 100% Hit Chance.";
				#endregion
            
				#region SA_Norishing Barrier
				// The display name (Vitamin Spray) differs from the id (NORISHBARRIER). EMP Blast,
				// Silver Edge, Shadow Sweep and Wild Instict also differ from their ids.
				NewAbility ("Vitamin Spray", "NORISHBARRIER", "Nature/SN_Harmony");
				SetCDAndTarget (3, AbilityData.Target.SelfAndFriend);
				ability.power.Factor = -1.35f;
				ability.aiMaxLife = 0.65f;
				ability.element = Sonny.Element.Nature;
				ability.hitSound = AbilityData.HitSoundType.HealingSpray;

				// REGEN is applied through a PostExecute reaction with proc chance 100. Hydro
				// Shield and Pacify instead name their buff directly in targetBuffUDID, with no
				// reaction.
				Condition.SetProcChance (100, 0, 0);
				CreateReaction (AbilityReaction.Type.ApplyBuffToTarget);
				this.Reaction.phase = AbilityReaction.Phase.PostExecute;
				this.Reaction.SetStringVar ("REGEN");
                
				ability.animationType = AbilityData.AnimationType.Shock;
				ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
            

				Description = "Heal @Power HP and apply @Buff to target.";
				#endregion
            
				#region SA_Hydro Shield
				NewAbility ("Hydro Shield", "HYDROSHIELD", "Extra/X_HydroShield");
				SetCDAndTarget (7, AbilityData.Target.SelfAndFriend);
				ability.cooldownOnStart = 3;
				// This is a heal (negative factor) that is also AoE and names the HYDROSHIELD
				// buff, matching the text "Heal @Power HP and apply @Buff".
				ability.power.Factor = -0.85f;
            
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Disc;
				ability.aiMaxLife = 0.75f;
				ability.AoE = true;
				ability.aiFactorFlat = 1.5f;
				ability.isSuper = true;
				ability.element = Sonny.Element.Frost;
				ability.hitSound = AbilityData.HitSoundType.AquaShield;
				ability.projectileSound = AbilityData.ProjectileSoundType.FrostEject;
				ability.combatAnimation = AbilityData.CombatAnimationType.Barrier;
				ability.targetBuffUDID = "HYDROSHIELD";
				Description = "Heal @Power HP and apply @Buff to target.";
				#endregion

				#region SA_Pacify
				NewAbility ("Pacify", "PACIFY", "Extra/X_Enfeeble");
				SetCDAndTarget (4, AbilityData.Target.Enemy);
				ability.power.Factor = 1.35f;
				// aiFactorFlat is set on only two abilities in this set: 2.5 here and 1.5 on Hydro
				// Shield.
				ability.aiFactorFlat = 2.5f;
				ability.element = Sonny.Element.Physical;
				ability.hitSound = AbilityData.HitSoundType.BladeSlash;
				ability.targetBuffUDID = "ENFEEBLE";
            
				ability.animationType = AbilityData.AnimationType.Melee;
				ability.combatAnimation = AbilityData.CombatAnimationType.Slash;
				Description = "Deal @Damage and apply @Buff to target.";
				#endregion

				#region SA_Shock
				NewAbility ("Shock", "SHOCK", "Extra/X_Overacting");
				SetCDAndTarget (4, AbilityData.Target.Enemy);
				ability.power.Factor = 1f;
				ability.element = Sonny.Element.Lightning;
				ability.hitSound = AbilityData.HitSoundType.Disrupt;
				// This uses the same ModifyFocus reaction and variables as EMP Blast, but on a
				// single target with a 4-turn cooldown instead of as an AoE super.
				Condition.SetProcChance (100, 0, 0);
				CreateReaction (AbilityReaction.Type.ModifyFocus);
				this.Reaction.phase = AbilityReaction.Phase.Execute;
				this.Reaction.SetVars (0f, -1f, 0f);
            
				ability.animationType = AbilityData.AnimationType.Projectile;
				ability.projectileSound = AbilityData.ProjectileSoundType.LightningEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bolt;
				ability.combatAnimation = AbilityData.CombatAnimationType.Shock;
				Description = "Deal @Damage and drain 100 Focus.";
				#endregion
            
				#region SA_Nature Strike
				// Eco Strike pairs IgnoreDefense with cooldown 0 and factor 1, and sets
				// abilityType Strike as Attack does. Its Condition line sits a few lines above
				// CreateReaction, with unrelated settings between, but it still comes first as in
				// every other block.
				NewAbility ("Eco Strike", "NATURESTRIKE", "Nature/SN_GroundShock");
            
				SetCDAndTarget (0, AbilityData.Target.Enemy);
				SetAnimationType(AbilityData.AnimationType.Projectile);
            
            
				ability.abilityType = AbilityData.AbilityType.Strike;
				ability.power.Factor = 1f;
				ability.element = Sonny.Element.Nature;
				Condition.SetProcChance (100, 0, 0);

				ability.hitSound = AbilityData.HitSoundType.AcidSlash;

				CreateReaction (AbilityReaction.Type.IgnoreDefense);
				this.Reaction.phase = AbilityReaction.Phase.PreExecute;
				
				
				ability.projectileSound = AbilityData.ProjectileSoundType.NatureEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Spear;
				ability.combatAnimation = AbilityData.CombatAnimationType.Bash;

				Description = "Deal @Damage and ignore the target's @kDefense.";
				#endregion
            
				#region SA_Snow Storm
				NewAbility ("Snow Storm", "SNOWSTORM", "Extra/X_FrostStrike");
				SetCDAndTarget (6, AbilityData.Target.Enemy);
				ability.isSuper = true;
				ability.cooldownOnStart = 6;
				ability.AoE = true;
				ability.power.Factor = 0.7f;
				// strikeCount.Flat is 3 with a factor of 0.7. If each strike applies the 0.7
				// factor, the total is 2.1, against EMP Blast's single 3.2.
				ability.strikeCount.Flat = 3;
				ability.element = Sonny.Element.Frost;
            
				Condition.SetProcChance (100, 0, 0);
				CreateReaction (AbilityReaction.Type.ApplyBuffToTarget);
				this.Reaction.phase = AbilityReaction.Phase.PostExecute;
				// SLOW is applied after the hit through PostExecute. Here cooldownOnStart equals
				// the regular cooldown of 6.
				this.Reaction.SetStringVar ("SLOW");
            

				ability.hitSound = AbilityData.HitSoundType.Shatter;
				ability.animationType = AbilityData.AnimationType.Projectile;
            
            
            
				ability.projectileSound = AbilityData.ProjectileSoundType.FrostEject;
				ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
				ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
            
				Description = "Deal @Damage and apply@Buff to all enemy units.";
				#endregion
				#region SA_Strike
				// The id SHOVELSTUN and the region name SA_Strike both differ from the display
				// name Silver Edge. Only power.FactorLevel is set, not power.Factor, and STUN is
				// named directly in targetBuffUDID.
				NewAbility ("Silver Edge", "SHOVELSTUN", "Physical/PS_Break");
				ability.hitSound =  AbilityData.HitSoundType.Break;
				SetCDAndTarget (5, AbilityData.Target.Enemy);
				ability.targetBuffUDID = "STUN";
				ability.cooldownOnStart = 3;
				ability.hit.Flat = 0.3f;
				ability.power.FactorLevel = 1.5f;
				ability.animationType = AbilityData.AnimationType.Melee;
				ability.combatAnimation = AbilityData.CombatAnimationType.Bash;
			

				Description = "Deal @Damage and apply @Buff to the target.";
				#endregion
            
				#region SA_Pressure
				NewAbility ("Shadow Sweep", "PRESSURE", "Extra/X_ShadowShift");
				SetCDAndTarget (5, AbilityData.Target.Enemy);
				ability.power.Factor = 1.2f;
				// This shares the ENFEEBLE buff with Pacify, but it is AoE with hit.Flat 1 and
				// starts on a 3-turn cooldown.
				ability.targetBuffUDID = "ENFEEBLE";
				ability.cooldownOnStart = 3;
				ability.hit.Flat = 1f; 
				ability.hitSound = AbilityData.HitSoundType.SilentBlade;
				ability.element = Sonny.Element.Shadow;
				ability.AoE = true;
				ability.animationType = AbilityData.AnimationType.Shock;
				ability.combatAnimation = AbilityData.CombatAnimationType.Heal;

				Description = "Deal @Damage and apply @Buff to the target.";
				#endregion

				#region SA_Armor Barrier
				NewAbility ("Wild Instict", "BLESSING", "Extra/X_Blessing");
				SetCDAndTarget (6, AbilityData.Target.SelfAndFriend);
				// With factor 0 and a description of only "Apply @Buff", the buff named in
				// targetBuffUDID is the ability's whole stated effect.
				ability.power.Factor = 0;
				ability.targetBuffUDID = "WildInstict";
				ability.hitSound = AbilityData.HitSoundType.Barrier;
				ability.element = Sonny.Element.Physical;
				ability.animationType = AbilityData.AnimationType.Shock;
				ability.combatAnimation = AbilityData.CombatAnimationType.Charge;

				Description = "Apply @Buff to the target.";
				#endregion
		}
}
