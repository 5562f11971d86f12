/// <summary>
/// The screen the game is on, kept in RALVENIXGameConstants.gameState.
/// </summary>
public enum GameStates
{
	INTRO,
	CHAPTER_SELECT,
	LEVEL_SELECT,
	GAME_PLAY,
	GAME_PAUSE,
	GAME_WIN,
	GAME_LOSE,
	STORE
}
