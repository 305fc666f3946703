using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class KJScrollBar : MonoBehaviour {
    public Image thumb;                             // rect transform of the inner body of the scroll bar
    public KJSwipe.SwipeType swipeType = KJSwipe.SwipeType.Vertical;          // horizontal or vetical scrollbar

    private float realBarLength;              // actual body length (the background bar)
    private float actualBarLength;            // real body length minus thumb length

    private float thumbLength;                // length of the thumb    
    private bool interactable;

    #region MEMBER FUNCTIONS
    public void Init(float contentLength, float screenLength) {
        // Hidden when the content fits on screen.
        if (contentLength <= screenLength) {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        // rect transform of the scroll bar
        realBarLength = GetComponent<RectTransform>().rect.height;
        // The thumb is proportional to what is visible: screen 500, content 2000 and bar 400 give
        // thumb 100 and travel 300.
        thumbLength = (screenLength / contentLength) * realBarLength;

        thumb.rectTransform.sizeDelta = new Vector2(thumb.rectTransform.sizeDelta.x, thumbLength);
        actualBarLength = realBarLength - thumbLength;
    }

    /// <summary>
    /// Measured from the bar's center: with travel 300, value 0 puts the thumb at 150 and value 1
    /// at -150.
    /// </summary>
    public void Deploy(float value) {
        thumb.transform.localPosition = new Vector2(thumb.transform.localPosition.x, -value * actualBarLength + actualBarLength * .5f);
    }
    #endregion
}
