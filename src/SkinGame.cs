/// <summary>
/// Enumerates four skins: Classic, Beach, Coffee and Photo, valued 0 to 3.
/// </summary>
public enum SkinGame
{
	Classic,
	Beach,
	Coffee,
	Photo
}
