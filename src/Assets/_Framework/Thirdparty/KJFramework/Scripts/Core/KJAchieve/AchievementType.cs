/*
 * Kinds of achievement within the KJAchieve namespace.
 */
namespace KJAchieve
{
	public enum AchievementType { Counter, Hit, Condition, List }
}
