/*
 * Callback in KJAchieve that receives an AchievementData.
 */
namespace KJAchieve
{
	public delegate void VoidDelegate(AchievementData data);
}
