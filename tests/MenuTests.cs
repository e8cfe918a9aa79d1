/*
 * Checks the menus through what the game prints, such as ad calls, scene loads and quit, and
 * through where the panels sit, with the shown one at x = 0 and the other at 1000.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuPlaysMoreGamesAndQuits()
	{
		Assert.Contains("AdMob: InitAd", Play.Start("MainMenu"));
		Play.Run("touch Began 400 270; frames 1");
		Assert.Equal(Color.red, Play.Get<GUITexture>("Play").color);
		Assert.Contains("AdMob: DisplayCampaign", Play.Run("touch Ended 400 270; frames 1"));
		// The Level Select panel replaces the Main Menu only on the 30th frame after the release.
		Play.Run("frames 29");
		Assert.Equal(0, Play.Position("Main Menu").x);
		Play.Run("frames 1");
		Assert.Equal(1000, Play.Position("Main Menu").x);
		Assert.Equal(0, Play.Position("Level Select").x);
		// Escape does not quit while Level Select is showing, but it does from a freshly started
		// main menu.
		Assert.DoesNotContain("quit", Play.Run("key Escape; frames 1"));

		Play.Start("MainMenu");
		Assert.Contains("AdMob: MoreGames", Play.Run("touch Ended 400 170; frames 1"));
		Assert.Contains("quit", Play.Run("key Escape; frames 1"));
	}

	[Fact]
	public void LevelSelectOffersOnlyTheUnlockedLevels()
	{
		Play.Start("MainMenu");
		Play.Run("touch Ended 400 270; frames 31");
		GUITexture first = Play.Get<GUITexture>("Level 1"), second = Play.Get<GUITexture>("Level 2");
		Assert.True(first.enabled);
		Assert.False(second.enabled);
		// A tap on the locked second level loads no scene.
		Assert.DoesNotContain("scene", Play.Run("touch Ended 190 270; frames 1"));
		Play.Run("key Escape; frames 1");
		Assert.Equal(0, Play.Position("Main Menu").x);
		Assert.Equal(1000, Play.Position("Level Select").x);

		Play.Run("touch Ended 400 270; frames 31");
		string output = Play.Run("touch Ended 100 270; frames 1");
		Assert.Contains("AdMob: DisplayCampaign", output);
		Assert.Contains("scene 1 Level1", output);
	}

	[Fact]
	public void CSharpMenuLoadsAdsPlaysAndExitsThroughTheAd()
	{
		string start = Play.Start("MainMenuSystem");
		Assert.Contains("AdMob: DisplayCampaign", start);
		Assert.Contains("StartApp: loadAd", start);
		Assert.Contains("AdMob: MoreGames", Play.Run("touch Ended 400 170; frames 1"));
		Assert.Contains("scene 1 Level1", Play.Run("touch Ended 400 270; frames 1"));

		Play.Start("MainMenuSystem");
		// In this menu, Escape prints the exit ad's call before quit, in that order.
		Assert.Contains("StartApp: showAdAndExit\nquit", Play.Run("key Escape; frames 1"));
	}
}
