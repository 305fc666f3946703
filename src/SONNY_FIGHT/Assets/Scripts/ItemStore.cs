/*
 * Shows the player's inventory as pages of 16 item slots and slides between pages. Start builds 32
 * slots once, 16 under each of two proxy objects inside a page panel. Odd pages fill the first 16
 * slots and even pages the second 16, so the outgoing and incoming pages both exist during a
 * slide. Calibrate copies the current page's slice of Profile.Inventory.itemList into the matching
 * half and updates the page label and arrows. Tab methods change the page, move the incoming proxy
 * beside the outgoing one, recalibrate and tween the page panel by one page width, blocking
 * further tabs until the tween ends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ItemStore : MonoBehaviour {

    [SerializeField]
    private GameObject itemPrefab;

    /// <summary>
    /// Slice of the inventory for the current page, rebuilt on every calibration.
    /// </summary>
    private List<Item> itemList;

    private GameObject pagePanel;
    private GameObject currentProxy;
    private GameObject proxy1;
    private GameObject proxy2;
   
    [SerializeField]
    private Image arrowLeft;
    [SerializeField]
    private Image arrowRight;
    [SerializeField]
    private Sprite arrowLeftOn;
    [SerializeField]
    private Sprite arrowLeftOff;
    [SerializeField]
    private Sprite arrowRightOn;
    [SerializeField]
    private Sprite arrowRightOff;
    [SerializeField]
    private KJButtonCore arrowLeftCore;
    [SerializeField]
    private KJButtonCore arrowRightCore;
    [SerializeField]
    private Text pageLabel;

    /// <summary>
    /// Slots currently holding items, in page order; SellItem indexes it by position on the page.
    /// </summary>
    List<VItemStore> itemStoreList = new List<VItemStore>();
    List<GameObject> objectSlotList = new List<GameObject>();
    List<VItemStore> itemSlotList = new List<VItemStore>();
    public int page = 1;
    /// <summary>
    /// Slot spacing; spaceXY * row = 420 is the width of one page and the distance each slide
    /// travels.
    /// </summary>
    private float spaceXY = 105;
    private int row = 4;
    public int itemPerPage = 16;

    private Vector3 endMarker = new Vector3();
    private Vector3 startMarker = new Vector3();
    private float speed = 5.0f;
    private float startTime;
    private float journeyLength;
    /// <summary>
    /// True from a tab until the page tween calls UnlockTab; tabs are ignored in the meantime.
    /// </summary>
    private bool isLockedTab = false;

    void Start()
    {
        proxy1 = new GameObject("Proxy1");
        proxy2 = new GameObject("Proxy2");
        pagePanel = new GameObject("Page Panel");

        CalibrateSlot();
    }

    
    public void Calibrate()
    {
        CalibrateItem();
         
    }
    void CalibrateItem()
    {
		itemList = new List<Item>(Profile.Inventory.itemList);
		int begin = 0;
        int space = 0;

		// Takes up to itemPerPage items starting at (page - 1) * 16; e.g. 20 items on page 2 gives
		// GetRange(16, 4).
		if (itemList.Count < itemPerPage*page) {
			itemList = itemList.GetRange((page - 1) * itemPerPage, itemList.Count - itemPerPage * (page - 1));
		} else {
			itemList = itemList.GetRange((page - 1) * itemPerPage, itemPerPage);
		}
            
        // Odd pages use slots 0 to 15, which sit under proxy1, and even pages use slots 16 to 31,
        // which sit under proxy2.
        if (page % 2 == 1)
        {
            begin = 0;
            ClearItemList(begin);
        }   
        else
        {
            begin = itemPerPage;
            ClearItemList(begin);
        }

        // Lock every slot in both halves, then unlock only those receiving an item below; both
        // helpers loop over all slots whatever begin is.
        DisableAllDrag(begin);
        LockAllButton(begin);

        for (int i = 0; i < itemList.Count; i++)
        {
           

            int index = begin + i;

            itemSlotList[index].item = itemList[i];
            
            itemStoreList.Add(itemSlotList[index]);

            itemSlotList[index].buttonCore.isLocked = false;

            itemSlotList[index].buttonCore.isDraggable = false;

            SetFrame(itemSlotList[index], itemSlotList[index].item);
            SetLogo(itemSlotList[index], itemSlotList[index].item);
            SetStar(itemSlotList[index], itemSlotList[index].item);


            if (Application.loadedLevelName == "Inventory")
            {
                SetNew(itemSlotList[index], itemSlotList[index].item);
            }

            Debug.Log("Calibrate " + i + "    " + itemList.Count+"    "+itemSlotList[index]+"    "+itemStoreList.Count);

        }

        // Page count rounded up, e.g. 20 items gives 2. It is raised to the current page so the
        // label never reads past the end, and an empty inventory shows Page 1 of 1.
        int maxIndex = Mathf.CeilToInt(Profile.Inventory.itemList.Count / 16.0f);

        if (maxIndex < page)
            maxIndex = page;

        pageLabel.text = "Page " + page.ToString() + " of " + maxIndex.ToString();

        SetArrowLook(page, maxIndex);


    }

    /// <summary>
    /// Disables the left arrow on page 1 and the right arrow on the last page; with a single page
    /// both are off.
    /// </summary>
    private void SetArrowLook(int index, int maxIndex)
    {
        if (index == 1)
        {
            arrowLeft.sprite = arrowLeftOff;
            arrowLeftCore.isLocked = true;
           
        }
        else
        {
            arrowLeft.sprite = arrowLeftOn;
            arrowLeftCore.isLocked = false;
        }

        if (index == maxIndex)
        {
            arrowRight.sprite = arrowRightOff;
            arrowRightCore.isLocked = true;
        }
        else
        {
            arrowRight.sprite = arrowRightOn;
            arrowRightCore.isLocked = false;
        }
    }

    private void SetProxyPosition(bool isRight)
    {
        GameObject[] proxyCollection = new GameObject[2];
        proxyCollection[0] = proxy1;
        proxyCollection[1] = proxy2;

        // After the page changes, the proxy at page % 2 holds the page being left and the one at
        // (page - 1) % 2 holds the incoming page's slots.
        int currentOne = page%2;
        int beforeOne = (page-1)%2;

        currentProxy = proxyCollection[currentOne];
        GameObject beforeProxy = proxyCollection[beforeOne];

        if (isRight)
        {
           

            // If the incoming proxy is on the wrong side, it is moved one page width beyond the
            // outgoing one. Going from page 2 to 3, proxy2 sits at 420 and proxy1 at 0, so proxy1
            // moves to 840, which the panel's slide to -840 brings into view.
            if (currentProxy.transform.localPosition.x > beforeProxy.transform.localPosition.x)
            {
                beforeProxy.transform.localPosition = new Vector2(currentProxy.transform.localPosition.x + spaceXY * row, beforeProxy.transform.localPosition.y);
            }
            
        }
        else
        {
            if (currentProxy.transform.localPosition.x < beforeProxy.transform.localPosition.x)
            {
                beforeProxy.transform.localPosition = new Vector2(currentProxy.transform.localPosition.x - spaceXY * row, beforeProxy.transform.localPosition.y);
            }
            

        }


    }

    void CalibrateSlot()
    {
        itemSlotList.Clear();
        objectSlotList.Clear();
		// Grid of 4 columns at x = -157.5, -52.5, 52.5 and 157.5, with rows from y = 157.5 down to
		// -157.5, since tempY is lowered by 105 before each row.
		float spawnPointX = spaceXY*1.5f;
		float spawnPointY = spawnPointX +spaceXY;
        
        float tempX = -spawnPointX;
        float tempY =  spawnPointX + spaceXY;
        float rowStartX = -spawnPointX;

        pagePanel.transform.parent = this.transform;
        pagePanel.transform.localScale = Vector2.one;
        pagePanel.transform.localPosition = Vector2.zero;

        proxy1.transform.parent = pagePanel.transform;
        proxy1.transform.localScale = Vector2.one;
        proxy1.transform.localPosition = Vector2.zero;

        proxy2.transform.parent = pagePanel.transform;
        proxy2.transform.localScale = Vector2.one;
        proxy2.transform.localPosition = Vector2.zero;

        currentProxy = proxy1;

        for (int i = 0; i < itemPerPage * 2; i++)
        {
            GameObject newObjectSlot = Instantiate(itemPrefab.gameObject);
            objectSlotList.Add(newObjectSlot);

            VItemStore itemSlot = newObjectSlot.GetComponentInChildren<VItemStore>();
            // From slot 16 on, the grid restarts at the top under proxy2, which sits one page
            // width (420) to the right.
            if (i == itemPerPage)
            {
                tempY = spawnPointY;
                proxy2.transform.localPosition = new Vector2(spaceXY*row, proxy2.transform.localPosition.y);
                currentProxy = proxy2;
            }

            // Slots in both halves carry indices 0 to 15.
            itemSlot.slotIndex = i % itemPerPage;

            newObjectSlot.transform.parent = currentProxy.transform;
            newObjectSlot.transform.localScale = Vector2.one;
            newObjectSlot.transform.localPosition = Vector2.zero;

            // Slots start locked and are unlocked only when a calibration puts an item in them.
            itemSlot.buttonCore.isLocked = true;

            itemSlot.buttonCore.isDraggable = false;

            itemSlot.name = "item " + i;

            if (i % row == 0)
            {
                tempX = rowStartX;
                if (page==1)
                    tempY -= spaceXY;
                else
                    tempY -= spaceXY;

            }
            else
                tempX = tempX + spaceXY;

            newObjectSlot.transform.localPosition = new  Vector2(tempX, tempY);

           

            itemSlotList.Add(itemSlot);

            if (i == 0)
            {
                // Only the first slot is registered with the tutorial pool under T6_TapItem.
                KJSingleton<TutorialPool>.Singleton.SetInteractLink("T6_TapItem", itemSlot.buttonCore, null, Tutorial.InteractMode.Press);
            }

        }
    }

    

    public void OnTabRight()
    {
        if (isLockedTab)
            return;

        // No slide past the last page of the full inventory count.
        if (page >= (Mathf.CeilToInt(Profile.Inventory.itemList.Count / 16.0f)))
            return;

        isLockedTab = true;
        page++;
        endMarker = new Vector3(pagePanel.transform.localPosition.x - spaceXY * row, pagePanel.transform.localPosition.y);
        startMarker = pagePanel.transform.localPosition;
        startTime = Time.time;

        journeyLength = Vector3.Distance(startMarker, endMarker);
        SetProxyPosition(true);
        // Calibrate runs before the tween so the incoming half is filled while it slides in.
        Calibrate();
        // UnlockTab is the completion callback that re-enables tabbing.
        KJTween.MoveTo(pagePanel, endMarker, 0.2f, UnlockTab);
    }

    private void LockedTab()
    {
        isLockedTab = true;
    }

    private void UnlockTab()
    {
        isLockedTab = false;
    }

    public void OnTabLeft()
    {
        if (isLockedTab)
            return;

        if (page <= 1)
            return;

        isLockedTab = true;
        page--;

        

        endMarker = new Vector3(pagePanel.transform.localPosition.x + spaceXY * row, pagePanel.transform.localPosition.y);
        startMarker = pagePanel.transform.localPosition;
        startTime = Time.time;

        journeyLength = Vector3.Distance(startMarker, endMarker);
        SetProxyPosition(false);
        Calibrate();

        KJTween.MoveTo(pagePanel, endMarker, 0.2f, UnlockTab);
        
    }



    public void UnequipItem()
    {
        Calibrate();
    }

    public void SellItem(int index)
    {


        KJCanary.PlaySoundEffect("SellItem");
        // index is the item's position in the whole inventory; its page slot (index % 16) supplies
        // the price before the item is removed.
        Profile.Singleton.Gold += itemStoreList[index % itemPerPage].Price;
        Profile.Singleton.itemManager.Inventory.itemList.RemoveAt(index);
        
        // Clears the last filled slot's image and star, since after removal that slot receives no
        // item and ClearItemList does not reset stars.
        VItemStore lastItemInList = itemStoreList[itemStoreList.Count - 1];
        lastItemInList.Image = Resources.Load<Sprite>("Items/iSlot");
        lastItemInList.star.SetActive(false);



        Calibrate();
    }

    public void DisableAllDrag(int begin)
    {
        for (int i = 0; i < itemSlotList.Count; i++)
            itemSlotList[i].buttonCore.isDraggable = false;
    }

    public void LockAllButton(int begin)
    {
        for (int i = 0; i < itemSlotList.Count; i++)
            itemSlotList[i].buttonCore.isLocked = true;
    }

    void SetLogo(VItemStore newItem, Item item)
    {
        newItem.SetActiveIcon(true);

        // ItemType.None shows the empty slot sprite; the other types get their category logo.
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
            case Sonny.ItemType.None:
                newItem.Icon = Resources.Load<Sprite>("Items/iSlot");
                break;
        }
    }

    void SetFrame(VItemStore newItem, Item item)
    {
        // Rarities with no case keep the blank frame set by ClearItemList.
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

    void SetStar(VItemStore newItem, Item item)
    {
       // The star shows only at the maximum upgrade level.
       newItem.star.SetActive((item.upgradeLevel == Formula.ItemMaxUpgradeLevel));
    }

    void SetNew(VItemStore newItem, Item item)
    {
        newItem.newHolder.SetActive(item.isNew);
    }

    public void ClearItemList(int startIndex=0)
    {
        // The upper bound is 16 on odd pages and 32 on even ones, so with begin 0 or 16 exactly
        // the half for the current page is blanked.
        for (int i = startIndex; i < (itemPerPage + itemPerPage * ((page + 1) % 2)); i++)
        {
            itemSlotList[i].Image = Resources.Load<Sprite>("Items/iSlot");
            itemSlotList[i].Frame = Resources.Load<Sprite>("Items/iFrameBlank");
            itemSlotList[i].SetActiveIcon(false);
        }

        // itemStoreList is refilled by the loop in CalibrateItem after this.
        itemStoreList.Clear();

    }

    public void AddItem(Item item)
    {
        

    }

    public void Refresh(int index)
    {
        Debug.Log ("Refresh with " + index+"   "+itemStoreList.Count);

        Calibrate();
    }
    
	public void Refresh()
	{
		Calibrate ();
	}

    /// <summary>
    /// True while a page slide is running.
    /// </summary>
    public bool isTween
    {
        get { return isLockedTab; }
    }
}
