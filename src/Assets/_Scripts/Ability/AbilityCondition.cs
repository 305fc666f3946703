/*
 * Decides whether an ability mechanic fires. One Set method fixes the kind of test; Check then
 * stores caster and target and compares a base value with a compare value using compareType.
 * FinalBaseValue reads from the caster, or from the target when compareTargetToValue is set, and
 * yields a dice roll, a life percent, focus, a buff count, an element number or a 0/1 flag.
 * FinalCompareValue is usually the stored number, but for some types it is the target's life or
 * the configured element. Each Set method writes only some fields, so the fields it skips keep
 * their earlier values.
 */
using System;
using UnityEngine;

public class AbilityCondition
{
	public Type type;
	private Compare compareType;
	public Sonny.Element element;
	private float compareValue;
	private bool compareToTarget;
	private bool compareTargetToValue;
	private Unit caster;
	private Unit target;
	private BuffData.Polarity polarity = BuffData.Polarity.Neutral;

	public bool Check(Unit caster = null, Unit target = null)
	{
		this.caster = caster;
		this.target = target;
		if (this.type == Type.PreviousTurnNoDmg)
			Debug.Log("compare " + FinalBaseValue + "  and  " + FinalCompareValue);
		return CheckCompare(FinalBaseValue, FinalCompareValue);
	}

	/// <summary>
	/// Example: procChance 30, procChancePerLv 5 and Level 2 give 40. With LessThan against a roll
	/// of 0 to 99, the check passes on 40 of 100 rolls, and a value of 100 passes on every roll.
	/// </summary>
	public void SetProcChance( int procChance = 100, int procChancePerLv = 0, int Level = 0)
	{
		this.type = Type.None;
		this.compareValue = procChance + procChancePerLv * Level;
		this.compareType = Compare.LessThan;
		this.compareToTarget = false;
	}
	
	public void SetCompareLife(Compare compareType, float compareValue, bool useTargetLife = false)
	{
		this.type = Type.Life;
		this.compareType = compareType;
		this.compareValue = compareValue;
		compareTargetToValue = useTargetLife;
		compareToTarget = false;
	}

	public void SetCompareLife(Compare compareType)
	{
		this.type = Type.Life;
		this.compareType = compareType;
		compareToTarget = true;
	}

	public void SetCompareFocus(Compare compareType, float compareValue)
	{
		this.type = Type.Focus;
		this.compareType = compareType;
		this.compareValue = compareValue;
		compareTargetToValue = true;
		compareToTarget = false;
	}

	/// <summary>
	/// Storing count minus one with MoreThan means at least count buffs: count 2 stores 1 and
	/// passes at 2 or more. By default the buffs are counted on the target.
	/// </summary>
	public void SetCheckBuff(Sonny.Element element = Sonny.Element.None, bool checkTarget = true, int count = 1)
	{
		this.type = Type.HasElementBuff;
		this.element = element;
		compareValue = count-1;
		compareType = Compare.MoreThan;
		compareTargetToValue = checkTarget;
	}

	/// <summary>
	/// Uses the same at-least-count rule, but FinalBaseValue counts by polarity only, so element is
	/// stored but not used for this type.
	/// </summary>
	public void SetCheckBuffForDispel(Sonny.Element element = Sonny.Element.None, bool checkTarget = true, int count = 1, BuffData.Polarity polarity = BuffData.Polarity.Neutral)
	{
		this.type = Type.HasBuffForDispel;
		this.element = element;
		this.compareValue = count -1;
		this.compareType = Compare.MoreThan;
		this.polarity = polarity;
		this.compareTargetToValue = checkTarget;
	}

	public void SetCheckPreviousAbilityOut(Sonny.Element element = Sonny.Element.None, bool checkTarget = false, Compare compareType = Compare.Equal)
	{
		this.type = Type.PreviousAbilityOut;
		this.element = element;
		this.compareType = compareType;
		this.compareTargetToValue = checkTarget;
	}

	public void SetCheckPreviousAbilityIn(Sonny.Element element = Sonny.Element.None, bool checkTarget = false, Compare compareType = Compare.Equal)
	{
		this.type = Type.PreviousAbilityIn;
		this.element = element;
		this.compareType = compareType;
		this.compareTargetToValue = checkTarget;
	}

	public void SetCheckPreviousAbilityWasCri(Sonny.Element element = Sonny.Element.None, bool checkTarget = false, Compare compareType = Compare.Equal)
	{
		this.type = Type.PrviousAbilityWasCri;
		this.element = element;
		this.compareType = compareType;
		this.compareTargetToValue = checkTarget;
	}

