using System;
using System.Collections.Generic;

/// <summary>
/// A haversine class that provides a number of calculation methods related to the law of haversines.
/// </summary>
public static partial class Haversine
{
	/// <summary>
	/// Calculates the trackpoint distance that returns the distance in kilometers or meters between
	/// two sucessive trackpoints latitude and longitude points.
	/// </summary>
	/// <param name="trkpt0">The first trackpoint.</param>
	/// <param name="trkpt1">The second trackpoint.</param>
	/// <param name="lengthUnit">The lenght unit, kilometers or meters.</param>
	/// <returns>The distance.</returns>
	public static Double GET_DISTANCE(Trkpt2 trkpt0, Trkpt2 trkpt1, HDI_LengthUnits lengthUnit)
	{
		Double Distance = Double.MinValue;

		Double DeltaLongitude = trkpt1.GET_LONGITUDE().GET_RADIANS() - trkpt0.GET_LONGITUDE().GET_RADIANS();
		Double DeltaLatitude = trkpt1.GET_LATITUDE().GET_RADIANS() - trkpt0.GET_LATITUDE().GET_RADIANS();

		// Haversine term a = sin²(Δlat/2) + cos(lat0)·cos(lat1)·sin²(Δlon/2), within 0..1 for
		// valid inputs.
		Double HaversineTerm = Math.Pow(Math.Sin(DeltaLatitude / 2), 2) + Math.Pow(Math.Sin(DeltaLongitude / 2), 2) *
			Math.Cos(trkpt0.GET_LATITUDE().GET_RADIANS()) * Math.Cos(trkpt1.GET_LATITUDE().GET_RADIANS());
		// Central angle c = 2·asin(√a). For 1 degree of latitude c ≈ 0.01745 rad, giving about
		// 111.2 km.
		Double CentralAngle = 2 * Math.Asin(Math.Sqrt(HaversineTerm));

		// 6371 is the mean Earth radius in kilometers, so the result is in km before any unit
		// conversion.
		Distance = 6371.0 * CentralAngle;

		if (lengthUnit == HDI_LengthUnits.m)
		{
			Distance = Distance * 1000; //meters
		}
		else if (lengthUnit != HDI_LengthUnits.km)
		{
			// Any unit other than m or km is rejected after the distance has been computed.
			throw new ArgumentOutOfRangeException(ResourceKeys.StUtiHypotEx5);
		}

		return Distance;
	}

	/// <summary>
	/// The convert function that converts a degree value into a radian value. This function
	/// is expressed in Rad.
	/// </summary>
	/// <param name="degrees">The input degrees value.</param>
	/// <returns>The output radian value.</returns>
	public static Double GET_RADIANS(this Double degrees)
	{
		return degrees * Math.PI / 180.0;
	}

	/// <summary>
	/// The convert function that converts a radian value into a degree value. This function
	/// is expressed in Deg.
	/// </summary>
	/// <param name="radians">The input radian value.</param>
	/// <returns>The output degree value.</returns>
	public static Double GET_DEGREES(this Double radians)
	{
		return radians / Math.PI * 180.0;
	}

	/// <summary>
	/// Calculates the bearing direction compass given an angle.
	/// </summary>
	/// <param name="angle">The input angle.</param>
	/// <returns>The bearing compass direction.</returns>
	public static HDI_Direction GET_DIRECTION(this Double angle)
	{
		List<AnguloDirection> Directions = new List<AnguloDirection>()
		{
			new AnguloDirection (){Direction = HDI_Direction.N,		MinValue=0,		MaxValue=22.5},
			new AnguloDirection (){Direction = HDI_Direction.NE,	MinValue=22.5,	MaxValue=67.5},
			new AnguloDirection (){Direction = HDI_Direction.E,		MinValue=67.5,	MaxValue=112.5},
			new AnguloDirection (){Direction = HDI_Direction.SE,	MinValue=112.5,	MaxValue=157.5},
			new AnguloDirection (){Direction = HDI_Direction.S,		MinValue=157.5,	MaxValue=202.5},
			new AnguloDirection (){Direction = HDI_Direction.SW,	MinValue=202.5,	MaxValue=247.5},
			new AnguloDirection (){Direction = HDI_Direction.W,		MinValue=247.5,	MaxValue=292.5},
			new AnguloDirection (){Direction = HDI_Direction.NW,	MinValue=292.5,	MaxValue=337.5},
			new AnguloDirection (){Direction = HDI_Direction.N,		MinValue=337.5,	MaxValue=360.1}
		};

		// Accepts 0 through 360 inclusive, matching GET_BEARING's 0..360 range output.
		if (!(angle >= 0 && angle <= 360))
		{
			throw new ArgumentOutOfRangeException(ResourceKeys.GStrException, ResourceKeys.StUtiHypotEx12);
		}

		// Each range includes its lower bound only; the final N range ends at 360.1 so that
		// exactly 360 still matches. Example: 22.5 gives NE.
		return Directions.Find(delegate(AnguloDirection item) { return (angle >= item.MinValue && angle < item.MaxValue); }).Direction;
	}

	/// <summary>
	/// Calculates the initial bearing, which is the angle of the track to the geographic
	/// or true north.
	/// </summary>
	/// <param name="trkpt0">The starting point.</param>
	/// <param name="trkpt1">The end point.</param>
	/// <returns>The bearing in degrees.</returns>
	public static Double GET_BEARING(Trkpt2 trkpt0, Trkpt2 trkpt1)
	{
		Double dLat1InRad = trkpt0.GET_LATITUDE().GET_RADIANS();
		Double dLat2InRad = trkpt1.GET_LATITUDE().GET_RADIANS();
		Double dLongitudeDiffInRad = (trkpt1.GET_LONGITUDE() - trkpt0.GET_LONGITUDE()).GET_RADIANS();

		Double y = Math.Sin(dLongitudeDiffInRad) * Math.Cos(dLat2InRad);
		Double x = Math.Cos(dLat1InRad) * Math.Sin(dLat2InRad) - Math.Sin(dLat1InRad) * Math.Cos(dLat2InRad) * Math.Cos(dLongitudeDiffInRad);
		// Atan2 yields -180..180; adding 360 and taking the remainder maps it to 0..360, e.g. -90
		// becomes 270 (west).
		return (((Math.Atan2(y, x)).GET_DEGREES()) + 360) % 360;
	}

	/// <summary>
	/// A compass direction with the range of angles it covers.
	/// </summary>
	private struct AnguloDirection
	{
		public HDI_Direction Direction;
		public Double MinValue;
		public Double MaxValue;
	}
}
