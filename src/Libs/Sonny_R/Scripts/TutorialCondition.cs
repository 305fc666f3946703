public static class TutorialCondition
{
	// A chain may start when tutorials are on and the profile has not completed it.
	public static bool Check(string chainId)
	{
		TutorialManager manager = Profile.Singleton.tutorialManager;
		return !DebugProfile.disableTutorial && manager.tutorialDict.ContainsKey(chainId) && !manager.CheckTutorial(chainId);
	}
}
