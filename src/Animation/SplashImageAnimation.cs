/*
 * On Start, sets the object's X to 1260, then calls KJTween.MoveXTo toward 0 with 0.65f.
 */
using UnityEngine;

public class SplashImageAnimation : MonoBehaviour
{
    void Start()
    {
        KJMath.SetX(transform, 1260);
        KJTween.MoveXTo(this.gameObject, 0, 0.65f);
    }
}
