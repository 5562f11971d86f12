/// <summary>
/// The older settings holder: the screen the game returns to, through the shared instance constants.
/// </summary>
public class GameConstants
{
	public static GameConstants constants = new GameConstants();

	public enum Scenes
	{
		MODE_SELECT
	}

	public Scenes currentScene;
}
