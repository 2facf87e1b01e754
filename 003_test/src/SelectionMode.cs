/// <summary>
/// Die Auswahlmodi.
/// </summary>
public enum SelectionMode
{
	/// <summary>
	/// eManuel has the value 0, so it is the default for an uninitialised field.
	/// </summary>
	eManuel,
	eAuto
}
