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
	
	public static RateMePopup Deploy(Mode mode)
	{
		RateMePopup electPopUp = KJPopUp.GetNew<RateMePopup>("RateMePopup");
		
		electPopUp.button1.gameObject.SetActive(false);
		electPopUp.button2.gameObject.SetActive(false);
		electPopUp.button3.gameObject.SetActive(false);
		
		switch(mode)
		{
		case Mode.RateMe: electPopUp.SetBody("Are you enjoying the game so far?");
			electPopUp.SetButton1("YES",electPopUp.DeployStore);
			electPopUp.SetButton2("NO",electPopUp.DeployFeedback);
			electPopUp.SetButton3("ASK ME LATER",electPopUp.AskLater);
			break;
			
		case Mode.RateStore: electPopUp.SetBody("Great! Do you mind rating us on the store?");
			electPopUp.SetButton1("RATE APP",electPopUp.RateMe);
			electPopUp.SetButton2("NO",electPopUp.AskLater);
			break;
			
		case Mode.Feedback: electPopUp.SetBody("Please email us your feedback on what we can do to improve!");
			electPopUp.SetButton1("EMAIL US",electPopUp.Sendfeedback);
			electPopUp.SetButton2("CLOSE",electPopUp.NoThank);
			break;
		}
		
		KJPopUp.Deploy(electPopUp);
		
		return electPopUp;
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
		Application.OpenURL("mailto:feedback@studio.example?subject=Sonny:Feedback");
	}
	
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
