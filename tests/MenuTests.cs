/*
 * Checks the splash, menu and end scenes by pressing screen points, sending keys and waiting
 * through the Game driver. It then reads the shown log for scene loads, quits and opened URLs. It
 * also checks the PersistentData wrapper over PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void SplashMovesOnToTheMenuAfterItsTimeout()
	{
		Load("Splash");
		// The splash moves on somewhere between 2.9 and 3.1 seconds after loading.
		Run("wait 2.9");
		Assert.DoesNotContain("scene Menu", shown);
		Run("wait 0.2");
		Assert.Contains("scene Menu", shown);
	}

	[Fact]
	public void PlayShowsItsPressedSpriteWhileHeldThenStartsTheMatch()
	{
		Load("Menu");
		var play = Find<SpriteRenderer>("Play");
		// Holding the press swaps the sprite but loads nothing; only the release starts Main.
		Run("press 240 480");
		Assert.Equal("play_pressed", play.sprite.name);
		Assert.Empty(shown);
		Run("release");
		Assert.Equal("play_released", play.sprite.name);
		Assert.Equal(new[] { "scene Main" }, shown);
	}

	[Fact]
	public void ExitAndTheMenuBackKeyQuit()
	{
		Load("Menu");
		Run("press 240 360", "release");
		Assert.Equal(new[] { "quit" }, shown);
		// Escape quits again even after the exit button has already quit.
		Run("key Escape");
		Assert.Equal(new[] { "quit", "quit" }, shown);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "url market://details?id=com.example.drawingduel")]
	[InlineData(RuntimePlatform.WindowsEditor, "url market://details?id=com.example.drawingduel")]
	[InlineData(RuntimePlatform.IPhonePlayer, "url itms-apps://itunes.apple.com/app/id000000000")]
	[InlineData((RuntimePlatform)99, null)]
	public void RateOpensTheStorePageOfTheRunningPlatform(RuntimePlatform platform, string url)
	{
		Load("Menu");
		Application.platform = platform;
		Run("press 240 240", "release");
		// Restored before asserting, so a failed assertion does not leave the platform changed for
		// later tests.
		Application.platform = RuntimePlatform.Android;
		Assert.Equal(url == null ? new string[0] : new[] { url }, shown);
	}

	[Fact]
	public void LinkTriesTheAppThenTheWebUnlessTheAppPaused()
	{
		Load("Menu");
		// The press logs first, then tries the app link; the web page follows only after about a
		// second.
		Run("press 240 120", "release");
		Assert.Equal(new[] { "log hello", "url drawingduel://open" }, shown);
		Run("wait 0.9");
		Assert.Equal(2, shown.Count);
		Run("wait 0.2");
		Assert.Equal("url https://example.com/drawingduel", shown[2]);
		// A pause after the second press stops the web fallback: the 3 earlier entries plus its
		// log and app link make 5.
		Run("press 240 120", "release", "pause", "wait 2");
		Assert.Equal(5, shown.Count);
	}

	[Fact]
	public void EndShowsTheSavedWinnerAndOnlyTheirCrown()
	{
		// With no saved winner the default 0 is shown and neither crown appears.
		PlayerPrefs.store.Clear();
		Load("End");
		Run("wait 0.1");
		Assert.Equal("Player 0 wins", Find<TextMesh>("WinnerText").text);
		Assert.False(Named("Crown1").activeSelf || Named("Crown2").activeSelf);
		PlayerPrefs.SetInt("Winner", 2);
		Load("End");
		Run("wait 0.1");
		Assert.Equal("Player 2 wins", Find<TextMesh>("WinnerText").text);
		Assert.False(Named("Crown1").activeSelf);
		Assert.True(Named("Crown2").activeSelf);
	}

	[Fact]
	public void EndMainMenuTintsWhilePressedAndTheBackKeyReturnsToTheMatch()
	{
		Load("End");
		var text = Find<TextMesh>("MainMenu");
		Run("press 240 240");
		// Compared as strings, so the tint is matched at two decimals.
		Assert.Equal(new Color(1, 0.5f, 0).ToString(), text.color.ToString());
		Run("release");
		Assert.Equal(new Color(1, 1, 1).ToString(), text.color.ToString());
		Assert.Equal(new[] { "scene Menu" }, shown);
		Load("End");
		Run("key Escape");
		Assert.Equal("scene Main", shown[1]);
	}

	[Fact]
	public void PersistentDataSavesAndLoadsEachTypeAndGivesTheDefaultOtherwise()
	{
		PersistentData.saveData("f", 1.5f);
		PersistentData.saveData("i", 7);
		PersistentData.saveData("s", "text");
		PersistentData.saveData("b", true);
		// Doubles are not stored, and loading as double gives its default even for an existing
		// key.
		PersistentData.saveData("d", 2.0);
		Assert.Equal(1.5f, PersistentData.loadData<float>("f"));
		Assert.Equal(7, PersistentData.loadData<int>("i"));
		Assert.Equal("text", PersistentData.loadData<string>("s"));
		Assert.True(PersistentData.loadData<bool>("b"));
		// A bool is stored as the int 1.
		Assert.Equal(1, PlayerPrefs.GetInt("b"));
		Assert.Equal(0, PersistentData.loadData<int>("missing"));
		Assert.False(PlayerPrefs.HasKey("d"));
		Assert.Equal(0.0, PersistentData.loadData<double>("i"));
	}
}
