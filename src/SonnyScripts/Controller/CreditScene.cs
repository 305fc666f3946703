/*
 * Builds a list of credit roles with their names, stacks them vertically under a holder object,
 * then scrolls the holder upward each tick until the last role has passed, when it stops the timer
 * and music and fades to the map. Positions come from Calibrate, which must run after every name
 * is added because each role's height depends on its name count. Escape skips straight to the map
 * through the same exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreditScene : MonoBehaviour
{
    [SerializeField]
    private GameObject holder;

    /// <summary>
    /// Spacing per role and per listed name: a role with n names takes 100 + 40·n units, so a role
    /// with three names pushes the next one down by 220.
    /// </summary>
    private const float GAP_PER_CREDIT = 100f;
    private const float GAP_PER_NAME = 40f;

    /// <summary>
    /// offsetY is the running y for the next role and is always zero or negative. totalOffset ends
    /// up as the final offsetY, which is the whole stack's height as a negative number.
    /// holderPosition is the holder's current y while scrolling.
    /// </summary>
    private float offsetY;
    private float holderPosition;
    private float totalOffset;

    /// <summary>
    /// Starting y of the holder, below its rest position, so the first role enters from under the
    /// view.
    /// </summary>
    private const float beginHolderY = -300f;

    private bool animate = true;
    /// <summary>
    /// Scroll speed in units per second, multiplied by Time.deltaTime in Animate.
    /// </summary>
    private float creditSpeed = 40f;


    private List<Credit> creditList = new List<Credit>();
    
    void Start()
    {
        KJCanary.PlayRenderedMusic("RadioSong");
        KJCanary.Singleton.StopBGMusic();

        // Add all Credits.
        Credit sonnyParty = CreateCreditRole("Sonny");
        AddCreditName("by SoldaRio Studio", sonnyParty);
        creditList.Add(sonnyParty);

        Credit executiveProducer = CreateCreditRole("Executive Producer");
        AddCreditName("Harold Brisk", executiveProducer);
        creditList.Add(executiveProducer);

        Credit producer = CreateCreditRole("Producer and Lead Developer");
        AddCreditName("Tomas Verlane", producer);
        creditList.Add(producer);

        Credit engineering = CreateCreditRole("Engineering");
        AddCreditName("Orin Pastel", engineering);
        AddCreditName("Kiet Marrow", engineering);
        creditList.Add(engineering);

        Credit leadArtist = CreateCreditRole("Lead Artist");
        AddCreditName("Lio Sandrel", leadArtist);
        creditList.Add(leadArtist);

        Credit environmentalDesign = CreateCreditRole("Environmental Design");
        AddCreditName("Mira Tolvane", environmentalDesign);
        creditList.Add(environmentalDesign);

        Credit environmentalTexture = CreateCreditRole("Environmental Texture");
        AddCreditName("Gerald Finch", environmentalTexture);
        AddCreditName("Walter Holm", environmentalTexture);
        creditList.Add(environmentalTexture);

        Credit uiArt = CreateCreditRole("UI Art and Design");
        AddCreditName("Nikolai Brandt", uiArt);
        AddCreditName("Blue Kettle Works", uiArt);
        creditList.Add(uiArt);

        Credit soundAndMusic = CreateCreditRole("Sound and Music");
        AddCreditName("Simon Pryce", soundAndMusic);
        creditList.Add(soundAndMusic);

        Credit story = CreateCreditRole("Story");
        AddCreditName("Carl Webber", story);
        creditList.Add(story);

        Credit voiceActing = CreateCreditRole("Voice Acting");
        AddCreditName("Carl Webber", voiceActing);
        AddCreditName("Iris May Fallon", voiceActing);
        AddCreditName("Neil Oakes", voiceActing);
        creditList.Add(voiceActing);

        Credit originalSong = CreateCreditRole("Original Song");
        AddCreditName("Rupert Lang", originalSong);
        creditList.Add(originalSong);

        Credit projectManager = CreateCreditRole("Project Manager");
        AddCreditName("Marcus 'Badger' Quill", projectManager);
        creditList.Add(projectManager);

        Credit productionSupport = CreateCreditRole("Production Support");
        AddCreditName("Mossbeard", productionSupport);
        AddCreditName("Hilda Norcross", productionSupport);
        AddCreditName("Owen Gallagher", productionSupport);
        creditList.Add(productionSupport);

        Credit testTeam = CreateCreditRole("DDF Test Team");
        AddCreditName("Dale Whitmore", testTeam);
        AddCreditName("Brent Osgood", testTeam);
        AddCreditName("Felix Ravensdale", testTeam);
        AddCreditName("Corey Lindqvist", testTeam);
        creditList.Add(testTeam);

        Credit qaEngineering = CreateCreditRole("QA & Test Engineering");
        AddCreditName("Martin Sole", qaEngineering);
        creditList.Add(qaEngineering);

        Credit gameplayTesting = CreateCreditRole("Gameplay Testing");
        AddCreditName("Hugo Bellamy", gameplayTesting);
        AddCreditName("Bao Lam", gameplayTesting);
        AddCreditName("Stuart Arbuckle", gameplayTesting);
        AddCreditName("Lars Ove Tindal", gameplayTesting);
        AddCreditName("Ramon Castell", gameplayTesting);
        AddCreditName("Dario Menti", gameplayTesting);
        AddCreditName("Eli Ferrand", gameplayTesting);
        AddCreditName("Frank Goodall", gameplayTesting);
        AddCreditName("Enzo Paredes", gameplayTesting);
        AddCreditName("Miles Corbin", gameplayTesting);
        AddCreditName("Rico Amadeo Luna", gameplayTesting);
        AddCreditName("Kyle Fenwick", gameplayTesting);
        AddCreditName("Gloomforge", gameplayTesting);
        AddCreditName("Boris Kalnic", gameplayTesting);
        AddCreditName("Thaddeus", gameplayTesting);
        AddCreditName("PingHater", gameplayTesting);
        AddCreditName("LordMythic", gameplayTesting);
        AddCreditName("Jun Tam", gameplayTesting);
        AddCreditName("Ravi Ashby-Kerr", gameplayTesting);
        AddCreditName("Taro Ishida", gameplayTesting);
        AddCreditName("Brontal", gameplayTesting);
        AddCreditName("MrQuayBee", gameplayTesting);
        creditList.Add(gameplayTesting);

        // The holder starts at beginHolderY, and Animate raises it from there.
        holderPosition = beginHolderY;

        // Every name is in place at this point, so each role's height is known when Calibrate lays
        // the roles out.
        Calibrate(creditList);

        // A direct call places the holder at once. The timer registration then repeats Animate
        // each tick until GotoMap removes it.
        Animate();
        if (animate)
            KJTime.Add(Animate, 0f, 0);
    }

    /// <summary>
    /// Takes a Credit from KJPool, names its object after the role and parents it under the holder
    /// without keeping its world position. Scale is reset to one so the pooled object sits in
    /// holder space at normal size.
    /// </summary>
    private Credit CreateCreditRole(string roleName)
    {
        Credit credit = KJPool.GetNew<Credit>();
        credit.name = roleName;
        credit.transform.SetParent(holder.transform, false);
        credit.transform.localScale = Vector3.one;

        return credit;
    }

    /// <summary>
    /// Appends to the role's list and keeps repeats, so the same name can appear under several
    /// roles. It must be called before Calibrate, which reads names.Count.
    /// </summary>
    private void AddCreditName(string name, Credit credit)
    {
        credit.names.Add(name);
    }

    /// <summary>
    /// Places each role at the current offsetY and deploys it, then moves offsetY down by that
    /// role's height. If the first two roles each hold one name, the first sits at 0, the second at
    /// -140 and the third at -280.
    /// </summary>
    private void Calibrate(List<Credit> creditList)
    {
        for (int i = 0; i < creditList.Count; i++)
        {
            creditList[i].transform.localPosition = new Vector2(0, offsetY);
            creditList[i].Deploy();
            CalculateOffsetY(creditList[i].names.Count);
        }
    }

    /// <summary>
    /// Moves the holder up by speed × frame time. The end test compares against -totalOffset -
    /// beginHolderY; for a totalOffset of -2000 that is 2000 + 300 = 2300. The holder then travels
    /// from -300 to past 2300, about 65 seconds at 40 units per second, leaving the last role above
    /// the view.
    /// </summary>
    private void Animate()
    {
        holderPosition += Time.deltaTime * creditSpeed;
        KJMath.SetY(holder.transform, holderPosition);

        if (holderPosition > -totalOffset - beginHolderY)
            GotoMap();
    }

    private void CalculateOffsetY(int previousListCount)
    {
        // previousListCount is the name count of the role just placed. totalOffset is overwritten
        // on each call, so after the loop it holds the full negative height.
        offsetY -= (GAP_PER_CREDIT + previousListCount * GAP_PER_NAME);
        totalOffset = offsetY;
    }

    public void GotoMap()
    {
        // Animate is removed first because its end test stays true once passed, and it would
        // otherwise call GotoMap again on later ticks.
        KJTime.Remove(Animate);
        KJCanary.StopMusic();
        KJCore.Singleton.Transitioner.FadeToScene("Map");
    }

    void Update()
    {
        // Escape leaves early through the same exit used at the end of the scroll.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GotoMap();
        }
    }
  }
