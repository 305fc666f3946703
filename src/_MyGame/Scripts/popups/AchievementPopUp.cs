/*
 * Shows an achievement's name, description and icon in a popup with one centered OK button that
 * closes it. Deploy fills in a fresh instance and hands it to KJPopUp. It relies on Awake having
 * already resolved button1 from its proxy.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementPopUp : KJPopUpContent
{
    [SerializeField]
    Image image;

    [SerializeField]
    Text headerField;

    [SerializeField]
    Text bodyField;

    [SerializeField]
    KJUIProxy buttonProxy1;
    KJMenuButton button1;
    static KJ.VoidDelegate fp;

    void Awake()
    {
        button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();

    }

    public static AchievementPopUp Deploy(AchievementData achievement)
    {
        AchievementPopUp popup = KJPopUp.GetNew<AchievementPopUp>("AchievementsPopup");

        popup.SetText(achievement.name, achievement.desc);
        popup.SetButton1("OK", KJPopUp.Close);
        popup.SetIcon(achievement);
        popup.CenterButtons();

        KJPopUp.Deploy(popup);
        return popup;
    }

    public void SetButton1(string title, KJ.VoidDelegate onPress)
    {
        button1.label = title;
        button1.sideLabel = false;
        button1.hasPrice = false;
        button1.sizeX = 220;
        // Applies the settings with Calibrate rather than Update, unlike the ability popup's
        // buttons.
        button1.Calibrate();
        button1.ButtonCore.SetActionDelegate(onPress);
    }

    public void SetText(string header, string body)
    {
        headerField.text = header.ToUpper();
        bodyField.text = body;

        // Short descriptions are centered and longer ones left-aligned: 99 characters center, 100
        // align left.
        if (body.Length < 100)
        {
            bodyField.alignment = TextAnchor.MiddleCenter;
        }
        else
        {
            bodyField.alignment = TextAnchor.MiddleLeft;
        }
    }


    public void SetIcon(AchievementData achievement)
    {
        image.sprite = achievement.Icon;
    }

    void CenterButtons()
    {
        // Moves the single button to x 0 so it sits centered.
        button1.SetX(0);
    }
}
