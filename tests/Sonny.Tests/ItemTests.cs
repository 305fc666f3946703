/*
 * Drives the inventory, shop and item popup through the console player from a continued save, then
 * asserts on the screen text, the live Profile and the PlayerPrefs strings written when a screen
 * is left. Map seeds a zone 1 profile with Veradux unlocked, Tap presses a labelled entry by its
 * number, and Ids reads UDIDs so that inventories and equipment compare as string arrays. The last
 * tests call Item, ItemPool and ShopPanel directly to check encoding, pricing, rolls and shop
 * stock.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ItemTests
{
	// Zone 1, fight 4, with Veradux (starter gear S20-S23) in the party; then the map.
	static string Map(Action<Profile> more)
	{
		// Each test's more runs after this base setup, so it can override gold, zone or fight
		// before the profile is saved and reloaded.
		return Game.Continue(p => { p.zoneId = p.zoneMaxId = 1; p.fightId = p.fightMaxId = 3; p.unitManager.UnlockUnit("S2"); more(p); });
	}

	// Presses the n-th pressable with this label, as a finger would.
	static string Tap(string label, int n = 0)
	{
		// Matches "N. label [" in the look output; the capture is the number that press expects,
		// and the assert names the label when too few entries match.
		var m = Regex.Matches(Game.Do("look"), @"(\d+)\. " + Regex.Escape(label) + @" \[");
		Assert.True(m.Count > n, label);
		return Game.Do("press " + m[n].Groups[1].Value);
	}

	static string[] Ids(ItemCollection c) { return c.itemList.Select(i => i.UDID).ToArray(); }

	[Fact]
	public void BuyingPaysThePriceAndSavesANewCopy()
	{
		Map(p => p.Gold = 500);
		Game.Do("press MenuScene.OnPressShop", "wait 1");
		Assert.Contains("headerField: Iron Spear", Tap("ShopItem(Clone)"));
		// 500 minus the 95 price gives the $405 shown, and the bought copy lands first in the
		// inventory, flagged new.
		Assert.Contains("CASH: $405", Tap("Buy for $95"));
		Assert.True(Profile.Inventory[0].isNew);
		Game.Do("key escape", "wait 1");
		// The SN1_ keys are read after escape has left the shop; only the start of the inventory
		// string is fixed, because its later fields vary with the copy.
		Assert.Equal(405, PlayerPrefs.GetInt("SN1_tGold"));
		Assert.StartsWith("False#I#Z1_I0#I#5#I#", PlayerPrefs.GetString("SN1_tInventory"));
	}

	[Fact]
	public void BuyingWithoutTheCashIsRefused()
	{
		Map(p => p.Gold = 94);
		Game.Do("press MenuScene.OnPressShop", "wait 1");
		Tap("ShopItem(Clone)");
		// 94 is one short of the 95 price, so gold and inventory must stay as they were.
		Assert.Contains("You don't have enough cash to buy that item.", Tap("Buy for $95"));
		Assert.Equal(94, Profile.Singleton.Gold);
		Assert.Equal(0, Profile.Inventory.Length);
	}

	[Fact]
	public void SellingPaysHalfThePriceInTheShopAndAfterAYesInTheInventory()
	{
		Map(p => { p.itemManager.AddToInventory("Z1_I0"); p.itemManager.AddToInventory("Z1_I4"); });
		Game.Do("press MenuScene.OnPressShop", "wait 1");
		Tap("item 0");
		// Selling in the shop pays $48 at once, so the starting cash was $100; selling from the
		// inventory asks first and then adds $80, reaching $228.
		Assert.Contains("CASH: $148", Tap("Sell for $48"));
		Assert.Equal(new[] { "Z1_I4" }, Ids(Profile.Inventory));
		Game.Do("key escape", "wait 1", "press MenuScene.OnPressItem", "wait 1");
		Tap("item 0");
		Assert.Contains("Are you sure you want to sell this item?", Tap("Sell for $80"));
		Assert.Contains("CASH: $228", Tap("YES"));
		Game.Do("key escape", "wait 1");
		Assert.Equal(228, PlayerPrefs.GetInt("SN1_tGold"));
		// An empty inventory is saved as *NULL*.
		Assert.Equal("*NULL*", PlayerPrefs.GetString("SN1_tInventory"));
	}

	[Fact]
	public void EquippingFillsTheSlotOfTheItemsTypeSwapsTheOldOneBackAndRaisesTheStats()
	{
		Map(p => { foreach (var id in new[] { "Z1_I1", "Z1_I2", "Z1_I3", "Z1_I0", "Z1_I4" }) p.itemManager.AddToInventory(id); });
		var screen = Game.Do("press MenuScene.OnPressItem", "wait 1");
		Assert.Contains("itemStatArray0/statValue: 39", screen);
		// Each Equip takes item 0 out of the inventory, so the next tap reaches the next item; the
		// equipment ends ordered Z1_I0 to Z1_I3 by slot, not in the order the items were added.
		for (int i = 0; i < 4; i++) { Tap("item 0"); screen = Tap("Equip"); }
		Assert.Equal(new[] { "Z1_I0", "Z1_I1", "Z1_I2", "Z1_I3" }, Ids(Profile.PlayerUnitProfile.equipment));
		// The shown power must now equal Sonny's computed final Power and no longer show the
		// earlier 39.
		Assert.Contains("itemStatArray0/statValue: " + Profile.Singleton.UnlockedUnits[0].Power.Final.ToString("F0"), screen);
		Assert.DoesNotContain("statValue: 39", screen);
		Tap("item 0");
		Tap("Equip");
		// Z1_I4 uses the same slot 0 as Z1_I0, so equipping it swaps Z1_I0 back into the
		// inventory.
		Assert.Equal("Z1_I4", Profile.PlayerUnitProfile.equipment[0].UDID);
		Assert.Equal(new[] { "Z1_I0" }, Ids(Profile.Inventory));
	}

	[Fact]
	public void EquippingFromTheShopDressesTheComparedUnit()
	{
		Map(p => p.itemManager.AddToInventory("Z1_I4"));
		Game.Do("press MenuScene.OnPressShop", "wait 1");
		Tap("item 0");
		// CompareNext moves the compared unit from Sonny to Veradux, and Equip then dresses that
		// unit, sends his starter S20 to the inventory and closes the popup.
		Assert.Contains("compareUnitLabel: VERADUX", Game.Do("press ItemPopup.CompareNext"));
		Tap("Equip");
		Assert.Equal("Z1_I4", Profile.Singleton.unitManager["S2"].equipment[0].UDID);
		Assert.Equal(new[] { "S20" }, Ids(Profile.Inventory));
		Assert.False(KJPopUp.Singleton.IsShowing);
	}

	[Fact]
	public void UnequippingByTapOrHoldAndGivingAnItemToAnotherUnit()
	{
		Map(p => { p.unitManager.Player.equipment[0] = ItemPool.CopyFrom("Z1_I0"); p.unitManager.Player.equipment[1] = ItemPool.CopyFrom("Z1_I1"); p.unitManager.Player.equipment[2] = ItemPool.CopyFrom("Z1_I2"); });
		Game.Do("press MenuScene.OnPressItem", "wait 1");
		Game.Do("press VItemPanel.OnHold", "wait 1");
		Assert.Contains("bodyText: Unequip", Tap("PanelItem(Clone)"));
		Tap("Unequip");
		// Empty slots hold items with an empty UDID; slots 0 and 1 are cleared, and their items go
		// to the inventory in slot order.
		Assert.Equal(new[] { "", "", "Z1_I2", "" }, Ids(Profile.PlayerUnitProfile.equipment));
		Assert.Equal(new[] { "Z1_I0", "Z1_I1" }, Ids(Profile.Inventory));
		Tap("PanelItem(Clone)");
		// With Veradux compared, the button reads EQUIP and gives Sonny's slot 2 item to him,
		// which swaps his starter S22 into the inventory.
		Assert.Contains("bodyText: EQUIP", Game.Do("press ItemPopup.CompareNext"));
		Tap("EQUIP");
		Assert.Equal("Z1_I2", Profile.Singleton.unitManager["S2"].equipment[2].UDID);
		Assert.Equal("", Profile.PlayerUnitProfile.equipment[2].UDID);
		Assert.Equal(new[] { "Z1_I0", "Z1_I1", "S22" }, Ids(Profile.Inventory));
	}

	[Fact]
	public void ComparingShowsTheDifferenceWithEachUnitsItemOfThatType()
	{
		Map(p => p.itemManager.AddToInventory("Z1_I4"));
		Game.Do("press MenuScene.OnPressItem", "wait 1");
		var sonny = Tap("item 0");
		Assert.Contains("compareUnitLabel: SONNY", sonny);
		// Sonny has no item of this type, so the difference equals the full 64; against Veradux's
		// starter, one stat rises by 39 and another falls by 15.
		Assert.Contains("statValueCompare: 64", sonny);
		Assert.Contains("statDifferenceCompare: +64", sonny);
		var veradux = Game.Do("press ItemPopup.CompareNext");
		Assert.Contains("compareUnitLabel: VERADUX", veradux);
		Assert.Contains("statDifferenceCompare: +39", veradux);
		Assert.Contains("statDifferenceCompare: -15", veradux);
		Assert.Contains("compareUnitLabel: SONNY", Game.Do("press ItemPopup.ComparePrevious"));
	}

	[Fact]
	public void UpgradingExplainsFirstThenPaysAndTheSaveKeepsIt()
	{
		Map(p => { p.Gold = 1000; p.itemManager.AddToInventory("Z1_I0"); });
		Game.Do("press MenuScene.OnPressItem", "wait 1");
		Assert.Contains("upgradeLevel: Upgrade Level: 0 / 5", Tap("item 0"));
		// The first upgrade tap only shows the explanation; BACK returns to the item popup, and
		// only the second tap pays.
		Assert.Contains("ITEM UPGRADE", Game.Do("press ItemPopup.OnTapUpgrade"));
		Assert.Contains("headerField: Iron Spear", Tap("BACK"));
		var up = Game.Do("press ItemPopup.OnTapUpgrade");
		// Level 1 costs $19, which leaves $981, and the price of the next level then shows as $38.
		Assert.Contains("CASH: $981", up);
		Assert.Contains("Upgrade Level: 1 / 5", up);
		Assert.Contains("Upgrade: $38", up);
		Game.Do("key escape", "key escape", "wait 1");
		// The saved fields hold the item's seed and upgrade level 1, and the save also records
		// that an upgrade has happened.
		Assert.Equal("False#I#Z1_I0#I#5#I#" + Profile.Inventory[0].seed + "#I#1#I#False", PlayerPrefs.GetString("SN1_tInventory"));
		Assert.Equal("True", PlayerPrefs.GetString("SN1_tHasUpgrade"));
	}

	[Fact]
	public void TheInventoryOpensFromTheMapOnSonnyAndPagesSwitchesUnitAndShowsStatInfo()
	{
		// 17 copies fill more than one page, so paging shows "Page 1 of 2" and then "Page 2 of 2".
		Map(p => { for (int i = 0; i < 17; i++) p.itemManager.AddToInventory("Z1_I0"); });
		var screen = Game.Do("press MenuScene.OnPressItem", "wait 1");
		Assert.Contains("scene: Inventory", screen);
		Assert.Contains("Item Controller/name: Sonny", screen);
		Assert.Contains("pageLabel: Page 1 of 2", screen);
		Assert.Contains("pageLabel: Page 2 of 2", Game.Do("press ItemScene.OnTabRightStore"));
		Assert.Contains("Item Controller/name: Veradux", Game.Do("press ItemScene.OnTabRightPanel"));
		Assert.Contains("StatInfoPopup(Clone)/headerField: H", Game.Do("press ItemScene.DeployItemStatInfo"));
		Assert.True(KJPopUp.Singleton.IsShowing);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<StatInfoPopup>());
	}

	[Fact]
	public void LeavingGoesBackToTheMapOrToTheParty()
	{
		Map(p => { });
		// Leaving the inventory or the shop returns to the map, but an inventory opened from the
		// party returns to the party.
		Assert.Contains("scene: Map", Game.Do("press MenuScene.OnPressItem", "wait 1", "key escape", "wait 1"));
		Assert.Contains("scene: Map", Game.Do("press MenuScene.OnPressShop", "wait 1", "key escape", "wait 1"));
		Game.Do("press MenuScene.OnPressParty", "wait 1", "press PartyPlate.OnIconPress", "wait 1");
		Assert.Contains("scene: Party", Game.Do("key escape", "wait 1"));
	}

	[Fact]
	public void NewLootAndPurchasesAreCountedOnTheMapUntilOpened()
	{
		// Loot is drawn while fightId is 8, and fightId goes back to 3 before saving; the map
		// counts 1 new item, a purchase raises that to 2, and opening an item clears its flag.
		var map = Map(p => { p.fightId = 8; p.itemManager.AddToInventory(LootTable.GetItem()); p.fightId = 3; p.Gold = 500; });
		Assert.Contains("itemNotif: 1", map);
		Game.Do("press MenuScene.OnPressShop", "wait 1");
		Tap("ShopItem(Clone)");
		Tap("Buy for $95");
		Assert.Contains("itemNotif: 2", Game.Do("key escape", "wait 1"));
		Game.Do("press MenuScene.OnPressItem", "wait 1");
		Tap("item 0");
		Assert.False(Profile.Inventory[0].isNew);
		Assert.Contains("itemNotif: 1", Game.Do("key escape", "key escape", "wait 1"));
	}

	[Fact]
	public void ItemsAreRebuiltFromTheirSaveWithTheirUpgrades()
	{
		Game.Boot();
		// An Item made from seed 777 at level 12 is random, while B2 comes from the fixed pool;
		// both must come back from Encode and Decode with two upgrades and the same stats.
		var random = new Item(777, 12);
		var fixd = ItemPool.CopyFrom("B2");
		foreach (var item in new[] { random, fixd })
		{
			item.Upgrade();
			item.Upgrade();
			var back = Item.Decode(Item.Encode(item));
			Assert.Equal((item.UDID, item.name, item.itemType, item.rarity, 2), (back.UDID, back.name, back.itemType, back.rarity, back.upgradeLevel));
			Assert.Equal(new[] { item.Power, item.Speed, item.Defense, item.Vitality, item.CritFlat, item.HitFlat }, new[] { back.Power, back.Speed, back.Defense, back.Vitality, back.CritFlat, back.HitFlat });
		}
		// The same seed and level give the same name, which is what lets a random item be rebuilt
		// from its save.
		Assert.Equal(random.name, new Item(777, 12).name);
	}

	[Fact]
	public void PricesUpgradeCostsAndBonusesFollowTheUpgradeLevelUpToFive()
	{
		Map(p => { p.Gold = 1000; p.hasLearntUpgrade = true; p.itemManager.AddToInventory("Z1_I0"); });
		Game.Do("press MenuScene.OnPressItem", "wait 1");
		Tap("item 0");
		var spear = Profile.Inventory[0];
		// The sell price is half of the 95 price.
		Assert.Equal((95, 47.5f), (spear.Price, spear.SellPrice));
		var screen = "";
		for (int i = 0; i < 5; i++)
		{
			// Each level costs 19 more: 19, 38, 57, 76 and 95 add up to the 285 taken from the
			// 1000 gold.
			Assert.Equal((i + 1) * 19, spear.UpgradePrice);
			screen = Game.Do("press ItemPopup.OnTapUpgrade");
		}
		Assert.Contains("Upgrade Level: MAX", screen);
		Assert.Equal(1000 - 285, Profile.Singleton.Gold);
		// A sixth Upgrade leaves the level at 5, and at that cap the sell price is 190, four times
		// the base 47.5.
		spear.Upgrade();
		Assert.Equal(5, spear.upgradeLevel);
		Assert.Equal(190f, spear.SellPrice);
		// A bonus roll adds 0.035 to one multiplier, 0.01 to crit or 0.1 to hit; dividing by those
		// steps counts the rolls, which must come to one per level.
		float rolls = (spear.b_powerX + spear.b_speedX + spear.b_defenseX + spear.b_vitalityX) / 0.035f + spear.b_critFlat / 0.01f + spear.b_hitFlat / 0.1f;
		Assert.Equal(5f, rolls, 3);
	}

	[Fact]
	public void RandomWeaponsRollMoreThanPowerAndCompareCritWithTheUpgrade()
	{
		Game.Boot();
		// At least one of 20 seeded level-20 weapons must roll Speed, Defense or Vitality as well
		// as Power.
		Assert.Contains(Enumerable.Range(1, 20).Select(s => new Item(s, 20, Sonny.ItemType.Weapon)), w => w.Power > 0 && w.Speed + w.Defense + w.Vitality > 0);
		var unit = Profile.PlayerUnitProfile;
		unit.equipment[0] = ItemPool.CopyFrom("Z1_I0");
		unit.equipment[0].b_critFlat = 0.01f;
		// The equipped spear carries 0.01 extra crit, so a fresh copy is expected to compare 0.01
		// lower at index 5, checked to four decimals.
		Assert.Equal(-0.01f, Profile.Singleton.itemManager.CompareItemForUnit(ItemPool.CopyFrom("Z1_I0"), unit)[5], 4);
	}

	[Fact]
	public void TheShopStocksTheZonesFixedItemsElseSeededRandomOnes()
	{
		Map(p => { });
		Game.Do("press MenuScene.OnPressShop", "wait 1");
		var shop = UnityEngine.Object.FindObjectOfType<ShopPanel>();
		Profile.Singleton.zoneId = 3;
		// Zone 3's fixed items lead its stock; zone 9 gets 16 random items with the same names on
		// every call, so its stock is seeded.
		Assert.Equal(new[] { "Z3_I0", "Z3_I3", "Z3_I6" }, shop.SetItemList().Take(3).Select(i => i.UDID));
		Profile.Singleton.zoneId = 9;
		var stock = shop.SetItemList();
		Assert.Equal(16, stock.Count);
		Assert.All(stock, i => Assert.True(i.isRandom));
		Assert.Equal(stock.Select(i => i.name), shop.SetItemList().Select(i => i.name));
	}
}
