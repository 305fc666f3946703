/*
 * Builds the table of shop item ids per zone once, when the singleton initializes. Each block
 * fills the shared listItem field, and Create wraps that list in a ShopCollection under the given
 * zone key. Create then swaps in a fresh list so the next block starts empty. ShopCollection is a
 * thin wrapper that exposes the id list, its count, an indexer and the per-shop item cap.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopPool : KJSingleton<ShopPool>
{
	public Dictionary<int, ShopCollection> itemShopDic = new Dictionary<int, ShopCollection>(); 
	private List<string> listItem = new List<string>();
	/// <summary>
	/// Ids are stored in the order they are added, so where a block interleaves them the list order
	/// differs from the numeric order of their suffixes.
	/// </summary>
	protected override void OnInitialize()
	{
		listItem.Add("Z0_I0");
		listItem.Add("Z0_I1");
		listItem.Add("Z0_I2");
		listItem.Add("Z0_I3");
		Create(0, listItem, 4);
		
		listItem.Add("Z1_I0");
		listItem.Add("Z1_I1");
		listItem.Add("Z1_I2");
		listItem.Add("Z1_I3");
		listItem.Add("Z1_I4");
		listItem.Add("Z1_I5");
		listItem.Add("Z1_I6");
		listItem.Add("Z1_I7");
		Create(1, listItem, 8);
		
		listItem.Add("Z2_I0");
		listItem.Add("Z2_I4");
		listItem.Add("Z2_I2");
		listItem.Add("Z2_I6");
		listItem.Add("Z2_I1");
		listItem.Add("Z2_I5");
		listItem.Add("Z2_I3");
		listItem.Add("Z2_I7");
		Create(2, listItem, 8);
		
		listItem.Add("Z3_I0");
		listItem.Add("Z3_I3");
		listItem.Add("Z3_I6");
		listItem.Add("Z3_I9");
		listItem.Add("Z3_I1");
		listItem.Add("Z3_I4");
		listItem.Add("Z3_I7");
		listItem.Add("Z3_I10");
		listItem.Add("Z3_I2");
		listItem.Add("Z3_I5");
		listItem.Add("Z3_I8");
		listItem.Add("Z3_I11");
		Create(3, listItem, 12);
		
		listItem.Add("Z4_I1");
		listItem.Add("Z4_I2");
		listItem.Add("Z4_I3");
		listItem.Add("Z4_I4");
		listItem.Add("Z4_I5");
		listItem.Add("Z4_I6");
		listItem.Add("Z4_I7");
		listItem.Add("Z4_I8");
		listItem.Add("Z4_I9");
		listItem.Add("Z4_I10");
		listItem.Add("Z4_I11");
		listItem.Add("Z4_I12");
		Create(4, listItem, 12);
		
		listItem.Add("Z5_I1");
		listItem.Add("Z5_I5");
		listItem.Add("Z5_I9");
		listItem.Add("Z5_I13");
		listItem.Add("Z5_I2");
		listItem.Add("Z5_I6");
		listItem.Add("Z5_I10");
		listItem.Add("Z5_I14");
		listItem.Add("Z5_I3");
		listItem.Add("Z5_I7");
		listItem.Add("Z5_I11");
		listItem.Add("Z5_I15");
		listItem.Add("Z5_I4");
		listItem.Add("Z5_I8");
		listItem.Add("Z5_I12");
		listItem.Add("Z5_I16");
		Create(5, listItem, 16);
		
		listItem.Add("Z7_I1");
		listItem.Add("Z7_I5");
		listItem.Add("Z7_I9");
		listItem.Add("Z7_I13");
		listItem.Add("Z7_I2");
		listItem.Add("Z7_I6");
		listItem.Add("Z7_I10");
		listItem.Add("Z7_I14");
		listItem.Add("Z7_I3");
		listItem.Add("Z7_I7");
		listItem.Add("Z7_I11");
		listItem.Add("Z7_I15");
		listItem.Add("Z7_I4");
		listItem.Add("Z7_I8");
		listItem.Add("Z7_I12");
		listItem.Add("Z7_I16");
		// Dictionary keys come only from the zone argument, not from the prefix inside the ids.
		Create(6, listItem, 16);
		
		listItem.Add("Z8_I1");
		listItem.Add("Z8_I5");
		listItem.Add("Z8_I9");
		listItem.Add("Z8_I13");
		listItem.Add("Z8_I2");
		listItem.Add("Z8_I6");
		listItem.Add("Z8_I10");
		listItem.Add("Z8_I14");
		listItem.Add("Z8_I3");
		listItem.Add("Z8_I7");
		listItem.Add("Z8_I11");
		listItem.Add("Z8_I15");
		listItem.Add("Z8_I4");
		listItem.Add("Z8_I8");
		listItem.Add("Z8_I12");
		listItem.Add("Z8_I16");
		Create(7, listItem, 16);
		
		listItem.Add("Z9_I1");
		listItem.Add("Z9_I5");
		listItem.Add("Z9_I9");
		listItem.Add("Z9_I13");
		listItem.Add("Z9_I2");
		listItem.Add("Z9_I6");
		listItem.Add("Z9_I10");
		listItem.Add("Z9_I14");
		listItem.Add("Z9_I3");
		listItem.Add("Z9_I7");
		listItem.Add("Z9_I11");
		listItem.Add("Z9_I15");
		listItem.Add("Z9_I4");
		listItem.Add("Z9_I8");
		listItem.Add("Z9_I12");
		listItem.Add("Z9_I16");
		Create(8, listItem, 16);
		
		// No ids are added after Create(8, ...), so zone 9 gets the empty list that call left in
		// listItem.
		Create(9, listItem, 16);
		
	}
	
	/// <summary>
	/// The list is stored by reference, not copied. Replacing this.listItem afterwards keeps later
	/// Adds out of the stored list. Adding the same zone twice throws, because Dictionary.Add
	/// rejects duplicate keys.
	/// </summary>
	public void Create (int zone ,List<string> listItem,int itemMaxPerShop = 8)
	{
		ShopCollection s = new ShopCollection();
		s.itemMaxPerZone = itemMaxPerShop;
		s.itemList = listItem;
		itemShopDic.Add(zone, s);
		
		this.listItem = new List<string>();
	}
}

public class ShopCollection
{	
	public List<string> itemList = new List<string>();
	/// <summary>
	/// Set from Create's itemMaxPerShop argument, which defaults to 8.
	/// </summary>
	public int itemMaxPerZone = 8;
	public int Length{get{ return itemList.Count; }}
	public string this [int index]
	{
		get { return itemList[index]; } 
		set { itemList[index] = value; } 
	}
}
