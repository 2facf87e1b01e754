using System;
using System.Linq;

using TcxCreator.XmlObjects.Gpx10;
using TcxCreator.XmlObjects.Gpx11;

/// <summary>
/// Class that handles the retrieval of the trackpoints in the GPX xml.
/// </summary>
internal sealed class Gather
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public Gather()
	{
	}

	/// <summary>
	/// Gets the amount of trackpoints in the GPX file.
	/// </summary>
	/// <param name="gpxTrack">The GPX track.</param>
	/// <returns>The amount of trackpoints.</returns>
	public Int32 COUNT_TRACKPOINTS(Object gpxTrack)
	{
		Int32 Trkpnts = 0;
		if (gpxTrack is gpxTrk)
		{
			// For GPX 1.0 the trkseg array is treated as flat points, so its length is the point
			// count.
			Trkpnts = (from trkpt in ((gpxTrk)gpxTrack).trkseg select trkpt).Count();
		}
		else if (gpxTrack is trkType)
		{
			// For GPX 1.1 the points are summed across every segment; a null trkseg or trkpt array
			// throws.
			for (Int32 i = 0; i < ((trkType)gpxTrack).trkseg.Length; i++)
			{
				Trkpnts += (from trkpt in ((trkType)gpxTrack).trkseg[i].trkpt select trkpt).Count();
			}
		}

		return Trkpnts;
	}

	/// <summary>
	/// Method that retrieve's the total of trackpoints that a GPX file contains in order
	/// to make a valid TCX trackpoint collection later. Can apply to GPX 1.0 and 1.1.
	/// </summary>
	/// <param name="gpxTrack">The gpx track xml object.</param>
	/// <param name="Trkpnts">The total of trackpoints in the xml.</param>
	public Object[][] RETRIEVE_VALID_TRACKPOINTS(Object gpxTrack, Int32 Trkpnts)
	{
		if (gpxTrack is gpxTrk)
		{
			return RETRIEVE_10(gpxTrack, Trkpnts);
		}
		else if(gpxTrack is trkType)
		{
			return RETRIEVE_11(gpxTrack, Trkpnts);
		}

		// Any other type gives null, whereas COUNT_TRACKPOINTS returns 0 for it.
		return null;
	}

	/// <summary>
	/// Method that retrieve's the total of trackpoints that a GPX file contains in order
	/// to make a valid TCX trackpoint collection later. Applies to GPX 1.0.
	/// </summary>
	/// <param name="gpxTrack">The gpx track xml object.</param>
	/// <param name="Trkpnts">The total of trackpoints in the xml.</param>
	private Object[][] RETRIEVE_10(Object gpxTrack, Int32 Trkpnts)
	{
		// Trkpnts must not exceed the segment count or indexing throws; a smaller value truncates
		// the track.
		Object[][] Trackpoints = new Object[Trkpnts][];
		DateTime DateTimeVar = new DateTime();
		Double Latitude = 0, Longitude = 0;

		for (Int32 i = 0; i < Trkpnts; i++)
		{
			// Rows have four slots, but only the first three are filled here.
			Trackpoints[i] = new Object[4];
			DateTimeVar = ((gpxTrk)gpxTrack).trkseg[i].time;
			Latitude = Convert.ToDouble(((gpxTrk)gpxTrack).trkseg[i].lat);
			Longitude = Convert.ToDouble(((gpxTrk)gpxTrack).trkseg[i].lon);

			Trackpoints[i][0] = DateTimeVar;
			Trackpoints[i][1] = Latitude;
			Trackpoints[i][2] = Longitude;
		}

		return Trackpoints;
	}

	/// <summary>
	/// Method that retrieve's the total of trackpoints that a GPX file contains in order
	/// to make a valid TCX trackpoint collection later. Applies to GPX 1.1.
	/// </summary>
	/// <param name="gpxTrack">The gpx track xml object.</param>
	/// <param name="Trkpnts">The total of trackpoints in the xml.</param>
	private Object[][] RETRIEVE_11(Object gpxTrack, Int32 Trkpnts)
	{
		// Trkpnts must be at least the total across all segments, or StoreItem overruns the array;
		// extra rows stay null.
		Object[][] Trackpoints = new Object[Trkpnts][];
		DateTime DateTimeVar = new DateTime();
		Double Latitude = 0, Longitude = 0;
		Int32 i = 0, StoreItem = 0;

		for (; i < ((trkType)gpxTrack).trkseg.Length; i++)
		{
			for (Int32 j = 0; j < ((trkType)gpxTrack).trkseg[i].trkpt.Length; j++)
			{
				// Rows hold [time, latitude, longitude], three slots, unlike the four-slot rows of
				// the 1.0 path.
				Trackpoints[StoreItem] = new Object[3];
				DateTimeVar = ((trkType)gpxTrack).trkseg[i].trkpt[j].time;
				Latitude = Convert.ToDouble(((trkType)gpxTrack).trkseg[i].trkpt[j].lat);
				Longitude = Convert.ToDouble(((trkType)gpxTrack).trkseg[i].trkpt[j].lon);

				Trackpoints[StoreItem][0] = DateTimeVar;
				Trackpoints[StoreItem][1] = Latitude;
				Trackpoints[StoreItem][2] = Longitude;

				StoreItem++;
			}
		}

		return Trackpoints;
	}
}
