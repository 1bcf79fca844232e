/// <summary>
/// The state that the menu, the settings bar, the best-score table and the game share. Static, so
/// it outlives scene loads.
/// </summary>
public class globalCS
{
	// 1 asks the exit dialog to show and 2 to hide it; its panel sets it back to 0.
	public static int gExit;
	// The same for the reset dialog.
	public static int gReset;
	// 0 = false, 1 = true
	public static int gShowBar;
	public static int gShowIconPanel;
	public static int gMusicState;
	// The icon chosen with selectIcon1-12.
	public static int gIconID;
	// The best-score table, places 1 to 3.
	public static int gIcon1;
	public static int gIcon2;
	public static int gIcon3;
	public static int gBestScore1;
	public static int gBestScore2;
	public static int gBestScore3;
	public static string gName1;
	public static string gName2;
	public static string gName3;
	public static int gCurrentScore;
	// 1 for the ACC game and 2 for the VIR game.
	public static int gControl;
	// 1 while PauseGame has paused the game.
	public static int gPause;
}
