/*
 * Runs the title screen: it fades in from black, starts music and a UI particle emitter, loads
 * achievements and starts ads. A tap is accepted only after a short delay; it plays a click,
 * flashes the background and then darkens it. After 0.65 seconds every timer callback is cleared,
 * and the game goes to the load screen if any slot has data, or straight into the first fight
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashScene : KJObject
{
    [SerializeField]
    private Text tabtostart;
    [SerializeField]
    private Text version;
    [SerializeField]
    private Image bgImage;
    [SerializeField]
    private Image blacker;

    [SerializeField]
    private Color splashColor;

    [SerializeField]
    private GameObject particleHolder;

    private bool readyToPress = false;

    private float animateColor = 0f;
    private float direction = 1f;

    /// <summary>
    /// Alpha of the black overlay. It starts opaque and falls by 0.5 per second in Update, so the
    /// fade-in takes 2 seconds.
    /// </summary>
    private float bAlpha = 1f;

    void Start()
    {
        // Reset blacker.
        blacker.color = new Color(0, 0, 0, bAlpha);

        // Play canary music.
        KJCanary.PlayRenderedMusic("Overworld2");

        version.text = "Version 1.9.23";

        // Delay before allowing the user to tap.
        KJTime.Add(SetReady, 0.2f, 1);

        StartEmitter();

        DataController.LoadAchievement();

        AdmobManager.Singleton.InitAds();
    }

    void Update()
    {
        if (bAlpha > 0f)
        {
            bAlpha -= 0.5f * Time.deltaTime;
            blacker.color = new Color(0, 0, 0, bAlpha);
        }
    }

    private void StartEmitter()
    {
        // The emitter comes from the shared particle system, whose parent is set to particleHolder
        // so particles draw in this scene.
        KJEmitter newEmitter = KJUIParticleSystem.Singleton.GetNewEmitter();
        KJUIParticleSystem.Singleton.SetParent(particleHolder.transform);

        // Set Particle Data.
        int rate = 30;
        float radius = 500f, power = 400f, minDecay = 1.5f, maxDecay = 6f, size = 0.35f;

        KJEmitterData particleData = new KJEmitterData();
        particleData.SetEmissionRate(rate);
        particleData.SetRadius(radius);
        particleData.SetPower(50f, power);
        particleData.SetDecay(minDecay, maxDecay);
        particleData.SetSize(size, 0f);
        particleData.SetDirection(4.3982296f, -1);

        newEmitter.SetEmitterData(particleData);

        // Start Emitter.
        newEmitter.Start();
    }

    private void SetReady()
    {
        readyToPress = true;
    }

    public void OnPress()
    {
        // Taps before SetReady, and taps after the first accepted one, are ignored.
        if (!readyToPress)
            return;

        KJCanary.PlaySoundEffect("startgameclick", false);

        bgImage.color = splashColor;

        // The color is set again at 0.1 s while RunSplashDown darkens it each tick by 12.5% of the
        // remaining gap to black. After n ticks, 0.875^n of the color remains, about 26% after 10
        // ticks.
        KJTime.Add(SecondSplash, 0.1f, 1);

        KJTime.Add(RunSplashDown, 0, 0);
        KJTime.Add(GoToNextScene, 0.65f, 1);

        readyToPress = false;
    }

    private void SecondSplash()
    {
        bgImage.color = splashColor;
    }

    private void RunSplashDown()
    {
        bgImage.color = Color.Lerp(bgImage.color, Color.black, 0.125f);
    }

    public void GoToNextScene()
    {
        // RemoveAll stops RunSplashDown, which would otherwise keep running, along with any other
        // KJTime callbacks, before leaving.
        KJTime.RemoveAll();

        if (hasData())
        {
            KJCore.Singleton.FadeToScene("Load");
        }
        else
        {
            Profile.Singleton.LoadToNextFight();
        }
    }

    /// <summary>
    /// Reads a preview of each of the three slots, keys SN1_ to SN3_, and returns true at the first
    /// one whose hasData is 1.
    /// </summary>
    private bool hasData()
    {
        Profile[] profiles = new Profile[3];
        for (int i = 0; i < profiles.Length; ++i)
        {
            profiles[i] = new Profile();
            profiles[i].Initialize();
            profiles[i].UDID = "SN" + (i + 1) + "_";
            DataController.LoadPreview(profiles[i]);

            if (profiles[i].hasData == 1)
                return true;
        }

        return false;
    }
}
