/*
 * Tracks one unit's buffs in two lists: buffList for buffs added during combat, and auraList for
 * passive-ability buffs from Initialize. ReduceDuration and Dispel touch only buffList. Every add
 * and remove goes through Apply with +1 or -1, so the unit's stat, hit, crit, damage, heal and
 * element modifiers stay the sum over the listed buffs. Removing a buff that is in neither list
 * changes nothing. Initialize must run before any other call, since it sets unit. ExecuteMechanic
 * passes the other unit and a value to each matching reaction.
 */
using System.Collections.Generic;
using Sonny;

public class BuffGrid
{
	public List<Buff> buffList = new List<Buff>();
	// permanent buffs of the unit's passive abilities
	List<Buff> auraList = new List<Buff>();
	Unit unit;

	public List<Buff> BuffAndAuraList
	{
		get
		{
			List<Buff> list = new List<Buff>(auraList);
			list.AddRange(buffList);
			return list;
		}
	}

	public bool IsStunned { get { return buffList.Exists(b => b.stun); } }

	public void Initialize(Unit unit)
	{
		this.unit = unit;
		foreach (Ability a in unit.abilityGrid.abilityList)
			if (a.IsPassive && a.phaseID == -1)
				AddPassive(a.passiveBuffUDID, a);
	}

	public void AddPassive(string buffUDID, Ability ability)
	{
		Buff buff = new Buff(KJSingleton<BuffPool>.Singleton.buffDataDict[buffUDID], unit, ability.element, ability.level);
		buff.target = unit;
		auraList.Add(buff);
		Apply(buff, 1);
	}

	// Same UDID refreshes; a stun may be resisted (UnitData.stunResist)
	public void AddBuff(Buff buff)
	{
		if (!unit.isAlive)
			return;
		if (buff.stun && KJDice.Roll(unit.stunResist))
		{
			if (unit.vUnit != null)
				unit.vUnit.ShowResist(buff.element);
			return;
		}
		Buff old = buffList.Find(b => b.UDID == buff.UDID);
		if (old != null)
			Remove(old);
		// A buff a unit casts on itself starts fresh. ExecuteMechanic skips it on OnTurnEnd, and
		// the next ReduceDuration only clears the flag, so the turn it was cast in is not counted.
		buff.fresh = buff.caster == unit;
		buffList.Add(buff);
		Apply(buff, 1);
	}

	public void Remove(Buff buff)
	{
		if (buffList.Remove(buff) || auraList.Remove(buff))
			Apply(buff, -1);
	}

	public void Dispel(BuffData.Polarity polarity, int count)
	{
		// Walks back from the newest buff. Neutral matches every polarity, and a count of 0
		// removes nothing.
		for (int i = buffList.Count - 1; i >= 0 && count > 0; i--)
			if (polarity == BuffData.Polarity.Neutral || buffList[i].polarity == polarity)
			{
				Remove(buffList[i]);
				count--;
			}
	}

	void Apply(Buff b, float dir)
	{
		unit.Power.Mod += dir * b.powerMod;
		unit.Defense.Mod += dir * b.defenseMod;
		unit.Speed.Mod += dir * b.speedMod;
		unit.hit += dir * b.hitMod;
		unit.crit += dir * b.critMod;
		// Mods are split by sign so that increases and reductions build up separately: -0.5 adds
		// 0.5 to damageTakeReduction, and 0.5 adds 0.5 to damageTakeIncrease. On removal, a dir of
		// -1 takes the same amount back.
		if (b.damageTakenMod > 0)
			unit.damageTakeIncrease += dir * b.damageTakenMod;
		else
			unit.damageTakeReduction -= dir * b.damageTakenMod;
		if (b.healTakenMod > 0)
			unit.healIncrease += dir * b.healTakenMod;
		else
			unit.healReduction -= dir * b.healTakenMod;
		ElementData e;
		if (unit.elementDict.TryGetValue(b.element, out e))
			e.defense += dir * b.elementDefense;
		foreach (Ability a in unit.abilityGrid.abilityList)
			a.critDamageMod.Flat += dir * b.critDamageMod;
		if (unit.vUnit != null && unit.vUnit.unitEffect != null)
		{
			Buff fx = buffList.FindLast(x => x.effectType != EffectPool.BuffEffectType.None);
			unit.vUnit.unitEffect.SetEffect(fx == null ? EffectPool.BuffEffectType.None : fx.effectType, IsStunned);
		}
	}

	public int BuffsOfElementCount(Element element, BuffData.Polarity polarity)
	{
		return buffList.FindAll(b => (element == Element.None || b.element == element) && (polarity == BuffData.Polarity.Neutral || b.polarity == polarity)).Count;
	}

	public int BuffsOfElementCount(BuffData.Polarity polarity)
	{
		return BuffsOfElementCount(Element.None, polarity);
	}

	// Each buff on this condition: roll its proc chance, run its reaction, spend a charge
	public void ExecuteMechanic(BuffCondition.Type condition, Unit other, Element element, float value)
	{
		foreach (Buff b in BuffAndAuraList)
		{
			// BuffAndAuraList is a copy, so a buff removed earlier in this loop is still visited,
			// and the Contains checks skip it.
			if (b.condition != condition || (b.fresh && condition == BuffCondition.Type.OnTurnEnd) || !(buffList.Contains(b) || auraList.Contains(b)))
				continue;
			if (b.ignoreWastedTurn && condition == BuffCondition.Type.OnTurnStart && IsStunned)
				continue;
			if (b.procChance < 1 && !KJDice.Roll(b.procChance))
				continue;
			if (b.reaction != null)
				b.reaction.Proc(b, other, value);
			if (b.maxCharges > 0 && --b.currentCharges <= 0)
				Remove(b);
		}
	}

	// End of the owner's turn
	public void ReduceDuration()
	{
		foreach (Buff b in buffList.ToArray())
		{
			if (b.fresh)
				b.fresh = false;
			else if (b.maxDuration > 0 && !(b.ignoreWastedTurn && !unit.CanMove) && --b.duration <= 0)
				Remove(b);
		}
	}

	public void Terminate()
	{
		buffList.Clear();
		auraList.Clear();
	}
}
