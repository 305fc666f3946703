/*
 * Dictionary-backed store of achievements keyed by UID. AttachData inserts or replaces, so a later
 * registration with the same UID overwrites the earlier one. Lookups return null or -1 for unknown
 * UIDs instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class AchievementPool {
	
	public Dictionary<string , AchievementData> achievement = new Dictionary<string , AchievementData>();
	
	public void Remove ( string UID )
	{
		achievement.Remove (UID);
	}
	
	public int Count
	{
		get {	return achievement.Count; }
	}

	public void AttachData(  string UID , AchievementData achievementData)
	{
		if(achievement.ContainsKey(UID) ) 
		{
			achievement[UID] = achievementData;
		}
		else{
			achievement.Add (UID , achievementData);
		}
	}

	public bool isContainsKey( string UID )
	{
		if (achievement.ContainsKey (UID)) {
			return true;
		}
		return false;
	}

	public AchievementData GetAchievementData(string UID)
	{
		if (achievement.ContainsKey (UID)) {
			return achievement[UID];
		}
		return null;
	}

	public int GetCurrentCount(string UID)
	{
		if(achievement.ContainsKey(UID) )
		{
			AchievementData achievementData = achievement [UID];
			return achievementData.currentProgress;
		}
		// -1 tells callers the UID is unknown.
		return -1;
	}

	public int GetMaxCount(string UID)
	{
		if(achievement.ContainsKey(UID) )
		{
			AchievementData achievementData = achievement [UID];
			return achievementData.maxProgress;
		}
		return -1;
	}
}
