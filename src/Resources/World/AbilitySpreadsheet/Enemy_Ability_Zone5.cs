/*
 * Builds the ES5 ability set, with Frost as defaultElement, by overriding Initialize. It creates
 * four active entries and one passive in sequence. Each NewAbility or NewPassive call is followed
 * by the lines that tune that entry through the shared ability member, and Mindfreeze also
 * attaches a reaction through CreateReaction and Reaction. Every line must therefore stay between
 * its own NewAbility call and the next one.
 */
using UnityEngine;

public class Enemy_Ability_Zone5 : CoreAbilitySet
{
	public Enemy_Ability_Zone5():base()
	{
	}

	protected override void Initialize ()
	{
		prefix = "ES5";
		defaultElement = Sonny.Element.Frost;
		
		//Glacier Shock
		NewAbility (
			"Glacier Shock", "GLACIER",
			"Frost/SI_Shatter", string.Empty);
		SetCDAndTarget(6, AbilityData.Target.Enemy);
		// cooldownOnStart is 7, one more than the 6 passed to SetCDAndTarget just above; the two
		// are assigned separately.
		ability.cooldownOnStart = 7;
		
		// The plain power factor is zeroed, so power_x_remaining_hp at 0.75 is the only nonzero
		// power setting here; Frost Burn instead uses 0.35 for both.
		ability.power.Factor = 0;
		ability.power_x_remaining_hp = 0.75f;
		ability.hit.Flat = 1;
		ability.aiFactorFlat = 5;
		ability.ignoreDefense = true;
		
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FrostEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Shard;
		ability.hitSound = AbilityData.HitSoundType.Shatter;
		ability.combatAnimation = AbilityData.CombatAnimationType.Shatter;
		
		ability.targetBuffUDID = "CURSED";
		ability.isSuper = true;
		ability.AoE = true;
		ability.warningSound = "boss_ultimate";
		
		//Frost Burn
		NewAbility (
			"Frost Burn", "FROSTBURN",
			"Frost/SI_Shatter", string.Empty);
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		
		ability.power.Factor = 0.35f;
		ability.power_x_remaining_hp = 0.35f;
		ability.animationType = AbilityData.AnimationType.Melee;
		ability.hitSound = AbilityData.HitSoundType.ArcticStrike;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		ability.targetBuffUDID = "Affliction";
		
		NewPassive(
			"Healing Mana", "HOLYGARDIAN",
			"HOLYGARDIAN", "Physical/PS_Bloodbath", string.Empty);
		ability.element = Sonny.Element.Frost;
		
		//Spam Heal
		NewAbility(
			"Flash Heal", "SPAMHEAL",
			"Frost/SI_Shatter", string.Empty);
		SetCDAndTarget(0, AbilityData.Target.Friend);
		
		// A negative factor of -1 on a Friend-targeted entry with the Heal animation; Shadow Heal
		// in the zone 7 set also pairs Heal with a negative factor.
		ability.power.Factor = -1;
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.hitSound = AbilityData.HitSoundType.SpamHeal;
		ability.combatAnimation = AbilityData.CombatAnimationType.Heal;
		
		//Mindfreeze
		NewAbility (
			"Mindfreeze", "FROSTLOCK",
			"Frost/SI_MindFreeze", string.Empty);
		SetCDAndTarget(3, AbilityData.Target.Enemy);		
		ability.power.Factor = 2.5f;
		ability.hit.Flat = 1;
		ability.targetBuffUDID = "SLOW";
		
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		this.Reaction.phase = AbilityReaction.Phase.Execute;
		// These are the same ModifyPreviousCooldown values, (0, 5, 0), that Forbid uses in the
		// zone 7 set, whose Description names an increase of 5 turns.
		this.Reaction.SetVars(0, 5, 0);
		
		ability.animationType = AbilityData.AnimationType.Shock;
		ability.combatAnimation = AbilityData.CombatAnimationType.Charge;
		ability.hitSound = AbilityData.HitSoundType.MindFreeze;
	}
}
