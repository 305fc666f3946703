using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class KJPopUpContent : MonoBehaviour {

    [SerializeField]
    KJPopUp _PopUp;

    public bool isAnchor = false;                               // persist state when  a new content replaces this content
    public bool instantSwitch = false;					        // switch without close the content
    public bool isCommon = true;                                // dimmer or no dimmer
    public float blackerAlpha = 0.7f;                           // default is 0.7
    public KJPopUp.AnimationType animationType;                 // type of animation to use, default uses the animation specified in PopUp class variable

    public KJPopUp PopUp {
        get { return _PopUp; }
        set { _PopUp = value; }
    }

    public virtual void Initialize() {

    }

    /// <summary>
    /// This goes through the owning popup, so PopUp must be assigned (serialized or through the
    /// property) before a close can happen.
    /// </summary>
    public virtual void Close() {
        PopUp._Close();
    }

    /// <summary>
    /// Invoked after the popup animates in
    /// </summary>
    public virtual void OnContentLoaded() {

    }

    /// <summary>
    /// Invoked after the popup animates out
    /// </summary>
    public virtual void OnHide() {

    }

    /// <summary>
    /// Termiantes all button animations
    /// </summary>
    public virtual void Terminate() {
        // terminate any button animations here
        gameObject.SetActive(true);
        // GetComponentsInChildren without includeInactive skips inactive objects, which is why the
        // object is activated just above.
        KJButtonAnimatorCore[] animators = gameObject.GetComponentsInChildren<KJButtonAnimatorCore>();
        int count = 0;
        foreach (KJButtonAnimatorCore item in animators) {
            item.Terminate();
            count++;
        }
    }

    /// <summary>
    /// Every active content polls Escape each frame. While KJInput's isLockForOpen is set, the
    /// first Escape only clears the lock and the next one closes.
    /// </summary>
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (KJSingleton<KJInput>.Singleton.isLockForOpen) {
                KJSingleton<KJInput>.Singleton.isLockForOpen = false;
            } else {
                Close();
            }
        }
    }
}
