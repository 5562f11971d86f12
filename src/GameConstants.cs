/// <summary>
/// The older settings holder: the screen the game returns to and the city kind, through the shared
/// instance constants, and the session's camera view, revive switch and damage and road-rule counters,
/// where the level end returns to, and the new car popup's layout.
/// </summary>
public class GameConstants
{
	public static GameConstants constants = new GameConstants();

	public enum Scenes
	{
		MODE_SELECT,
		CAR_SELECT
	}

	public enum Modes
	{
		City_test,
		Snow,
		Rain,
		Parking_garage,
		Free_roam,
		Free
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
	// A new car waits in the garage: its button shows the badge.
	public static bool ShowNewxCarBlip;
	public static int signaldemage;

	// The level end: where the player came from ("city", "basement", "parking", "free") and whether home
	// was chosen there, the chapter blip, and the new car popup's layout (1 or 2).
	public static string fromScreen;
	public static bool homeFromLevelEnd;
	public static bool ShowNewChapterBlip;
	public static int popupNumber = 1;
}
