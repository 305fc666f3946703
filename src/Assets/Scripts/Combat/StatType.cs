/*
 * The two stat kinds, with Power as the zero value.
 */
namespace Sonny
{
	public enum StatType { Power, Defense }
}
