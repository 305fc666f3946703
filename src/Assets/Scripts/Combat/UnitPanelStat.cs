/*
 * One stat row of UnitPanel, showing a label and a rounded value. For Power and Defense rows,
 * Start wires the KJButtonCore on the same object: pressing opens the element bonus panel at this
 * row's position, and disengaging hides it. Other stat types are display only.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitPanelStat : MonoBehaviour
{
	[SerializeField]
	Text labelText;
	
	[SerializeField]
	Text valueText;
	
	[SerializeField]
	UnitPanel unitPanel;
	
	[SerializeField]
	Sonny.StatType statType;
	
	KJButtonCore _buttonCore;
	/// <summary>
	/// Looked up on first use and cached afterwards.
	/// </summary>
	KJButtonCore buttonCore
	{
		get
		{
			if (_buttonCore == null)
			{
				_buttonCore = GetComponent<KJButtonCore>();
			}
			
			return _buttonCore;
		}
	}
	
	void Start()
	{
		// Only Power and Defense have element bonuses, so only those rows get press handlers.
		if (statType == Sonny.StatType.Power || statType == Sonny.StatType.Defense)
		{
			buttonCore.SetActionDelegate(Show);
			buttonCore.SetDisengageDelegate(Hide);
		}
	}
	
	public void SetLabel(string text)
	{
		labelText.text = text;
	}
	
	public void SetValue(float value)
	{
		valueText.text = Mathf.RoundToInt(value).ToString();
	}
	
	void Show()
	{
		if (statType == Sonny.StatType.Power || statType == Sonny.StatType.Defense)
		{
			unitPanel.ShowElementPanel(statType, transform.localPosition);
		}
	}
	
	void Hide()
	{
		if (statType == Sonny.StatType.Power || statType == Sonny.StatType.Defense)
		{
			unitPanel.HideElementPanel();
		}
	}
}
