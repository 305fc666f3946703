/*
 * Settings menu: it toggles music, sound and frame rate, shows the version text, hides the star
 * holder when Profile.Star is below 1, and offers buttons that close the popup and fade to another
 * scene. Each toggle changes the setting first and then calls UpdateButtons to relabel and
 * recalibrate the three buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using KJ;

public class SettingsPopup : KJPopUpContent
{
	[SerializeField] Text headerField;
	[SerializeField] Text bodyField;
	[SerializeField] Text versionField;
	[SerializeField] GameObject starHolder;
	
	public KJMenuButton musicButton;
	public KJMenuButton soundButton;
	public KJMenuButton fpsButton;
	
	void Awake()
	{
		isCommon = false;
	}
	


	public static SettingsPopup Deploy()
	{
		SettingsPopup popup = KJPopUp.GetNew<SettingsPopup>("SettingsPopup");
		
		popup.UpdateButtons();
		
		popup.versionField.text = "Version 1.9.23";
		
		KJPopUp.Deploy(popup);
		return popup;
	}
	
	/// <summary>
	/// Labels are set before Calibrate is called; the star holder is only ever hidden here, never
	/// shown again.
	/// </summary>
	void UpdateButtons()
	{
		string status = string.Empty;
		
		if (KJCanary.IsMusicEnabled)
			status = "ON";
		else
			status = "OFF";
		
		musicButton.label = "MUSIC: " + status;
		
		if (KJCanary.IsSoundEnabled)
			status = "ON";
		else
			status = "OFF";
		
		soundButton.label = "SOUND: " + status;
		
		fpsButton.label = "FPS: "+Profile.Singleton.fps;
		
		musicButton.Calibrate();
		soundButton.Calibrate();
		fpsButton.Calibrate();

		if(Profile.Singleton.Star<1)
		{
			starHolder.SetActive(false);
		}

	}
	
	public void OnToggleMusic()
	{
		if (KJCanary.IsMusicEnabled)
		{
			KJCanary.DisableMusic();
		}
		else
		{
			KJCanary.EnableMusic();
			// Turning music back on also starts the map music right away.
			KJCanary.Singleton.PlayMapMusic();
		}
		UpdateButtons();
	}
	
	public void OnToggleSound()
	{
		if (KJCanary.IsSoundEnabled)
		{
			KJCanary.DisableSoundEffects();
		}
		else
		{
			KJCanary.EnableSoundEffects();
		}
		
		UpdateButtons();
	}
	
	/// <summary>
	/// Cycles the frame rate with fps % 60 + 30: 30 goes to 60 and 60 back to 30, while a stored 45
	/// would alternate between 75 and 45.
	/// </summary>
	public void OnToggleFPS()
	{
		Profile.Singleton.fps = Profile.Singleton.fps % 60;
		Profile.Singleton.fps +=30;
		
		Application.targetFrameRate = Profile.Singleton.fps;
		
		UpdateButtons();
	}
	
	/// <summary>
	/// Each scene button closes the popup before the fade starts.
	/// </summary>
	public void OnExitToMenu()
	{
		KJPopUp.Close();
		KJSingleton<KJCore>.Singleton.FadeToScene("Splash");
	}
	
	public void OnCredit()
	{
		KJPopUp.Close();
		KJSingleton<KJCore>.Singleton.FadeToScene("Credit");
	}	
	
	public void OnAchievement()
	{
		KJPopUp.Close();
		KJSingleton<KJCore>.Singleton.FadeToScene("Achievement");
	}
	
	public void OnCinematics()
	{
		KJPopUp.Close();
		KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("CinematicSelect");
	}
	
	/// <summary>
	/// Sets playAllComic before the Comic scene loads.
	/// </summary>
	public void OnComic()
	{
		KJPopUp.Close();
		Profile.Singleton.globalManager.playAllComic = true;
		KJSingleton<KJCore>.Singleton.FadeToScene("Comic");
	}

	public void OnExit()
	{
		Application.Quit();
	}

	public void OnTapStar()
	{
		StandardPopup.Deploy("LEGEND STAR","Sonny is meant to be won with strategy and planning. The Legend star marks playthroughs that haven't yet used any Training.", "OK", KJPopUp.Back, string.Empty, null, StandardPopup.ButtonColor.White, StandardPopup.ButtonColor.White);
	}

	public void OnGameCenter()
	{
		SonnyGameCenter.ShowGamcenterAchievementUI();
	}
	
}
