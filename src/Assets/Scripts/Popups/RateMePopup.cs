/*
 * Asks the player to rate the game, in three modes. RateMe asks whether they enjoy it: YES opens
 * the RateStore popup, NO the Feedback popup, and ASK ME LATER just saves and closes. RateMe and
 * NoThank set ratemeCount to 3 before saving and closing, while AskLater saves and closes without
 * touching it.
 */
using UnityEngine;
using UnityEngine.UI;
using KJ;

public class RateMePopup : KJPopUpContent
{
	
	public KJMenuButton button1;
	public KJMenuButton button2;
	public KJMenuButton button3;
	
	[SerializeField] Text bodyText;
	
	public string appleId = "YOUR_APP_ID";
	
	public enum Mode{RateMe,RateStore,Feedback}
	
	
	void Awake()
	{
		isCommon = false;
	}
	
	/// <summary>
	/// All three buttons start hidden, and each SetButton call shows only the button it labels, so
	/// the two-button modes leave button 3 off.
	/// </summary>
	public static RateMePopup Deploy(Mode mode)
	{
		RateMePopup popup = KJPopUp.GetNew<RateMePopup>("RateMePopup");
		
		popup.button1.gameObject.SetActive(false);
		popup.button2.gameObject.SetActive(false);
		popup.button3.gameObject.SetActive(false);
		
		switch(mode)
		{
		case Mode.RateMe: popup.SetBody("Are you enjoying the game so far?");
			popup.SetButton1("YES",popup.DeployStore);
			popup.SetButton2("NO",popup.DeployFeedback);
			popup.SetButton3("ASK ME LATER",popup.AskLater);
			break;
			
		case Mode.RateStore: popup.SetBody("Great! Do you mind rating us on the store?");
			popup.SetButton1("RATE APP",popup.RateMe);
			popup.SetButton2("NO",popup.AskLater);
			break;
			
		case Mode.Feedback: popup.SetBody("Please email us your feedback on what we can do to improve!");
			popup.SetButton1("EMAIL US",popup.Sendfeedback);
			popup.SetButton2("CLOSE",popup.NoThank);
			break;
		}
		
		KJPopUp.Deploy(popup);
		
		return popup;
	}
	
	public void DeployStore()
	{
		Deploy(RateMePopup.Mode.RateStore);
	}
	
	public void DeployFeedback()
	{
		Deploy(RateMePopup.Mode.Feedback);
	}
	
	
	public void Sendfeedback()
	{
		// Opens a mailto link with a preset subject; the popup stays open.
		Application.OpenURL("mailto:feedback@studio.example?subject=Sonny:Feedback");
	}
	
	/// <summary>
	/// NoThank runs first, so the count is set, the profile saved and the popup closed before the
	/// store page is opened with appleId.
	/// </summary>
	public void RateMe()
	{
		NoThank();
		Application.OpenURL("market://details?id="+appleId);
	}
	
	public void AskLater()
	{
		Profile.Singleton.Save();
		KJPopUp.Close();
	}
	
	/// <summary>
	/// Sets ratemeCount to 3 and then saves and closes like AskLater.
	/// </summary>
	public void NoThank()
	{
		Profile.Singleton.ratemeCount = 3;
		AskLater();
	}
	
	public void SetButton1(string title, VoidDelegate onPress)
	{
		button1.gameObject.SetActive(true);
		button1.label = title;
		button1.ButtonCore.SetActionDelegate(onPress);
	}
	
	public void SetButton2(string title, VoidDelegate onPress)
	{
		button2.gameObject.SetActive(true);
		button2.label = title;
		button2.ButtonCore.SetActionDelegate(onPress);
	}
	
	public void SetButton3(string title, VoidDelegate onPress)
	{
		button3.gameObject.SetActive(true);
		button3.label = title;
		button3.ButtonCore.SetActionDelegate(onPress);
	}
	
	public void SetBody(string text)
	{
		bodyText.text = text;
	}
	
}
