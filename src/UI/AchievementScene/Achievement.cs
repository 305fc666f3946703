/*
 * Shows one achievement tile. Deploy chooses the complete or incomplete sprite and text colour
 * from isCompleted, fills in the name and icon, and keeps the data so that a tap can open the
 * achievement popup with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievement : MonoBehaviour {
    [SerializeField]
    private Image image;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text text;
    [SerializeField]
    private Sprite complete;
    [SerializeField]
    private Sprite inComplete;

    private AchievementData achievement;

    [SerializeField]
    private Color inactiveColor;

    [SerializeField]
    private Color activeColor;

    public void Deploy(AchievementData achievement) {
        // The colour is reset to white first, so a second Deploy on the same tile does not keep
        // the grey tint left by an earlier incomplete entry.
        image.color = Color.white;
        this.achievement = achievement;
        if (achievement.isCompleted) {
            image.sprite = complete;
            text.color = activeColor;
        } else {
            text.color = inactiveColor;
            image.sprite = inComplete;
            image.color = new Color(0.7f, 0.7f, 0.7f, 1);


        }
        text.text = achievement.name;
        icon.sprite = achievement.Icon;
    }

    public void Ontap() {
        AchievementPopUp.Deploy(achievement);
    }
}
