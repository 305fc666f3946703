/*
 * Builds the achievement screen. It creates one Achievement tile from the prefab for each entry in
 * the achievement controller's pool and lays the tiles out under the holder in columns of five.
 * Escape returns to the Map scene, but not while a popup is showing.
 */
using System.Collections.Generic;
using UnityEngine;

public class AcheivementScene : MonoBehaviour {

    private List<Achievement> achievementList;

    [SerializeField]
    private Achievement prefab;
    [SerializeField]
    private Transform holder;

    private const float GAP_Y = -100;
    private const float OFFSET_Y = 150;
    private const float GAP_X = 275;
    private const float OFFSET_X = -400;
    private const int MAX_PER_COLUMN = 5;
	
    private void Start () {
        Init();
	}
	
    private void Update() {
        if (KJPopUp.Singleton.IsShowing) {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Back();
        }
	}

    private void Init() {
        achievementList = new List<Achievement>();
        int count = 0;
        foreach (var i in KJSingleton<AchievementManager>.Singleton.sonnyAchievementController.Pool.achievement) {

            int group = count / MAX_PER_COLUMN;
            Achievement achievement = Instantiate(prefab);
            achievement.Deploy(i.Value);
            achievement.transform.SetParent(holder, false);
            // For example, the entry at count 7 is in group 7 / 5 = 1, so x = -400 + 275 = -125,
            // and in row 7 % 5 = 2, so y = 150 + 2 * -100 = -50; each row sits lower because GAP_Y
            // is negative.
            achievement.transform.localPosition = new Vector2(OFFSET_X + (group * GAP_X),OFFSET_Y + (count % MAX_PER_COLUMN * GAP_Y));
            achievementList.Add(achievement);
            count++;

            if (i.Value.isCompleted) {
                Debug.Log(" found Complte");
            }
        }
    }

    public void Back(){
        KJSingleton<KJCore>.Singleton.FadeToScene("Map");
    }
}
