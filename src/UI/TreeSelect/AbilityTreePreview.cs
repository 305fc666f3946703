/*
 * Builds a read-only preview of the selected ability tree. CalibrateSlot creates a 5 by 3 grid of
 * slot objects, CalibrateTree puts each ability in the slot at its position and hides empty slots,
 * and CalibrateLine draws a connector from each ability to each of its required positions. The
 * steps must run in this order, because abilities index into treeSlotList and the lines read the
 * assigned slots. Learn adds the tree to the profile, flags a new zone unlock, and goes to the
 * zone's end comic if one is set, otherwise to World.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AbilityTreePreview : MonoBehaviour
{

    [SerializeField]
    private VAbilityTree abilityPrefab;

    [SerializeField]
    private GameObject treeObjectList;
    [SerializeField]
    private GameObject lineObject;

    [SerializeField]
    private Image[] iconTrees;
    public Text treeName;

    public List<VAbilityTree> treeList = new List<VAbilityTree>();
    public List<VAbilityTree> treeSlotList = new List<VAbilityTree>();
    public List<GameObject> lineList = new List<GameObject>();
    private AbilityTreePool abilityTree;

    private int row = 5;
    private int column = 3;

    void Start()
    {
        CalibrateAll();
    }

    private void CalibrateAll()
    {
        CalibrateSlot();
        CalibrateTree();
        CalibrateLine();
    }

    private string TreeID
    {
        get
        {
            return Profile.Singleton.globalManager.treeSelectedId;
        }
    }
    public void CalibrateTree()
    {
                                abilityTree = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[TreeID];
                                // The entries in activeTreeList use the same 1-based numbering as
                                // ability.position.
                                List<int> activeTreeList = Profile.Singleton.abilityManager.activeTreeDic[TreeID];
        treeName.text = abilityTree.name;
        for (int i = 0; i < abilityTree.abilityList.Count; i++)
        {
            Ability ability = abilityTree.abilityList[i];
            // ability.position is 1-based: position 4 maps to treeSlotList[3], the first slot of
            // the second row.
            VAbilityTree vAbilityTree = treeSlotList[ability.position - 1];
            vAbilityTree.ability = ability;
            vAbilityTree.index = ability.position-1;
            treeList.Add(vAbilityTree);
            // Abilities listed in activeTreeList are made non-draggable, not cloned on drag, and
            // black.
            foreach(var unlockedAbility in activeTreeList)
            {
                if (unlockedAbility != ability.position)
                    continue;
                vAbilityTree.buttonCore.isDraggable = false;
                vAbilityTree.buttonCore.cloneOnDrag = false;
                vAbilityTree.Color = Color.black;
                vAbilityTree.SetMaterialNormal();
                vAbilityTree.HideBlacker();
            }

            vAbilityTree.SetMaterialNormal();
            vAbilityTree.HideBlacker();
            vAbilityTree.SetLevelPanel(false);
        }

        foreach (VAbilityTree i in treeSlotList)
        {
            if (i.ability == null && i != null)
                i.gameObject.SetActive(false);
        }
    }

    public void ClearList()
    {
        // Destroys the objects held by all three lists and then empties the lists.
        treeList.ForEach(i => Destroy(i.gameObject));
        treeSlotList.ForEach(i => Destroy(i.gameObject));
        lineList.ForEach(i => Destroy(i.gameObject));

        treeList.Clear();
        treeSlotList.Clear();
        lineList.Clear();
    }
    private void CalibrateLine()
    {
        for (int i = 0; i < treeList.Count; i++)
        {

            if (treeList[i].ability.requiredPosition != null)
            {
                for (int j = 0; j < treeList[i].ability.requiredPosition.Length; j++)
                {
                    int requiredPosition = treeList[i].ability.requiredPosition[j];
                    // Each line spans the distance between the two slots and is centred at their
                    // midpoint.
                    float distance = Vector3.Distance(treeList[i].transform.localPosition, treeSlotList[requiredPosition - 1].transform.localPosition);
                    GameObject line = CreateLine(distance);
                    RectTransform lineRect = line.GetComponent<RectTransform>();
                    Vector3 lerpPosition = Vector3.Lerp(treeList[i].transform.localPosition, treeSlotList[requiredPosition - 1].transform.localPosition, 0.5f);

                    line.transform.localPosition = lerpPosition;
                    // The position difference picks the angle on the 3-column grid: 3 is the slot
                    // directly one row away (90 degrees), and 2 and 4 are the two diagonals (45
                    // and 135 degrees). Any other difference, such as 1 within a row, keeps the
                    // default rotation.
                    int index = treeList[i].ability.position - requiredPosition;
                    lineList.Add(line);
                    switch (index)
                    {


                        case 2:
                            lineRect.rotation = Quaternion.Euler(0, 0, 45);
                            break;
                        case 3:
                            lineRect.rotation = Quaternion.Euler(0, 0, 90);
                            break;
                        case 4:
                            lineRect.rotation = Quaternion.Euler(0, 0, 135);
                            break;
                    }

                }
            }

        }
    }
    /// <summary>
    /// Creates a black Image of the given length and 16 units thick under lineObject, and moves it
    /// to first sibling so it renders behind later siblings.
    /// </summary>
    private GameObject CreateLine(float distance)
    {
        GameObject lineObj = new GameObject("Line");
        lineObj.transform.parent = lineObject.transform;
        Image lineImage = lineObj.AddComponent<Image>();
        RectTransform lineRect = lineObj.GetComponent<RectTransform>();

        lineRect.sizeDelta = new Vector2(distance, 16);
        lineRect.localScale = Vector3.one;
        lineImage.color = Color.black;

        lineObj.transform.SetAsFirstSibling();

        return lineObj;
    }

    private void CalibrateSlot()
    {
        // Slot index runs from 1 to 15 row by row. x goes -110, 0, 110 across a row, and y steps
        // down by 110 per row from 165; both are stored on the slot's x and y, while localPosition
        // is set to zero.
        int x = -110;
        int y = 165;
        int index = 1;

        for (int r = 0; r < row; r++)
        {

            for (int c = 0; c < column; c++)
            {
                VAbilityTree vAbilityTree = Object.Instantiate(abilityPrefab.gameObject).GetComponent<VAbilityTree>();
                vAbilityTree.index = index;
                vAbilityTree.transform.parent = treeObjectList.transform;
                vAbilityTree.transform.localScale = Vector2.one;
                vAbilityTree.transform.localPosition = Vector2.zero;
                vAbilityTree.x = x;
                vAbilityTree.y = y;
                treeSlotList.Add(vAbilityTree);

                x += 110;
                index++;
            }
            x = -110;
            y -= 110;
        }

    }

    /// <summary>
    /// Puts a slot back under the grid container and stores it at the given treeSlotList index.
    /// </summary>
    public void RefreshIndex(int index, VAbilityTree vAbilityTree)
    {
        vAbilityTree.gameObject.transform.parent = treeObjectList.transform;
        treeSlotList[index] = vAbilityTree;
    }

    private void ClosePopUp()
    {
        KJPopUp.Close();
    }

    /// <summary>
    /// Turns the Mask and its Image on or off together.
    /// </summary>
    public void SetActiveMask(bool setActive)
    {
        GetComponent<Mask>().enabled = setActive;
        GetComponent<Image>().enabled = setActive;
    }

    public void OnPress(int id)
    {
        Learn();
    }

    private void Learn()
    {
        Profile.Singleton.SkillTree.Add(TreeID);
        Profile.Singleton.unlockNewZone = true;
        // An end_comic_id holding the text NULL means the zone has no end comic. Otherwise the
        // comic id is passed to the Comic scene through comicPanel, and zoneComic is cleared.
        if(Profile.Singleton.globalManager.zoneComic.end_comic_id != "NULL") {
            Profile.Singleton.globalManager.comicPanel = Profile.Singleton.globalManager.zoneComic.end_comic_id;
            Profile.Singleton.globalManager.zoneComic = null;
            KJSingleton<KJCore>.Singleton.FadeToScene("Comic");
        }else{
            KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("World");
        }
    }
}
