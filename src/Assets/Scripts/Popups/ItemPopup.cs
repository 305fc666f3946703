/*
 * Shows one item in a pop-up with its icon, rarity frame, name, mechanic text, stat plates
 * compared against one unlocked unit, up to two action buttons and an optional upgrade button. The
 * static Deploy fills a popup from KJPopUp.GetNew, links it to the inventory (ItemScene) or shop
 * (ShopScene) controller, and then hands it to KJPopUp.Deploy. CompareNext and ComparePrevious
 * move compareIndex through the unlocked units, tell the controller, and rebuild the plates
 * through RefreshCompare and SetStats. OnTapUpgrade spends gold, upgrades the item, and refreshes
 * the stats, the upgrade row and the gold displays.
 */
using System.Collections.Generic;
using UnityEngine;
using Sonny;
using KJ;
using UI = UnityEngine.UI;

public class ItemPopup:KJPopUpContent
{
	[SerializeField] UI.Text headerField;
	[SerializeField] UI.Text bodyField;
	[SerializeField] UI.Text itemType;
	[SerializeField] UI.Text rarity;
	[SerializeField] UI.Text price;
	[SerializeField] UI.Text upgradeLevel;
	[SerializeField] UI.Image itemImage; 
	[SerializeField] UI.Image icon;
	[SerializeField] UI.Image frame;
	
	[SerializeField] KJUIProxy buttonProxy1;
	[SerializeField] KJUIProxy buttonProxy2;
	[SerializeField] Sprite whiteButtonSprite;
	[SerializeField] Sprite yellowButtonSprite;
	
	[SerializeField] GameObject itemStatPlatePrefab;
	[SerializeField] GameObject statHolder;
	[SerializeField] KJMenuButton upgradeButton;
	
	[SerializeField] UI.Text compareUnitLabel;
	[SerializeField] UI.Text gold;
	[SerializeField] GameObject goldPanel;
	[SerializeField] GameObject compareChooser;
	
	[SerializeField] GameObject star;
	/// <summary>
	/// Index into UnlockedUnits for the unit whose stats the plates are compared against;
	/// CompareNext and ComparePrevious keep it in range by wrapping.
	/// </summary>
	int compareIndex;
	int ownerIndex;// the Index of unit that currently equiped this popup'd item
	ItemScene itemController;
	ShopScene shopController;

	KJMenuButton button1;
	KJMenuButton button2;
	
	Item item;
	/// <summary>
	/// Set only when Deploy gets an ItemScene; SwitchButton swaps button 1 between this action and
	/// equipToAnother.
	/// </summary>
	VoidDelegate unequipe;
	VoidDelegate equipToAnother;
	
	List<ItemStatPlate> statPlateList = new List<ItemStatPlate>();
	
	/// <summary>
	/// Cached count of unlocked units; 0 means it has not been read yet (see NumberOfUnits).
	/// </summary>
	int _numberOfUnit=0;
	int statPlateCount;
	/// <summary>
	/// Vertical step between plates; it is negative, so each new plate sits 30 units below the one
	/// before.
	/// </summary>
	const float statPlateSize = -30f;
	
	/// <summary>
	/// Deploy, SetButton1 and SetButton2 use button1 and button2, which are only resolved here from
	/// the proxies' linked objects.
	/// </summary>
	void Awake()
	{
		button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
		button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
		
		isCommon = false;
	}
	
	/// <summary>
	/// Below level 5 it shows e.g. "Upgrade Level: 3 / 5" and the price on the upgrade button; at 5
	/// it hides the button, shows the star and, in the inventory, recalibrates the scene.
	/// </summary>
	void RefreshForUpgrade()
	{
		if (item.upgradeLevel < 5)
		{
			upgradeButton.gameObject.SetActive(true);
			upgradeLevel.text = "Upgrade Level: " + item.upgradeLevel + " / " + 5;
			upgradeButton.label = "Upgrade: $" + item.UpgradePrice;
		}
		else
		{
			upgradeLevel.text = "Upgrade Level: MAX";
			upgradeButton.gameObject.SetActive(false);
			star.gameObject.SetActive(true);
			if (itemController != null) itemController.CalibrateAll();
		}
	}
	
	/// <summary>
	/// Runs after a paid upgrade; the scene's gold and profile displays are reached through
	/// ItemScene.Singleton, not through itemController.
	/// </summary>
	void CalibratePostUpgrade()
	{
		RefreshForUpgrade();
		SetGold();

		ItemScene.Singleton.CalibrateGold();
		ItemScene.Singleton.CalibrateProfile();
	}
	
	
	/// <summary>
	/// No buttons, no upgrade, gold panel hidden and no controllers, so the compare index stays 0.
	/// </summary>
	public static ItemPopup DeployVictorySceneMode(Item item)
	{
		return Deploy(item,string.Empty,null,string.Empty,null,false,false,false);
	}
	
