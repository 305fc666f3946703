/*
 * Writes a colour as six hex digits, red then green then blue, dropping alpha; white gives FFFFFF.
 */
using UnityEngine;

public static class KJColor
{
	public static string ColorToHex(Color color)
	{
		Color32 c = color;
		return c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2");
	}
}
