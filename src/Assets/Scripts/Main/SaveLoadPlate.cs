/*
 * Button plate for one save slot. It shows either NEW GAME or the saved stage and zone with a
 * thumbnail, plus a star when the profile has one, and passes press and reset actions to the
 * delegates given in Deploy. Reset asks for confirmation through StandardPopup. Only the DELETE
 * choice runs ExecuteReset, which resets the profile's data, closes the popup and calls the reset
 * delegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadPlate : MonoBehaviour
{
	[SerializeField]
	Text nameLabel;
	
	[SerializeField]
	Text levelLabel;
	
	[SerializeField]
	GameObject star;
	
	[SerializeField]
	Sprite greenButtonSkin;
	
	[SerializeField]
	GameObject resetButton;
	
	[SerializeField]
	Image zoneImage;
	
	KJMenuButton button;
	KJ.VoidDelegate onSelect;
	KJ.VoidDelegate onReset;
	
	Profile profile;
	
	void Awake()
	{
	}
	
	public void Deploy(Profile _profile, KJ.VoidDelegate onSaveLoad, KJ.VoidDelegate onReset)
	{
		profile = _profile;
		
		// A hasData of 0 marks an empty slot; this branch leaves the reset button as it was.
		if (_profile.hasData == 0)
		{
			nameLabel.text = "NEW GAME";
			levelLabel.gameObject.SetActive(false);
		}
		
		else
		{
			levelLabel.gameObject.SetActive(true);
			resetButton.SetActive(true);
			// fightId counts from 0 and is displayed from 1.
			levelLabel.text = "STAGE " + (_profile.fightId + 1);
			
			// zoneNumber is zoneMaxId + 1 after KJMath.Cap with bounds 1 and 9. A zoneMaxId of 0
			// shows PROLOGUE with thumbnail chapter1_tn. A zoneMaxId of 3 shows ZONE 3 with
			// chapter4_tn.
			int zoneNumber = _profile.zoneMaxId + 1;
			
			KJMath.Cap<int>(ref zoneNumber, 1, 9);
			
			nameLabel.text = zoneNumber == 1 ? "PROLOGUE" : "ZONE " + (zoneNumber - 1);
			zoneImage.sprite = Resources.Load<Sprite>("Zone/chapter" + zoneNumber.ToString() + "_tn");
		}
		
		onSelect = onSaveLoad;
		this.onReset = onReset;
		star.SetActive(_profile.Star > 0);
	}
	
	public void OnPress()
	{
		onSelect();
	}
		
	public void Reset()
	{
		StandardPopup.Deploy("DELETE PROFILE", "Are you sure? Doing this will permanently erase this character.", "DELETE", ExecuteReset, "CANCEL", KJPopUp.Close, StandardPopup.ButtonColor.White, StandardPopup.ButtonColor.White);
	}
	
	public void ExecuteReset()
	{
		DataController.Reset(profile);
		KJPopUp.Close();
		onReset();
	}
}
