/*
 * Shows the four equipment slots of the unit picked by itemController.index and moves items
 * between that unit's equipment and Profile.Inventory. Calibrate rebuilds the slot views from the
 * equipment list, and SetFrame, SetStar and SetLogo style each view by rarity, upgrade level and
 * slot. Equipping and unequipping change the ItemCollection, the slot view and the inventory
 * together, then end with itemController.CalibrateProfile. Slots are ordered weapon, head, body,
 * accessory.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Sonny;

public class ItemPanel : MonoBehaviour {

    [SerializeField]
    VItemPanel itemPrefab;

    List<Item> itemList;
    List<VItemPanel> itemPanelList = new List<VItemPanel>();
    List<VItemPanel> emptyList = new List<VItemPanel>();

    [SerializeField]
    ItemScene itemController;
    [SerializeField]
    Image playerIcon;
    [SerializeField]
    Image playerLeft;
    [SerializeField]
    Image playerRight;
    [SerializeField]
    Sprite playerLeftOn;
    [SerializeField]
    Sprite playerLeftOff;
    [SerializeField]
    Sprite playerRightOn;
    [SerializeField]
    Sprite playerRightOff;
    [SerializeField]
    KJButtonCore playerLeftCore;
    [SerializeField]
    KJButtonCore playerRightCore;

    /// <summary>
    /// Slot views are laid out from x -150 in steps of 100 (-150, -50, 50, 150) at y -170.
    /// </summary>
    int xPos = -150;
    int yPos = -170;

    /// <summary>
    /// Rebuilds the four slot views for the unit at itemController.index, destroying the previous
    /// views first so they are not duplicated. It reads equipment entries 0 to 3, so the unit's
    /// equipment must hold at least four items, with empty slots held as NullItem.
    /// </summary>
    public void Calibrate() {
        int index = itemController.index;

        UnitProfile unitProfile = Profile.Singleton.UnitByIndex(index);

        itemList = new List<Item>(unitProfile.equipment.itemList);
        
        playerIcon.sprite = Resources.Load<Sprite>("Unit/" + unitProfile.unitData.icon);
        playerIcon.SetNativeSize();

        if (itemPanelList.Count != 0) {
            for (int i = 0; i < itemPanelList.Count; i++) {
                Destroy(itemPanelList[i].gameObject);
            }
            itemPanelList.Clear();
        }
        for (int i = 0; i < 4; i++) {
            VItemPanel item = Instantiate(itemPrefab.gameObject).GetComponent<VItemPanel>();
            // An empty UDID marks an empty slot, which shows the placeholder sprite, is locked and
            // not draggable, and has its star hidden.
            if (itemList[i].UDID != string.Empty) {
                item.item = itemList[i];
                SetFrame(item, item.item);
                SetStar(item, item.item);
            }else{
                item.SetSprite = Resources.Load<Sprite>("Items/iSlot");
                item.buttonCore.isDraggable = false;
                item.buttonCore.isLocked = true;
                SetStar(item, null);
            }

            item.transform.parent = transform;
            item.transform.localScale = Vector2.one;
            item.transform.localPosition = Vector2.zero;
            
            item.x = xPos;
            item.x += i*100;
            item.y = yPos;
            SetLogo(item, i);

            item.index = i;
            item.itemController = itemController;
            itemPanelList.Add(item);
        }
        SetArrowLook(index, Profile.Singleton.UnlockedUnits.Length);
    }

    /// <summary>
    /// The left arrow is unlocked unless this is the first unit, and the right arrow unless it is
    /// the last unlocked one; with 3 unlocked units, index 2 locks only the right arrow.
    /// </summary>
    void SetArrowLook(int index, int maxIndex) {
        if (index != 0) {
            playerLeft.sprite = playerLeftOn;
            playerLeftCore.isLocked = false;
        }else{
            playerLeft.sprite = playerLeftOff;
            playerLeftCore.isLocked = true;
        }
        if (index < maxIndex-1) {
            playerRight.sprite = playerRightOn;
            playerRightCore.isLocked = false;
        } else {
            playerRight.sprite = playerRightOff;
            playerRightCore.isLocked = true;
        }
    }

    /// <summary>
    /// The slot logo order matches the slot numbers EquipItem assigns to item types.
    /// </summary>
    void SetLogo(VItemPanel newItem, int i) {
        // weapon head body misc
        switch (i) {
            case 0:
                newItem.icon.sprite = Resources.Load<Sprite>("Items/iLogoWeapon");
                break;
            case 1:
                newItem.icon.sprite = Resources.Load<Sprite>("Items/iLogoHead");
                break;
            case 2:
                newItem.icon.sprite = Resources.Load<Sprite>("Items/iLogoBody");
                break;
            case 3:
                newItem.icon.sprite = Resources.Load<Sprite>("Items/iLogoMisc");
                break;
        }
    }

    /// <summary>
    /// Frame colour follows rarity; a None rarity leaves the frame sprite unchanged.
    /// </summary>
    void SetFrame(VItemPanel newItem, Item item) {
        switch (item.rarity) {
            case ItemRarity.Common:
                newItem.frame.sprite = Resources.Load<Sprite>("Items/iFrameWhite");
                break;
            case ItemRarity.Uncommon:
                newItem.frame.sprite = Resources.Load<Sprite>("Items/iFrameGreen");
                break;
            case ItemRarity.Rare:
                newItem.frame.sprite = Resources.Load<Sprite>("Items/iFramePurple");
                break;
            case ItemRarity.Secret:
                newItem.frame.sprite = Resources.Load<Sprite>("Items/iFrameGold");
                break;
        }
    }

    /// <summary>
    /// The star shows only at the maximum upgrade level, and a null item hides it.
    /// </summary>
    void SetStar(VItemPanel newItem, Item item) {       
        newItem.star.SetActive((item != null && item.upgradeLevel == Formula.ItemMaxUpgradeLevel));
    }

    /// <summary>
    /// Used by EquipItem before the frame and star are updated for the slot.
    /// </summary>
    public void RefreshIndex(Item item, int index) {
        itemPanelList[index].item = item;
        itemPanelList[index].buttonCore.isLocked = false;
        itemPanelList[index].buttonCore.isDraggable = false;
    }

    /// <summary>
    /// Empties the slot in both the view and the unit's equipment using the shared NullItem, whose
    /// default Common rarity gives a white frame. It then appends the removed item to the end of
    /// Profile.Inventory and refreshes the profile through itemController.
    /// </summary>
    public void UnequipItem(Item item, int slot) {
        int unitIndex = itemController.index;
        Debug.Log("UnEquip from " + unitIndex);
        ItemCollection itemCollection = Profile.Singleton.UnitByIndex(unitIndex).equipment;
        SetFrame(itemPanelList[slot], Item.NullItem);
        SetStar(itemPanelList[slot], Item.NullItem);
        itemCollection[slot] = Item.NullItem;
        itemPanelList[slot].item = Item.NullItem;
        itemPanelList[slot].buttonCore.isLocked = true;
        Profile.Inventory.Add(item);
        itemController.CalibrateProfile();
    }

    /// <summary>
    /// Moves an item away from another unit; because the item is appended last,
    /// Profile.Inventory.Length - 1 is its inventory index for EquipItem.
    /// </summary>
    public void EquipToAnother(Item item, int slot, UnitProfile itemOwner) {
        // Take it off the slot (Not System UNequip!)
        itemOwner.equipment[slot] = Item.NullItem;

        // Put it at the end of the inventory
        Profile.Inventory.Add(item);

        // Equip it!
        EquipItem(item, Profile.Inventory.Length - 1);
    }

    /// <summary>
    /// Maps item type to slot (Weapon 0, Head 1, Body 2, Accessory 3, anything else 0), swaps out
    /// any occupant, equips the item and removes it from the inventory at itemIndex. An occupant is
    /// appended to the end of the inventory, so itemIndex still points at the item being equipped.
    /// </summary>
    public void EquipItem(Item item, int itemIndex) {
        int unitIndex = itemController.index;
        int inventoryIndex = (itemPrefab.ItemStore.page - 1) * itemPrefab.ItemStore.itemPerPage + itemIndex;
        ItemCollection itemCollection = Profile.Singleton.UnitByIndex(unitIndex).equipment;
        int slot = 0;
        switch (item.itemType) {
            case ItemType.Head:
                slot = 1;
                break;
            case ItemType.Weapon:
                slot = 0;
                break;
            case ItemType.Body:
                slot = 2;
                break;
            case ItemType.Accessory:
                slot = 3;
                break;
        }
        if (itemCollection[slot].UDID != string.Empty) {
            UnequipItem(itemPanelList[slot].item, slot);
        }
        RefreshIndex(item, slot);
        SetFrame(itemPanelList[slot], item);
        SetStar(itemPanelList[slot], item);
        itemCollection[slot] = item;
        // This only logs; RemoveAt below still runs and throws for an index outside the list.
        if (itemIndex > Profile.Inventory.itemList.Count || itemIndex < 0) {
            Debug.Log("item index " + itemIndex);
        }
        Profile.Inventory.itemList.RemoveAt(itemIndex);
        itemController.CalibrateProfile();
    }
}
