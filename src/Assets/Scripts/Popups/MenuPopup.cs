/*
 * Shows a pop-up with up to two buttons: Deploy shows a button only when its action is non-null,
 * centers button 1 when it stands alone, and then hands the popup to KJPopUp.Deploy.
 */
using UnityEngine;
using UnityEngine.UI;
using Sonny;
using KJ;

public class MenuPopup : KJPopUpContent
{
	[SerializeField] Text headerField;
	[SerializeField] Text bodyField;
	
	[SerializeField] KJUIProxy buttonProxy1;
	[SerializeField] KJUIProxy buttonProxy2;
	
	KJMenuButton button1;
	KJMenuButton button2;
	
	Item item;
	
	/// <summary>
	/// Deploy and the SetButton methods depend on button1 and button2, which are resolved here from
	/// the proxies.
	/// </summary>
	void Awake()
	{
		button1 = buttonProxy1.linkedObject.GetComponent<KJMenuButton>();
		button2 = buttonProxy2.linkedObject.GetComponent<KJMenuButton>();
		
		isCommon = false;
	}
	


	public static MenuPopup Deploy(string button1 = "", VoidDelegate onPress1 = null, string button2 = "", VoidDelegate onPress2 = null)
	{
		MenuPopup popup = KJPopUp.GetNew<MenuPopup>("MenuPopup");
		
		
		
		//button 1
		if (onPress1 != null)
		{
			popup.button1.gameObject.SetActive(true);
			popup.SetButton1(button1,onPress1);
			
		}else
		{
			popup.button1.gameObject.SetActive(false);
		}
		
		//button 2
		if (onPress2 != null)
		{
			popup.button2.gameObject.SetActive(true);
			popup.SetButton2(button2, onPress2);
		}else
		{
			popup.button2.gameObject.SetActive(false);
			// With button 2 hidden, button 1 is moved to x = 0 and keeps its y, so it is centered.
			if(popup.button1.isActiveAndEnabled) popup.button1.transform.localPosition =  new Vector2(0,popup.button1.transform.localPosition.y);
		}
		
		KJPopUp.Deploy(popup);
		
		return popup;
	}
	

	/// <summary>
	/// Calibrate runs after the label fields are set, and the action is bound last.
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
