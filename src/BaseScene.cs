/// <summary>
/// Scene numbers for LoadLevel: 0 to 3 in order, then LevelLoader 6 and Player 7.
/// </summary>
public enum BaseScene
{
	Load,
	Menu,
	GameOver,
	Manager,
	LevelLoader = 6,
	Player = 7
}
