using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A single popup host loaded from Resources. It pauses Game time while content shows and animates
/// in UI time, and it keeps anchor contents on a stack for Back.
/// </summary>
public class KJPopUp : MonoBehaviour {

    public enum AnimationType {
        Default,
        None,
        UpSimple,
        ScaleBack,
        ScaleSimple,
    }

    [SerializeField]
    GameObject contentPanel;
    [SerializeField]
    GameObject waitPanel;
    [SerializeField]
    GameObject contentblacker;

    [SerializeField]
    GameObject waitBlacker;
    [SerializeField]
    GameObject contentHolder;

    [SerializeField]
    GameObject waitHolder;

    [SerializeField]
    GameObject particleHolder;

    [SerializeField]
    GameObject commmonPanel;

    public KJUIParticleSystem particleSystem;                   // particle controller for emitters
    protected float fadeTime;
    /// <summary>
    /// Off-screen y used by the UpSimple animation.
    /// </summary>
    protected float yOut = -600;                                // y location when element is out
    bool unloadAllContent;

    bool hasBeenInit = false;
    bool hideContentDone;
    bool hideBlackDone;
    KJPopUpContent currentContent;
    KJPopUpContent nextContent;

    [SerializeField]
    List<KJPopUpContent> contentStack;

    public AnimationType animationType = AnimationType.ScaleBack;           // type of animation to use
    protected AnimationType defaultAnimationType;

    bool isShowingPopup;
    bool isShowingWait;

    // ---------------------------------- BEGIN MEMBERS ---------------------------------- //

    protected KJTweenManager waitBlackTM;
    protected KJTweenManager waitHolderTM;

    protected KJTweenManager contentBlackTM;
    protected KJTweenManager contentHolderTM;


    private float defaultTimeoutDelay;
    float currentTimeoutDelay;

    KJ.VoidDelegate defaultTimeoutDelegate;
    KJ.VoidDelegate currentTimeoutDelegate;

    static KJPopUp _Singleton = null;
    public static KJPopUp Singleton {
        get {
            if (_Singleton == null) {
                // The first access creates the host, keeps it across scene loads, and initializes
                // it.
                GameObject instance = (GameObject)Instantiate(Resources.Load("KJPopUp"));
                DontDestroyOnLoad(instance);
                // Last sibling, so it draws over its siblings.
                instance.transform.SetAsLastSibling();
                instance.name = "KJ Pop Up";

                _Singleton = instance.GetComponent<KJPopUp>();
                _Singleton.Initialize();
            }
            return _Singleton;
        }
    }

    public static KJEmitter Emitter {
        get {
            // Starts the particle system on every access before handing out an emitter.
            Singleton.particleSystem.Start();
            return Singleton.particleSystem.GetNewEmitter();
        }
    }
    #region MEMBER FUNCTIONS

