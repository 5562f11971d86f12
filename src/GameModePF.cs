/// <summary>
/// The game mode, kept in RALVENIXGameConstants.gameModePF. The numbered city levels are mode 0, the
/// mode the game starts in; RALVENIXGameConstants.GameMode.NormalMode names the same value.
/// </summary>
public enum GameModePF
{
	NORMAL = 0,
	CHALLENGE
}
