/// <summary>
/// The older settings holder: the screen the game returns to and the city kind, through the shared
/// instance constants, and the session's camera view, revive switch and damage and road-rule counters.
/// </summary>
public class GameConstants
{
	public static GameConstants constants = new GameConstants();

	public enum Scenes
	{
		MODE_SELECT
	}

	public enum Modes
	{
		City_test,
		Snow,
		Rain
	}

	public Scenes currentScene;
	public Modes currentMode;

	// The chase camera's view: 0 or 3 behind, 1 side, 2 far, 4 facing the front.
	public static int camCounter;
	public static bool ComboPurchased { get { return RALVENIXGameConstants.ComboPurchased; } }
	// Kept for the session only.
	public static bool isReviveOn;
	public static int citydamage;
	// Rate-us is offered instead of the purchase button; offline it is off for the session.
	public static bool dynamic_rateus = true;
	public static int collectedStars;
	// The menu the player came from.
	public static string fromScreen = "";
	public static int signaldemage;
}
