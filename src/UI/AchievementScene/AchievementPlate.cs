/*
 * Animates one unlock banner. Deploy fills in the title, description and icon, starts the plate at
 * zero scale and scales it in. When the in-tween ends, a 1.5 second timer starts the scale-out;
 * after that the plate hides itself, calls the completion delegate if one is set, and destroys its
 * GameObject. SetOnCompleteDelegate must be called before the out-tween ends, or the callback is
 * missed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementPlate : MonoBehaviour {

    KJ.VoidDelegate onComplete;
    [SerializeField]
    private Image image;
    [SerializeField]
    private Text title;
    [SerializeField]
    private Text desc;

    public void Deploy(AchievementData achievement) {
        title.text = achievement.name + " Unlocked";
        desc.text = achievement.desc;
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        image.sprite = achievement.Icon;
        AnimateIn();
    }

    public void SetOnCompleteDelegate(KJ.VoidDelegate onComplete) {
        this.onComplete = onComplete;
    }

    private void AnimateIn() {
        KJTween.ScaleTo(gameObject, 1, 0.35f, OnAnimateInComplete, KJ.EaseType.BackOut);
        
    }

    private void OnAnimateInComplete() {
        KJTime.Add(AnimateOut, 1.5f);
    }

    private void AnimateOut() {
        KJTween.ScaleTo(gameObject, 0, 0.35f, OnAnimateOutComplete, KJ.EaseType.BackIn);
        
    }

    private void OnAnimateOutComplete() {
        gameObject.SetActive(false);
        if (onComplete != null) {
            onComplete();
        }
        Destroy(gameObject);
    }
}