    /// <summary>
    /// Instantiates a KJPopUpContent object of type prefab and returns it.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public static T GetNew<T>(GameObject prefab) where T : KJPopUpContent {
        T content = Instantiate(prefab).GetComponent<T>();
        content.Initialize();
        return content;
    }

    /// <summary>
    /// Instantiates a popup content of type prefabName. This function will prefix the prefab name
    /// with "Popup/" to ensure that it grabs it from the right place. For example:
    /// 
    /// GetNew<KJSettingsPopup>("KJSettingsPopup")
    /// 
    /// will actually grab "Popup/KJSettingsPopup"
    /// 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="prefabName"></param>
    /// <returns></returns>
    public static T GetNew<T>(string prefabName) where T : KJPopUpContent {
        prefabName = "Popup/" + prefabName;

        GameObject prefab = (GameObject)Resources.Load(prefabName);
        // Returns null when the prefab is missing. Otherwise the content is initialized before it
        // is deployed.
        if (prefab == null) return null;

        return GetNew<T>(prefab);
    }

    public void Initialize() {
        // Guard so that repeated calls do nothing.
        if (hasBeenInit) return;
        hasBeenInit = true;
        isShowingPopup = false;
        isShowingWait = false;

        waitBlackTM = new KJTweenManager();
        waitHolderTM = new KJTweenManager();

        contentBlackTM = new KJTweenManager();
        contentHolderTM = new KJTweenManager();

        contentPanel.gameObject.SetActive(false);
        waitPanel.gameObject.SetActive(false);

        // Holders start at scale zero and blackers start transparent, so the show animations begin
        // from nothing.
        contentHolder.transform.localScale = Vector3.zero;
        waitHolder.transform.localScale = Vector3.zero;

        contentblacker.GetComponent<UnityEngine.UI.Graphic>().color = new Color(0, 0, 0, 0);
        waitBlacker.GetComponent<UnityEngine.UI.Graphic>().color = new Color(0, 0, 0, 0);

        var rect = GetComponent<RectTransform>();
        var subRect = contentblacker.GetComponent<RectTransform>();
        // Blackers match the host's size so they cover the screen behind content.
        subRect.sizeDelta = rect.sizeDelta;

        subRect = waitBlacker.GetComponent<RectTransform>();
        subRect.sizeDelta = rect.sizeDelta;

        gameObject.SetActive(true);

        contentStack = new List<KJPopUpContent>();

        OnInitialize();
    }

    void OnInitialize() {
        fadeTime = 0.200f;
        defaultTimeoutDelay = 30;
        animationType = defaultAnimationType = AnimationType.ScaleBack;
        particleSystem = new KJUIParticleSystem();
        particleSystem.Initialize(500);
        particleSystem.SetParent(particleHolder.transform);
    }

    public static void Deploy(KJPopUpContent content) {
        // Only this path plays the popup sound; the static override variants skip it.
        KJCanary.PlaySoundEffect("PopUp");
        Singleton._Deploy(content);
    }
    /// <summary>
    /// Loads and adds the content to the current stack of popups. Use this if you want the
    /// popup to override the default isAnchor setting in the content's prefab
    /// </summary>
    /// <param name="content"></param>
    public static void DeployWithAnchorOverride(KJPopUpContent content, bool isAnchor) {
        content.isAnchor = isAnchor;
        Singleton._Deploy(content);
    }

    /// <summary>
    /// Loads and adds the content to the current stack of popups. Use this if you want the
    /// popup to override the default instantSwitch setting in the content's prefab
    /// </summary>
    /// <param name="content"></param>
    public static void DeployWithSwitchOverride(KJPopUpContent content, bool isInstant) {
        content.instantSwitch = isInstant;
        Singleton._Deploy(content);
    }

    /// <summary>
    /// Loads and adds the content to the current stack of popups
    /// </summary>
    /// <param name="content"></param>
    public void _Deploy(KJPopUpContent content) {
        // First content: lock input and pause Game time, then fade the blacker. The tweens run in
        // UI time, so the pause doesn't freeze them.
        if (currentContent == null) {
            isShowingPopup = true;
            contentPanel.gameObject.SetActive(true);
            KJInput.Lock();
            KJTime.Pause(KJTime.TimeSpaceType.Game);
            particleSystem.Start();

            LoadContent(content, true);
            contentBlackTM.Run(KJTween.ColorTo(contentblacker, new Color(0, 0, 0, content.blackerAlpha), fadeTime, OnShowComplete));
        } else {
            // hide current content
            if (currentContent.isAnchor) {
                currentContent.isAnchor = true;
                contentStack.Add(currentContent);
            }
            // A switch is not a close, so the stack is kept.
            unloadAllContent = false;

            // An instant switch swaps content with no out or in animation.
            if (content.instantSwitch) {
                UnloadCurrentContent();
                LoadContent(content, false);
            } else {
                // The queued content loads in OnContentHideComplete once the out animation ends.
                nextContent = content;
                HideContent();
            }
        }
    }

    /// <summary>
    /// Loads and adds the content to the current stack of popups. Use this if you want the
    /// popup to override the default isAnchor setting in the content's prefab
    /// </summary>
    /// <param name="content"></param>
    public void _DeployWithAnchorOverride(KJPopUpContent content, bool isAnchor) {
        content.isAnchor = isAnchor;
        // Unlike the static override variants, these go through Deploy and play the sound.
        Deploy(content);
    }

    /// <summary>
    /// Loads and adds the content to the current stack of popups. Use this if you want the
    /// popup to override the default instantSwitch setting in the content's prefab
    /// </summary>
    /// <param name="content"></param>
    public void _DeployWithSwitchOverride(KJPopUpContent content, bool isInstant) {
        content.instantSwitch = isInstant;
        Deploy(content);
    }

    void LoadContent(KJPopUpContent content, bool animate = true) {
        currentContent = content;

        currentContent.transform.SetParent(contentHolder.transform, false);
        currentContent.transform.localPosition = Vector3.zero;
        currentContent.transform.localScale = Vector3.one;

        currentContent.PopUp = this;
        currentContent.gameObject.SetActive(true);

        commmonPanel.gameObject.SetActive(content.isCommon);
        particleHolder.transform.SetAsLastSibling();

        if (animate) {
            AnimateIn();
        } else {
            OnContentLoadComplete();
        }
    }

    void HideContent() {
        hideContentDone = false;
        AnimateOut();
    }

    void UnloadCurrentContent() {
        if (currentContent != null) {
            // Stacked anchors are only hidden so Back can show them again; anything else is
            // terminated and destroyed.
            if (currentContent.isAnchor && contentStack.Contains(currentContent)) {
                currentContent.gameObject.SetActive(false);
            } else {
                currentContent.Terminate();
                Destroy(currentContent.gameObject);
            }
        }

        if (unloadAllContent) {
            // Closing destroys every stacked content too, last first.
            for (int a = contentStack.Count - 1; a > -1; a--) {
                contentStack[a].Terminate();
                Destroy(contentStack[a].gameObject);
            }
        }
    }

    /// <summary>
    /// Go to the previous popup in the stack
    /// </summary>
    public static void Back() {
        Singleton._Back();
    }

    public void _Back() {
        // An empty stack means Back closes the popup.
        if (contentStack.Count == 0) {
            Close();
        } else {
            int index = contentStack.Count - 1;
            var content = contentStack[index];
            contentStack.RemoveAt(index);
            // The content being left is marked non-anchor, so it is destroyed rather than pushed
            // again.
            currentContent.isAnchor = false;
            Deploy(content);
        }
    }

    /// <summary>
    /// Closes the currently displayed popup AND clears the stack
    /// </summary>
    public static void Close() {
        Singleton._Close();
    }

    public void _Close() {
        KJCanary.PlaySoundEffect("CancelSound");

        if (isShowingWait) {
            CloseWait();
        }

        unloadAllContent = true;
        // Input stays locked during the hide; OnHideComplete unlocks it once both hides are done.
        KJInput.Lock();
        // Game time resumes when closing starts, not when it ends.
        KJTime.Resume(KJTime.TimeSpaceType.Game);
        // Both flags must be set before OnHideComplete tears down.
        hideContentDone = hideBlackDone = false;

        // hide black background
        contentBlackTM.Run(KJTween.ColorTo(contentblacker, new Color(0, 0, 0, 0), fadeTime, OnBlackHideComplete));
        HideContent();
    }


    /// <summary>
    /// Opens a waiting icon blocking pop up. Blocks player interaction until this
    /// pop up closes. You *MUST* call KJPopUp.CloseWait() in order to close this popup.
    /// </summary>
    /// <param name="timeout">
    /// Time the popup should wait before automatically closing
    /// </param>
    /// <param name="timeoutDelegate">
    /// Function to call when the pop up closes due to a timeout
    /// </param>
    public static void DeployWait(float timeout = 0, KJ.VoidDelegate timeoutDelegate = null) {
        Singleton._DeployWait(timeout, timeoutDelegate);
    }

    public void _DeployWait(float timeout = 0, KJ.VoidDelegate timeoutDelegate = null) {
        if (!isShowingWait) {
            isShowingWait = true;
            waitPanel.gameObject.SetActive(true);
            KJInput.Lock();

            KJTime.Pause(KJTime.TimeSpaceType.Game);
            waitBlackTM.Run(KJTween.ColorTo(waitBlacker, new Color(0, 0, 0, .85f), fadeTime, OnShowWaitComplete));
            waitHolderTM.Run(KJTween.ScaleTo(waitHolder, 1, fadeTime, null, KJ.EaseType.BackOut));
        }

        // A timeout of 0 means the default of 30 seconds. The timer runs in UI time, so it counts
        // while Game time is paused. Calling again restarts the timer and replaces the delegate.
        currentTimeoutDelay = timeout == 0 ? defaultTimeoutDelay : timeout;
        KJTime.Add(KJTime.TimeSpaceType.UI, Timeout, currentTimeoutDelay);
        currentTimeoutDelegate = timeoutDelegate;
    }

    /// <summary>
    /// Closes the waiting popup icon
    /// </summary>
    public static void CloseWait() {
        Singleton._CloseWait();
    }

    public void _CloseWait() {
        // Game time stays paused while a content popup is still showing.
        if (!isShowingPopup) {
            KJTime.Resume(KJTime.TimeSpaceType.Game);
        }

        waitBlackTM.Run(KJTween.ColorTo(waitBlacker, new Color(0, 0, 0, 0), fadeTime, OnHideWaitComplete));
        waitHolderTM.Run(KJTween.ScaleTo(waitHolder, 0, fadeTime, null, KJ.EaseType.BackIn));
        EndTimeout();
        
    }
        /// <summary>
        /// Runs the per-call delegate, else the default one, then closes the wait.
        /// </summary>
        void Timeout() {
        if (currentTimeoutDelegate != null){ 
            currentTimeoutDelegate();
        } else if (defaultTimeoutDelegate != null) {
            defaultTimeoutDelegate();
        } else {
            // no timeout delegates set!
        }

        CloseWait();
    }

    void EndTimeout() {
        currentTimeoutDelegate = null;
        KJTime.Remove(Timeout);
    }

    void UnlockPopupInput() {
        // Marks every interactable under the host, newly loaded content included, so CanInteract
        // passes isPopUp true to KJInput.
        KJInteractable[] interactables = GetComponentsInChildren<KJInteractable>();
        foreach (KJInteractable component in interactables) {
            component.isPopUp = true;
        }
    }

    void OnContentLoadComplete() {
        // Content is told it is loaded only after its in animation finishes.
        currentContent.OnContentLoaded();

        UnlockPopupInput();
        KJInput.LockForPopUp();
    }

    void OnContentHideComplete() {
        UnloadCurrentContent();

        // check to see if any content is waiting to be loaded right away (i.e animation changes)
        if (nextContent != null) {
            // Content queued by a switch loads with animation. hideContentDone stays false because
            // the popup is not closing.
            LoadContent(nextContent);
            nextContent = null;
        } else {
            hideContentDone = true;
            OnHideComplete();
        }
    }

    void OnShowComplete() {
    }

    void OnBlackHideComplete() {
        hideBlackDone = true;
        OnHideComplete();
    }

    void OnHideComplete() {
        // Called once per hide; only the call that finds both done tears down.
        if (hideBlackDone && hideContentDone) {
            currentContent = null;
            nextContent = null;
            contentStack.Clear();
            hideBlackDone = hideContentDone = isShowingPopup = false;

            contentPanel.gameObject.SetActive(false);

            // Input stays locked while a tutorial is in progress.
            if (!KJSingleton<TutorialController>.Singleton.TutorialInProgress) {
                KJInput.Unlock();
            }
            particleSystem.Terminate();
        }
    }

    void OnShowWaitComplete() {
    }

    void OnHideWaitComplete() {
        // If a content popup is still open, input returns to popup-only.
        if (isShowingPopup) {
            KJInput.LockForPopUp();
        } else {
            KJInput.Unlock();
        }
        isShowingWait = false;
        waitPanel.gameObject.SetActive(false);
    }

    #endregion

    // ---------------------------------- UTILITY FUNCTIONS ---------------------------------- //

    #region UTILITY FUNCTIONS

    protected virtual void AnimateIn() {
        // Resets the holder before choosing the animation; UpSimple and None then set the scale
        // back to one.
        contentHolder.transform.localScale = Vector3.zero;
        contentHolder.transform.localPosition = Vector3.zero;
        CalibrateAnimationType();

        switch (animationType) {
            case AnimationType.None: AnimateNoneIn(); break;
            case AnimationType.UpSimple: AnimateUpSimpleIn(); break;
            case AnimationType.ScaleSimple: AnimateScaleSimpleIn(); break;
            case AnimationType.ScaleBack: AnimateScaleBackIn(); break;
        }
    }

    protected virtual void AnimateOut() {
        CalibrateAnimationType();

        switch (animationType) {
            case AnimationType.None: AnimateNoneOut(); break;
            case AnimationType.UpSimple: AnimateUpSimpleOut(); break;
            case AnimationType.ScaleSimple: AnimateScaleSimpleOut(); break;
            case AnimationType.ScaleBack: AnimateScaleBackOut(); break;
        }
    }

    void CalibrateAnimationType() {
        // Default on the content means the host default, ScaleBack.
        if (currentContent.animationType == AnimationType.Default) {
            animationType = defaultAnimationType;
        } else {
            animationType = currentContent.animationType;
        }
    }

    #region ANIMATIONS

    void AnimateUpSimpleIn() {
        contentHolder.transform.localScale = Vector3.one;
        // Starts at yOut (-600) and rises to 0.
        KJMath.SetY(contentHolder.transform, yOut);
        contentHolderTM.Run(KJTween.MoveYTo(contentHolder, 0, fadeTime, OnContentLoadComplete, KJ.EaseType.Out));
    }

    void AnimateUpSimpleOut() {
        contentHolderTM.Run(KJTween.MoveYTo(contentHolder, yOut, fadeTime, OnContentHideComplete, KJ.EaseType.In));
    }

    void AnimateScaleBackIn() {
        // BackOut overshoots past scale 1 before settling.
        contentHolderTM.Run(KJTween.ScaleTo(contentHolder, 1, fadeTime, OnContentLoadComplete, KJ.EaseType.BackOut));
    }

    void AnimateScaleBackOut() {
        contentHolderTM.Run(KJTween.ScaleTo(contentHolder, 0, fadeTime, OnContentHideComplete, KJ.EaseType.BackIn));
    }

    void AnimateNoneIn() {
        contentHolder.transform.localScale = Vector3.one;
        OnContentLoadComplete();
    }

    void AnimateNoneOut() {
        OnContentHideComplete();
    }

    void AnimateScaleSimpleIn() {
        contentHolderTM.Run(KJTween.ScaleTo(contentHolder, 1, fadeTime, OnContentLoadComplete, KJ.EaseType.Out));
    }

    void AnimateScaleSimpleOut() {
        contentHolderTM.Run(KJTween.ScaleTo(contentHolder, 0, fadeTime, OnContentHideComplete, KJ.EaseType.In));
    }
    #endregion
    #endregion
    // ---------------------------------- GETTERS AND SETTERS ---------------------------------- //

    #region GETTERS/SETTERS

    public bool IsShowing {
        get { return isShowingPopup; }
    }

    #endregion
}
