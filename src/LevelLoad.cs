/// <summary>
/// Enumerates five levels, from SplashScreen (0) through Game (4).
/// </summary>
public enum LevelLoad
{
	SplashScreen,
	LoadScreen,
	Main,
	Photo,
	Game
}
