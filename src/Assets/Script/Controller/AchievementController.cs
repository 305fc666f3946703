/*
 * Owns the pool of registered achievements, sends progress events to them according to their type,
 * and serializes the whole pool. The Add overloads build AchievementData for counter, list and
 * condition achievements and store it by UID, replacing any earlier entry with the same UID.
 * SendEvent ignores unknown, locked or completed UIDs and hands the event to the update method for
 * the achievement's type. On completion those updates raise the achievement's callback and save
 * through DataController. Condition achievements are finished separately by
 * CheckConditionAchievement, after triggers have had the chance to mark them failed. OnInitialize
 * must run before use, because it creates the pool that every other member reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AchievementController {

	protected AchievementPool achievementPool;
	
	/// <summary>
	/// Separates encoded achievements; it differs from AchievementData's own separators, so
	/// splitting on it does not cut through a single record.
	/// </summary>
	private const string TOKEN = "*X*";

    protected virtual void OnInitialize()
	{
		achievementPool = new AchievementPool();
        Debug.Log("base init");
	}

	public AchievementPool Pool
	{
		get{
			return achievementPool;
		}
	}
	/// <summary>
	/// Registers a counter-style achievement: maxCount is the progress needed, and goalNumber is
	/// the threshold that Hit achievements compare against.
	/// </summary>
	public void Add( string UID, string name , string desc , KJAchieve.VoidDelegate callback , int maxCount = 1 , bool canRepeat = false , KJAchieve.AchievementType type = KJAchieve.AchievementType.Counter , float goalNumber = 0 , string iconName = "AH_Adamant")
	{
		AchievementData data = new AchievementData();
		data.UID = UID;
		data.name = name;
		data.desc = desc;
		data.maxProgress = maxCount;
		data.canRepeat = canRepeat;
		data.callback += callback;
		data.type = type;
		data.goalNumber = goalNumber;
		data.iconName = iconName;
		AttachData (UID , data);
	}
	/// <summary>
	/// Registers a list achievement; the given set is stored as the target entries, not copied.
	/// </summary>
	public void Add( string UID, string name , string desc , HashSet<string> completeList , KJAchieve.VoidDelegate callback , bool canRepeat = false , KJAchieve.AchievementType type = KJAchieve.AchievementType.List , int percentToComplete = 100 , string iconName = "AH_Adamant")
	{
		AchievementData data = new AchievementData();
		data.UID = UID;
		data.name = name;
		data.desc = desc;
		data.canRepeat = canRepeat;
		data.callback += callback;
		data.type = type;
		data.percentToComplete = percentToComplete;
		data.listCompleteProgress = completeList;
		data.iconName = iconName;
		AttachData (UID , data);
	}

	/// <summary>
	/// Registers a condition achievement; condition judges each trigger name passed through
	/// SendEvent, and conditionProc is kept as trigerName.
	/// </summary>
	public void Add( string UID , string name , string desc , KJAchieve.BoolDelegate condition , string conditionProc , KJAchieve.VoidDelegate callback , bool canRepeat = false ,  KJAchieve.AchievementType type = KJAchieve.AchievementType.Condition,  string iconName = "AH_Adamant" )
	{
		AchievementData data = new AchievementData();
		data.UID = UID;
		data.name = name;
		data.desc = desc;
		data.canRepeat = canRepeat;
		data.callback += callback;
		data.type = type;
		data.trigerName = conditionProc;
		data.conditionCheck = condition;
		data.iconName = iconName;
		AttachData (UID , data);
	}

	public void AddCallback(string UID , KJAchieve.VoidDelegate callback)
	{
		// The UID must already be registered, because the dictionary indexer throws for an unknown
		// key, unlike SendEvent, which checks first.
		achievementPool.achievement [UID].callback += callback;
	}

	/// <summary>
	/// Counter progress is cast to int, so 1.9 becomes 1. Hit compares the float as it is.
	/// Condition and List ignore progress and use value instead.
	/// </summary>
	public void SendEvent( string UID , float progress = 1 , string value = ""  )
    {
		if (isContainsKey (UID)) {
            AchievementData achievementData = achievementPool.achievement[UID];
            if (achievementData.isLock) {
                Debug.Log("This achivement can't complete becase wrong condition");
                return;
            }
            if (achievementData.isCompleted) {
                Debug.Log("Can't repeat : " + achievementData.UID);
                return;
            }
            switch (achievementData.type) {
            case KJAchieve.AchievementType.Counter:
                UpdateProgress(achievementData, (int) progress);
                break;
            case KJAchieve.AchievementType.Hit:
                UpdateHitProgress(achievementData, progress);
                break;
            case KJAchieve.AchievementType.Condition:
                UpdateConditionProgress(achievementData, value);
                break;
            case KJAchieve.AchievementType.List:
                UpdateListProgress(achievementData, value);
                break;
            default:
                break;
            }
        }
    }

	/// <summary>
	/// Example: with maxProgress 5, currentProgress 4 and progress 3, the total of 7 is clamped to
	/// 5 before the callback sees it. A repeatable achievement then restarts at 0 and is not saved
	/// here; any other is marked completed and saved.
	/// </summary>
	protected virtual void UpdateProgress(AchievementData achievementData , int progress)
	{
		achievementData.currentProgress += progress;
		Debug.Log ("Event : " + achievementData.UID + " : Counter :" + achievementData.currentProgress);
		if (achievementData.currentProgress >= achievementData.maxProgress) {
			achievementData.currentProgress = achievementData.maxProgress;
			achievementData.Callback(achievementData);//Just for deliver data
            if (achievementData.canRepeat) {
                achievementData.currentProgress = 0;
            } else {
                achievementData.isCompleted = true;
                DataController.SaveAchievementOnly();
            }
        }
	}

	private void UpdateHitProgress(AchievementData achievementData , float progress)
	{
		// Completes in a single event once the reported value reaches goalNumber; smaller values
		// leave no trace, because nothing accumulates.
		if (progress >= achievementData.goalNumber) {
			achievementData.Callback(achievementData); //Just for deliver data
			achievementData.isCompleted = true;
            DataController.SaveAchievementOnly();
            Debug.Log("Complete");
		}
	}

	/// <summary>
	/// Only marks failure, and completion waits for CheckConditionAchievement; a trigger that
	/// conditionCheck accepts changes nothing.
	/// </summary>
	protected virtual void UpdateConditionProgress(AchievementData achievementData , string trigerName) //if trigger wrong you lose
	{
		if (!achievementData.conditionCheck (trigerName))
		{
			achievementData.cantbeComplete = true;
            Debug.Log("fail " + achievementData.UID + " by " + trigerName);
        }
	}

	public void CheckConditionAchievement (  string UID ,  bool completeCondition , string trigger  = "" )
	{
		if (isContainsKey (UID)) {
			AchievementData achievementData = achievementPool.achievement [UID];
            Debug.Log(achievementData.cantbeComplete + "   and      " + completeCondition);
            // Completes only if no trigger failed since the last check and the caller reports the
            // condition as met; otherwise cantbeComplete is cleared so the next attempt starts
            // fresh.
            if (!achievementData.cantbeComplete && completeCondition) {
                achievementData.isCompleted = true;
                achievementData.Callback(achievementData);
                Debug.Log("Complete" + UID);

                DataController.SaveAchievementOnly();
            } else {
                Debug.Log("Reset" + UID);
                achievementData.cantbeComplete = false;
            }
		}
	}

	protected virtual void UpdateListProgress(AchievementData achievementData , string progress)
	{
		achievementData.listCurrentProgress.Add (progress);
		// Counts only collected entries that are also targets, so extra entries do not advance
		// progress.
		HashSet<string> temp = new HashSet<string> (achievementData.listCurrentProgress);
		temp.IntersectWith (achievementData.listCompleteProgress);
		Debug.Log ("progress " + progress + "     " + ((temp.Count * 100) )  + achievementData.UID);
        
        // Saves after every entry so partial list progress persists, then saves again if this
        // entry completes the achievement.
        DataController.SaveAchievementOnly();
        // The Count > 0 test avoids dividing by zero when the target set is empty. Example: 3 of 4
        // targets gives 300/4 = 75, which passes a percentToComplete of 75 but not one of 80.
        if ( achievementData.listCompleteProgress.Count > 0 && (temp.Count * 100)/( achievementData.listCompleteProgress.Count) >= achievementData.percentToComplete)
        {
			achievementData.isCompleted = true;
            achievementData.Callback(achievementData);

            DataController.SaveAchievementOnly();
        }
	}

	/// <summary>
	/// Returns true whenever the UID exists, even when a completed achievement is left unchanged;
	/// SendEvent ignores locked achievements.
	/// </summary>
	public bool Lock( string UID )
	{
		Debug.Log ("Lock : " + UID);
		if(isContainsKey(UID) )
		{
			if(!achievementPool.achievement[UID].isCompleted)
			{
				achievementPool.achievement[UID].isLock = true;
			}
			return true;
		}
		return false; 
	}

	/// <summary>
	/// Like Lock, leaves completed achievements as they are and reports only whether the UID
	/// exists.
	/// </summary>
	public bool Unlock(string UID)
	{
        Debug.Log("UnLock : " + UID);
		if(isContainsKey(UID))
		{
			if(!achievementPool.achievement[UID].isCompleted)
			{
				achievementPool.achievement[UID].isLock = false;
			}
			return true;
		}
		return false; 
	}

	private void Remove( string UID )
	{
		achievementPool.Remove (UID);
	}

	public int Count
	{
		get { return achievementPool.Count; }
	}

	private void AttachData( string UID , AchievementData achievementData )
	{
		achievementPool.AttachData (UID , achievementData);
	}

	private bool isContainsKey( string UID )
	{
		return achievementPool.isContainsKey (UID);
	}

	public AchievementData GetAchievementData( string UID )
	{
		return achievementPool.GetAchievementData (UID);
	}

	public int GetCurrentCount( string UID )
	{
		return achievementPool.GetCurrentCount (UID);
	}

	public int GetMaxCount( string UID )
	{
		return achievementPool.GetMaxCount (UID);
	}

	/// <summary>
	/// Example: three achievements encode as A*X*B*X*C, with no separator after the last; the order
	/// follows dictionary enumeration.
	/// </summary>
	public string Encode ()
	{
		string encodeString = string.Empty;
		int count = 0;
		foreach (KeyValuePair<string , AchievementData> pair in achievementPool.achievement) 
		{
			encodeString += AchievementData.Encode(pair.Value);
			if(count!=achievementPool.Count-1)
			{
				encodeString += TOKEN;
			}
			count++;
		}
		Debug.Log ("E:A " + encodeString);
		return encodeString;
	}

	public void Decode (string decodeString)
	{
		if (decodeString != null && decodeString.Length > 0) {
			Debug.Log("D:A " + decodeString);
			string[] vs = decodeString.Split(new string[]{TOKEN} , StringSplitOptions.None);
			// Applies at most as many records as there are registered achievements. Each record
			// finds its achievement by its own UID through the manager's controller, not by
			// position, so the returned data is not needed.
			for(int i = 0 , count = achievementPool.Count; i < count && i < vs.Length ; i++)
			{
                // Empty records, such as those left by adjacent separators, are skipped.
                if ( 0 < vs[i].Length ) {
                    AchievementData.Decode(vs[i]);
                }
			}
    	}
	}
}
