/// <summary>
/// The screen the game is on, kept in RALVENIXGameConstants.gameState.
/// </summary>
public enum GameStates
{
	CHAPTER_SELECT,
	GAME_PLAY,
	STORE
}