	/// <summary>
	/// With an ItemScene, onPress1 is also kept as the unequip action that SwitchButton restores
	/// when the compare index returns to the owner.
	/// </summary>
	public static ItemPopup Deploy(Item item,string button1 = "", VoidDelegate onPress1 = null, string button2 = "", VoidDelegate onPress2 = null, bool yellowButton = false,bool canUpgrade = false,bool displayGold = true,ItemScene itemController = null,ShopScene shopController = null,VoidDelegate onEqupToAnother = null)
	{
		ItemPopup popup = KJPopUp.GetNew<ItemPopup>("ItemPopup");
		
		//sets item as old if in inventory scene
		if (item.isNew && itemController != null && Application.loadedLevelName == "Inventory")
		{
			item.isNew = false;
			itemController.CalibrateAll();
		}
		
		popup.item = item;
		popup.itemController = itemController;
		popup.shopController = shopController;
		
		// In the inventory, comparing starts on the unit whose tab is open, and that unit is taken
		// as the item's owner.
		if (itemController != null)
		{
			popup.compareIndex = itemController.index;
			popup.ownerIndex = itemController.index;
			popup.unequipe = onPress1;
			popup.equipToAnother = onEqupToAnother;

		}
		
		// In the shop, comparing starts on the shop's current character; if both controllers are
		// passed, this value wins.
		if (shopController != null)
		{
			popup.compareIndex = shopController.currentCharIndex; 
		}
		
		
		// Must come after compareIndex is set, because UnitToCompare reads it.
		popup.RefreshCompare();
		
		if(displayGold) popup.SetGold();
		else popup.goldPanel.SetActive(false);
		
		
		popup.SetIcon(item);
		popup.SetFrame(item);
		
		string itemMechDes = string.Empty;
		if(item.mechanic!=null) itemMechDes = item.mechanic.description;
		popup.SetText( item.name,itemMechDes,"Lvl "+item.level+" "+item.itemType.ToString());
		
		popup.SetRarity(item.rarity);
		popup.itemImage.sprite = item.sprite;
		// Hidden by default; RefreshForUpgrade shows it again only when canUpgrade is set and the
		// level is below 5.
		popup.upgradeButton.gameObject.SetActive(false);
		popup.star.SetActive(item.upgradeLevel==5);
		
		if(canUpgrade)
		{
			//upgrade
			popup.RefreshForUpgrade();
			
		}else
		{
			popup.upgradeLevel.text = string.Empty;
		}
		
		//button 1
		if (onPress1 != null)
		{
			popup.button1.gameObject.SetActive(true);
			popup.SetButton1(button1,onPress1);
			// Button 1 is registered as the press target for the tutorial step keyed "T5_TapBuy",
			// whatever its label says.
			KJSingleton<TutorialPool>.Singleton.SetInteractLink("T5_TapBuy", popup.button1.ButtonCore, null, Tutorial.InteractMode.Press);
			
			if(yellowButton)
			{
				popup.button1.buttonGraphic.sprite = popup.yellowButtonSprite; 
				GradientColor gc = popup.button1.bodyText.GetComponent<GradientColor>();
				gc.firstColor = Formula.yellowFirstColor;
				gc.secondColor = Formula.yellowSecoundColor;
			}
		}else
		{
			popup.button1.gameObject.SetActive(false);
		}
		
		//button 2
		if (onPress2 != null)
		{
			popup.button2.gameObject.SetActive(true);
			popup.SetButton2(button2, onPress2);
			KJSingleton<TutorialPool>.Singleton.SetInteractLink("T6_TapEquip", popup.button2.ButtonCore, null, Tutorial.InteractMode.Press);
		}else
		{
			popup.button2.gameObject.SetActive(false);
			// With button 2 hidden, button 1 is moved to x = 0 and keeps its y, so it is centered.
			if(popup.button1.isActiveAndEnabled) popup.button1.transform.localPosition =  new Vector2(0,popup.button1.transform.localPosition.y);
		}
		
		KJPopUp.Deploy(popup);
		
		return popup;
	}
	
	public void SetRarity(ItemRarity rarity)
	{
		this.rarity.text = rarity.ToString();
	}
	
