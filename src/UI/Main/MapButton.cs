/*
 * Sets up one zone button on the map from the profile. Zones up to zoneMaxId look open and green;
 * later zones are locked and have no text plate. The current zone is then restyled yellow. The
 * zone name and number come from the ZonePool list, and a press passes zoneId back through the
 * delegate given to SetZoneId.
 */
using UnityEngine;
using UnityEngine.UI;
using KJ;

public class MapButton : MonoBehaviour {

    #region serialize
    [SerializeField]
    private Image image;

    [SerializeField]
    private Text zoneLabel;
    [SerializeField]
    private Text zoneNumberLabel;

    [SerializeField]
    private Sprite greenButton;
    [SerializeField]
    private Sprite yellowButton;
    [SerializeField]
    private Sprite lockButton;

    [SerializeField]
    private GameObject textPlateGameObject; 

    [SerializeField]
    private Color greenColor;
    [SerializeField]
    private Color yellowColor;
    #endregion 


    private int zoneId;
    private IntDelegate intDelegate;

    private Zone zone;
    public void SetZoneId(int zoneId, IntDelegate intDelegate)
    {
        this.zoneId = zoneId;
        this.intDelegate = intDelegate;
        if (Profile.Singleton.zoneMaxId >= zoneId)
        {
            SetOpen();
        }
        else
        {
            SetLocked();
        }

        // This runs after the open-or-locked choice so that yellow replaces green. With profile
        // zoneMaxId 3 and current zone 2, buttons 1 and 3 are green, 2 is yellow and 4 is locked.
        if(Profile.Singleton.zoneId == zoneId)
        {
            SetCurrent();
        }

        zone = KJSingleton<ZonePool>.Singleton.zoneList[zoneId];
        zoneLabel.text = zone.name;
        zoneNumberLabel.text = zoneId.ToString();
    }
    private void SetLocked()
    {
        image.sprite = lockButton;
        textPlateGameObject.SetActive(false);
        zoneNumberLabel.gameObject.SetActive(false);
    }

    private void SetOpen()
    {
        image.sprite = greenButton;

        textPlateGameObject.SetActive(true);
        zoneLabel.color = greenColor;
        zoneNumberLabel.color = greenColor;
    }

    private void SetCurrent()
    {
        image.sprite = yellowButton;

        textPlateGameObject.SetActive(true);
        zoneLabel.color = yellowColor;
        zoneNumberLabel.color = yellowColor;
    }

    public void OnPress()
    {
        intDelegate(zoneId);
    }
}
