using UnityEngine;
using System.Collections.Generic;

public class CreditScene : MonoBehaviour
{
    [SerializeField]
    private GameObject holder;

    private const float GAP_PER_CREDIT = 100f;
    private const float GAP_PER_NAME = 40f;

    private float offsetY;
    private float holderPosition;
    private float totalOffset;

    private const float beginHolderY = -300f;

    private bool animate = true;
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

        Credit miB = CreateCreditRole("Executive Producer");
        AddCreditName("Harold Brisk", miB);
        creditList.Add(miB);

        Credit intriguedGiraffe = CreateCreditRole("Producer and Lead Developer");
        AddCreditName("Tomas Verlane", intriguedGiraffe);
        creditList.Add(intriguedGiraffe);

        Credit chatoLantern = CreateCreditRole("Engineering");
        AddCreditName("Orin Pastel", chatoLantern);
        AddCreditName("Kiet Marrow", chatoLantern);
        creditList.Add(chatoLantern);

        Credit lapin = CreateCreditRole("Lead Artist");
        AddCreditName("Lio Sandrel", lapin);
        creditList.Add(lapin);

        Credit arteaLeaf = CreateCreditRole("Environmental Design");
        AddCreditName("Mira Tolvane", arteaLeaf);
        creditList.Add(arteaLeaf);

        Credit thornLilia = CreateCreditRole("Environmental Texture");
        AddCreditName("Gerald Finch", thornLilia);
        AddCreditName("Walter Holm", thornLilia);
        creditList.Add(thornLilia);

        Credit lanternDahlia = CreateCreditRole("UI Art and Design");
        AddCreditName("Nikolai Brandt", lanternDahlia);
        AddCreditName("Blue Kettle Works", lanternDahlia);
        creditList.Add(lanternDahlia);

        Credit bellChrysant = CreateCreditRole("Sound and Music");
        AddCreditName("Simon Pryce", bellChrysant);
        creditList.Add(bellChrysant);

        Credit karnakPanther = CreateCreditRole("Story");
        AddCreditName("Carl Webber", karnakPanther);
        creditList.Add(karnakPanther);

        Credit pitcherSalonga = CreateCreditRole("Voice Acting");
        AddCreditName("Carl Webber", pitcherSalonga);
        AddCreditName("Iris May Fallon", pitcherSalonga);
        AddCreditName("Neil Oakes", pitcherSalonga);
        creditList.Add(pitcherSalonga);

        Credit pitcherNeidhardt = CreateCreditRole("Original Song");
        AddCreditName("Rupert Lang", pitcherNeidhardt);
        creditList.Add(pitcherNeidhardt);

        Credit reaperClass = CreateCreditRole("Project Manager");
        AddCreditName("Marcus 'Badger' Quill", reaperClass);
        creditList.Add(reaperClass);

        Credit panCells = CreateCreditRole("Production Support");
        AddCreditName("Mossbeard", panCells);
        AddCreditName("Hilda Norcross", panCells);
        AddCreditName("Owen Gallagher", panCells);
        creditList.Add(panCells);

        Credit taycee = CreateCreditRole("DDF Test Team");
        AddCreditName("Dale Whitmore", taycee);
        AddCreditName("Brent Osgood", taycee);
        AddCreditName("Felix Ravensdale", taycee);
        AddCreditName("Corey Lindqvist", taycee);
        creditList.Add(taycee);

        Credit masonController = CreateCreditRole("QA & Test Engineering");
        AddCreditName("Martin Sole", masonController);
        creditList.Add(masonController);

        Credit tridentHost = CreateCreditRole("Gameplay Testing");
        AddCreditName("Hugo Bellamy", tridentHost);
        AddCreditName("Bao Lam", tridentHost);
        AddCreditName("Stuart Arbuckle", tridentHost);
        AddCreditName("Lars Ove Tindal", tridentHost);
        AddCreditName("Ramon Castell", tridentHost);
        AddCreditName("Dario Menti", tridentHost);
        AddCreditName("Eli Ferrand", tridentHost);
        AddCreditName("Frank Goodall", tridentHost);
        AddCreditName("Enzo Paredes", tridentHost);
        AddCreditName("Miles Corbin", tridentHost);
        AddCreditName("Rico Amadeo Luna", tridentHost);
        AddCreditName("Kyle Fenwick", tridentHost);
        AddCreditName("Gloomforge", tridentHost);
        AddCreditName("Boris Kalnic", tridentHost);
        AddCreditName("Thaddeus", tridentHost);
        AddCreditName("PingHater", tridentHost);
        AddCreditName("LordMythic", tridentHost);
        AddCreditName("Jun Tam", tridentHost);
        AddCreditName("Ravi Ashby-Kerr", tridentHost);
        AddCreditName("Taro Ishida", tridentHost);
        AddCreditName("Brontal", tridentHost);
        AddCreditName("MrQuayBee", tridentHost);
        creditList.Add(tridentHost);

        holderPosition = beginHolderY;

        Calibrate(creditList);

        Animate();
        if (animate)
            KJTime.Add(Animate, 0f, 0);
    }

    private Credit CreateCreditRole(string roleName)
    {
        Credit credit = KJPool.GetNew<Credit>();
        credit.name = roleName;
        credit.transform.SetParent(holder.transform, false);
        credit.transform.localScale = Vector3.one;

        return credit;
    }

    private void AddCreditName(string name, Credit credit)
    {
        credit.names.Add(name);
    }

    private void Calibrate(List<Credit> creditList)
    {
        for (int i = 0; i < creditList.Count; i++)
        {
            creditList[i].transform.localPosition = new Vector2(0, offsetY);
            creditList[i].Deploy();
            CalculateOffsetY(creditList[i].names.Count);
        }
    }

    private void Animate()
    {
        holderPosition += Time.deltaTime * creditSpeed;
        KJMath.SetY(holder.transform, holderPosition);

        if (holderPosition > -totalOffset - beginHolderY)
            GotoMap();
    }

    private void CalculateOffsetY(int previousListCount)
    {
        offsetY -= (GAP_PER_CREDIT + previousListCount * GAP_PER_NAME);
        totalOffset = offsetY;
    }

    public void GotoMap()
    {
        KJTime.Remove(Animate);
        KJCanary.StopMusic();
        KJCore.Singleton.Transitioner.FadeToScene("Map");
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GotoMap();
        }
    }
  }
