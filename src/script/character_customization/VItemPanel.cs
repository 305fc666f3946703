/*
 * Represents one equipped-item slot on the character screen. It shows the item's sprite, equips
 * store items dropped onto it, and on tap opens an item popup that offers unequipping or moving
 * the item to another character. ItemPanel and ItemStore are found by object name on first use and
 * then cached. Every equipment change goes through ItemPanel, and ItemStore is then told to
 * unequip or refresh so that both views stay in step.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VItemPanel : KJUIObject, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    UnityEngine.UI.Image image;

    public GameObject star;
    public UnityEngine.UI.Image icon;
    public UnityEngine.UI.Image frame;

    public int index;

    public ItemScene itemController;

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

    public UnityEngine.UI.Image SetImage
    {
        set
        {
            image.sprite = value.sprite;
        }
    }

    public Sprite SetSprite
    {
        get
        {
            return image.sprite;
        }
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
                _buttonCore = GetComponent<KJButtonCore>();
            }

            return _buttonCore;
        }
    }

    ItemPanel _itemPanel;
    public ItemPanel ItemPanel
    {
        get
        {
            if (_itemPanel == null)
            {
                _itemPanel = GameObject.Find("ItemPanel").GetComponent<ItemPanel>();
            }
            return _itemPanel;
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

    public void Start()
    {
        buttonCore.SetDropDelegate(ObjectDelegate);
        buttonCore.SetDragEndDelegate(DragEnd);
    }

    public void ObjectDelegate(GameObject gameObject)
    {
        // A drop equips something only when a VItemStore sits on or under the dropped object; any
        // other dropped object is ignored.
        VItemStore _vItemStore = gameObject.GetComponentInChildren<VItemStore>();

        if (_vItemStore != null)
        {
            Item _item = _vItemStore.item;
            // The store cell's index, not this slot's own index, tells ItemPanel which inventory
            // entry to equip.
            ItemPanel.EquipItem(_item, _vItemStore.index);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    public void DragEnd()
    {
        Debug.Log("Drag End"); 
    }

    public void OnTap()
    {
        // Without an itemController the tap does nothing. ownerIndex is saved from the controller
        // at tap time so that EquipToAnother can later look up the target character.
        if (itemController != null)
        {
			ItemPopup.Deploy(item, "Unequip", UnequipItem, string.Empty, null, false, true, true, itemController, null, EquipToAnother);
			ownerIndex = itemController.index;
        }
    }

    void UnequipItem()
    {
		KJCanary.PlaySoundEffect("UnequipItem", false);
        ItemPanel.UnequipItem(item, index);
        ItemStore.UnequipItem();
        KJPopUp.Close();
	}
	
	private int ownerIndex;
	void EquipToAnother()
	{
		KJCanary.PlaySoundEffect("UnequipItem", false);
		
		UnitProfile character = Profile.Singleton.UnitByIndex(ownerIndex);
		
		ItemPanel.EquipToAnother(item, index, character);
		
		ItemStore.UnequipItem();
		KJPopUp.Close();
	}

    /// <summary>
    /// Unequips at once with no popup, then refreshes the store at this slot's index.
    /// </summary>
    public void OnHold()
    {
        ItemPanel.UnequipItem(item, index);
        this.ItemStore.Refresh(index);
    }
	
}
