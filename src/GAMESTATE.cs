/// <summary>
/// GameManager's states. Director spells its own GameState; both enums live in this file because
/// GAMESTATE.cs and GameState.cs would be one file to a case-insensitive build.
/// </summary>
public enum GAMESTATE
{
	INTRO,
	INGAME
}

public enum GameState
{
	INTRO
}
