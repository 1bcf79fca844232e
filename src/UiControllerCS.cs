/*
 * Gathers the handlers that UI buttons call; each plays a click from one of two AudioSources and
 * changes shared flags in globalCS or CS_MenuControl, which panel scripts poll in their Update. It
 * also toggles pause and loads scenes through the fader. It keeps the top-three score table and
 * the chosen icon in PlayerPrefs, copying the table back into globalCS after each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiControllerCS : MonoBehaviour
{
	AudioSource audio1;
	AudioSource audio2;
	// Start is called before the first frame update
	void Start()
	{
		AudioSource[] sources = GetComponents<AudioSource>();
		audio1 = sources[0];
		audio2 = sources[1];
	}

	public void ClogButton()
	{
		audio2.Play();
		// Toggles the bar between 0 and 1; hiding it also closes the icon panel, and any other
		// value is left as it is.
		if (globalCS.gShowBar == 0)
			globalCS.gShowBar = 1;
		else
			if (globalCS.gShowBar == 1)
		{
			globalCS.gShowBar = 0;
			globalCS.gShowIconPanel = 0;
		}
	}

	public void MusicButton()
	{
		if (globalCS.gMusicState == 1)
			globalCS.gMusicState = 0;
		else
			if (globalCS.gMusicState == 0)
			globalCS.gMusicState = 1;
	}

	public void ShowIconPanel()
    {
		audio2.Play();
		globalCS.gShowIconPanel = 1;
	}
	public void CloseIconPanel()
	{
		audio2.Play();
		globalCS.gShowIconPanel = 0;
		globalCS.gShowBar = 0;
	}

	public void selectIcon1()
	{
		globalCS.gIconID = 1;
		audio1.Play();
		// Saved so the choice persists; EnterHighScore reads this key as the icon for a new entry.
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon2()
	{
		globalCS.gIconID = 2;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}

	public void selectIcon3()
	{
		globalCS.gIconID = 3;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}

	public void selectIcon4()
	{
		globalCS.gIconID = 4;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}

	public void selectIcon5()
	{
		globalCS.gIconID = 5;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon6()
	{
		globalCS.gIconID = 6;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon7()
	{
		globalCS.gIconID = 7;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon8()
	{
		globalCS.gIconID = 8;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon9()
	{
		globalCS.gIconID = 9;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon10()
	{
		globalCS.gIconID = 10;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon11()
	{
		globalCS.gIconID = 11;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}
	public void selectIcon12()
	{
		globalCS.gIconID = 12;
		audio1.Play();
		PlayerPrefs.SetInt("cfwV2_IconDefault", globalCS.gIconID);
	}



	public void ResetButton()
	{
		audio2.Play();
		// The reset dialog opens only while the exit dialog is closed, and ExitButton checks the
		// reverse, so only one of them shows at a time.
		if (globalCS.gExit == 0)
		    globalCS.gReset = 1;
	}
	public void YesResetButton()
	{
		audio1.Play();
		audio2.Play();
		resetData();
		globalCS.gShowBar = 0;
		// 2 tells the reset panel to play its hide trigger, and that panel then sets the flag back
		// to 0.
		globalCS.gReset = 2;
	}
	public void NoResetButton()
	{
		audio1.Play();
		audio2.Play();
		globalCS.gShowBar = 0;
		globalCS.gReset = 2;
	}

	public void ExitButton()
	{
		audio2.Play();
		if (globalCS.gReset == 0)
			globalCS.gExit = 1;
	}

	public void YesQuitButton()
	{
		Application.Quit();
	}

	public void NoQuitButton()
	{
		audio1.Play();
		globalCS.gExit = 2;
		audio2.Play();
		globalCS.gShowBar = 0;
	}

	public void GoToMenu()
	{
		audio1.Play();
		Fader.Instance.FadeIn(1f).LoadLevel("menu").FadeOut(1f);
	}

	public void GoToTitle()
	{
		audio1.Play();
		Fader.Instance.FadeIn(1f).LoadLevel("TitlePage").FadeOut(1f);
	}

	public void ClickHelp1()
	{
		audio2.Play();
		CS_MenuControl.gShow = 2;
	}

	public void CloseDialog()
	{
		audio2.Play();
		CS_MenuControl.gShow = 1;
	}

	public void ClickHelp2()
	{
		audio2.Play();
		CS_MenuControl.gShow = 3;
	}

	public void ClickViewHOF()
	{
		audio2.Play();
		CS_MenuControl.gShow = 4;
	}


	public void ClickReset()
	{
		audio1.Play();
		resetData();
		reloadData();
		CS_MenuControl.gShow = 1;
	}

	public void ClickAccGame()
	{
		audio1.Play();
		globalCS.gControl = 1;
		// Both game buttons set the control mode, show menu panel 6 and load the game three
		// seconds later.
		CS_MenuControl.gShow = 6;
        Invoke("GoToGame", 3f);
	}

	public void ClickVirGame()
	{
		audio1.Play();
		globalCS.gControl = 2;
		CS_MenuControl.gShow = 6;
		Invoke("GoToGame", 3f);
	}

	public void GoToGame()
    {
		audio1.Play();
		Fader.Instance.FadeIn(1f).LoadLevel("GameACC").FadeOut(1f);
	}

	public void PauseGame()
    {
		audio1.Play();
		// Any timeScale other than 1 counts as paused, so this call sets it back to 1.
		if (Time.timeScale == 1)
        {
			Time.timeScale = 0;
			globalCS.gPause = 1;
		}
		else
        {
			Time.timeScale = 1;
			globalCS.gPause = 0;
		}
    }


	/// <summary>
	/// Called by the new high score panel's name field with the typed name. The run's score takes
	/// its place among the three best with the chosen icon, and the lower places move down.
	/// </summary>
	public void EnterHighScore(string pName)
	{
		audio1.Play();
		// 4 means no place. The loop keeps the smallest place whose stored score the run beats, so
		// with 20, 10 and 5 a score of 12 gets place 2; a tie does not beat.
		int lvPlace = 4;
		for (int i = 3; i > 0; i--)
		{
			if (globalCS.gCurrentScore > PlayerPrefs.GetInt("cfwV2_BestScore" + i))
				lvPlace = i;
		}
		// The old third place drops out.
		for (int i = 3; i > lvPlace; i--)
		{
			// Working from the bottom up, each slot below the new place takes the one above it;
			// with place 2, slot 3 takes slot 2 and slot 1 is untouched. With place 4 the loop
			// does not run.
			PlayerPrefs.SetInt("cfwV2_BestScore" + i, PlayerPrefs.GetInt("cfwV2_BestScore" + (i - 1)));
			PlayerPrefs.SetString("cfwV2_Name" + i, PlayerPrefs.GetString("cfwV2_Name" + (i - 1)));
			PlayerPrefs.SetInt("cfwV2_Icon" + i, PlayerPrefs.GetInt("cfwV2_Icon" + (i - 1)));
		}
		if (lvPlace < 4)
		{
			PlayerPrefs.SetInt("cfwV2_BestScore" + lvPlace, globalCS.gCurrentScore);
			PlayerPrefs.SetString("cfwV2_Name" + lvPlace, pName);
			// The entry's icon is the last one the player picked; a key that was never saved reads
			// as 0.
			PlayerPrefs.SetInt("cfwV2_Icon" + lvPlace, PlayerPrefs.GetInt("cfwV2_IconDefault"));
		}
		reloadData();
		// 105 hides the panel.
		CS_startGameACC.gGameState = 105;
	}

	private void resetData()
	{
		// Restores the default table of 20, 10 and 5, with icon 1 in each place.
		PlayerPrefs.SetInt("cfwV2_BestScore1", 20);
		PlayerPrefs.SetInt("cfwV2_BestScore2", 10);
		PlayerPrefs.SetInt("cfwV2_BestScore3", 5);
		PlayerPrefs.SetString("cfwV2_Name1", "Bubbaloo");
		PlayerPrefs.SetString("cfwV2_Name2", "Bubbaloo");
		PlayerPrefs.SetString("cfwV2_Name3", "Bubbaloo");
		PlayerPrefs.SetInt("cfwV2_Icon1", 1);
		PlayerPrefs.SetInt("cfwV2_Icon2", 1);
		PlayerPrefs.SetInt("cfwV2_Icon3", 1);
	}

	private void reloadData()
	{
		// Copies the stored table into globalCS for display; keys never saved read as 0 or an
		// empty string.
		globalCS.gBestScore1 = PlayerPrefs.GetInt("cfwV2_BestScore1");
		globalCS.gBestScore2 = PlayerPrefs.GetInt("cfwV2_BestScore2");
		globalCS.gBestScore3 = PlayerPrefs.GetInt("cfwV2_BestScore3");
		globalCS.gName1 = PlayerPrefs.GetString("cfwV2_Name1");
		globalCS.gName2 = PlayerPrefs.GetString("cfwV2_Name2");
		globalCS.gName3 = PlayerPrefs.GetString("cfwV2_Name3");
		globalCS.gIcon1 = PlayerPrefs.GetInt("cfwV2_Icon1");
		globalCS.gIcon2 = PlayerPrefs.GetInt("cfwV2_Icon2");
		globalCS.gIcon3 = PlayerPrefs.GetInt("cfwV2_Icon3");
	}
}
