/*
 * A particle shown as a UI Image. SetGameObject caches its RectTransform and Image; Deploy
 * activates the object and runs a zero-length step so the start state shows at once. Each Run then
 * copies position, color, scale and rotation to the object, and Terminate hides it.
 */
using UnityEngine;

public class KJUIParticle : KJParticle
{
    public GameObject gameObject;
    /// <summary>
    /// Converts radians to degrees about z, negated so the sprite turns the same way as the
    /// direction angle, which grows from +y toward +x.
    /// </summary>
    private static Vector3 VectorRad2Eul = new Vector3(0, 0, -Mathf.Rad2Deg);



    private RectTransform rectTransform;
    private UnityEngine.UI.Image image;

    public KJUIParticle() {
    }

    public void SetGameObject(GameObject gameObject) {
        this.gameObject = gameObject;
        this.rectTransform = gameObject.GetComponent<RectTransform>();
        this.image = gameObject.GetComponent<UnityEngine.UI.Image>();
    }

    public override void Deploy(Vector3 position) {
        this.gameObject.SetActive(true);
        base.Deploy(position);
        // A delta of 0 leaves time and position unchanged but pushes them to the visual.
        this.Run(0);
    }

    public override void Terminate() {
        this.gameObject.SetActive(false);
        base.Terminate();
    }

    public void SetGraphic(Sprite sprite) {
        this.image.sprite = sprite;
    }

    public override bool Run(float DeltaTime) {
        bool result = base.Run(DeltaTime);
        this.gameObject.transform.localPosition = this.CalibratedPosition;
        this.image.color = this.currentColor;

        this.rectTransform.localScale = Vector3.one * this.scale;
        this.rectTransform.localEulerAngles = VectorRad2Eul * this.rotation;


        return result;
    }

}
