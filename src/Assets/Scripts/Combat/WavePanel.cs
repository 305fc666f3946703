/*
 * Wave progress display: a bar split into max segments and a "WAVE n" label. SetMax resets the bar
 * to empty and must come before SetValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class WavePanel : MonoBehaviour
{
	[SerializeField]
	KJBar bar;
	
	[SerializeField]
	Text label;
	
	float current;
	float max;
	
	public void SetMax(float max)
	{
		this.max = max;
		
		current = 0;
		bar.SetValue(0, true);
		bar.SetSegments((int) max);
	}
	
	public void SetValue(float current)
	{
		label.text = "WAVE " + current;
		
		this.current = current;
		
		// The fill is current divided by max, so wave 2 of 5 shows 0.4.
		bar.SetValue(current / max, false);
	}
}
