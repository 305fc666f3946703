/*
 * Builds a 5×3 grid of 15 ability-tree slots for the tree chosen by AbilityTreePool.treeID. Each
 * ability goes into the slot at its 1-based position and is marked as learned, learnable or locked
 * from the profile's list of active positions, and connector lines are drawn to its required
 * positions. The class also handles spending skill points and paid respecs. CalibrateAll must run
 * in this order: CalibrateSlot creates treeSlotList, CalibrateTree indexes it and fills treeList,
 * and CalibrateLine reads treeList. Switching trees destroys all of these objects and rebuilds
 * them from scratch.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AbilityTree : MonoBehaviour {
    [SerializeField]
    private VAbilityTree abilityPrefab;

    [SerializeField]
    private GameObject treeObjectList;

    [SerializeField]
    private GameObject lineObject;

    [SerializeField]
    private GameObject btmRight;

    [SerializeField]
    private GameObject btmLeft;

    public Text abilityPoint;

    public Text gold;

    [SerializeField]
    private AbilityPanelTree abilityPanel;

    [SerializeField]
    private KJMenuButton respecButton;

    [SerializeField]
    private GameObject[] TreeButtons;

    [SerializeField]
    private Image[] iconTrees;

    public List<VAbilityTree> treeList = new List<VAbilityTree>();

    public List<VAbilityTree> treeSlotList = new List<VAbilityTree>();

    public List<GameObject> lineList = new List<GameObject>();

    public Text treeName;

    public Text treeBonus;

    private int row = 5;

    private int column = 3;

    private int price = 50;

    private int respecPrice;

    /// <summary>
    /// Up to level 5 a respec costs 1; above that it costs half of Formula.GoldValue(level),
    /// rounded by Mathf.RoundToInt, which sends .5 to the even neighbour (62.5 becomes 62).
    /// </summary>
    private const int maxLevelForFreeReSpec = 5;

    private void Start() {
        CalibrateAll();

        gold.text = "CASH: $" + Profile.Singleton.Gold.ToString();

        // At most three tree buttons are turned on and given icons, however many trees the profile
        // has.
        for (int i = 0; i < Profile.Singleton.SkillTree.Count && i < 3; i++) {
            TreeButtons[i].gameObject.SetActive(true);
            SetTreeIcon(Profile.Singleton.SkillTree[i], i);
        }

        CalibratePositionForTree();
    }

    /// <summary>
    /// With one tree its lone button is hidden; with two, the buttons are placed at x = -50 and 50;
    /// with three, their existing layout positions are kept.
    /// </summary>
    private void CalibratePositionForTree() {
        if (Profile.Singleton.SkillTree.Count == 1) {
            TreeButtons[0].gameObject.SetActive(false);
        }

        if (Profile.Singleton.SkillTree.Count == 2) {
            TreeButtons[0].gameObject.transform.localPosition = new Vector2(-50, 0);
            TreeButtons[1].gameObject.transform.localPosition = new Vector2(50, 0);
        }
    }

    private void CalibrateAll() {
        if (Profile.PlayerUnitProfile.level > maxLevelForFreeReSpec) {
            respecPrice = Mathf.RoundToInt(Formula.GoldValue(Profile.PlayerUnitProfile.level) * 0.5f);
        } else {
            respecPrice = 1;
        }
        respecButton.label = "RESPEC: $" + respecPrice;

        respecButton.Calibrate();
        CalibrateSlot();
        CalibrateTree();
        CalibrateLine();

        abilityPoint.text = "SKILL POINTS: " + Profile.AbilityPoints;

    }

    private string TreeID {
        get {
            return KJSingleton<AbilityTreePool>.Singleton.treeID;
        }
    }

    // задаем иконку дерева
    private void SetTreeIcon(string treeId, int index) {
        iconTrees[index].sprite = KJSingleton<AbilityTreePool>.Singleton.IconTree(treeId);
    }

    public void CalibrateTree() {
        // Both dictionary lookups throw if TreeID has no entry in the pool or in the profile's
        // active-position map.
        AbilityTreePool abilityTree = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[TreeID];
        List<int> activeTreeList = Profile.Singleton.abilityManager.activeTreeDic[TreeID];

        treeName.text = abilityTree.name;
        treeList.Clear();

        for (int i = 0; i < abilityTree.abilityList.Count; i++) {
            Ability ability = abilityTree.abilityList[i];
            // Positions are 1-based: position 1 goes to treeSlotList[0], so every position must
            // lie in 1–15.
            VAbilityTree slot = treeSlotList[ability.position - 1];
            slot.ability = ability;
            slot.index = ability.position - 1;
            treeList.Add(slot);

            // An ability without prerequisites is learned if its position is in the active list,
            // and learnable otherwise.
            if (ability.requiredPosition == null) {
                bool isLearned = false;
                foreach (var activePosition in activeTreeList) {
                    if (ability.position == activePosition) { // if learned
                        slot.buttonCore.isDraggable = false;
                        slot.buttonCore.cloneOnDrag = false;
                        slot.Color = Color.black;
                        slot.canActive = true;
                        slot.SetMaterialNormal();
                        slot.SetLevelPanel(true);
                        slot.HideBlacker();
                        isLearned = true;
                        break;
                    }
                }

                if (isLearned) {
                    continue;
                }

                // learnable
                slot.SetMaterialNormal();
                slot.SetBlackerLight();
                slot.canLearn = true;
                slot.SetLevelPanel(false);
                continue; // end of calibrate learned or learnable
            }

            // For an ability with prerequisites, this counts active positions that equal each
            // required position. The learned check is repeated inside the loop, so a learned slot
            // leaves both loops at once. Example: required {1, 2} with active {1, 2} gives 2 = 2,
            // learnable; with active {1} it gives 1, locked and darkened.
            int requirePositionCount = 0;
            bool isLearnedSlot = false;
            for (int j = 0; j < ability.requiredPosition.Length && !isLearnedSlot; j++) {
                foreach (var activePosition in activeTreeList) {
                    if (ability.position == activePosition) { // if learned
                        slot.buttonCore.isDraggable = false;
                        slot.buttonCore.cloneOnDrag = false;
                        slot.Color = Color.black;
                        slot.canActive = true;
                        slot.SetMaterialNormal();
                        slot.SetLevelPanel(true);
                        slot.HideBlacker();
                        isLearnedSlot = true;
                        break;

                    } else if (ability.requiredPosition[j] == activePosition) { // count the number of match required position
                        requirePositionCount++;
                    }
                }
            }

            if (isLearnedSlot) {
                continue;
            }

            // all required position match
            if (requirePositionCount == ability.requiredPosition.Length) {
                // make it learnable
                slot.SetMaterialNormal();
                slot.SetBlackerLight();
                slot.SetLevelPanel(false);
                slot.canLearn = true;
            } else {
                // make it not learnable
                slot.SetMaterialBlack();
                slot.SetBlackerDark();
                slot.SetLevelPanel(false);
            }
        }

        // Slots that no ability of this tree filled are hidden.
        foreach (var slots in treeSlotList) {
            if (slots.ability == null && slots != null) {
                slots.gameObject.SetActive(false);
            }
        }

        // The element of the tree's first ability labels the bonus, the bonus fraction is
        // multiplied by 100 for display, and the whole line is upper-cased.
        string treeBonusTxt = abilityTree.abilityList[0].element.ToString() + " power bonus " + Profile.Singleton.abilityManager.BonusForTree(TreeID) * 100 + "%";
        treeBonus.text = treeBonusTxt.ToUpper();
    }

    /// <summary>
    /// All three lists must end up empty, because CalibrateSlot adds new slots from index 0 and
    /// CalibrateTree indexes treeSlotList by position.
    /// </summary>
    public void ClearList() {
        treeList.ForEach(i => { Destroy(i.gameObject); });
        treeSlotList.ForEach(i => { Destroy(i.gameObject); });
        lineList.ForEach(i => { Destroy(i.gameObject); });

        treeList.Clear();
        treeSlotList.Clear();
        lineList.Clear();
    }

    /// <summary>
    /// index is the 0-based slot index, so index + 1 is stored to match ability.position. One point
    /// is taken here with no balance check, and CalibrateTree then runs again so abilities
    /// depending on this one can become learnable.
    /// </summary>
    public void SetLearned(int index, Ability ability) {
        Profile.AbilityPoints -= 1;
        KJCanary.PlaySoundEffect("abilityResearch");
        abilityPoint.text = "SKILL POINTS: " + Profile.AbilityPoints;

        Profile.Singleton.abilityManager.activeTreeDic[TreeID].Add(index + 1);
        Profile.Singleton.abilityManager.haveLearnedCollection.Add(ability.UDID);

        CalibrateTree();
    }

    private void CalibrateLine() {
        for (int i = 0; i < treeList.Count; i++) {
            if (treeList[i].ability.requiredPosition != null) {
                for (int j = 0; j < treeList[i].ability.requiredPosition.Length; j++) {
                    int requiredPos = treeList[i].ability.requiredPosition[j];
                    // The line's length is the distance between the two slot centres, and it is
                    // placed at their midpoint.
                    float distance = Vector3.Distance(treeList[i].transform.localPosition, treeSlotList[requiredPos - 1].transform.localPosition);

                    GameObject newLine = CreateLine(distance);
                    RectTransform lineTransform = newLine.GetComponent<RectTransform>();

                    Vector3 middlePosition = Vector3.Lerp(treeList[i].transform.localPosition, treeSlotList[requiredPos - 1].transform.localPosition, 0.5f);
                    newLine.transform.localPosition = middlePosition;

                    // 1 2 3
                    // 4 5 6
                    // 7 8 9
                    int positionDistance = treeList[i].ability.position - requiredPos;

                    lineList.Add(newLine);

                    switch (positionDistance) {
                        case 2:
                            lineTransform.rotation = Quaternion.Euler(0, 0, 45);
                            break;

                        case 3:
                            lineTransform.rotation = Quaternion.Euler(0, 0, 90);
                            break;

                        case 4:
                            lineTransform.rotation = Quaternion.Euler(0, 0, 135);
                            break;
                    }
                }
            }
        }
    }

    private GameObject CreateLine(float distance) {
        GameObject newLine = new GameObject("Line");
        newLine.transform.parent = lineObject.transform;

        Image newLineImage = newLine.AddComponent<Image>();
        RectTransform newLineTransform = newLine.GetComponent<RectTransform>();
        newLineTransform.sizeDelta = new Vector2(distance, 16);
        newLineTransform.localScale = Vector3.one;

        newLineImage.color = Color.black;
        // Moves the line to the start of lineObject's child order, so it is drawn before that
        // object's later children.
        newLine.transform.SetAsFirstSibling();

        return newLine;
    }

    /// <summary>
    /// Slots fill row by row, five rows of three: x = -110, 0, 110 and y = 165, 55, -55, -165,
    /// -275. The 1-based index set here is replaced by position − 1 for every slot that
    /// CalibrateTree fills.
    /// </summary>
    private void CalibrateSlot() {
        int xPosition = -110; // Left to right
        int yPosition = 165; // Top to bottom
        int index = 1;

        for (int x = 0; x < row; x++) {
            for (int y = 0; y < column; y++) {
                VAbilityTree newTree = Instantiate(abilityPrefab.gameObject).GetComponent<VAbilityTree>();
                newTree.index = index;

                newTree.transform.parent = treeObjectList.transform;
                newTree.transform.localScale = Vector2.one;
                newTree.transform.localPosition = Vector2.zero;

                newTree.x = xPosition;
                newTree.y = yPosition;
                treeSlotList.Add(newTree);
                xPosition += 110;
                index++;
            }
            xPosition = -110;
            yPosition -= 110;
        }
    }

    public void RefreshIndex(int index, VAbilityTree vAbilityTree) {
        vAbilityTree.gameObject.transform.parent = treeObjectList.transform;
        treeSlotList[index] = vAbilityTree;
    }

    private void ChangePage(bool isRight) {

    }
    public void OnTapButtonRight() {
        ChangePage(true);
    }

    public void OnTapButtonLeft() {
        ChangePage(false);
    }

    /// <summary>
    /// Points equal to level − 1 is taken to mean nothing has been spent, so there is nothing to
    /// respec. Otherwise the respec is offered only when the player has enough gold.
    /// </summary>
    public void ResetAbilityTree() {

        price = respecPrice;

        if (Profile.AbilityPoints == Profile.PlayerUnitProfile.level - 1) {
            StandardPopup.Deploy("ERROR",
                "You don't have any abilities to Respec.",
                "Close", ClosePopUp,
                string.Empty, null); // equals do nothing
            return;
        } else if (Profile.Singleton.Gold >= price) {
            StandardPopup.Deploy("RESET SKILL POINTS",
                "Pay $" + price + " to reset all skill points?",
                "NO", ClosePopUp,
                "YES", ResetAbility,
                StandardPopup.ButtonColor.Red, StandardPopup.ButtonColor.Green);
        } else {
            StandardPopup.Deploy("ERROR",
                "You need $" + price + " to use this option.",
                 "Close", ClosePopUp, string.Empty, null);
            return;
        }
    }

    private void ClosePopUp() {
        KJPopUp.Close();
    }

    /// <summary>
    /// Resets all progress: takes the price, clears the learned set and the active positions of
    /// every tree (not only the one shown), restores points to level − 1, sets the level of each
    /// ability in the current tree to 1, and empties the active ability slots before loading the
    /// defaults into the panel.
    /// </summary>
    private void ResetAbility() {
        Profile.Singleton.Gold -= price;
        int skillCount = 0;
        KJSingleton<AbilityTreePool>.Singleton.ResetTree();

        Profile.Singleton.abilityManager.haveLearnedCollection.Clear();

        foreach (KeyValuePair<string, List<int>> item in Profile.Singleton.abilityManager.activeTreeDic) {
            item.Value.Clear();
        }
        skillCount = Profile.PlayerUnitProfile.level - 1;

        Profile.AbilityPoints = skillCount;
        abilityPoint.text = "SKILL POINTS : " + Profile.AbilityPoints;
        // Reset all skills in the ability tree
        treeList.ForEach(i => { i.canActive = false; });
        treeList.ForEach(i => { i.canLearn = false; });
        treeList.ForEach(i => { i.ability.power.Level = 1; });

        // Clear all slot
        AbilityCollection abilityCollection = Profile.Singleton.abilityManager.ActiveAbilityCollection;
        for (int i = 0; i < abilityCollection.Length; i++) {
            Ability ability = new Ability();
            abilityCollection[i] = ability;
            abilityPanel.RefreshIndex(i, ability);
        }

        // Refresh Ability
        Profile.Singleton.abilityManager.SetDefaultAbility();
        AbilityCollection newValue = Profile.Singleton.abilityManager.ActiveAbilityCollection;

        for (int i = 0; i < newValue.Length; i++) {
            abilityPanel.RefreshIndex(i, newValue.list[i]);
        }

        // Add all basic skills
        foreach (VAbilityTree tree in treeList) {
            // These two abilities are made active and learnable again. CalibrateTree below only
            // ever sets these flags to true, so the flags survive it.
            if (tree.ability.UDID == "SP_STRIKE" || tree.ability.UDID == "SP_REGENERATE") {
				tree.canActive = true;
           		tree.canLearn = true;
            }
        }

        Debug.Log("Respec");
        KJSingleton<AchievementManager>.Singleton.EventRespec("True");

        // Calibrate the ability tree's position
        CalibrateTree();
        ClosePopUp();

        gold.text = "CASH: $" + Profile.Singleton.Gold.ToString();
    }

    public void ChangeTree1() {
        // The pool's treeID is changed first, because CalibrateTree reads it through TreeID while
        // rebuilding. SkillTree must have at least as many entries as the button's tree number.
        KJSingleton<AbilityTreePool>.Singleton.treeID = Profile.Singleton.SkillTree[0];
        ClearList();
        CalibrateAll();
    }

    public void ChangeTree2() {
        KJSingleton<AbilityTreePool>.Singleton.treeID = Profile.Singleton.SkillTree[1];
        ClearList();
        CalibrateAll();
    }

    public void ChangeTree3() {
        KJSingleton<AbilityTreePool>.Singleton.treeID = Profile.Singleton.SkillTree[2];
        ClearList();
        CalibrateAll();
    }

    public void SetActiveMask(bool setActive) {
        GetComponent<Mask>().enabled = setActive;
        GetComponent<Image>().enabled = setActive;
    }
}
