/*
 * Registers the "ES4" set in Initialize with Fire as the default element: one active ability,
 * Super Burn, and three passives, each of which sets its element to Fire right after creation.
 */
using UnityEngine;

public class Enemy_Ability_Zone4 : CoreAbilitySet {
	protected override void Initialize()
	{		
		prefix = "ES4";
		defaultElement = Sonny.Element.Fire;

		// Super Burn has factor 0, so it deals no direct power; it places Heavy_Burn on the target
		// with aiFactorFlat 10, cooldown 4 and the boss_ultimate warning sound.
		NewAbility("Super Burn","Heavy_Burn","Fire/SF_Sear");
		SetCDAndTarget(4, AbilityData.Target.Enemy);
		ability.power.Factor = 0;
		ability.hit.Flat = 1;
		ability.aiFactorFlat = 10;
		ability.targetBuffUDID = "Heavy_Burn";
		ability.animationType = AbilityData.AnimationType.Projectile;
		ability.projectileSound = AbilityData.ProjectileSoundType.FireEject;
		ability.projectileGraphicType = EffectPool.ProjectileGraphicType.Bubble;
		ability.hitSound = AbilityData.HitSoundType.Envelope;
		ability.combatAnimation = AbilityData.CombatAnimationType.Splash;
		ability.warningSound = "boss_ultimate";
		
		NewPassive("Radiation Burn","RadianceAura","RadianceAura","Extra/X_RadianceAura");
		ability.element = Sonny.Element.Fire;
		
		NewPassive("Sharpen Steel","ShaderPassive","ShaderPassive","Extra/X_Swipe");
		ability.element = Sonny.Element.Fire;
		
		NewPassive("Nuke Calibration","Recharge","Recharge","Extra/X_Aim");
		ability.element = Sonny.Element.Fire;
	}
}
