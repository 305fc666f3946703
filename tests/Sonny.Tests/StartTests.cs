/*
 * Boots to the title, checks its version text and music, then checks that the first tap opens the
 * intro comic at Comic1.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void BootShowsTitleAndATapLeadsToTheIntroComic()
	{
		var screen = Game.Boot();
		Assert.Contains("scene: Splash", screen);
		Assert.Contains("Version 1.9.23", screen);
		Assert.Contains("music: Music/Overworld2", screen);

		var after = Game.Do("press SplashScene.OnPress", "wait 1", "look");
		Assert.Contains("scene: Comic", after);
		Assert.Equal("Comic1", Profile.Singleton.globalManager.comicPanel);
	}
}
