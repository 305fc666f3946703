/*
 * Callback shape that takes one float named progress and returns nothing.
 */
namespace KJ
{
	public delegate void FloatDelegate(float progress);
}
