using System;

/// <summary>
/// Class that represents a trackpoint (location coordinates).
/// </summary>
public sealed class Trkpt2
{
	private Double latitude;
	private Double longitude;

	/// <summary>
	/// Constructor.
	/// </summary>
	public Trkpt2()
	{
	}

	/// <summary>
	/// The latitude in degrees, between -90 and 90.
	/// </summary>
	public Double GET_LATITUDE() { return this.latitude; }

	/// <summary>
	/// Sets the latitude, with validation -90, 90.
	/// </summary>
	public void SET_LATITUDE(Double LATITUDE)
	{
		// The bounds are inclusive: exactly 90 and -90 are accepted. NaN passes both checks and is
		// stored.
		if(LATITUDE > 90)
		{
			throw new ArgumentOutOfRangeException(ResourceKeys.GStrException, ResourceKeys.StUtiHypotEx2);
		}
		else if (LATITUDE < -90)
		{
			throw new ArgumentOutOfRangeException(ResourceKeys.GStrException, ResourceKeys.StUtiHypotEx3);
		}

		this.latitude = LATITUDE;
	}

	/// <summary>
	/// The longitude in degrees, between -180 and 180.
	/// </summary>
	/// <returns>The longitude.</returns>
	public Double GET_LONGITUDE() { return this.longitude; }

	/// <summary>
	/// Sets the longitude, with validation -180, 180.
	/// </summary>
	public void SET_LONGITUDE(Double LONGITUDE)
	{
		// Inclusive bounds as for latitude; 180 and -180 are both stored unchanged.
		if (LONGITUDE > 180)
		{
			throw new ArgumentOutOfRangeException(ResourceKeys.GStrException, ResourceKeys.StUtiHypotEx1);
		}
		else if (LONGITUDE < -180)
		{
			throw new ArgumentOutOfRangeException(ResourceKeys.GStrException, ResourceKeys.StUtiHypotEx4);
		}

		this.longitude = LONGITUDE;
	}
}
