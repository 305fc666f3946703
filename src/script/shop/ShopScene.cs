/*
 * Controls the shop screen. On Start it calibrates the shop panel and item store and draws the
 * cash label. It forwards tab buttons to the item store and returns to the Map scene on Back.
 */
using UnityEngine;
using UnityEngine.UI;
using Sonny;

public class ShopScene : MonoBehaviour
{
	[SerializeField]
	ShopPanel shopPanel;
	
	[SerializeField]
	ItemStore itemStore;

	[SerializeField]
	Text gold;
	
	[SerializeField]
	Text pageText;
	
	public int currentCharIndex;
	int page = 1;
	
	void Start()
	{
		shopPanel.Calibrate();
		itemStore.Calibrate();
		
		CalibrateGold();
		CalibrateShopName();
	}
	
	public void CalibrateGold()
	{
		gold.text = "CASH: $" + Profile.Singleton.Gold;
	}
	
	public void CalibrateShopName()
	{
	}
	
	public void Back()
	{
		KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Map");
	}
	
	public void OnTabRightStore()
	{
		itemStore.OnTabRight();
	}
	
	public void OnTabLeftStore()
	{	
		itemStore.OnTabLeft();
	}
	
	void Update()
	{		
		// Escape is ignored while a popup is showing or a tutorial is in progress.
		if(KJPopUp.Singleton.IsShowing || KJSingleton<TutorialController>.Singleton.TutorialInProgress)
			return;
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			this.Back();
		}
	}
}
