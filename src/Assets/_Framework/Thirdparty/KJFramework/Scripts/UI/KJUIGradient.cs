/*
 * Holds a top and a bottom colour that can be set in the inspector.
 */
using UnityEngine;

public class KJUIGradient : MonoBehaviour
{
	public Color topColor = Color.white;
	public Color bottomColor = Color.white;
}
