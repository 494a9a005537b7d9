/// <summary>
/// Enumerates two game languages, English (0) and Russian (1).
/// </summary>
public enum LanguageGame
{
	English,
	Russian
}
