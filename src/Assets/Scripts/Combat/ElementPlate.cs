/*
 * One row of the element bonus panel, showing an element's name, a coloured icon and the unit's
 * signed percent bonus for power or defense in that element.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementPlate : MonoBehaviour
{
	[SerializeField]
	Text labelField;
	
	[SerializeField]
	Text valueField;
	
	[SerializeField]
	Image elementIcon;
	
	Sonny.Element element;
	
	public void Initialize(Sonny.Element element)
	{
		this.element = element;
		labelField.text = element.ToString();
		elementIcon.color = Formula.ElementMainColor(element);
	}
	
	/// <summary>
	/// Returns the bonus and hides the plate when it is 0, as it is for any stat type other than
	/// Power and Defense. For example, 0.25 shows "+25%" and -0.1 shows "-10%".
	/// </summary>
	public float Calibrate(Unit unit, Sonny.StatType statType)
	{
		float amount = 0;
		
		if (statType == Sonny.StatType.Power)
		{
			amount = unit.elementDict[element].power;
		}
		
		if (statType == Sonny.StatType.Defense)
		{
			amount = unit.elementDict[element].defense;
		}
		
		gameObject.SetActive(amount != 0);
		
		string str = (amount * 100f).ToString("f0");
		str += "%";
		
		if (amount > 0)
		{
			str = "+" + str;
		}
		
		valueField.text = str;
		return amount;
	}
}
