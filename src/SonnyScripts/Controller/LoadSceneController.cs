/*
 * Shows three save slots. Each refresh builds a fresh preview profile per slot and hands it to a
 * plate together with a load callback and a reset callback. Loading a slot replaces the global
 * profile and loads that slot's data. An empty save then starts the first fight; any other save
 * fades to the scene it last recorded.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadSceneController : MonoBehaviour
{
    [SerializeField]
    private SaveLoadPlate plate1;
    [SerializeField]
    private SaveLoadPlate plate2;
    [SerializeField]
    private SaveLoadPlate plate3;
    [SerializeField]
    private Text header;

    private string profileKey1 = "SN1_";
    private string profileKey2 = "SN2_";
    private string profileKey3 = "SN3_";

    private Profile[] profiles = new Profile[3];

    void Start()
    {
        Refresh();
    }

    private void Refresh()
    {
        LoadAll();

        SetPlate(plate1, 0);
        SetPlate(plate2, 1);
        SetPlate(plate3, 2);
    }

    /// <summary>
    /// Plates take a parameterless delegate, so each index maps to its own Load1–Load3 wrapper, and
    /// an index outside 0–2 leaves the delegate null. The reset callback reloads this scene, which
    /// rebuilds all the plates.
    /// </summary>
    private void SetPlate(SaveLoadPlate plate, int index)
    {
        KJ.VoidDelegate onLoadDelegate = null;

        switch (index)
        {
            case 0:
                onLoadDelegate = Load1;
                break;
            case 1:
                onLoadDelegate = Load2;
                break;
            case 2:
                onLoadDelegate = Load3;
                break;   
        }
        plate.Deploy(profiles[index], onLoadDelegate, Reset);
    }

    /// <summary>
    /// Each slot key is "SN", then the 1-based slot number, then an underscore, so index 0 reads
    /// SN1_. Only preview data is loaded here, not the full save.
    /// </summary>
    private void LoadAll()
    {
        for (int i = 0; i < profiles.Length; ++i)
        {
            profiles[i] = new Profile();
            profiles[i].Initialize();
            profiles[i].UDID = "SN" + (i + 1) + "_";
            DataController.LoadPreview(profiles[i]);
        }
    }

    private void Load1()
    {
        Load(0);
    }

    private void Load2()
    {
        Load(1);
    }

    private void Load3()
    {
        Load(2);
    }

    private void Load(int index)
    {
        // The global profile is cleared and the ability-tree pool reset before the slot key is
        // set. As a result, Load reads the chosen slot's key rather than the one previously
        // active.
        Profile.Singleton = null;
        AbilityTreePool.Singleton.Reset();

        Profile.Singleton.UDID = "SN" + (index + 1) + "_";
        Profile.Singleton.Load();
        // A slot with both maximum ids at zero has no progress, so it goes to the first fight
        // instead of a saved scene.
        if (Profile.Singleton.fightMaxId == 0 && Profile.Singleton.zoneMaxId == 0)
        {    
            // Probably a new save. So load to the first fight.
            Profile.Singleton.LoadToNextFight();
        }
        else
        {
            KJCore.Singleton.Transitioner.FadeToScene(Profile.Singleton.saveScene);
        }
    }

    private void Reset()
    {
        KJCore.Singleton.FadeToScene("Load");
    } 
}
