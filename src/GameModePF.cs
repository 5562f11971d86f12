/// <summary>
/// The game mode, kept in RALVENIXGameConstants.gameModePF. The numbered city levels are mode 0, the
/// mode the game starts in; RALVENIXGameConstants.GameMode.NormalMode, LEVEL, CITY_DRIVING, CAMPAIGN,
/// ORIGINAL and PLANET_FORMSPRING name the same value. Free drive is also called PARKING_FREE. GAME_MODE_NONE: back on the
/// chapter screen.
/// </summary>
public enum GameModePF
{
	NORMAL = 0,
	LEVEL = NORMAL,
	CHALLENGE,
	FREE_DRIVE,
	PARKING_FREE = FREE_DRIVE,
	BLUEPRINTS_DRIVING,
	GAME_MODE_NONE,
	CITY_DRIVING = NORMAL,
	CAMPAIGN = NORMAL,
	ORIGINAL = NORMAL,
	PLANET_FORMSPRING = NORMAL
}
