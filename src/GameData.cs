/// <summary>
/// The last level's result for the level end screen: whether it was won (the result GameManager records
/// for the end screens), cleared once the screen has shown it.
/// </summary>
public class GameData
{
	public static bool levelWon { get { return RALVENIXGameConstants.Level_win_lose; } }

	public static void ClearLevelData()
	{
		RALVENIXGameConstants.Level_win_lose = false;
	}
}