	/// <summary>
	/// Types not listed leave the icon sprite as it was.
	/// </summary>
	void SetIcon(Item item)
	{
		switch (item.itemType)
		{
		case ItemType.Weapon:
			icon.sprite = Resources.Load<Sprite>("Items/iLogoWeapon");
			break;
		case ItemType.Head:
			icon.sprite = Resources.Load<Sprite>("Items/iLogoHead");
			break;
		case ItemType.Body:
			icon.sprite = Resources.Load<Sprite>("Items/iLogoBody");
			break;
		case ItemType.Accessory:
			icon.sprite = Resources.Load<Sprite>("Items/iLogoMisc");
			break;
		case ItemType.None:
			icon.sprite = Resources.Load<Sprite>("Items/iSlot");
			break;
		}
	}
	
	/// <summary>
	/// Rarities not listed leave the frame sprite as it was.
	/// </summary>
	void SetFrame(Item item)
	{
		switch (item.rarity)
		{
		case ItemRarity.Common:
			frame.sprite = Resources.Load<Sprite>("Items/iFrameWhite");
			break;
		case ItemRarity.Uncommon:
			frame.sprite = Resources.Load<Sprite>("Items/iFrameGreen");
			break;
		case ItemRarity.Rare:
			frame.sprite = Resources.Load<Sprite>("Items/iFramePurple");
			break;
		case ItemRarity.Secret:
			frame.sprite = Resources.Load<Sprite>("Items/iFrameGold");
			break;
		}
	}
	
	void SetGold()
	{
		gold.text = "$"+Profile.Singleton.Gold;
	}
	
	#region COMPARE
	
	/// <summary>
	/// Wraps past the end: with 3 units, index 2 goes back to 0.
	/// </summary>
	public void CompareNext()
	{
		compareIndex++;
		if(compareIndex>=NumberOfUnits)compareIndex=0;
		
		
		Compare();
		
	}
	
	/// <summary>
	/// Wraps below zero: with 3 units, index 0 goes to 2.
	/// </summary>
	public void ComparePrevious()
	{
		compareIndex--;
		if(compareIndex<0)compareIndex=NumberOfUnits-1;
		Compare();
		
	}
	
	/// <summary>
	/// In the inventory it switches the scene's unit tab and, when an equip-to-another action
	/// exists, relabels button 1; in the shop it moves the current character; the plates are then
	/// rebuilt for the new unit.
	/// </summary>
	void Compare()
	{
		if(itemController!=null)
		{
			itemController.OnTabFromPopUp(compareIndex);
			
			if(equipToAnother!=null) SwitchButton();
		}
		
		if(shopController!=null)
		{
			shopController.currentCharIndex = compareIndex;	
		}
		
		RefreshCompare();
		
	}
	
	/// <summary>
	/// Button 1 shows UNEQUIP only while the compared unit is the owner; any other unit gets EQUIP.
	/// </summary>
	void SwitchButton()
	{
		if(compareIndex==ownerIndex) SetButton1("UNEQUIP",unequipe);
		else SetButton1("EQUIP",equipToAnother);
	}
	
	/// <summary>
	/// With more than one unit it shows the compared unit's name in capitals; otherwise it flips
	/// the chooser's active state.
	/// </summary>
	void RefreshCompare()
	{
		if(NumberOfUnits>1)compareUnitLabel.text = UnitToCompare.unitData.name.ToUpper();
		else compareChooser.SetActive(!compareChooser.activeInHierarchy);
		
		
		SetStats(item);
		
	}
	
	/// <summary>
	/// Not bounds-checked, so compareIndex has to be a valid index into UnlockedUnits.
	/// </summary>
	UnitProfile UnitToCompare
	{
		get
		{
			return Profile.Singleton.unitManager.UnlockedUnits[compareIndex];
		}
	}
	
	/// <summary>
	/// The count is read once and then kept; only a stored 0 makes it read again.
	/// </summary>
	int NumberOfUnits
	{
		get
		{
			if(_numberOfUnit==0) _numberOfUnit = Profile.Singleton.unitManager.UnlockedUnits.Count;
			return _numberOfUnit;
		}
	}
	
