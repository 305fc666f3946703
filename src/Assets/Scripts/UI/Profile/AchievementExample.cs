/*
 * Three seconds after Start, a timer calls ShowAchievement, which sends three default-constructed
 * AchievementData entries to the linked view back to back.
 */
using UnityEngine;

public class AchievementExample : MonoBehaviour {
    [SerializeField] private AchievementView achievementView; 
    
    private void Start()
    {
        KJTime.Add(ShowAchievement, 3f, 1); 
    }
     
    private void ShowAchievement()
    {
        achievementView.ShowAchievement(new AchievementData());  
        achievementView.ShowAchievement(new AchievementData());  
        achievementView.ShowAchievement(new AchievementData());  
    }
}
