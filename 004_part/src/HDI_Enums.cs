/// <summary>
/// The length units of a Haversine distance.
/// </summary>
public enum HDI_LengthUnits
{
	km,
	m
}

/// <summary>
/// The eight compass points of a bearing.
/// </summary>
public enum HDI_Direction
{
	N,
	NE,
	E,
	SE,
	S,
	SW,
	W,
	NW
}
