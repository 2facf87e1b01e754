/// <summary>
/// Ein Datensatz mit Bezeichnung und vier Werten.
/// </summary>
internal struct PointRecord
{
	/// <summary>
	/// Being a struct, a PointRecord is copied on assignment, so changes to a copy do not reach the
	/// original.
	/// </summary>
	public string Label;

	public double FirstValue;
	public double SecondValue;
	public double ThirdValue;
	public double FourthValue;
}
