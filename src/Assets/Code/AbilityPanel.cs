/*
 * Shows the profile's active abilities as a row of text slots and changes that set when asked.
 * Start walks the active collection and calls RefreshIndex for each index. RefreshIndex clones the
 * serialized template under this transform until the slot exists, then writes the ability name or
 * clears the slot. Toggle adds or removes the ability through the ability manager, reruns Start on
 * the panel in the scene and closes the popup. When every slot is full, Toggle shows an error
 * popup instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// The 8-slot bar of active abilities that Sonny takes into combat.
public class AbilityPanel : MonoBehaviour
{
	[SerializeField] Text slot;

	List<Text> slotList = new List<Text>();

	protected void Start()
	{
		AbilityCollection collection = Profile.Singleton.abilityManager.ActiveAbilityCollection;
		for (int i = 0; i < collection.Length; i++)
			RefreshIndex(i, collection[i]);
	}

	public void RefreshIndex(int index, Ability ability)
	{
		// The serialized template itself becomes slot 0, so only later indexes need clones.
		if (slotList.Count == 0)
			slotList.Add(slot);

		while (slotList.Count <= index)
		{
			Text newSlot = Instantiate(slot.gameObject).GetComponent<Text>();
			newSlot.transform.SetParent(transform, false);
			slotList.Add(newSlot);
		}

		// An empty UDID marks a free slot, which Toggle fills first.
		slotList[index].text = string.IsNullOrEmpty(ability.UDID) ? string.Empty : ability.name;
	}

	public static string EquipLabel(Ability ability)
	{
		return Profile.Singleton.abilityManager.HasDuplicateOf(ability) ? "Unequip" : "Equip";
	}

	// Equip a learned ability in the first free slot, or take it off (the last one stays).
	public static void Toggle(Ability ability)
	{
		AbilityManager manager = Profile.Singleton.abilityManager;
		AbilityCollection collection = manager.ActiveAbilityCollection;
		Ability active = collection[ability.UDID];

		if (active != null)
		{
			if (collection.idList.Length > 1)
				collection.Remove(active);
		}
		else
		{
			int index = collection.list.FindIndex(a => string.IsNullOrEmpty(a.UDID));
			if (index < 0)
			{
				StandardPopup.Deploy("ERROR", "All ability slots are in use.", "Close", KJPopUp.Close);
				return;
			}
			active = new Ability();
			active.CopyFrom(ability);
			manager.AddToActive(active, index);
		}

		AbilityPanel panel = FindObjectOfType<AbilityPanel>();
		if (panel != null)
			panel.Start();
		KJPopUp.Close();
	}
}
