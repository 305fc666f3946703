/*
 * Sets up the map hub from the global profile. On start it records the map as the continue point
 * and saves, then shows the current zone's name, art and fight progress and starts that zone's
 * music. It also locks or flags menu buttons according to progress. A locked button is disabled
 * and gets a lock sprite; badges show counts of ability points and new items, or hide when there
 * are none. A timed story-tag fade is also available, driven by KJTime callbacks that share the
 * alpha field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MapScene : MonoBehaviour
{
	[SerializeField]
	private Text zoneText;
    [SerializeField]
    private KJBar zoneBar;
	[SerializeField]
	private Image zoneBG;
    [SerializeField]
    private Image zoneSky;
    [SerializeField]
    private Image zoneMid;

    // Buttons.
    [SerializeField]
    private KJButtonCore itemButton;
    [SerializeField]
    private KJButtonCore partyButton;
    [SerializeField]
    private KJButtonCore shopButton;
    [SerializeField]
    private KJButtonCore mapButton;
    [SerializeField]
    private KJButtonCore trainingButton;
    [SerializeField]
    private KJButtonCore skillButton;

    [SerializeField]
    private Text skillNotif;
    [SerializeField]
    private Text itemNotif;

    [SerializeField]
    private GameObject skillNotifHolder;
    [SerializeField]
    private GameObject trainNotifHolder;
    [SerializeField]
    private GameObject itemNotifHolder;
    [SerializeField]
    private GameObject shopNotifHolder;
        
    [SerializeField]
    private Text storyTag;
    [SerializeField]
    private Image storyPlate;

    /// <summary>
    /// Alpha gained per second by the story tag; starting from 0 it reaches 1 in about 2.9 seconds.
    /// </summary>
    private const float ALPHA_SPEED = 0.35f;
    private float alpha = 0;

    [SerializeField]
    private Sprite _lockGraphic;
    [SerializeField]
    private GameObject cheater;

    private bool isCheaterShowing = false;
    private bool isNotShowingTag = true;

    // Use this for initialization
    void Start () 
    {
        // Properly set where the continue point is.
        Profile.Singleton.saveScene = "Map";
        // Saving right after setting saveScene makes a later load of this profile resume at the
        // map.
        Profile.Singleton.Save();

        // Update the text.
        zoneText.text = Profile.Singleton.Zone.name;
        zoneBar.SetValue(0, true);
        // One bar segment per fight in the current zone.
        zoneBar.SetSegments(Profile.Singleton.Zone.fightList.Count);

		// Update the environment icons.
        zoneBG.sprite = Resources.Load<Sprite>("Environment/" + Profile.Singleton.Zone.GroundIcon);
        zoneSky.sprite = Resources.Load<Sprite>("Environment/" + Profile.Singleton.Zone.SkyIcon);

        // A zone with an empty mid-layer icon hides that layer instead of loading a sprite.
        if (Profile.Singleton.Zone.MidIcon != string.Empty)
            zoneMid.sprite = Resources.Load<Sprite>("Environment/" + Profile.Singleton.Zone.MidIcon);
        else
            zoneMid.gameObject.SetActive(false);


        // Update the progress bar.
        if (Profile.Singleton.HasClearedZone)
        {
            zoneBar.SetValue(1f, false);
        }
        else
        {
            // Both sides are cast to float to avoid integer division, which would give 0 until the
            // zone is finished. With 3 of 6 fights cleared the bar fills halfway. A cleared zone
            // is shown full regardless of fightMaxId.
            zoneBar.SetValue((float)Profile.Singleton.fightMaxId / (float)Profile.Singleton.Zone.fightList.Count, false);
        }
        
        storyTag.gameObject.SetActive(false);
        storyPlate.gameObject.SetActive(false);

        // Play map music.
        KJCanary.Singleton.PlayMapMusic();
        KJCanary.Singleton.StopBGMusic();
        // The background track is chosen by zone, offset by one so that zone 0 plays track 1.
        KJCanary.Singleton.PlayBGMusic(Profile.Singleton.zoneId + 1);

        SetMenuButtons();
    }

    public void ShowStoryTag()
    {
    }

    /// <summary>
    /// Shows the tag and its plate fully transparent; after a 2 second delay, StartTagProcess
    /// begins the fade-in.
    /// </summary>
    private void SetStoryTag(string tag)
    {
        storyTag.gameObject.SetActive(true);
        storyPlate.gameObject.SetActive(true);
        storyTag.color = new Color(1, 1, 1, 0);
        storyPlate.color = new Color(0, 0, 0, 0);
        storyTag.text = tag;

        KJTime.Add(StartTagProcess, 2f, 1);
    }

    private void StartTagProcess()
    {
        isNotShowingTag = false;
        KJTime.Add(RunStoryTag, 0, 0);
    }

    /// <summary>
    /// Runs each tick until alpha reaches 1, then removes itself. The plate tracks the text at 45%
    /// of its alpha, so it ends at 0.45 while the text is opaque.
    /// </summary>
    private void RunStoryTag()
    {
        alpha += Time.deltaTime * ALPHA_SPEED;
        storyTag.color = new Color(1, 1, 1, alpha);
        storyPlate.color = new Color(0, 0, 0, alpha * 0.45f);
        if (alpha >= 1)
            KJTime.Remove(RunStoryTag);
    }

    /// <summary>
    /// Uses the sprite assigned in the inspector and loads bLock from Resources only if none was
    /// set.
    /// </summary>
    private Sprite LockGraphic
    {
        get
        {
            if (_lockGraphic == null)
            {
                _lockGraphic = Resources.Load<Sprite>("bLock");
            }
            return _lockGraphic;
        }
    }

    // Locks or unlocks menu buttons.
    private void SetMenuButtons()
    {
         // If first zone, and the second fight isn't cleared, lock the shop, and item button.
        if (Profile.Singleton.zoneMaxId == 0 && Profile.Singleton.fightMaxId < 3)
        {
            LockButton(itemButton);
            LockButton(shopButton);
        }
        // Map and training stay locked until a second zone is reached.
        if (Profile.Singleton.zoneMaxId < 1)
        {
            LockButton(mapButton);
            LockButton(trainingButton);
        }

        // The training badge shows only past the first zone, with at least one star, after three
        // or more straight losses.
        trainNotifHolder.SetActive(Profile.Singleton.zoneMaxId > 0 && Profile.Singleton.Star > 0 && Profile.Singleton.losingStreak > 2);

        // Party stays locked through zone 0, and in zone 1 until fightMaxId exceeds 1. Zone 1 with
        // fightMaxId 2 unlocks it, and zones 2 and later never lock it here.
        if (Profile.Singleton.zoneMaxId <= 1)
        {
            if (Profile.Singleton.zoneMaxId != 1 || Profile.Singleton.fightMaxId <= 1)
                LockButton(partyButton);
        }

        // Skills stay locked while the player unit is at level 1.
        if (Profile.Singleton.unitManager.Player.level == 1)
        {
            LockButton(skillButton);
        }

        // The badge hides at zero points and otherwise shows the count; the new-items badge below
        // follows the same pattern.
        if (Profile.Singleton.abilityPoints == 0)
        {            
            skillNotifHolder.SetActive(false);
        }
        else
        {
            skillNotif.text = Profile.Singleton.abilityPoints.ToString();
        }

        // Set Inventory Button.
        int newItems = Profile.Singleton.itemManager.NewItems;
        if (newItems > 0)
        {
            itemNotif.text = newItems.ToString();
        }
        else
        {
            itemNotifHolder.SetActive(false);
        }

        shopNotifHolder.SetActive(NewShop);
    }

    /// <summary>
    /// A new shop is flagged only past the first zone, and only while the current zone is the
    /// furthest one reached.
    /// </summary>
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

    // Locks or unlocks buttons.
    private void LockButton(KJButtonCore button)
    {
        // GetComponentsInChildren includes the button's own object and skips inactive children.
        // The lock sprite goes on the second Image found, so the button needs at least two active
        // Images under it or this throws.
        button.enabled = false;
        button.gameObject.GetComponentsInChildren<Image>(false)[1].sprite = LockGraphic;
    }

    public void OnToogleCheat()
    {
    }
}
