/*
 * Builds and shows the shop's item list for the current zone. Start generates the list with
 * SetItemList and stores it in Profile.shopItem, or reuses the stored list once the item manager
 * reports one exists. Calibrate creates one panel per item, laid out in a four-column grid.
 * BuyItem and Refresh terminate the existing panels' buttons before rebuilding them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour
{

    [SerializeField]
    private VShopPanel itemPrefab;

    private List<Item> itemList;

    private List<VShopPanel> itemStoreList = new List<VShopPanel>();


    private float spaceXY = 105;
    private int row = 4;

    void Start()
    {

        if (!Profile.Singleton.itemManager.hasShopItem)
        {
            itemList = SetItemList();
            Profile.Singleton.shopItem = itemList;
        }
        else
        {
            itemList = Profile.Singleton.shopItem;
        }


    }

    public void Calibrate()
    {

        itemStoreList.Clear();

        // Same grid as the inventory: item 5 lands at x = -52.5, y = 52.5. The positions go into x
        // and y on the panel rather than its transform.
        float spawnPointX = spaceXY * 1.5f;
        float spawnPointY = spawnPointX + spaceXY;
        
        float tempX = -spawnPointX;
        float tempY =  spawnPointX + spaceXY;
        float rowStartX = -spawnPointX;

        for (int i = 0; i < itemList.Count; i++)
        {
            VShopPanel newItem = Instantiate(itemPrefab.gameObject).GetComponent<VShopPanel>();

            newItem.index = i;

            newItem.item = itemList[i];

            newItem.transform.parent = this.transform;
            newItem.transform.localScale = Vector2.one;
            newItem.transform.localPosition = Vector2.zero;

            // Each panel keeps the item's price as read at build time.
            newItem.price = newItem.item.Price;

            SetFrame(newItem, newItem.item);
            SetLogo(newItem, newItem.item);

            if (i % row == 0)
            {
                tempX = rowStartX;
                tempY -= spaceXY;

            }
            else
                tempX = tempX + spaceXY;

            newItem.x = tempX;
            newItem.y = tempY;

            itemStoreList.Add(newItem);

            if (i == 0)
            {
                KJSingleton<TutorialPool>.Singleton.SetInteractLink("T5_TapItem", newItem.buttonCore, null, Tutorial.InteractMode.Press);
            }
        }
    }

    void CalibrateSlot()
    {

    }



    public List<Item> SetItemList()
    {

        List<Item> itemList = new List<Item>();





        // Eight slots unless the zone has a ShopPool entry with its own maximum.
        int itemAvailable = 8;

        if (KJSingleton<ShopPool>.Singleton.itemShopDic.ContainsKey(Profile.Singleton.zoneId))
            itemAvailable = KJSingleton<ShopPool>.Singleton.itemShopDic[Profile.Singleton.zoneId].itemMaxPerZone;

        List<string> fixedItemList = new List<string>();
        if (KJSingleton<ShopPool>.Singleton.itemShopDic.ContainsKey(Profile.Singleton.zoneId))
            fixedItemList = KJSingleton<ShopPool>.Singleton.itemShopDic[Profile.Singleton.zoneId].itemList;

        // The zone's fixed items come first and count toward the total.
        for (int i = 0; i < fixedItemList.Count; i++)
        {
            itemList.Add(ItemPool.CopyFrom(fixedItemList[i]));

        }


        // Seeds KJDice with the zone id, then draws 16 item seeds and 16 tier offsets; the random
        // items use them in order.
        KJDice.SetListForSeed(Profile.Singleton.zoneId, 100);

        List<int> itemRolledSeedMap = new List<int>();
        List<int> itemTierSeedMap = new List<int>();
        for (int i = 0, iCount = 16; i < iCount; i++)
        {
            itemRolledSeedMap.Add(KJDice.SeededRange(0, int.MaxValue));
            itemTierSeedMap.Add(KJDice.SeededRange(1, 5));
        }
        Debug.Log("seed 0 = "+itemRolledSeedMap[0]);
        // Fills the remaining slots: with 8 available and 3 fixed, entries 0 to 4 of the seed
        // lists are used. Each tier is the zone's MaxLevel plus its rolled offset, and type and
        // rarity are passed as None.
        for (int i = 0; i < itemAvailable - fixedItemList.Count; i++)
        {
            int itemTier = (KJSingleton<ZonePool>.Singleton.zoneList[Profile.Singleton.zoneId].MaxLevel) + (itemTierSeedMap[i]);
            int seed = (itemRolledSeedMap[i]);
            Item item = new Item(seed, itemTier, Sonny.ItemType.None, Sonny.ItemRarity.None);
            itemList.Add(item);
        }



        return itemList;
    }






    public void BuyItem(int index)
    {
        // A copy goes to the inventory, so the shop entry itself stays in place after buying.
        Profile.Singleton.itemManager.AddToInventory(itemStoreList[index].item.NewCopy());
        // Existing panels are terminated before Calibrate builds a fresh set, since Calibrate only
        // clears the list and creates new ones.
        for (int i = 0; i < itemStoreList.Count; i++)
            itemStoreList[i].buttonCore.Terminate();
        Calibrate();
    }

	public void Refresh()
	{
		for (int i = 0; i < itemStoreList.Count; i++)
			itemStoreList[i].buttonCore.Terminate();
		Calibrate();
	}

    void SetLogo(VShopPanel newItem, Item item)
    {
        // Types without a case, such as None, keep the prefab's icon.
        switch (item.itemType)
        {
            case Sonny.ItemType.Weapon:
                newItem.Icon = Resources.Load<Sprite>("Items/iLogoWeapon");
                break;
            case Sonny.ItemType.Head:
                newItem.Icon = Resources.Load<Sprite>("Items/iLogoHead");
                break;
            case Sonny.ItemType.Body:
                newItem.Icon = Resources.Load<Sprite>("Items/iLogoBody");
                break;
            case Sonny.ItemType.Accessory:
                newItem.Icon = Resources.Load<Sprite>("Items/iLogoMisc");
                break;
        }
    }

    void SetFrame(VShopPanel newItem, Item item)
    {
        switch (item.rarity)
        {
            case Sonny.ItemRarity.Common:
                newItem.Frame = Resources.Load<Sprite>("Items/iFrameWhite");
                break;
            case Sonny.ItemRarity.Uncommon:
                newItem.Frame = Resources.Load<Sprite>("Items/iFrameGreen");
                break;
            case Sonny.ItemRarity.Rare:
                newItem.Frame = Resources.Load<Sprite>("Items/iFramePurple");
                break;
            case Sonny.ItemRarity.Secret:
                newItem.Frame = Resources.Load<Sprite>("Items/iFrameGold");
                break;
        }
    }
}
