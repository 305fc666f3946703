/*
 * Builds a message popup with a header, body and two buttons. Deploy loads the prefab through
 * KJPopUp.GetNew, fills the text and both buttons, then passes it to KJPopUp.Deploy to show.
 * SetButton1 and SetButton2 use the buttons that Awake finds through the proxies, so Awake must
 * run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class KJTemplatePopup : KJPopUpContent {

    [SerializeField]
    Text headerField;
    [SerializeField]
    Text bodyField;

    [SerializeField]
    KJUIProxy buttonProxy1;

    [SerializeField]
    KJUIProxy buttonProxy2;

    KJMenuButton button1;
    KJMenuButton button2;

    #region MEMBER FUNCTIONS

    void Awake() {
        button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
        button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
    }

    /// <summary>
    /// Both buttons are always set, even when their titles stay empty and their handlers null. The
    /// content is returned so callers can still change it after it is shown.
    /// </summary>
    public static KJTemplatePopup Deploy(string header, string body, string button1 = "", KJ.VoidDelegate onPress1 = null, string button2 = "",  KJ.VoidDelegate onPress2 = null) {
        KJTemplatePopup content = KJPopUp.GetNew<KJTemplatePopup>("KJTemplatePopup");
        content.SetText(header, body);
        content.SetButton1(button1, onPress1);
        content.SetButton2(button2, onPress2);
        KJPopUp.Deploy(content);
        return content;
    }

    public void SetText(string header, string body) {
        headerField.text = header;
        bodyField.text = body;
    }

    /// <summary>
    /// The side label and price are cleared before Calibrate runs, so Calibrate sees only the
    /// title.
    /// </summary>
    public void SetButton1(string title, KJ.VoidDelegate onPress){
        button1.label = title;
        button1.sideLabel = false;
        button1.hasPrice = false;
        button1.Calibrate();
        button1.ButtonCore.SetActionDelegate(onPress);
    }

    public void SetButton2(string title, KJ.VoidDelegate onPress) {
        button2.label = title;
        button2.sideLabel = false;
        button2.hasPrice = false;
        button2.Calibrate();
        button2.ButtonCore.SetActionDelegate(onPress);
    }
    
    #endregion
}
