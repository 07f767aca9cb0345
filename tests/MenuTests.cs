/*
 * Checks the title menu by driving the game like a player: clicking labelled buttons, pressing
 * keys and waiting, then checking what was drawn, which objects exist, stored preferences and
 * printed ad lines. Each test starts from a freshly restarted menu with cleared preferences.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void TitleMenuSwitchesMusicAndSoundShowsHelpAndOpensTheLevelPanel()
	{
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.NotNull(GameObject.Find("MenuAudio"));
		// Turning both toggles off stores "False" for each, removes the menu audio and redraws the
		// toggle as music2.
		Click("button music1 mySkin[0]");
		Click("button sound1 mySkin[0]");
		Run("wait 0.1");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Null(GameObject.Find("MenuAudio"));
		Assert.True(Drawn("button music2 mySkin[0]"));

		Click("button mySkin[1]");
		Run("wait 0.1");
		Assert.True(Drawn("texture helpTexture"));
		Assert.False(Drawn("texture title"));
		Click("button mySkin[18]");
		Run("wait 0.1");
		Assert.True(Drawn("texture title"));

		Click("button mySkin[1]");
		// Escape on the help screen goes back to the title without opening the quit dialog, so no
		// startapp ad line is printed.
		Run("key Escape", "wait 0.1");
		Assert.True(Drawn("texture title"));
		Assert.Equal(0, Printed("Ad: startapp"));

		Click("button mySkin[8]");
		Assert.NotNull(GameObject.Find("levelPanel"));
		Assert.Null(GameObject.Find("menu"));
	}

	[Fact]
	public void StartKeepsFalseAndStoresAnythingElseAsTrue()
	{
		PlayerPrefs.SetString("MusicOn", "False");
		// On start, "False" is kept as it is, while any other value, such as "off", is stored as
		// "True".
		PlayerPrefs.SetString("SoundOn", "off");
		Restart();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Null(GameObject.Find("MenuAudio"));
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitDialogNoClosesItYesQuits()
	{
		Run("key Escape", "wait 0.1");
		Assert.True(Drawn("texture texQuit"));
		Assert.Equal(1, Printed("Ad: startapp"));
		Run("key Escape", "wait 0.1");
		Assert.False(Drawn("texture texQuit"));
		Assert.Equal(1, Printed("Ad: startapp"));

		Run("key Escape");
		Click("button mySkin[4]");
		Run("wait 0.1");
		Assert.False(Drawn("texture texQuit"));
		Assert.False(PlayerLoop.quit);

		Run("key Escape");
		Click("button mySkin[3]");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void LocksShowUnlessTheLevelKeyHoldsItsNumberAndButtonsLoadTheLevel()
	{
		// A level is unlocked only when its key holds its own number: Level2 = 2 removes the lock,
		// Level3 = 4 keeps it, and an unset Level5 keeps it too.
		PlayerPrefs.SetInt("Level2", 2);
		PlayerPrefs.SetInt("Level3", 4);
		Restart();
		Assert.Null(GameObject.Find("levelTwoLocked"));
		Assert.NotNull(GameObject.Find("levelThreeLocked"));
		Assert.NotNull(GameObject.Find("levelFiveLocked"));

		Click("button mySkin[8]");
		Run("press BackButton");
		Assert.NotNull(GameObject.Find("menu"));
		Assert.Null(GameObject.Find("levelPanel"));

		EnterLevel("ButtonThree");
		// Choosing level three loads scene index 1 and records 3 as the selected level.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(3, mainmenu.LevelSelected);
		Assert.Equal(1, Printed("Ad: interstitial"));
	}

	[Fact]
	public void ShowcasePlaysItsSeriesOnceThenHoldsTheStance()
	{
		var clips = new List<string>();
		for (int second = 0; second < 17; second++)
		{
			Run("wait 1");
			// Only changes of clip are recorded, so the list shows the order of clips rather than
			// how long each played.
			if (clips.Count == 0 || clips[^1] != Playing("showcasePlayer")) clips.Add(Playing("showcasePlayer"));
		}
		Assert.Equal(new[] { "idlesword", "swordstance", "swordstrike1", "swordstrike2", "swordstrike3", "idlesword", "swordstance" }, clips);
	}

	[Fact]
	public void DisplayAdIsAskedForOnTheFirstStartOfARunAndAfterAFailedModule()
	{
		int before = Printed("Ad: display");
		leadboltads.isMenuAds = true;
		Restart();
		// With menu ads on, only the first of these two restarts asks for a display ad.
		Restart();
		Assert.Equal(before + 1, Printed("Ad: display"));
		Run("send ads onModuleFailedEvent");
		Assert.Equal(before + 2, Printed("Ad: display"));
	}
}
