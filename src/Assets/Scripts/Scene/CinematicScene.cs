/*
 * Builds the cinematic-select screen. On Start it restores music left over from a replayed comic,
 * then greys out and disables the entries beyond the player's furthest zone. Each public handler
 * stores a comic id in the global manager and calls Play, which flags a replay and saves the
 * current rendered track before fading to the Comic scene. When the comic scene sends the player
 * back, Start consumes that flag and the saved track. Tape instead only plays a song in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class CinematicScene : MonoBehaviour {
    /// <summary>
    /// Sprite swapped onto every entry that Setbutton locks.
    /// </summary>
    [SerializeField]
    private Sprite locked;
    [SerializeField]
    private Image opening;
    [SerializeField]
    private Image end;
    [SerializeField]
    private Image tape;
    [SerializeField]
    private Image zone1;
    [SerializeField]
    private Image zone2;
    [SerializeField]
    private Image zone3;
    [SerializeField]
    private Image zone4;
    [SerializeField]
    private Image zone5;
    [SerializeField]
    private Image zone6;
    [SerializeField]
    private Image zone7;
    [SerializeField]
    private Image zone8;

    /// <summary>
    /// Gradients behind each entry; locking replaces both colours with redTop and redButtom.
    /// </summary>
    [SerializeField]
    private GradientColor tEnd;
    [SerializeField]
    private GradientColor tTape;
    [SerializeField]
    private GradientColor tZone1;
    [SerializeField]
    private GradientColor tZone2;
    [SerializeField]
    private GradientColor tZone3;
    [SerializeField]
    private GradientColor tZone4;
    [SerializeField]
    private GradientColor tZone5;
    [SerializeField]
    private GradientColor tZone6;
    [SerializeField]
    private GradientColor tZone7;
    [SerializeField]
    private GradientColor tZone8;

    /// <summary>
    /// Button components disabled on locked entries so their handlers cannot fire.
    /// </summary>
    [SerializeField]
    private KJButtonCore buttonEnd;
    [SerializeField]
    private KJButtonCore buttonTape;
    [SerializeField]
    private KJButtonCore buttonZone1;
    [SerializeField]
    private KJButtonCore buttonZone2;
    [SerializeField]
    private KJButtonCore buttonZone3;
    [SerializeField]
    private KJButtonCore buttonZone4;
    [SerializeField]
    private KJButtonCore buttonZone5;
    [SerializeField]
    private KJButtonCore buttonZone6;
    [SerializeField]
    private KJButtonCore buttonZone7;
    [SerializeField]
    private KJButtonCore buttonZone8;

    [SerializeField]
    private KJMenuButton labelEnd;
    [SerializeField]
    private KJMenuButton labelTape;
    [SerializeField]
    private KJMenuButton labelZone1;
    [SerializeField]
    private KJMenuButton labelZone2;
    [SerializeField]
    private KJMenuButton labelZone3;
    [SerializeField]
    private KJMenuButton labelZone4;
    [SerializeField]
    private KJMenuButton labelZone5;
    [SerializeField]
    private KJMenuButton labelZone6;
    [SerializeField]
    private KJMenuButton labelZone7;
    [SerializeField]
    private KJMenuButton labelZone8;

    [SerializeField]
    private Color redTop;
    [SerializeField]
    private Color redButtom;

    // Use this for initialization

    void Start () {

        // Play sets this flag before leaving for the comic, so this branch runs only when coming
        // back from a replay; clearing it first keeps a later visit from repeating the restore.
        if(Profile.Singleton.globalManager.replayCinematic == true)
        {
            Profile.Singleton.globalManager.replayCinematic = false;
            // "NULL" marks that no track was saved; resetting it after playing keeps the same
            // track from restarting on the next return.
            if(Profile.Singleton.globalManager.currentTrack != "NULL")
            {
                KJCanary.PlayRenderedMusic(Profile.Singleton.globalManager.currentTrack);
                 Profile.Singleton.globalManager.currentTrack = "NULL";
            }
           
           // Background music is then restarted, passing the profile's zoneId + 1.
           KJCanary.Singleton.StopBGMusic();
           KJCanary.Singleton.PlayBGMusic(Profile.Singleton.zoneId + 1);
        }

        Setbutton();
    }

    private void Setbutton()
    {
      
        // Each check is independent, so every entry whose threshold exceeds zoneMaxId is locked.
        // Example: zoneMaxId 4 locks zones 5 to 8 and the ending but leaves zones 1 to 4 and the
        // tape open; zoneMaxId 0 locks everything except the opening, which has no check.
        if(Profile.Singleton.zoneMaxId < 9)
        {
            
            end.sprite = locked;
            
            tEnd.firstColor = redTop;
            tEnd.secondColor = redButtom;
            buttonEnd.enabled = false;
            labelEnd.label = "LOCKED";
            
        }

        if(Profile.Singleton.zoneMaxId < 8)
        {
            zone8.sprite = locked;

           
            tZone8.firstColor = redTop;
            tZone8.secondColor = redButtom;
            buttonZone8.enabled = false;
            labelZone8.label = "LOCKED";
            
        }

        if (Profile.Singleton.zoneMaxId < 7)
        {
            zone7.sprite = locked;

          
            tZone7.firstColor = redTop;
            tZone7.secondColor = redButtom;
            buttonZone7.enabled = false;
            labelZone7.label = "LOCKED";
        }

        if (Profile.Singleton.zoneMaxId < 6)
        {
            zone6.sprite = locked;

            tZone6.firstColor = redTop;
            tZone6.secondColor = redButtom;
            buttonZone6.enabled = false;
            labelZone6.label = "LOCKED";
        }

        if (Profile.Singleton.zoneMaxId < 5)
        {
            zone5.sprite = locked;

           
            tZone5.firstColor = redTop;
            tZone5.secondColor = redButtom;
            buttonZone5.enabled = false;
            labelZone5.label = "LOCKED";
        }

        if (Profile.Singleton.zoneMaxId < 4)
        {
            zone4.sprite = locked;

         
            tZone4.firstColor = redTop;
            tZone4.secondColor = redButtom;
            buttonZone4.enabled = false;
            labelZone4.label = "LOCKED";
        }

        // The tape entry shares the zone 3 threshold, so it unlocks together with zone 3.
        if (Profile.Singleton.zoneMaxId < 3)
        {

            zone3.sprite = locked;

            tZone3.firstColor = redTop;
            tZone3.secondColor = redButtom;
            buttonZone3.enabled = false;
            labelZone3.label = "LOCKED";


            tape.sprite = locked;

            

            tTape.firstColor = redTop;
            tTape.secondColor = redButtom;
            buttonTape.enabled = false;
            labelTape.label = "LOCKED";
        }

        if (Profile.Singleton.zoneMaxId < 2)
        {
            zone2.sprite = locked;

            tZone2.firstColor = redTop;
            tZone2.secondColor = redButtom;
            buttonZone2.enabled = false;
            labelZone2.label = "LOCKED";
        }

        if (Profile.Singleton.zoneMaxId < 1)
        {

            zone1.sprite = locked;

            tZone1.firstColor = redTop;
            tZone1.secondColor = redButtom;
            buttonZone1.enabled = false;
            labelZone1.label = "LOCKED";
        }
    }



    public  void Opening()
    {
        Profile.Singleton.globalManager.comicPanel = "Comic1";
        Play();
    }

    public  void Ending()
    {
        Profile.Singleton.globalManager.comicPanel = "EndZone1";

        Play();
    }

    /// <summary>
    /// Unlike the other handlers this does not call Play, so the scene stays loaded and no replay
    /// state is recorded.
    /// </summary>
    public  void Tape()
    {

        KJCanary.PlayRenderedMusic("RadioSong");
       

    }

   
    public  void Zone2()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone2.1";
        Play();
    }


    public void Zone3()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone3";
        Play();
    }

    public void Zone4()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone4.1";
        Play();
    }
    public  void Zone5()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone5";
        Play();
    }

    public  void Zone6()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone6";
        Play();
    }

    public  void Zone7()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone7.1";
        Play();
    }

    public  void Zone8()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone8.1";
        Play();
    }
    public  void Zone9()
    {
        Profile.Singleton.globalManager.comicPanel = "BeginZone9.1";
        Play();
    }


    /// <summary>
    /// Saving currentRenderTrackId here is what lets Start resume the same track when the player
    /// returns from the comic.
    /// </summary>
    public  void Play()
    {
        Profile.Singleton.globalManager.replayCinematic = true;
        Profile.Singleton.globalManager.currentTrack = KJCanary.Singleton.currentRenderTrackId;
        KJSingleton<KJCore>.Singleton.FadeToScene("Comic");
    }

    /// <summary>
    /// Leaves without touching any replay state.
    /// </summary>
    public void Back()
    {
        KJSingleton<KJCore>.Singleton.FadeToScene("Map");
    }
}
