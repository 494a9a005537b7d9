/// <summary>
/// Declares an escape-button action, a name query and SetThisEscapeMenu for implementers.
/// </summary>
public interface IEscapeUI
{
	void EscapeButton();

	string GetName();

	void SetThisEscapeMenu();
}
