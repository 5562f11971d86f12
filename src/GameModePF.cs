/// <summary>
/// The game mode, kept in RALVENIXGameConstants.gameModePF. The numbered city levels are mode 0, the
/// mode the game starts in; RALVENIXGameConstants.GameMode.NormalMode and LEVEL name the same value.
/// Free drive is also called PARKING_FREE.
/// </summary>
public enum GameModePF
{
	NORMAL = 0,
	LEVEL = NORMAL,
	CHALLENGE,
	FREE_DRIVE,
	PARKING_FREE = FREE_DRIVE,
	BLUEPRINTS_DRIVING
}
