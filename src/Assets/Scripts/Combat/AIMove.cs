/*
 * Holds one candidate action (acting unit, target, ability) and its score, so that AI can rank
 * options. Evaluate must run before Score is read or the moves are sorted. Execute plays the
 * ability's warning sound, if it has one, and passes the ability and target to CombatController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AIMove
{	
	Unit unit;
	Unit target;
	Ability ability;
	float score;
	
	public float Score
	{
		get
		{
			return score;
		}
	}
	
	/// <summary>
	/// Orders moves by descending score; equal scores compare as 0.
	/// </summary>
	public class AIMoveComparer : IComparer<AIMove>
	{
		public int Compare(AIMove x, AIMove y)
		{
			if (x.Score > y.Score)
			{
				return -1;
			}
			
			if (x.Score < y.Score)
			{
				return 1;
			}
			
			return 0;
		}
	}
	
	public AIMove(Unit unit, Unit target, Ability ability)
	{
		this.unit = unit;
		this.target = target;
		this.ability = ability;
	}
	
	public void Evaluate(float bonusFactor = 0)
	{
		// A target whose HP percent is outside the ability's aiMinLife to aiMaxLife window scores
		// 0, and AI never runs a move scored 0.
		if (target.HP.Percent < ability.aiMinLife || target.HP.Percent > ability.aiMaxLife)
		{
			score = 0;
			return;
		}
		
		ability.Calibrate(target);
		
		score = ability.Evaluate(target);
		
		//Bonus for higher randomness
		score *= 1 + bonusFactor;
		
		//Decision based on HP -> Higher score the weaker the enemy is
		float missingLife = (1 - target.HP.Percent);
		// For a target at 40% HP, missingLife is 0.6 and the score is multiplied by 1 + 0.6 ×
		// kAI_LifeRecipFactor.
		score *= 1 + missingLife * Formula.kAI_LifeRecipFactor;
		
		float unitFactor = Formula.StatValue(unit.level);
		
		// Only abilities with non-negative power get the cooldown bonus, which scales with
		// cooldownMax and the unit's level value.
		if (ability.power.Final >= 0)
		{
			score += unitFactor * ability.cooldownMax * Formula.kAI_CDBonusAdd;
		}
		
		score += unitFactor * ability.aiFactorFlat;
		
		score *= ability.aiFactorMod;
		
		foreach (Buff buff in unit.buffGrid.buffList)
		{
			if (ability.animationType == Ability.AnimationType.Melee)
			{
				score += buff.ai_melee_out * unitFactor;
			}
		}
		
		foreach (Buff buff in target.buffGrid.buffList)
		{
			if (buff.UDID == ability.targetBuffUDID)
			{
				// Halves once for each buff on the target that matches the buff this ability
				// applies.
				score *= .5f;
			}
			
			if (ability.power.Final >= 0)
			{
				score += buff.ai_attack_in * unitFactor;
			}
		}
		
		score *= target.aiTargetFactor;
	}
	
	public void Execute()
	{
		if (ability.warningSound.Length > 0)
		{
			KJCanary.PlaySoundEffect(ability.warningSound, false);
		}
		
		CombatController.Singleton.Execute(ability, target);
	}
	
	public override string ToString()
	{
		return ability.name + " on " + target.name + ": " + Score;
	}
}
