/*
 * Holds one achievement's definition and its changing progress, and turns that progress into a
 * single delimited string for saving and back again. Encode joins five fields with TOKEN: the UID,
 * the current progress, the completed and locked flags, and the collected list entries, which are
 * themselves joined with LISTTOKEN. Decode does not build a new object. It looks the UID up in the
 * manager's controller pool and writes the saved values onto that registered instance, so
 * achievements must be registered before saved data is decoded. The icon sprite is loaded from
 * Resources on first use and then cached.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AchievementData
{
    /// <summary>
    /// Raised through Callback when the controller completes the achievement, or each time a
    /// repeatable counter reaches its maximum; handlers receive this instance.
    /// </summary>
    public event KJAchieve.VoidDelegate callback;

    public string UID = "key";
	public string name = "name";
	public string desc = "desc";
	public int maxProgress = 0;
    
	public int currentProgress = 0;
    public float goalNumber = 0;
    public bool canRepeat = false;
    public bool isCompleted = false;
    public bool isLock = false;

    public KJAchieve.BoolDelegate conditionCheck;
    public string trigerName = string.Empty;
    public bool cantbeComplete = false;
    public string profileUID = string.Empty;
    public string iconName = "Veradux";
	/// <summary>
	/// Target entries for List achievements; completion is measured by how many of these also
	/// appear in listCurrentProgress.
	/// </summary>
	public HashSet<string> listCompleteProgress = new HashSet<string>();
	/// <summary>
	/// Entries collected so far; because this is a set, reporting the same entry twice counts it
	/// once.
	/// </summary>
	public HashSet<string> listCurrentProgress = new HashSet<string>();
    /// <summary>
    /// Share of listCompleteProgress that must be collected, as a whole percentage compared against
    /// count*100 divided by the target count.
    /// </summary>
    public int percentToComplete = 100;
    private Sprite _sprite;
	public List<string> request = new List<string> ();
	public KJAchieve.AchievementType type;
	
	private const string TOKEN = "*T*";
	private const string LISTTOKEN = "*L*";
#region call back
	public void Callback (AchievementData achievementData)
	{
		callback (achievementData);
	}
#endregion
#region icon
	public Sprite Icon
	{
		get{
			if(_sprite == null)
			{
				// Loaded once from the Achievement folder under Resources; if no sprite is found
				// the field stays null and the load is tried again on the next access.
				_sprite = Resources.Load<Sprite>("Achievement/" + iconName);
			}
			return _sprite; 
		}
	}
#endregion
	public static string Encode (AchievementData achievementData)
	{
		string encodeString = string.Empty;
		string[] strings = new string[5];
		
		//UID
		strings[0] = achievementData.UID;
		//Progress
		strings[1] = achievementData.currentProgress.ToString();
		//isComplete
		strings[2] = achievementData.isCompleted.ToString();
		
		strings[3] = achievementData.isLock.ToString();
		
		// Copying the set to a list makes it indexable for the join; the order comes from set
		// enumeration, not from the order entries were added.
		List<string> list = new List<string>(achievementData.listCurrentProgress);
		strings [4] = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			strings[4] += list[i];
			if(i != list.Count-1)
			{
				strings[4] += LISTTOKEN;
			}
		}
		
		// Example: UID a, progress 3, not completed, unlocked, entries x and y encode as
		// a*T*3*T*False*T*False*T*x*L*y.
		for (int i = 0 ; i < strings.Length; i++) {
			encodeString += strings[i];
			if(i != strings.Length-1)		encodeString += TOKEN;
		}
		return encodeString;		
	}
	
	public static AchievementData Decode (string decodeString)
	{
        // StringSplitOptions.None keeps empty fields, so positions 0 to 4 stay aligned even when
        // the list field is empty.
        string[] values = decodeString.Split(new string[1] { TOKEN }, StringSplitOptions.None);
		AchievementData achievementData = AchievementManager.Singleton.sonnyAchievementController.GetAchievementData(values[0]);

		if (values.Length > 4) {
			string decodeList = values[4];
			// RemoveEmptyEntries makes an empty list field add nothing; entries are added to the
			// existing set, which is not cleared first.
			string[] lists = decodeList.Split(new string [1] {LISTTOKEN} , StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0 ; i < lists.Length ; i++)
			{
				achievementData.listCurrentProgress.Add(lists[i]);
			}
		}

		if(decodeString.Length > 0 )
		{
			achievementData.currentProgress = int.Parse(values[1]);
			achievementData.isCompleted = bool.Parse(values[2]);
			achievementData.isLock = bool.Parse(values[3]);
		}
		
		return achievementData;
	}
	
	/// <summary>
	/// Reads only the UID field and leaves the pool untouched.
	/// </summary>
	public static string DecodeUID (string decodeString)
	{
		string[] values = decodeString.Split(new string[1] {TOKEN} , StringSplitOptions.None);
		return values[0];
	}
}
