/*
 * Represents one item for sale in the shop. A tap opens a buy popup at price. Buying deducts the
 * cash, passes the purchase to ShopPanel by index, then redraws the cash label and the item store.
 * ShopPanel, ItemStore and ShopScene are found by object name on first use and then cached.
 */
using UnityEngine;

public class VShopPanel : KJUIObject
{
    [SerializeField]
    UnityEngine.UI.Image image;
    [SerializeField]
    UnityEngine.UI.Image bg;
    [SerializeField]
    UnityEngine.UI.Image frame;
    [SerializeField]
    UnityEngine.UI.Image icon;

    public int price = 250;

    public int index;

    ItemPopup itemPopup;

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

    public UnityEngine.UI.Image SetImage
    {
        set
        {
            image.sprite = value.sprite;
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

    ShopPanel _shopPanel;
    public ShopPanel ShopPanel
    {
        get
        {
            if (_shopPanel == null)
            {
                _shopPanel = GameObject.Find("ShopPanel").GetComponent<ShopPanel>();
            }
            return _shopPanel;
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

    public void Start()
    {
        buttonCore.SetDragEndDelegate(DragEnd);
    }

    public void OnTap()
    {
		// The returned popup is kept so its price display can be set after deployment.
		itemPopup = ItemPopup.Deploy(item, "Buy for $" + price ,BuyItem, string.Empty, null, true, false, true, null, this.ShopScene, null);
		itemPopup.SetPrice(price); 
    }

    public void BuyItem()
    {
        // Gold equal to the price is enough: with 250 cash and a price of 250 the purchase goes
        // through and leaves 0. With 200 cash an error popup appears and nothing changes.
        if (Profile.Singleton.Gold >= price)
        {
			KJCanary.PlaySoundEffect("SellItem", false);
			
			// Cash is deducted before ShopPanel.BuyItem and before the redraws, so the label and
			// the store show the state after the purchase.
			Profile.Singleton.Gold -= price;
			this.ShopPanel.BuyItem(index);
			this.ShopScene.CalibrateGold();
			this.ItemStore.Refresh();
            KJPopUp.Close();
        }
        else
        {
            StandardPopup.Deploy("ERROR", "You don't have enough cash to buy that item.", "CLOSE", KJPopUp.Close);
        }
    }

    public void DragEnd()
    {
        this.ShopPanel.Refresh();
    }
}
