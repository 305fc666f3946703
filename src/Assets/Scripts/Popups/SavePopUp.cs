/*
 * Lists three save slots for saving or loading. Deploy builds a preview Profile for each slot with
 * UDID "SN1_" to "SN3_", titles the popup with the mode name, and binds each plate to its slot's
 * Save or Load method plus a callback that deploys the popup again in the same mode. Save writes
 * the current profile under the slot's UDID, Load replaces the profile and loads that slot, and
 * both close the popup and fade to Map.
 */
using UnityEngine;
using UnityEngine.UI;
using KJ;

public class SavePopUp : KJPopUpContent
{
	public enum Mode{Save,Load}
	
	[SerializeField] SaveLoadPlate plate1;
	[SerializeField] SaveLoadPlate plate2;
	[SerializeField] SaveLoadPlate plate3;
	
	[SerializeField] Text header;
	
	Mode mode;
	
	string profileKey1 = "SN1_";
	string profileKey2 = "SN2_";
	string profileKey3 = "SN3_";
	
	/// <summary>
	/// One preview profile per slot; the array index is the slot index.
	/// </summary>
	Profile[] profiles = new Profile[3];
	
	void Awake()
	{
		isCommon = false;	
	}
	
	public static SavePopUp Deploy(Mode _mode)
	{
		SavePopUp savePops = KJPopUp.GetNew<SavePopUp>("SavePopUp");
		
		savePops.LoadAll();
		
		savePops.header.text = _mode.ToString();
		
		savePops.SetPlate(savePops.plate1,0,_mode);
		savePops.SetPlate(savePops.plate2,1,_mode);
		savePops.SetPlate(savePops.plate3,2,_mode);
		
		KJPopUp.Deploy(savePops);
		
		return savePops;
	}
	
	/// <summary>
	/// Builds fresh profiles on each call: Initialize runs before the UDID is set and before
	/// LoadPreview fills the preview.
	/// </summary>
	void LoadAll()
	{
		for(int i=0;i<profiles.Length;i++)
		{
			
			profiles[i] = new Profile();
			profiles[i].Initialize();
			profiles[i].UDID = "SN"+(i+1)+"_";
			
			DataController.LoadPreview(profiles[i]);
		}
	}
	
	void SetPlate(SaveLoadPlate plate,int saveLoadIndex, Mode mode)
	{
		
		// Starts as Save1, which is also what an index outside 0 to 2 keeps.
		VoidDelegate acton = Save1;
		if(mode == Mode.Save)
		{
			switch(saveLoadIndex)
			{

			case 0: acton= Save1;break;
			case 1: acton= Save2;break;
			case 2: acton= Save3;break;	
			}
		}else
		{
			switch(saveLoadIndex)
			{

			case 0: acton= Load1;break;
			case 1: acton= Load2;break;
			case 2: acton= Load3;break;	
			}			
		}
		
		// The third argument is a delegate that deploys this popup again in the same mode.
		plate.Deploy(profiles[saveLoadIndex], acton, delegate { Deploy(mode); });
		plate.gameObject.SetActive(true);
	}
	
	void Save1()
	{
		Save(0);
	}
	void Save2()
	{
		Save(1);
	}
	void Save3()
	{
		Save(2);
	}
	
	void Load1()
	{
		Load(0);
	}
	void Load2()
	{
		Load(1);
	}
	void Load3()
	{
		Load(2);	
	}
	
	/// <summary>
	/// Order matters: the popup closes, the Profile singleton is cleared and the ability tree pool
	/// is reset before the slot's UDID is set and Load runs. Index 0 becomes UDID "SN1_".
	/// </summary>
	void Load(int index)
	{
		KJPopUp.Close();
		Profile.Singleton = null;
		AbilityTreePool.Singleton.Reset();
		Profile.Singleton.UDID = "SN"+(index+1)+"_";
		Profile.Singleton.Load();
		KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Map");
	}
	
	/// <summary>
	/// The current profile keeps this slot's UDID after saving, so later saves go to the same slot.
	/// </summary>
	void Save(int index)
	{
		KJPopUp.Close();
		Profile.Singleton.UDID = "SN"+(index+1)+"_";
		Profile.Singleton.Save();
		KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Map");
	}
	
	
	
}
