/*
 * Plays the radio song on start and fades to the credit scene when tapped.
 */
using UnityEngine;
using UnityEngine.UI;

public class LegendScene : MonoBehaviour
{
    [SerializeField]
    private Text text;
    [SerializeField]
    private Image image;

    void Start()
    {
        // Start music.
        KJCanary.PlayRenderedMusic("RadioSong");
    }

    void Update()
    {
    }

    public void OnTap()
    {
        KJCore.Singleton.FadeToScene("Credit");
    }
}
