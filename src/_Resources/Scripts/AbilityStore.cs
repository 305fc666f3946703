/*
 * Lays out the store's abilities as pages of a 3×3 grid, using only two page objects of nine slots
 * each that take turns. ChangePage moves the hidden page next to the visible one and refills its
 * slots with the next or previous nine abilities. It then slides the shared page panel by one page
 * width, with MovePage registered on KJTime to run the slide. The ability list is padded with new
 * Ability objects so every slot index has data, and any slot whose ability has an empty UDID is
 * locked. Start must set itemPerPage before Calibrate runs, because Calibrate uses it as a modulus
 * divisor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AbilityStore : MonoBehaviour {
    [SerializeField] VAbilityStore abilityPrefab;
    [SerializeField] Text pageNumber;
	
    private List<Ability> abilityList;
    private List<VAbilityStore> abilityStoreList = new List<VAbilityStore>();
    
    private int currentPage = 1;
    private int abilityCount;
	/// <summary>
	/// Stays 0 until Start runs, so calling Calibrate any earlier divides by zero in the padding
	/// formula.
	/// </summary>
	private int itemPerPage;	// calculated by row * column

	private int xStart = -100;
	private int yStart = 100;
	
	private int row = 3;
	private int column = 3;

	private int imageDistance = 100;

    private List<GameObject> page = new List<GameObject>();
    private GameObject pagePanel;

    private Vector3 endMarker = new Vector3();
    private Vector3 startMarker = new Vector3();

    private float startTime;
    private float journeyLength;

	// Use this for initialization
	void Start () {
		itemPerPage = row * column;
		
		Calibrate();
	}
	
	public void Calibrate() {
        // The pool list is copied so the padding does not change the pool itself. abilityCount
        // keeps the unpadded count, which ChangePage uses to stop at the last real page.
        abilityList = new List<Ability>(Profile.Singleton.abilityManager.AbilityPoolListCollection.list);
        abilityCount = Profile.Singleton.abilityManager.AbilityPoolListCollection.list.Count;

        float curYPos = yStart;
		float curXPos = xStart;

        GameObject proxyPage = null;

		pagePanel = new GameObject();
		pagePanel.name = "Page Panel";
		SetToParent(pagePanel, this.gameObject);
        
        // Examples with 9 per page: 5 abilities gives max(13, 4) = 13, for 18 entries; 20 gives
        // max(-2, 7) = 7, for 27; 18 gives max(0, 9) = 9, for 27. This always fills both starting
        // pages and the page after the last real ability, so CalibrateNewPage can read indices up
        // to the end of that page.
        int needToAddEmpty = System.Math.Max(itemPerPage * 2 - abilityList.Count, itemPerPage - (abilityList.Count % itemPerPage));

        if (needToAddEmpty > 0) {
            SetEmptySlot(needToAddEmpty);
        }

		// Exactly two pages of slots (18 items) are created, however many abilities there are;
		// ChangePage reuses them later.
		for (int i = 0; i < itemPerPage * 2; i++) {
			VAbilityStore newAbilityStoreItem = Instantiate(abilityPrefab.gameObject).GetComponent<VAbilityStore>();
			if (i % itemPerPage == 0) {
				int pageCount = i / itemPerPage;
				proxyPage = new GameObject();
				proxyPage.name = "Page" + pageCount;
				page.Add(proxyPage);
				
				SetToParent(proxyPage, pagePanel);
			}

			// A new row starts every three items. At i = 9 the second page object is shifted right
			// by 300, and curYPos is set to yStart + 100 so that the subtraction below leaves it
			// at yStart. Trace: items 0–2 sit at y = 100, 3–5 at 0, 6–8 at -100, and item 9 starts
			// again at (-100, 100).
			if (i % row == 0 && i != 0) {
				if (i % itemPerPage == 0) {
					if (i / itemPerPage == 1) {
                        proxyPage.transform.localPosition = new Vector2(proxyPage.transform.localPosition.x + (imageDistance * row), proxyPage.transform.localPosition.y);
                        curYPos = yStart + imageDistance;
					}
				}
				curXPos = xStart;
				curYPos -= imageDistance;
				
			} else {
				if (i != 0) {
					curXPos += imageDistance;
				}
			}
			newAbilityStoreItem.index = i;
            newAbilityStoreItem.transform.parent = proxyPage.transform;
			newAbilityStoreItem.transform.localScale = Vector2.one;
			// The transform is parked at zero, and the grid coordinates are stored in x and y on
			// the item instead.
			newAbilityStoreItem.transform.localPosition = Vector2.zero;
            newAbilityStoreItem.ability = abilityList[i];

            newAbilityStoreItem.name = newAbilityStoreItem.name + i;
			newAbilityStoreItem.x = curXPos;
			newAbilityStoreItem.y = curYPos;

			// Locking depends only on the UDID being empty, so padded entries are locked only if
			// their UDID is empty.
			if (newAbilityStoreItem.ability.UDID == string.Empty){
				newAbilityStoreItem.buttonCore.isLocked = true;
			}
			
			abilityStoreList.Add(newAbilityStoreItem);
		}
		
	}

    private void SetEmptySlot(int count) {
        for (int i = 0; i < count; i++) {
            abilityList.Add(new Ability());
        }
    }

    private void SetToParent(GameObject gameobject, GameObject parent) {
		gameobject.transform.parent = parent.transform;
		gameobject.transform.localScale = Vector2.one;
		gameobject.transform.localPosition = Vector2.zero;
	}

    /// <summary>
    /// The two page objects take turns. On page 1, page[1] sits 300 to the right, so moving right
    /// only slides the panel. On page 2, page[0] (x 0) is left of page[1] (x 300), so page[0] is
    /// moved to 600 and refilled with indices 18–26 before the slide. Moving left reverses this
    /// check and places the recycled page one width to the left.
    /// </summary>
    public void ChangePage(bool isRight) {
        if (isRight) {
            // Example with abilityCount 20: from page 2, 18 < 20 allows page 3; from page 3, 27 <
            // 20 does not.
            if (currentPage * itemPerPage < abilityCount) {
                int onLeft = currentPage % 2 == 0 ? 0 : 1;
                int onRight = currentPage % 2 == 0 ? 1 : 0;

                if (page[onLeft].transform.localPosition.x < page[onRight].transform.localPosition.x) {
                    page[onLeft].transform.localPosition = new Vector3((int)page[onRight].transform.localPosition.x + (imageDistance * row), 0);
                    CalibrateNewPage(currentPage, isRight);
                }

                // The panel moves one page width (imageDistance × row = 300) to the left; the left
                // branch moves it 300 to the right.
                endMarker = new Vector3(pagePanel.transform.localPosition.x - imageDistance * row, pagePanel.transform.localPosition.y);
                startMarker = pagePanel.transform.localPosition;
                startTime = Time.time;
                journeyLength = Vector3.Distance(startMarker, endMarker);

                currentPage++;

                pageNumber.text = "Page " + currentPage;


                // MovePage is registered with KJTime here and removes itself once the slide has
                // finished.
                KJTime.Add(MovePage, 0f);
            }
        }
        else {
            if (currentPage > 1) {
                int onLeft = currentPage % 2 == 0 ? 0 : 1;
                int onRight = currentPage % 2 == 0 ? 1 : 0;
                if (page[onLeft].transform.localPosition.x > page[onRight].transform.localPosition.x) {
                    page[onLeft].transform.localPosition = new Vector3((int)page[onRight].transform.localPosition.x - imageDistance * row, 0);
                    CalibrateNewPage(currentPage, isRight);
                }
                endMarker = new Vector3(pagePanel.transform.localPosition.x + imageDistance * row, pagePanel.transform.localPosition.y);
                startMarker = pagePanel.transform.localPosition;
                startTime = Time.time;
                journeyLength = Vector3.Distance(startMarker, endMarker);

                currentPage--;

                pageNumber.text = "Page " + currentPage;

                KJTime.Add(MovePage, 0f);
            }
        }
    }

    /// <summary>
    /// The parameter page hides the page list field. Going right, it fills indices page×9 to
    /// page×9+8, for example page 2 gives 18–26. Going left, it fills (page−2)×9 to (page−1)×9−1,
    /// for example page 2 gives 0–8. Taking i modulo the 18 slots sends these to the recycled
    /// page's nine slots.
    /// </summary>
    private void CalibrateNewPage(int page, bool isRight) {
        if (isRight) {
            for (int i = page * itemPerPage; i < ((page * itemPerPage) + itemPerPage); i++) {
                VAbilityStore slot = abilityStoreList[i % abilityStoreList.Count];
                slot.ability = abilityList[i];
				slot.buttonCore.isLocked = slot.ability.UDID == string.Empty;
            }
        }
        else {
            for (int i = ((page - 1) * itemPerPage) - itemPerPage; i < ((page - 1) * itemPerPage); i++) {
                VAbilityStore slot = abilityStoreList[i % abilityStoreList.Count];
                slot.ability = abilityList[i];
				slot.buttonCore.isLocked = slot.ability.UDID == string.Empty;
            }
        }
    }

    private void MovePage() {
        // The panel moves at 2500 units per second, so a 300-unit move takes about 0.12 s.
        // Vector3.Lerp clamps t at 1, so the last frame lands exactly on endMarker before the
        // callback is removed.
        float distCovered = (Time.time - startTime) * 2500f;
        float fracJourney = distCovered / journeyLength;

        pagePanel.transform.localPosition = Vector3.Lerp(startMarker, endMarker, fracJourney);

        if (fracJourney >= 1) {
            KJTime.Remove(MovePage);
        }
    }

    /// <summary>
    /// CalibrateNewPage writes abilities into whatever object is stored at each index, so a
    /// swapped-in slot must be registered here.
    /// </summary>
    public void RefreshIndex(int index, VAbilityStore vAbilityStore) {
        abilityStoreList[index] = vAbilityStore;
    }

    /// <summary>
    /// Returns the same page that ChangePage calls onLeft: page[1] on odd pages and page[0] on even
    /// pages.
    /// </summary>
    public GameObject ProxyPage {
        get {
            int onLeft = currentPage % 2 == 0 ? 0 : 1;
            return page[onLeft];
        }
    }

    public void SetActiveMask(bool setActive) {
        GetComponent<Mask>().enabled = setActive;
        GetComponent<Image>().enabled = setActive;
        ProxyPage.SetActive(setActive);
    }
}
