/*
 * Tests that drive the title and menu scenes through Play by starting a scene, clicking named
 * buttons and advancing frames, then checking the statics in globalCS and CS_MenuControl, the
 * engine's scene name and objects, animator triggers and PlayerPrefs keys. Each test begins with
 * Play.Start, which clears every static and, unless keepPrefs is true, points PlayerPrefs at a new
 * empty file. Waits are in seconds rounded to frames at 60 per second, so 0.5 s is 30 frames and
 * every timing is checked to the frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The scene flow, the menu, its dialogs, the settings bar and the best-score table.
/// </summary>
public class MenuTests
{
	[Fact]
	public void SceneFlowFadesLoadsAndFadesBack()
	{
		Play.Start("TitlePage");
		Play.Do("click GoToMenu");
		Play.Wait(0.5f);
		// Half a second into the fade the alpha is checked to be about half way, in the 0.4 to 0.6
		// range.
		Assert.InRange(Play.Find<Fader>().alpha, 0.4f, 0.6f);
		Play.Wait(0.6f);
		// At 1.1 s in total the menu scene is loaded and the fader is near opaque, so the scene
		// swaps at the dark end of the fade.
		Assert.Equal("menu", Engine.sceneName);
		Assert.InRange(Play.Find<Fader>().alpha, 0.9f, 1f);
		Play.Wait(1.1f);
		Assert.Equal(0f, Play.Find<Fader>().alpha);

		// The next lines pin the load of the game scene between 3.9 s and 4.2 s after the click,
		// that is between 234 and 252 frames.
		Play.Do("click ClickAccGame");
		Assert.Equal(1, globalCS.gControl);
		Assert.Equal(6, CS_MenuControl.gShow);
		Play.Wait(3.9f);
		Assert.Equal("menu", Engine.sceneName);
		Play.Wait(0.3f);
		Assert.Equal("GameACC", Engine.sceneName);
		Play.Wait(1f);
		Play.Do("click GoToTitle");
		Play.Wait(1.2f);
		Assert.Equal("TitlePage", Engine.sceneName);
		// After the round trip only one Fader exists, so the scene loads must not leave an extra
		// copy behind.
		Assert.Single(Engine.objects.FindAll(go => go.GetComponent<Fader>() != null));
	}

	[Fact]
	public void VirGameSetsItsControlAndAPausedGameCanStillLeave()
	{
		Play.Start("menu");
		Play.Do("click ClickVirGame");
		Assert.Equal(2, globalCS.gControl);
		Assert.Equal(6, CS_MenuControl.gShow);
		// The Vir game takes its scene within 5.5 s (330 frames).
		Play.Wait(5.5f);
		Assert.Equal("GameACC", Engine.sceneName);
		Play.Do("click PauseGame");
		// The click on GoToMenu comes right after PauseGame, and the scene must still change
		// within 1.2 s.
		Play.Do("click GoToMenu");
		Play.Wait(1.2f);
		Assert.Equal("menu", Engine.sceneName);
	}

	[Fact]
	public void MenuPanelFiresOneTriggerPerChange()
	{
		Play.Start("menu");
		Animator panel = Play.Animator("MenuPanel");
		Play.Wait(0.5f);
		Assert.Equal(("trigger_show", 1), (panel.lastTrigger, panel.triggerCount));
		Play.Do("click ClickHelp1");
		Assert.Equal(2, CS_MenuControl.gShow);
		Play.Wait(0.5f);
		// Leaving the main page hides the panel with a second trigger.
		Assert.Equal(("trigger_hide", 2), (panel.lastTrigger, panel.triggerCount));
		// From one hidden page to another is no change for the panel.
		Play.Do("click ClickHelp2");
		Assert.Equal(3, CS_MenuControl.gShow);
		Play.Do("click ClickViewHOF");
		Assert.Equal(4, CS_MenuControl.gShow);
		Play.Wait(0.5f);
		// Moving from 2 to 3 to 4 adds no trigger, so the count stays at 2.
		Assert.Equal(2, panel.triggerCount);
		Play.Do("click CloseDialog");
		Assert.Equal(1, CS_MenuControl.gShow);
		Play.Wait(0.5f);
		Assert.Equal(("trigger_show", 3), (panel.lastTrigger, panel.triggerCount));
	}

	[Fact]
	public void ResetDialogShowsResetsAndHides()
	{
		Play.Start("menu");
		Play.Do("click ResetButton");
		Play.Wait(0.1f);
		Assert.Equal("trigger_show", Play.Animator("ResetDialog").lastTrigger);
		Play.Do("click NoResetButton");
		Play.Wait(0.1f);
		Assert.Equal(("trigger_hide", 0), (Play.Animator("ResetDialog").lastTrigger, globalCS.gReset));
		// The prefs file is new, so a 0 here means declining wrote no default scores.
		Assert.Equal(0, PlayerPrefs.GetInt("cfwV2_BestScore1"));

		// ClogButton opens the settings bar first, so the check of gShowBar below shows that a
		// confirmed reset also closes it.
		Play.Do("click ClogButton");
		Play.Do("click ResetButton");
		Play.Wait(0.1f);
		Play.Do("click YesResetButton");
		Play.Wait(0.1f);
		Assert.Equal(("trigger_hide", 0, 0), (Play.Animator("ResetDialog").lastTrigger, globalCS.gReset, globalCS.gShowBar));
		// The reset writes the fixed table 20, 10, 5 with one name and icon 1 in each place.
		Assert.Equal((20, 10, 5), (PlayerPrefs.GetInt("cfwV2_BestScore1"), PlayerPrefs.GetInt("cfwV2_BestScore2"), PlayerPrefs.GetInt("cfwV2_BestScore3")));
		Assert.Equal(("Bubbaloo", "Bubbaloo", "Bubbaloo"), (PlayerPrefs.GetString("cfwV2_Name1"), PlayerPrefs.GetString("cfwV2_Name2"), PlayerPrefs.GetString("cfwV2_Name3")));
		Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("cfwV2_Icon1"), PlayerPrefs.GetInt("cfwV2_Icon2"), PlayerPrefs.GetInt("cfwV2_Icon3")));
	}

	[Fact]
	public void ClickResetShowsTheDefaultTableAtOnce()
	{
		Play.Start("menu");
		Play.Do("click ClickViewHOF");
		Play.Do("click ClickReset");
		Play.Wait(0.1f);
		Assert.Equal(1, CS_MenuControl.gShow);
		// Each score is shown zero-padded to six digits, so 20 reads as 000020.
		Assert.Equal(("000020", "000010", "000005"), (Play.Text("BestScore1"), Play.Text("BestScore2"), Play.Text("BestScore3")));
		Assert.Equal("Bubbaloo", Play.Text("BestName3"));
		Assert.Equal("icon1", Play.Object("BestIcon2").GetComponent<UnityEngine.UI.Image>().sprite.name);
	}

	[Fact]
	public void ExitDialogShowsHidesAndQuits()
	{
		Play.Start("menu");
		Play.Do("click ExitButton");
		Play.Wait(0.1f);
		Assert.Equal("trigger_show", Play.Animator("ExitDialog").lastTrigger);
		Play.Do("click NoQuitButton");
		Play.Wait(0.1f);
		Assert.Equal(("trigger_hide", 0), (Play.Animator("ExitDialog").lastTrigger, globalCS.gExit));
		Assert.False(Engine.quit);
		Play.Do("click YesQuitButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ResetAndExitDialogsNeverOpenOverEachOther()
	{
		Play.Start("menu");
		Play.Do("click ExitButton");
		Play.Do("click ResetButton");
		// With the exit dialog open, the reset click is ignored, and the reverse holds at the end
		// of the test.
		Assert.Equal((1, 0), (globalCS.gExit, globalCS.gReset));
		Play.Wait(0.1f);
		Play.Do("click NoQuitButton");
		Play.Wait(0.1f);
		Play.Do("click ResetButton");
		Play.Do("click ExitButton");
		Assert.Equal((0, 1), (globalCS.gExit, globalCS.gReset));
	}

	[Fact]
	public void SettingsBarIconPanelAndMusic()
	{
		Play.Start("menu");
		Play.Do("click ClogButton");
		Play.Do("click ShowIconPanel");
		Assert.Equal((1, 1), (globalCS.gShowBar, globalCS.gShowIconPanel));
		Play.Do("click ClogButton");
		// Closing the bar closes the icon panel with it.
		Assert.Equal((0, 0), (globalCS.gShowBar, globalCS.gShowIconPanel));
		Play.Do("click ClogButton");
		Play.Do("click ShowIconPanel");
		Play.Do("click CloseIconPanel");
		Assert.Equal((0, 0), (globalCS.gShowBar, globalCS.gShowIconPanel));
		Play.Do("click MusicButton");
		Assert.Equal(1, globalCS.gMusicState);
		Play.Do("click MusicButton");
		Assert.Equal(0, globalCS.gMusicState);
		Assert.Contains("click", AudioSource.played);
	}

	[Fact]
	public void ChosenIconIsStoredAndSurvivesARestart()
	{
		Play.Start("menu");
		// Each of the 12 icons is stored in prefs at the moment it is clicked, not later.
		for (int i = 1; i <= 12; i++)
		{
			Play.Do("click selectIcon" + i);
			Assert.Equal((i, i), (globalCS.gIconID, PlayerPrefs.GetInt("cfwV2_IconDefault")));
		}
		Play.Do("click selectIcon7");
		// keepPrefs keeps the same prefs file while the statics are cleared.
		Play.Start("menu", keepPrefs: true);
		Assert.Equal(7, PlayerPrefs.GetInt("cfwV2_IconDefault"));
	}

	[Fact]
	public void BestScoreTableShowsTheSavedPlaces()
	{
		Play.Start("TitlePage");
		// These are written before the restart with keepPrefs, so the menu has to read them from
		// prefs.
		PlayerPrefs.SetInt("cfwV2_BestScore1", 12345);
		PlayerPrefs.SetInt("cfwV2_BestScore2", 42);
		PlayerPrefs.SetString("cfwV2_Name1", "Ann");
		PlayerPrefs.SetString("cfwV2_Name2", "Bo");
		PlayerPrefs.SetInt("cfwV2_Icon1", 12);
		PlayerPrefs.SetInt("cfwV2_Icon2", 3);
		Play.Start("menu", keepPrefs: true);
		Play.Wait(0.1f);
		// The third place was never written, so it reads as 0 and shows 000000, an empty name and
		// icon0.
		Assert.Equal(("012345", "000042", "000000"), (Play.Text("BestScore1"), Play.Text("BestScore2"), Play.Text("BestScore3")));
		Assert.Equal(("Ann", "Bo", ""), (Play.Text("BestName1"), Play.Text("BestName2"), Play.Text("BestName3")));
		Assert.Equal("icon12 icon3 icon0", string.Join(" ", new[] { "BestIcon1", "BestIcon2", "BestIcon3" }.Select(n => Play.Object(n).GetComponent<UnityEngine.UI.Image>().sprite.name)));
	}

	[Fact]
	public void BestScoresArePaddedToSixDigitsAtEachWidth()
	{
		Play.Start("menu");
		// The cases sit on both sides of the 10 and 1000 boundaries. The test expects -3 to show
		// as 00000-3, with the same five-zero prefix as 9.
		foreach ((int score, string shown) in new[] { (-3, "00000-3"), (9, "000009"), (10, "000010"), (999, "000999"), (1000, "001000"), (99999, "099999") })
		{
			// The statics are set directly, and one frame (1/60 s rounds to 1) must be enough for
			// the text to follow.
			globalCS.gBestScore1 = globalCS.gBestScore2 = globalCS.gBestScore3 = score;
			Play.Wait(1f / 60);
			Assert.Equal((shown, shown, shown), (Play.Text("BestScore1"), Play.Text("BestScore2"), Play.Text("BestScore3")));
		}
	}
}
