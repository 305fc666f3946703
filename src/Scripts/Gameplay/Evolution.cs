/*
 * Holds an evolution's numeric modifiers and target-requirement flags on top of CoreData;
 * Evolution adds only an empty constructor.
 */
using UnityEngine;

public class Evolution : EvolutionData
{
	public Evolution()
	{
	}
}

public class EvolutionData : CoreData
{
	public AbilityMechanic mechanic;
	public float powerFactor;
	public float defToPow;
	public float speedToPow;
	public float hitFactor;
	public float hitFlat;
	public float critChance;
	public float critDamage;
	public int cooldownMod;
	public int minCooldown;
	public bool requiresFriendlyTarget;
	public bool requiresEnemyTarget;
	public bool requiresPowerAbility = true;

	/// <summary>
	/// Copies the base fields through CoreCopyFrom first, then this class's fields.
	/// requiresPowerAbility is copied too, overriding its default of true.
	/// </summary>
	public void CopyFrom(EvolutionData model)
	{
		CoreCopyFrom(model);
		powerFactor = model.powerFactor;
		defToPow = model.defToPow;
		speedToPow = model.speedToPow;
		defToPow = model.defToPow;
		speedToPow = model.speedToPow;
		hitFactor = model.hitFactor;
		hitFlat = model.hitFlat;
		critChance = model.critChance;
		critDamage = model.critDamage;
		cooldownMod = model.cooldownMod;
		minCooldown = model.minCooldown;
		requiresFriendlyTarget = model.requiresFriendlyTarget;
		requiresEnemyTarget = model.requiresEnemyTarget;
		requiresPowerAbility = model.requiresPowerAbility;
		
		// A null model mechanic clears this one; otherwise AbilityMechanic.CopyFrom supplies the
		// value.
		if(model.mechanic != null)
		{
			mechanic = AbilityMechanic.CopyFrom(model.mechanic);
		}
		else
		{
			mechanic = null;
		}
	}
}
