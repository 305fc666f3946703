/*
 * Labelled bar that shows a value rounded up next to a 0–1 progress fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitPanelBar : MonoBehaviour
{
	[SerializeField]
	public KJBar bar;
	
	[SerializeField]
	Text labelText;
	
	[SerializeField]
	Text valueText;

	public void SetValue(float value, float progress)
	{
		valueText.text = Mathf.CeilToInt(value).ToString();
		
		// The HP bar also shows a percent: a value of 57.2 with progress 0.572 reads "58 (57%)".
		if (labelText.text == "HP")
		{
			valueText.text = Mathf.CeilToInt(value).ToString() + " (" + Mathf.RoundToInt(progress * 100f) + "%)";
		}
		
		bar.SetValue(progress, true);
	}
}
