/*
 * Represents one cell of the paged inventory grid, used by both the Shop and Inventory scenes. A
 * tap opens an item popup, and the loaded scene's name decides its sell and equip actions. Selling
 * and equipping go through ItemStore, ItemPanel or ShopScene, each found by object name on first
 * use and then cached. When the scene has no ItemPanel, equipping writes straight into the chosen
 * character's equipment array and removes the item from the inventory list.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Sonny;

public class VItemStore : KJUIObject, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    UnityEngine.UI.Image image;
    [SerializeField]
    UnityEngine.UI.Image bg;
    [SerializeField]
    UnityEngine.UI.Image frame;
    [SerializeField]
    UnityEngine.UI.Image icon;

    public GameObject star; 
    public GameObject newHolder;

    Item _item;
    /// <summary>
    /// Setting item also copies its sprite into image, so assigning null throws here.
    /// </summary>
    public Item item
    {
        get { return _item; }
        set
        {
            _item = value;
            image.sprite = _item.sprite;
        }
    }

    public int slotIndex;

    public Sprite Icon
    {
        set
        {
            icon.sprite = value;
        }
    }

    public Sprite Frame
    {
        set
        {
            frame.sprite = value;
        }
    }

    public Sprite Image
    {
        set
        {
            image.sprite = value;
        }
    }

    KJButtonCore _buttonCore;
    public KJButtonCore buttonCore
    {
        get
        {
            if (_buttonCore == null)
            {
                // Searched on this object and its parents, so the button core may sit on an
                // enclosing object.
                _buttonCore = GetComponentInParent<KJButtonCore>();
            }

            return _buttonCore;
        }
    }

    ItemStore _itemStore;
    public ItemStore ItemStore
    {
        get
        {
            if (_itemStore == null)
            {
                _itemStore = GameObject.Find("ItemStore").GetComponent<ItemStore>();
            }

            return _itemStore;
        }
    }

    ItemPanel _itemPanel;
    public ItemPanel ItemPanel
    {
        get
        {
            if (_itemPanel == null)
            {
                // The null-conditional lookup returns null in scenes without an ItemPanel, and
                // EquipItem relies on that to take the shop path. A failed lookup is not cached,
                // so Find runs again on each access.
                _itemPanel = GameObject.Find("ItemPanel")?.GetComponent<ItemPanel>();
            }

            return _itemPanel;
        }
    }

    ShopScene _shopScene;
    public ShopScene ShopScene
    {
        get
        {
            if (_shopScene == null)
            {
                _shopScene = GameObject.Find("Shop Controller").GetComponent<ShopScene>();
            }

            return _shopScene;
        }
    }

    ItemScene _itemScene;
    public ItemScene ItemScene
    {
        get
        {
            if (_itemScene == null)
            {
                _itemScene = GameObject.Find("Item Controller").GetComponent<ItemScene>();
            }

            return _itemScene;
        }
    }

    public int Price
    {
        get
        {
            // An item with an empty UDID counts as an empty cell worth 0. Otherwise SellPrice is
            // rounded to an int, e.g. 12.4 gives 12 and 12.6 gives 13.
            if (item != null && item.UDID.Length > 0)
            {
                return Mathf.RoundToInt(item.SellPrice);
            }
            return 0;
        }
    }

    public void Start()
    {
        buttonCore.SetDragEndDelegate(DragEnd);
    }

    public void OnTap()
    {
        if (item != null && item.UDID.Length > 0)
        {
            // In the Shop scene Sell acts at once; in Inventory it first asks for confirmation
            // through ConfirmSell. Any other scene shows no popup.
            if (Application.loadedLevelName == "Shop")
            {
                ItemPopup.Deploy(item, "Sell for $" + Price ,SellItem, "Equip", EquipItem, true, false, true, null, this.ShopScene, null);
            }
            else if (Application.loadedLevelName == "Inventory")
            {
				ItemPopup.Deploy(item, "Sell for $" + Price, ConfirmSell, "Equip", EquipItem, true, true, true, this.ItemScene, null, null);
            }
        }
    }
	void ConfirmSell()
	{
		 StandardPopup.Deploy("Confirm Sell", "Are you sure you want to sell this item? You will not be able to get it back.", "NO", KJPopUp.Close, "YES",SellItem, StandardPopup.ButtonColor.Red, StandardPopup.ButtonColor.Green );
	}

    public void SellItem()
    {
		KJCanary.PlaySoundEffect("SellItem", false);
		
        // index is the absolute inventory position, so the sale targets the item on the current
        // page. Afterwards only the loaded scene's cash label is recalculated.
        this.ItemStore.SellItem(index);

        if (Application.loadedLevelName == "Shop") 
        {
            this.ShopScene.CalibrateGold();
        }

        if (Application.loadedLevelName == "Inventory") 
        {
            this.ItemScene.CalibrateGold();
        }		
		
        KJPopUp.Close();
    }

    public void EquipItem()
    {
		KJCanary.PlaySoundEffect("EquipItem", false);
		
        // A null ItemPanel marks the shop scene, where the item goes to the character at
        // ShopScene.currentCharIndex.
        if (this.ItemPanel != null)
        {
            this.ItemPanel.EquipItem(item, index);
        }
        else
        {
            EquipFromShop(this.ShopScene.currentCharIndex, index);
        }

        this.ItemStore.Refresh(index);
        KJPopUp.Close();
    }

    public void SetActiveIcon(bool isActive)
    {
        this.icon.gameObject.SetActive(isActive);

        // The star is hidden only when the icon is hidden; newHolder is hidden in every case.
        if (isActive == false)
        {
            if (this.star.gameObject.activeInHierarchy) this.star.SetActive(false);
        }
        this.newHolder.SetActive(false);
    }

    public void DragEnd()
    {
        this.ItemStore.Refresh(index);

    }

    public int index
    {
        get
        {
            // Turns the page-local slot into an inventory index, with pages counted from 1: page
            // 3, itemPerPage 12 and slotIndex 4 give (3 - 1) * 12 + 4 = 28.
            return (this.ItemStore.page - 1) * this.ItemStore.itemPerPage + slotIndex;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    void EquipFromShop(int charIndex, int itemIndex)
    {
        ItemCollection equipment = Profile.Singleton.UnitByIndex(charIndex).equipment;

        int arrayIndex = 0;
        // Maps item type to an equipment array slot: Weapon 0, Head 1, Body 2, Accessory 3. Any
        // other type falls back to slot 0.
        switch (item.itemType)
        {
            case ItemType.Head:
                arrayIndex = 1;
                break;

            case ItemType.Weapon:
                arrayIndex = 0;
                break;

            case ItemType.Body:
                arrayIndex = 2;
                break;
            case ItemType.Accessory:
                arrayIndex = 3;
                break;
        }

		// An occupied slot, meaning one whose item has a non-empty UDID, is returned to the
		// inventory first so the replaced item is kept.
		if(equipment[arrayIndex].UDID != string.Empty)
		{
			Profile.Singleton.itemManager.AddToInventory(equipment[arrayIndex]);
		}

		equipment[arrayIndex] = item;

		// itemIndex must be the item's position in Profile.Inventory.itemList, as the index
		// property gives it.
		Profile.Inventory.itemList.RemoveAt(itemIndex);
    }

}
