/*
 * Holds two colours that can be set in the inspector; KJMenuButton adds this component to its
 * label.
 */
using UnityEngine;

public class GradientColor : MonoBehaviour
{
	public Color firstColor = Color.white;
	public Color secondColor = Color.white;
}
