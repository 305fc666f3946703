/*
 * Holds the inventory and compares a candidate item with what a unit has equipped.
 * CompareItemForUnit maps the item type to an equipment slot (weapon 0, head 1, body 2, accessory
 * 3). CompareItem then fills an 18-entry array of differences between the candidate and the
 * equipped item, and CompareItemMechForUnit reports which item mechanic is at stake.
 */
using UnityEngine;

public class ItemManager
{
	private ItemCollection equipment = new ItemCollection();	
	private ItemCollection inventory = new ItemCollection();
	
	/// <summary>
	/// Seeds the private equipment collection with four Item.NullItem entries.
	/// </summary>
	public ItemManager ()
	{
		for(int i = 0; i < 4; i++)
		{
			equipment.Add(Item.NullItem);
		}
	}
	
	public bool hasShopItem = false;
	public void ResetShopItem()
	{
		hasShopItem = false;
	}
	
	public ItemCollection Inventory {
        get {
            return this.inventory;
        }
        set {
            inventory = value;
        }
    }
	
	/// <summary>
	/// Recounted on every read by scanning the inventory for items flagged isNew.
	/// </summary>
	public int NewItems
	{
		get
		{
			int foundCount = 0;
			foreach(Item i in Inventory.itemList)
			{
				if(i.isNew)
					foundCount++;
			}
			
			return foundCount;
		}
	}
	
	/// <summary>
	/// Appends to the end of the player's equipment list; it does not place the item in a slot
	/// index.
	/// </summary>
	public void EquipItem(Item item)
	{		
		Profile.PlayerUnitProfile.equipment.itemList.Add(item);
	}
	public void AddToInventory(string UDID)
	{
		this.inventory.Add(ItemPool.CopyFrom(UDID));
	}
    
	public void AddToInventory(Item item)
	{
		this.inventory.Add(item);
	}
	
	//we compare the stats of the new item with the current item (at the same type)
	//we will compare 18 stats, as the follow;
	//{ power,defense,speed,life,hit,crit }, { and 12 Elements }
	//the compare result is only about the value of item_1's value minuses item_2's value.
	public float[] CompareItemForUnit(Item item, UnitProfile unitProfile)
	{	
		// Entries stay 0 for any item type not matched below. Positive values mean the candidate
		// is higher.
		float[] result = new float[18];
		switch (item.itemType)
		{
			case Sonny.ItemType.Weapon: {				
					CompareItem ( item , result , unitProfile , 0); 
					break;	
				}
			case Sonny.ItemType.Body: {
					CompareItem ( item , result , unitProfile , 2);
					break;	
				}
			case Sonny.ItemType.Head: {
					CompareItem ( item , result , unitProfile , 1);
					break;	
				}
			case Sonny.ItemType.Accessory: {
					CompareItem ( item , result , unitProfile , 3);
					break;	
				}
			default: {
					break;
				}
						
		}
				
		return result;
	}
	
	//so we will compare the item (the inventory) with the unitProfile, and save result on the resultArray[]
	private void CompareItem( Item item , float[] resultArray, UnitProfile unitProfile, int slot )
	{
		// The unit's equipment list must already hold an item at slot, as the four-slot layout
		// provides.
		resultArray[0] = item.Power - unitProfile.equipment.itemList[slot].Power;
		resultArray[1] = item.Defense - unitProfile.equipment.itemList[slot].Defense;
		resultArray[2] = item.Speed - unitProfile.equipment.itemList[slot].Speed;
		resultArray[3] = item.Vitality - unitProfile.equipment.itemList[slot].Vitality;
		resultArray[4] = item.HitFlat - unitProfile.equipment.itemList[slot].HitFlat;
		resultArray[5] = item.CritFlat - unitProfile.equipment.itemList[slot].CritFlat;
		// Element values are scaled by 100 and rounded. For example, a power of 0.25 against 0.10
		// gives Round(25 - 10) = 15.
		resultArray[6] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Physical].power - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Physical].power );
		resultArray[7] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Fire].power - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Fire].power );
		resultArray[8] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Nature].power - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Nature].power );
		resultArray[9] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Frost].power - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Frost].power );
		resultArray[10] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Lightning].power - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Lightning].power );
		resultArray[11] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Shadow].power - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Shadow].power );
		resultArray[12] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Physical].defense - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Physical].defense );
		resultArray[13] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Fire].defense - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Fire].defense );
		resultArray[14] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Nature].defense - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Nature].defense );
		resultArray[15] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Frost].defense - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Frost].defense );
		resultArray[16] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Lightning].defense - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Lightning].defense  );
		resultArray[17] = Mathf.Round( 100 * item.elementDict[Sonny.Element.Shadow].defense - 100 * unitProfile.equipment.itemList[slot].elementDict[Sonny.Element.Shadow].defense );
	}
	
	//get the mechanic from the item
	public string CompareItemMechForUnit(Item item, UnitProfile unitProfile)
	{	
		// Always checks equipment slot 0, whatever the item's type, and -1 means no mechanic. If
		// the equipped item has a mechanic that the candidate does not share, its name is
		// returned. Otherwise, if only the candidate has one, the candidate's name is returned; in
		// every other case the result is empty.
		string resultName = string.Empty;
		
		if (unitProfile.equipment.itemList[0].mechanicId != -1 && item.mechanicId != unitProfile.equipment.itemList[0].mechanicId)
			resultName = unitProfile.equipment.itemList[0].mechanic.name;
		else if(item.mechanicId != -1 && unitProfile.equipment.itemList[0].mechanicId == -1)
			resultName = item.mechanic.name;
		
		return resultName;
	}
}
