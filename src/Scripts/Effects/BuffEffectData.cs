/*
 * Holds a glow animation type with its start and end colours.
 */
using UnityEngine;

public class BuffEffectData
{
	public enum AnimateType { Glow }

	public AnimateType animate_type;
	public Color start_color;
	public Color end_color;
}
