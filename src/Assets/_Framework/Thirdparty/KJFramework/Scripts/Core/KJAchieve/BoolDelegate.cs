/*
 * Predicate in KJAchieve that tests a trigger string.
 */
namespace KJAchieve
{
	public delegate bool BoolDelegate(string trigger);
}
