/*
 * Queues achievement notifications so that only one plate is on screen at a time. The first
 * request is shown at once, later ones wait in a list while isDisplaying is set, and each plate's
 * completion callback shows the next waiting entry in arrival order. The static Singleton is only
 * assigned in Start, so callers that reach it earlier may find it unset.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementView : MonoBehaviour {

    [SerializeField]
    private GameObject achievementPlatePrefrab;
    [SerializeField]
    private Transform holderTransform;
    private List<AchievementData> achievementList = new List<AchievementData>();

    private bool isDisplaying;

    private static AchievementView _Singleton;
    public static AchievementView Singleton {
        get { return _Singleton; }
        set { _Singleton = value; }
    }
	void Start () {
        Singleton = this;
	}
	
    public void ShowAchievement(AchievementData achievement) {
        QueueAchievement(achievement);
    }

    private void QueueAchievement(AchievementData achievement) {
        if (!isDisplaying) {
            DisplayAchievement(achievement);
        } else {
            achievementList.Add(achievement);
        }
    }

    private void DisplayAchievement(AchievementData achievement) {
        AchievementPlate achievementPlate = Instantiate(achievementPlatePrefrab).GetComponent<AchievementPlate>();
        achievementPlate.transform.SetParent(holderTransform, false);
        achievementPlate.SetOnCompleteDelegate(OnAchievementAnimateComplete);
        achievementPlate.Deploy(achievement);
        isDisplaying = true;
    }

    /// <summary>
    /// The flag is cleared before dequeuing, and DisplayAchievement sets it again only when another
    /// entry is waiting; with an empty list the view goes idle until the next ShowAchievement.
    /// </summary>
    private void OnAchievementAnimateComplete() {
        isDisplaying = false;
        if (achievementList.Count > 0) {
            AchievementData achievementData = achievementList[0];
            achievementList.RemoveAt(0);
            DisplayAchievement(achievementData);
        }
    }
}