	/// <summary>
	/// Throws away the old plates and adds one for each stat that is nonzero on the item or in the
	/// comparison. The comparison array is read as: 0 to 5 power, defense, speed, vitality, hit,
	/// crit; 6 to 11 elemental power and 12 to 17 elemental defense, each in the order Physical,
	/// Fire, Nature, Frost, Lightning, Shadow.
	/// </summary>
	public void SetStats(Item item)
	{
		
		// Reset so the first new plate goes back to the top position.
		statPlateCount = 0;
		
		for(int i=0,n=statPlateList.Count;i<n;i++)
		{
			// Hidden as well as destroyed, because Unity's Destroy only takes effect at the end of
			// the frame.
			statPlateList[i].gameObject.SetActive(false);
			
			Destroy(statPlateList[i].gameObject);
		}
		
		statPlateList.Clear();
		
		
		float[] comparedStat = Profile.Singleton.itemManager.CompareItemForUnit(item,UnitToCompare);
		
		// The four core stats use color ids 1 to 4, and the special color when the matching b_…X
		// field is nonzero.
		if(item.Power!=0||comparedStat[0]!=0) AddStatPlate("Power",item.Power.ToString(),1,item.b_powerX!=0,comparedStat[0]);
		if(item.Defense!=0||comparedStat[1]!=0) AddStatPlate("Defense",item.Defense.ToString(),2,item.b_defenseX!=0,comparedStat[1]);	
		if(item.Speed!=0||comparedStat[2]!=0) AddStatPlate("Speed",item.Speed.ToString(),3,item.b_speedX!=0,comparedStat[2]);
		if(item.Vitality!=0||comparedStat[3]!=0) AddStatPlate("Vitality",item.Vitality.ToString(),4,item.b_vitalityX!=0,comparedStat[3]);
		// Hit and crit are stored as fractions and shown as whole percents: 0.15 shows "15%", and
		// the compared value is scaled by 100 to match.
		if(item.HitFlat!=0||comparedStat[4]!=0) AddStatPlate("Hit Chance",(item.HitFlat*100).ToString("F0")+"%",0,item.b_hitFlat!=0,comparedStat[4]*100, string.Empty, true);
		if(item.CritFlat!=0||comparedStat[5]!=0) AddStatPlate("Crit. Chance",(item.CritFlat*100).ToString("F0")+"%",0,item.b_critFlat!=0,comparedStat[5]*100,string.Empty,true);
		
		ElementData pData = item.elementDict[Element.Physical]; 
		ElementData fData = item.elementDict[Element.Fire]; 
		ElementData nData = item.elementDict[Element.Nature]; 
		ElementData iData = item.elementDict[Element.Frost]; 
		ElementData eData = item.elementDict[Element.Lightning]; 
		ElementData dData = item.elementDict[Element.Shadow]; 
		
		// Elemental rows use color id 0 and no special color; a power of 0.2 shows "20%".
		if(pData.power!=0||comparedStat[6]!=0) AddStatPlate(Element.Physical+" Pow.",(pData.power*100).ToString("F0")+"%",0,false,comparedStat[6],string.Empty,true);
		if(fData.power!=0||comparedStat[7]!=0) AddStatPlate(Element.Fire+" Pow.",(fData.power*100).ToString("F0")+"%",0,false,comparedStat[7],string.Empty,true);
		if(nData.power!=0||comparedStat[8]!=0) AddStatPlate(Element.Nature+" Pow.",(nData.power*100).ToString("F0")+"%",0,false,comparedStat[8],string.Empty,true);
		if(iData.power!=0||comparedStat[9]!=0) AddStatPlate(Element.Frost+" Pow.",(iData.power*100).ToString("F0")+"%",0,false,comparedStat[9],string.Empty,true);
		if(eData.power!=0||comparedStat[10]!=0) AddStatPlate(Element.Lightning+" Pow.",(eData.power*100).ToString("F0")+"%",0,false,comparedStat[10],string.Empty,true);
		if(dData.power!=0||comparedStat[11]!=0) AddStatPlate(Element.Shadow+" Pow.",(dData.power*100).ToString("F0")+"%",0,false,comparedStat[11],string.Empty,true);
		
		if(pData.defense!=0||comparedStat[12]!=0) AddStatPlate(Element.Physical+" Def.",(pData.defense*100).ToString("F0")+"%",0,false,comparedStat[12],string.Empty,true);
		if(fData.defense!=0||comparedStat[13]!=0) AddStatPlate(Element.Fire+" Def.",(fData.defense*100).ToString("F0")+"%",0,false,comparedStat[13],string.Empty,true);
		if(nData.defense!=0||comparedStat[14]!=0) AddStatPlate(Element.Nature+" Def.",(nData.defense*100).ToString("F0")+"%",0,false,comparedStat[14],string.Empty,true);
		if(iData.defense!=0||comparedStat[15]!=0) AddStatPlate(Element.Frost+" Def.",(iData.defense*100).ToString("F0")+"%",0,false,comparedStat[15],string.Empty,true);
		if(eData.defense!=0||comparedStat[16]!=0) AddStatPlate(Element.Lightning+" Def.",(eData.defense*100).ToString("F0")+"%",0,false,comparedStat[16],string.Empty,true);
		if(dData.defense!=0||comparedStat[17]!=0) AddStatPlate(Element.Shadow+" Def.",(dData.defense*100).ToString("F0")+"%",0,false,comparedStat[17],string.Empty,true);
		
		// Only weapons get a mechanic plate. diff is 1 when the compared mechanic has the same
		// name as the item's, -1 when the compared one differs or the item has none, and 0 when
		// only the item has one; the label is "+" and the name, or "-".
		if(item.itemType==ItemType.Weapon)
		{
			
			string comparedMech = Profile.Singleton.itemManager.CompareItemMechForUnit(item,UnitToCompare);
			
			if(item.mechanicId!=-1||comparedMech.Length>0)
			{
				int diff = 0;
				if(comparedMech.Length>0)
				{
					if(item.mechanicId!=-1 && comparedMech == item.mechanic.name) diff = 1;
					else diff = -1;
				}
				
				string label = "-";
				
				if(item.mechanicId!=-1) label = "+"+item.mechanic.name;
				
				AddStatPlate(label,string.Empty,0,false, diff, comparedMech);
			}
		}
	}
	
	
	/// <summary>
	/// The plate is reparented first and then has its local position and scale reset.
	/// Convert.ToInt32 rounds the compare value to the nearest integer, with ties to even, so 12.5
	/// becomes 12.
	/// </summary>
	void AddStatPlate(string label,string value,int colorId = 0, bool specialStatColor = false, float compareValue = 0, string compareMech = "", bool isPercent = false)
	{
		ItemStatPlate plate = Instantiate(itemStatPlatePrefab).GetComponent<ItemStatPlate>();
		plate.transform.SetParent(statHolder.transform);
		plate.transform.localPosition = Vector3.zero;
		plate.transform.localScale = Vector3.one;
		
		plate.Deploy(label,value,System.Convert.ToInt32(compareValue),colorId,specialStatColor, compareMech, isPercent);
		
		// Plate k sits at y = k * -30, and the holder is raised by half that to keep the list
		// centered: the third plate (k = 2) goes to -60 and the holder to +30.
		KJMath.SetY(plate,statPlateCount*statPlateSize);
		KJMath.SetY(statHolder.transform,statPlateCount*statPlateSize*-0.5f);
		
		statPlateList.Add(plate);
		statPlateCount++;
	}
	#endregion
	
