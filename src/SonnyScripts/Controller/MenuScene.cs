/*
 * Handles the map menu's buttons. Play runs the current fight, after its start story when one is
 * set; once the zone is cleared, Play goes to training instead. Training is open only past zone 0
 * and explains itself with a popup until first used. The other buttons fade to their scenes or
 * open save, load and settings popups, and Escape opens settings unless a popup or tutorial is
 * active.
 */
using UnityEngine;

public class MenuScene : MonoBehaviour
{
 	public void OnPressPlay()
	{
        // With the zone cleared, Play behaves like the training button.
        if (Profile.Singleton.HasClearedZone)
        {
            OnPressFarm();
        }
        else
        {
            // The fight is set first because Fight.startScript is read from the fight chosen here.
            Profile.Singleton.SetFightToCurrent();

            if (Profile.Singleton.Fight.startScript != null)
                Profile.Singleton.globalManager.GoToStoryScene(Profile.Singleton.Fight.startScript, GoToCombat);
            else
                GoToCombat();
        }
	}

    private void GoToCombat()
    {
		// Unused assets are released and the zone music stopped before the combat scene loads.
		Resources.UnloadUnusedAssets();
		KJCanary.Singleton.StopBGMusic();
        KJCore.Singleton.Transitioner.FadeToScene("Combat");
    }

	public void OnPressFarm()
	{
		// Continue to combat directly?
        if (!Profile.Singleton.hasLearntTraining)
        {
            // BACK only closes the popup; TRAIN closes it and then trains.
            StandardPopup.Deploy("TRAINING", 
                                "Training can help if you're having difficulty with a battle, or just want more loot and power, by letting you fight weaker enemies.",
                                "BACK",
                                KJPopUp.Back,
                                "TRAIN", OnFirstTrain,
                                StandardPopup.ButtonColor.Red, StandardPopup.ButtonColor.Green);
        }
        else
        {
            OnTrain();
        }	
	}

    private void OnFirstTrain()
    {
        KJPopUp.Close();
        OnTrain();
    }

    private void OnTrain()
    {
        // hasLearntTraining is set only inside this zone check, so in zone 0 the explanation popup
        // keeps appearing and leads to the Locked popup. Entering training also clears the losing
        // streak, which the map's training badge reads.
        if (Profile.Singleton.zoneId > 0)
        {
            Profile.Singleton.losingStreak = 0;
            Profile.Singleton.hasLearntTraining = true;
            Resources.UnloadUnusedAssets();
            KJCanary.Singleton.StopBGMusic();
            Profile.Singleton.SetFightToTraining();
            KJCore.Singleton.Transitioner.FadeToScene("Combat");
        }
        else
        {
            StandardPopup.Deploy("Locked", "This section is currently locked.",
                                "CLOSE", ClosePopUp,
                                string.Empty, null,
                                StandardPopup.ButtonColor.White, StandardPopup.ButtonColor.White);
        }
    }

    public void OnPressItem()
    {
        KJCore.Singleton.FadeToScene("Inventory");
    }

    public void OnPressAbility()
    {
        KJCore.Singleton.FadeToScene("AbilityTree");
    }

    public void OnPressParty()
    {
        KJCore.Singleton.FadeToScene("Party");
    }

    public void OnPressShop()
    {
        // The flag is cleared and saved before leaving, which removes the map's shop badge on the
        // next visit.
        if(NewShop)
        {
            Profile.Singleton.newShop = false;
            Profile.Singleton.Save();
        }

        KJCore.Singleton.FadeToScene("Shop");
    }

    private bool NewShop
    {
        get
        {
            if (Profile.Singleton.zoneMaxId > 0 && Profile.Singleton.zoneId == Profile.Singleton.zoneMaxId)
            {
                return Profile.Singleton.newShop;
            }
            return false;
        }
    }

    public void OnPressWorld()
    {
        KJCore.Singleton.FadeToScene("World");
	}

    // Save
    public void OnSave()
    {
        SavePopUp.Deploy(SavePopUp.Mode.Save);
    }

    public void TestStory()
    {
        StoryPopup.Deploy("T_0", null);
    }

	public void BackToSplash()
	{
        KJCore.Singleton.FadeToScene("Splash");
	}

    public void ShowSettings()
    {
        SettingsPopup.Deploy();
    }

    public void ClosePopUp()
    {
        KJPopUp.Close();
    }

    // Load
    public void OnLoad()
    {
        SavePopUp.Deploy(SavePopUp.Mode.Load);
    }

    void Update()
    {
        // Escape is ignored while a popup or tutorial is up, so it cannot open settings over them.
        if (KJPopUp.Singleton.IsShowing || KJSingleton<TutorialController>.Singleton.TutorialInProgress)
        {
            return;
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            KJInput.OnEscapeToOpen();

            ShowSettings();
        }
    }    
}
