/*
 * Holds one unit's abilities for a battle. Initialize copies the abilities by id, tags phase
 * abilities and binds each to the unit. EligableAbilities, StepCooldown and CalibrateForTarget
 * then work on that list, while AddToHistory fills two capped histories read by PreviousAbilityOut
 * and PreviousAbilityIn. Initialize must run before any of these, because it creates the lists.
 */
using System.Collections.Generic;
using System.Linq;

public class AbilityGrid
{
	public List<Ability> abilityList;

	private List<Ability> abilityHistoryOut;
	private List<Ability> abilityHistoryIn;
	private Ability currentAbilityIn;
	private Ability currentAbilityOut;
	public Unit previousTargetEnemy;

	private Unit unit;

	public bool isLastAbilityCrit = false;

	public AbilityGrid()
	{
		
	}

	public void Initialize(Unit unit, string[] abilityIdList, List<string[]> phaseAbilityList)
	{
		this.unit = unit;
		
		abilityHistoryOut = new List<Ability>();
		abilityHistoryIn = new List<Ability>();
		abilityList = new List<Ability>();

		previousTargetEnemy = null;

		for (int i = 0; i < abilityIdList.Length; i++)
		{
			Ability a = new Ability();
			// A unit whose UDID is "S1" takes its abilities from the profile's active collection;
			// every other unit takes them from the shared AbilityPool.
			if( unit.UDID == "S1" )
			{
				a.CopyFrom( Profile.Singleton.abilityManager.ActiveAbilityCollection[abilityIdList[i]] );
			}
			else
			{
				a.CopyFrom( KJSingleton<AbilityPool>.Singleton.abilityDic[ abilityIdList[i] ] );
			}
			a.Initialize(unit);
			abilityList.Add(a);
		}

		for (int i = 0; i < phaseAbilityList.Count; i++)
		{
			string[] phaseAbilityIds = phaseAbilityList[i];
			for (int j = 0; j < phaseAbilityIds.Length; j++)
			{
				Ability a = new Ability();
				a.CopyFrom(KJSingleton<AbilityPool>.Singleton.abilityDic[phaseAbilityIds[j]]);
				a.phaseID = i + 1;	//	NPC's phase starts from 1. 0 is reserved for player units
				a.Initialize(unit);
				abilityList.Add(a);
			}
		}
	}

	public Ability RandomAbility
	{
		get {
			return KJDice.TrueRandomMemberOf(abilityList, false);
		}
	}

	public List<Ability> EligableAbilities
	{
		get
		{
			List<Ability> eligableAbilities = new List<Ability>();
			foreach (Ability ability in abilityList)
			{
				// An ability qualifies when it is off cooldown and not passive, and it may target
				// friends only if the team has more than one active unit. The unit's phase must
				// also have reached the ability's phase. For example, at unit phase 2, abilities
				// tagged 1 or 2 qualify, while one tagged -1 qualifies only at unit phase 0.
				if (ability.cooldown == 0 && !ability.IsPassive)
					if (ability.targetType != AbilityData.Target.Friend || unit.team.ActiveUnits.Count > 1)
						if( unit.phaseID >= ability.phaseID || (ability.phaseID == -1 && unit.phaseID == 0) )
							eligableAbilities.Add(ability);
			}
			return eligableAbilities;
		}
	}

	public void StepCooldown()
	{
		foreach (Ability ability in abilityList)
		{
			if( ability.cooldown > 0 )
				ability.cooldown--;
		}
	}

	public void CalibrateForTarget(Unit target)
	{
		foreach (Ability ability in abilityList)
		{
			ability.Calibrate( target );
		}
	}

	public void AddToHistory(Ability usedAbility, bool usedBySelf = true)
	{
		List<Ability> abilityHistory = usedBySelf ? abilityHistoryOut : abilityHistoryIn;
		abilityHistory.Add(usedAbility);
		// Keeps only the latest 20 entries by dropping the oldest.
		if (abilityHistory.Count > 20)
			abilityHistory.RemoveAt(0);
	}

	public Ability PreviousAbilityOut
	{
		get {
			return abilityHistoryOut.Count == 0 ? null : abilityHistoryOut[abilityHistoryOut.Count - 1];
		}
	}

	public Ability PreviousAbilityIn
	{
		get {
			return abilityHistoryIn.Count == 0 ? null : abilityHistoryIn[abilityHistoryIn.Count - 1];
		}
	}
	
	public Ability CurrentAbilityIn
	{
		get { return currentAbilityIn; }
		set { currentAbilityIn = value; }
	}

	public Ability CurrentAbilityOut
	{
		get { return currentAbilityOut; }
		set { currentAbilityOut = value; }
	}

	public void Terminate()
	{
		unit = null;
		foreach (Ability a in abilityList)
			a.Terminate();
		abilityList.Clear();
		abilityHistoryOut.Clear();
		abilityHistoryIn.Clear();
	}
}