	public void SetText(string header, string body, string type)
	{
		headerField.text = header;
		bodyField.text = body;
		itemType.text = type;
	}
	public void SetPrice(int price)
	{
	}
	public void SetBodyColor(Color color)
	{
		bodyField.color = color;
	}

	/// <summary>
	/// The first tap ever only shows the explanation and sets the flag, with no gold spent. After
	/// that the price is read and taken before Upgrade runs, so the charge is the pre-upgrade
	/// price; with too little gold only a negative sound plays.
	/// </summary>
	public void OnTapUpgrade()
	{
		if (!Profile.Singleton.hasLearntUpgrade)
		{
			StandardPopup.Deploy("ITEM UPGRADE", "Items can be upgraded using cash. Each upgrade grants the item a small bonus to a random stat. The cost to upgrade will also increase as the item gets stronger.", "BACK", KJPopUp.Back, string.Empty, null, StandardPopup.ButtonColor.White, StandardPopup.ButtonColor.White);
			Profile.Singleton.hasLearntUpgrade = true;
			return;
		}
		
		if(Profile.Singleton.Gold>= item.UpgradePrice)
		{
			Profile.Singleton.Gold-=item.UpgradePrice;
			item.Upgrade();
			SetStats(item);
			CalibratePostUpgrade();
			KJCanary.PlaySoundEffect("upgradeItem");
		}else
		{
			KJCanary.PlaySoundEffect("NegativeSound");
		}
		
	}
	
	/// <summary>
	/// Calibrate runs after the label fields are set; SwitchButton also calls this to rebind button
	/// 1 with no new Deploy.
	/// </summary>
	public void SetButton1(string title, VoidDelegate onPress)
	{
		button1.label = title;
		button1.sideLabel = false;
		button1.hasPrice = false;
		button1.Calibrate();
		
		button1.ButtonCore.SetActionDelegate(onPress);
	}
	
	public void SetButton2(string title, VoidDelegate onPress)
	{
		button2.label = title;
		button2.sideLabel = false;
		button2.hasPrice = false;
		button2.Calibrate();
		button2.ButtonCore.SetActionDelegate(onPress);
	}
}