	public void PreviousTurnNoDmg(Sonny.Element element = Sonny.Element.None, bool checkTarget = false, Compare compareType = Compare.Equal)
	{
		this.type = Type.PreviousTurnNoDmg;
		this.element = element;
		this.compareType = compareType;
		this.compareTargetToValue = checkTarget;
	}

	/// <summary>
	/// Equal and NotEqual use exact float equality, which works here because these types supply
	/// whole numbers such as element numbers and 0/1 flags.
	/// </summary>
	private bool CheckCompare(float baseValue, float compareValue)
	{
		switch (this.compareType)
		{
		case Compare.MoreThan:
			if (baseValue > compareValue)
				return true;
			break;
		case Compare.LessThan:
			if (baseValue < compareValue)
				return true;
			break;
		case Compare.Equal:
			if (baseValue == compareValue)
				return true;
			break;
		case Compare.NotEqual:
			if (baseValue != compareValue)
				return true;
			break;
		}

		return false;
	}

	private float FinalBaseValue
	{
		get {

			float baseValue = 0;

			Unit unit = caster;
			if (compareTargetToValue)
				unit = target;

			// With no unit every type yields 0, so a proc chance above 0 still passes and a flag
			// check against 1 fails.
			if (unit == null)
				return 0;

			switch (this.type)
			{
			case Type.None:
				baseValue = UnityEngine.Random.Range(0, 100);
				break;
			case Type.Life:
				baseValue = unit.HP.Percent;
				break;
			case Type.Focus:
				baseValue = unit.focus;
				break;
			case Type.HasElementBuff:
				baseValue = unit.buffGrid.BuffsOfElementCount(element, BuffData.Polarity.Neutral);
				break;
			case Type.HasBuffForDispel:
				baseValue = unit.buffGrid.BuffsOfElementCount(polarity);
				break;
			case Type.PreviousAbilityIn:
				// Yields -1 when the incoming history is empty; that value is then compared with
				// the element's number.
				baseValue = unit.abilityGrid.PreviousAbilityIn == null? -1 : (int)unit.abilityGrid.PreviousAbilityIn.element;
				break;
			case Type.PreviousAbilityOut:
				baseValue = unit.abilityGrid.PreviousAbilityOut == null? -1 : (int)unit.abilityGrid.PreviousAbilityOut.element;
				break;
			case Type.PrviousAbilityWasCri:
				baseValue = unit.abilityGrid.isLastAbilityCrit? 1 : 0;
				break;
			case Type.PreviousTurnNoDmg:
				baseValue = unit.isPreviousTurnNoDmg ? 1:0;
				break;

			}

			return baseValue;
		}
	}

	private float FinalCompareValue
	{
		get {
			float compareValue = this.compareValue;
			switch (this.type)
			{
			case Type.None:
				break;
			case Type.Life:
				// Set by the one-argument SetCompareLife: the compare value becomes the target's
				// life percent instead of the stored number.
				if (compareToTarget)
					compareValue = target.HP.Percent;
				break;
			case Type.PreviousAbilityIn:
				// Also writes the element number into the field, so CompareValue reports it after
				// a Check.
				compareValue = this.compareValue = (int) this.element;
				break;
			case Type.PreviousAbilityOut:
				compareValue = this.compareValue = (int) this.element;
				break;
			case Type.PrviousAbilityWasCri:
				compareValue = 1f;
				break;
			case Type.PreviousTurnNoDmg:
				compareValue = 1f;
				break;
			}
			
			return compareValue;
		}
	}
	
	/// <summary>
	/// Copies the configuration only; caster and target stay null until the next Check supplies
	/// them.
	/// </summary>
	public static AbilityCondition CopyFrom(AbilityCondition model)
	{
		if( model == null )
			return null;
		AbilityCondition condition = new AbilityCondition();
		condition.type = model.type;
		condition.compareType = model.compareType;
		condition.compareValue = model.compareValue;
		condition.compareTargetToValue = model.compareTargetToValue;
		condition.compareToTarget = model.compareToTarget;
		condition.element = model.element;
		condition.polarity = model.polarity;
		return condition;
	}

	public float CompareValue
	{
		get { return this.compareValue; }
	}

	public enum Compare
	{
		MoreThan, LessThan, Equal, NotEqual
	}

	public enum Type
	{
		None, Life, Focus, HasElementBuff, PreviousAbilityOut, PreviousAbilityIn, HasBuffForDispel, PrviousAbilityWasCri, PreviousTurnNoDmg
	}
}
