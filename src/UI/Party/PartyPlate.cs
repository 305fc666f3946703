/*
 * Draws one party-member row and, in victory mode, animates the XP gained after a battle. Deploy
 * fills in the name, level, icon, XP text, bar and add/remove button state. DeployWithXP calls
 * Deploy in victory mode and, after 0.25 s, starts a per-frame fill over kGainTime plus a timer
 * that ends the fill. Party presses toggle the unit's active state through the unit manager, and
 * an icon press opens the Inventory scene for this plate's index.
 */
using UnityEngine;
using UnityEngine.UI;
using KJ;

public class PartyPlate : MonoBehaviour {

    [SerializeField]
    private Text unitName;
    [SerializeField]
    private Text unitLevel;
    [SerializeField]
    private Text unitXP;
    [SerializeField]
    private Text statusText;

    [SerializeField]
    private KJBar bar;

    [SerializeField]
    private Image unitIcon;

    [SerializeField]
    private Image buttonImage;

    [SerializeField]
    private Image linkerImage;

    [SerializeField]
    private Sprite bAdd;
    [SerializeField]
    private Sprite bRemove;
    [SerializeField]
    private GameObject partyPlate;
    [SerializeField]
    private GameObject pressBar;
    [SerializeField]
    private GameObject infoBtutton;

    public UnitProfile unitProfile;
    public int index;
    private bool victoryMode;
    private AudioSource xpSoundEffect;
    public KJ.VoidDelegate refreshDelegate;

    /// <summary>
    /// topXp is where the displayed XP settles when the fill ends, capped at MaxXP; xpLeft is the
    /// total gain to animate.
    /// </summary>
    private float topXp;
    private float xpLeft;
    private float currentXP;
    private float maxXP;
    private float xpGainPerStep;

    private const float kGainTime = 1f;

    public void Deploy(UnitProfile _unitProfile, bool victoryMode = false)
    {
        this.victoryMode = victoryMode;
        unitProfile = _unitProfile;

        unitName.text = unitProfile.unitData.name;
        unitLevel.text = "Lvl " + unitProfile.level.ToString();
        pressBar.SetActive(!victoryMode);

        // The unit named Sonny gets a larger native-size icon from Unit/ and no info button; other
        // units use a Portrait/ sprite.
        if(unitProfile.unitData.name == "Sonny"){
            unitIcon.rectTransform.localPosition = new Vector2(-9,-147);
            unitIcon.rectTransform.sizeDelta = new Vector2(500,500);
            unitIcon.sprite = Resources.Load<Sprite>("Unit/" + unitProfile.unitData.icon);
            unitIcon.SetNativeSize();
            infoBtutton.SetActive(false);
        }else{
            unitIcon.sprite = Resources.Load<Sprite>("Portrait/" + unitProfile.unitData.icon);
            infoBtutton.SetActive(!victoryMode);
        }

        currentXP = unitProfile.xp;
        maxXP = unitProfile.MaxXP;
        SetUnitXPText();
        bar.SetValue(unitProfile.XPPercent, true);

        SetPartyStatus();
        // The player's own unit and every victory-mode plate hide the add/remove controls, so the
        // player unit cannot be toggled from this plate.
        if(unitProfile == Profile.PlayerUnitProfile || victoryMode) {
            buttonImage.gameObject.SetActive(false);
            linkerImage.gameObject.SetActive(false);
        }
    }

    private void SetUnitXPText()
    {
        unitXP.text = currentXP.ToString("F0") + " / " + maxXP.ToString("F0") + " XP";
    }
    public void DeployWithXP(UnitProfile _unitProfile, float xpGain) {
        Deploy(_unitProfile, true);
        partyPlate.SetActive(true);
        buttonImage.gameObject.SetActive(false);
        statusText.text = "+ " + xpGain + " XP";
        if(xpGain > 0) {
            xpLeft = xpGain;

            // For example, xp 80, MaxXP 100 and a gain of 50 give 130, which is clamped to 100.
            topXp = _unitProfile.xp + xpGain;
            if(topXp > _unitProfile.MaxXP) {
                topXp = _unitProfile.MaxXP;
            }

            KJTime.Add(StartXPGain, 0.25f);
        }
    }

    private void StartXPGain() {
        xpSoundEffect = KJCanary.PlaySoundEffect("XpUp");
        // This is a per-second rate: with kGainTime 1, the whole gain is spread over one second of
        // DeltaTime, e.g. a gain of 50 adds about 50 * DeltaTime each frame.
        xpGainPerStep = xpLeft / kGainTime;
        KJTime.Add(RunXPGain, 0, 0);
        // The end step is scheduled at kGainTime, so the fill stops then even if the bar is not
        // full.
        KJTime.Add(EndXPGain, kGainTime, 0);
    }

    private void RunXPGain() {
        currentXP += xpGainPerStep * KJTime.DeltaTime;
        if(currentXP > maxXP) {
            currentXP = maxXP;
        }
        bar.SetValue(currentXP /maxXP, true);

        // Reaching MaxXP ends the fill early, with a LEVEL UP label and sound, instead of waiting
        // for the end timer.
        if(currentXP >= maxXP) {
            statusText.text = "LEVEL UP!";
            EndXPGain();
            KJCanary.PlaySoundEffect("LevelUp");
        }

        SetUnitXPText();
    }

    private void EndXPGain() {
        // Snaps to topXp, so the text shows the exact target rather than the value built up frame
        // by frame.
        currentXP = topXp;
        SetUnitXPText();
        if(xpSoundEffect != null) {
            xpSoundEffect.Stop();
        }
        KJTime.Remove(RunXPGain);
        KJTime.Remove(EndXPGain);
    }

    private void AddToParty()
    {
        Profile.Singleton.unitManager.SetUnitActive(unitProfile);
    }

    private void RemoveFromParty()
    {
        Profile.Singleton.unitManager.SetUnitInactive(unitProfile);
    }

    private void SetPartyStatus()
    {
        if(unitProfile.isActive)
        {
            buttonImage.sprite = bRemove;
            partyPlate.SetActive(true);
        }
        else
        {
            buttonImage.sprite = bAdd;
            partyPlate.SetActive(false);
        }
    }

    public void OnPartyPress()
    {
        // Removing a unit refreshes only this plate; adding one leaves the refresh to
        // refreshDelegate, if it is set, without updating this plate directly.
        if(unitProfile.isActive)
        {
            RemoveFromParty();
            SetPartyStatus();
        }
        else
        {
            AddToParty();
            if( refreshDelegate != null) {
                refreshDelegate();
            }
        }
    }

    public void Refresh()
    {
        SetPartyStatus();
    }

    public void OnIconPress()
    {
        if(victoryMode == false)
        {
            Profile.Singleton.globalManager.inventoryIndex = index;
            KJSingleton<KJCore>.Singleton.FadeFromToScene("Party", "Inventory");
        }
    }

    public void ShowAbilityList()
    {
		// Builds a temporary Unit from the unlocked unit at this plate's index to show its
		// abilities; the unit named Sonny gets no popup.
		Unit unit = new Unit();
		UnitData ud = Profile.Singleton.UnlockedUnits[index];
		unit.CopyFrom(ud);
		unit.Initialize(false);
		if(unit.name != "Sonny")
        	UnitAbilityPopup.Deploy(unit);

    }




}
