/*
 * Chooses and carries out one action per turn for a computer-controlled unit. The constructor sets
 * the chance values and lock length from the unit's AI type. Execute keeps a target lock on one
 * enemy across turns, builds an AIMove for every eligible ability paired with every living unit it
 * can be used on, and adds a bonus to some moves. It then sorts the moves and runs the best one,
 * or skips the turn when nothing scores above zero. The lock and its counter persist between
 * Execute calls on the same instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AI
{
	public enum Type {Normal, Logical, Chaotic}
	
	Type type;
	public Unit unit;
	
	float c_RandomAbility = .5f;
	float c_RandomTarget = .5f;
	int maxTurnLocks = 3;
	
	bool willRandom;
	
	Unit targetLock;
	int turnsLocked;
	
	public AI(Unit unit)
	{
		this.unit = unit;
		
		SetVarsForType(unit.aiType);
	}
	
	public void Execute()
	{
		List<Ability> abilityList = unit.abilityGrid.EligableAbilities;
		List<AIMove> moveList = new List<AIMove>();
		
		willRandom = KJDice.Roll(c_RandomAbility);
		
		// The lock is re-picked when there is none or it has been held past maxTurnLocks, and
		// turnsLocked is incremented afterwards. With maxTurnLocks 2 the counter runs 1, 2, 3 over
		// three calls and the fourth call picks again. With 0 it picks on every call. A null lock,
		// which happens when the enemy team has no living units, is picked again on the next call.
		if (turnsLocked > maxTurnLocks || targetLock == null)
		{
			if (KJDice.Roll(c_RandomTarget))
			{
				targetLock = unit.team.enemyTeam.RandomUnit;
			}
			
			else
			{
				targetLock = unit.team.enemyTeam.WeakestUnit;
			}
			
			turnsLocked = 0;
		}
		
		turnsLocked++;
		
		foreach (Ability ability in abilityList)
		{
			// Candidates come from the static list of both teams' units, so allies are included;
			// CanBeUsedOn decides which pairs stay.
			foreach (Unit target in Team.AllUnits)
			{
				if (!target.isAlive)
				{
					continue;
				}
				
				if (!ability.CanBeUsedOn(target))
				{
					continue;
				}
				
				// This value becomes the bonusFactor of AIMove.Evaluate, which multiplies the
				// move's score by 1 plus it.
				float randomness = 0;
				
				if (willRandom)
				{
					randomness = UnityEngine.Random.value * Formula.kAI_RandomMaxFactor;
				}
				
				
				
				if (target == targetLock)
				{
					randomness += Formula.kAI_TargetLockFactor;
				}
				
				// Applies only to units on the player's team, favouring the enemy the player last
				// targeted.
				if (unit.team == CombatController.Singleton.playerUnit.team)
				if (target == CombatController.Singleton.playerUnit.abilityGrid.previousTargetEnemy)
				{
					randomness += Formula.kAI_PlayerTargetFactor;
				}
				
				AIMove move = new AIMove(unit, target, ability);
				moveList.Add(move);
				
				move.Evaluate(randomness);
			}
		}
		
		if (moveList.Count > 0)
		{
			// The comparer sorts in descending order, so index 0 holds the highest score.
			moveList.Sort(new AIMove.AIMoveComparer());
			
			if (moveList[0].Score > 0)
				moveList[0].Execute();
			else
			{
				unit.SkipTurn();
			}
		}
		
		else
		{
			unit.SkipTurn();
		}
	}
	
	void ChangeLocklToRandom()
	{
		targetLock = unit.team.enemyTeam.RandomUnit;
	}
	
	void ChangeLocklToWeakest()
	{
		targetLock = unit.team.enemyTeam.WeakestUnit;
	}
	
	/// <summary>
	/// c_RandomAbility is the per-turn chance that every move gets a random bonus. c_RandomTarget
	/// is the chance that a new lock is a random enemy rather than the weakest one. A type not
	/// listed keeps the field initialisers.
	/// </summary>
	void SetVarsForType(Type type)
	{
		this.type = type;
		
		switch (type)
		{
			case Type.Normal:
			c_RandomAbility = .5f;
			c_RandomTarget = .5f;
			maxTurnLocks = 2;
			break;
			
			case Type.Logical:
			c_RandomAbility = .2f;
			c_RandomTarget = .2f;
			maxTurnLocks = 2;
			break;
			
			case Type.Chaotic:
			c_RandomAbility = .85f;
			c_RandomTarget = 1f;
			maxTurnLocks = 0;
			break;
		}
	}
	
	public void Terminate()
	{
		unit = null;
	}
}
