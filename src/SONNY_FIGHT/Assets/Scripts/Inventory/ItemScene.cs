/*
 * Drives the inventory screen. It keeps the index of the unit being viewed and fills the name,
 * level, cash and six stat plates for that unit from Profile. It also asks the item panel and the
 * item store to recalibrate. The starting index comes from the global manager, and Back resets it
 * to 0 before fading to the Party or Map scene. Escape triggers Back unless a pop-up or tutorial
 * is showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemScene : MonoBehaviour{

    [SerializeField]
    private ItemPanel itemPanel;
    [SerializeField]
    private ItemStore itemStore;
    [SerializeField]
    private Text name;
    [SerializeField]
    private Text gold;
	[SerializeField]
	private Text level;
    
		
    [SerializeField]
    private ItemStatPlate[] itemStatArray;

    /// <summary>
    /// Position in Profile.Singleton.UnlockedUnits; the tab buttons keep it between 0 and Length -
    /// 1.
    /// </summary>
    public int index = 0;

    public static ItemScene Singleton;


    private int page = 1;

    private void Awake()
    {
        // Set in Awake, which Unity runs before any Start, so Singleton is assigned by the time
        // Start methods run.
        Singleton = this;
    }
    void Start()
    {
       
		index = Profile.Singleton.globalManager.inventoryIndex;

        CalibrateAll();
    }

    public void CalibrateAll()
    {
        itemStore.Calibrate();
        itemPanel.Calibrate();
        CalibrateProfile();
        CalibrateGold();
    }

    public void OnTabRightPanel()
    {
		// Stops at the last unlocked unit; with 3 units the index never passes 2.
		if (index < Profile.Singleton.UnlockedUnits.Length - 1)
        {
            index++;
            CalibrateProfile();
            itemPanel.Calibrate();
        }
    }
    public void OnTabLeftPanel()
    {
        if (index > 0)
        {
            index--;
            CalibrateProfile();
            itemPanel.Calibrate();
        }
    }

    public void OnTabFromPopUp(int index)
    {
        this.index = index;
        CalibrateProfile();
        itemPanel.Calibrate();
    }

    public void OnTabRightStore()
    {
        itemStore.OnTabRight();
    }
    public void OnTabLeftStore()
    {
        itemStore.OnTabLeft();
    }
    

    public void CalibrateGold()
    {
        gold.text = "CASH: $" + Profile.Singleton.Gold;
    }

    public void CalibrateProfile()
    {

        UnitData data = Profile.Singleton.UnlockedUnits[index];



        name.text = data.name;

		level.text = "Level : " + data.level;

        

        // Color ids 1 to 4 tint the label for the four core stats, and 0 leaves the crit and hit
        // labels as they were. F0 rounds, so a Final of 12.6 shows as 13, and a crit of 0.15 shows
        // as 15%.
        itemStatArray[0].Deploy("Power", data.Power.Final.ToString ("F0"), 1, false);
        itemStatArray[1].Deploy("Defense", data.Defense.Final.ToString("F0"), 2, false);
        itemStatArray[2].Deploy("Speed", data.Speed.Final.ToString("F0"), 3, false);
        itemStatArray[3].Deploy("Vitality", data.Life.Final.ToString("F0"), 4, false);
        itemStatArray[4].Deploy("Crit. Chance", (data.crit*100).ToString("F0") + "%", 0, false);
        itemStatArray[5].Deploy("Hit. Bonus", (data.hit * 100).ToString("F0") + "%", 0, false);
    }


    public void DeployItemStatInfo()
    {
        StatInfoPopup.Deploy("H", "B", string.Empty);
    }

    public void Back()
    {
		Profile.Singleton.globalManager.inventoryIndex = 0;
        if (Profile.Singleton.globalManager.previousScene == "Party")
        {
            KJSingleton<KJCore>.Singleton.FadeFromToScene("Inventory", "Party");
        }
        else
        {
            KJSingleton<KJCore>.Singleton.FadeFromToScene("Inventory", "Map");
        }
    }


    void Update()
    {
        if (KJPopUp.Singleton.IsShowing || KJSingleton<TutorialController>.Singleton.TutorialInProgress)
            return; 

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.Back();
        }

    }
}
