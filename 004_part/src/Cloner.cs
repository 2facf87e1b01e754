using System;
using System.IO;
using System.Runtime.Serialization;

/// <summary>
/// Class that provides a cloning method and a date helper.
/// </summary>
public static class Cloner
{
	/// <summary>
	/// Returns the same date and time with its kind set to UTC.
	/// </summary>
	/// <param name="dateTime">The date and time.</param>
	/// <returns>The date and time as UTC.</returns>
	public static DateTime GET_UTC_DATE_TIME(DateTime dateTime)
	{
		// Fields are copied as they are with no time zone shift; only the Kind changes. Ticks
		// finer than a millisecond are dropped.
		return new DateTime(
			dateTime.Year,
			dateTime.Month,
			dateTime.Day,
			dateTime.Hour,
			dateTime.Minute,
			dateTime.Second,
			dateTime.Millisecond, DateTimeKind.Utc);
	}

	/// <summary>
	/// This method provides a neat clone method for an generic object. The only limitation to this
	/// is that it doesn't use the ICloneable interface, which could be the fastest. However this
	/// method should work very effectively, mostly on simple classes.
	/// </summary>
	/// <typeparam name="T">The generic clonable type.</typeparam>
	/// <param name="source">The source generic clonable type.</param>
	/// <returns>The object with data cloned.</returns>
	public static T CLONEABLE<T>(this T source)
	{
		MemoryStream MemStream = new MemoryStream();
		try
		{
			// Using the runtime type keeps derived types intact; a null source falls back to T and
			// is serialized as null.
			Type SourceType = (source == null) ? typeof(T) : source.GetType();
			// Preserving object references keeps shared and cyclic references intact in the copy.
			var Serializer = new DataContractSerializer(SourceType, null, Int32.MaxValue, false, true, null);
			Serializer.WriteObject(MemStream, source);

			// Rewinds the stream so that reading starts at the serialized data.
			MemStream.Position = 0L;

			return (T)Serializer.ReadObject(MemStream);
		}
		finally
		{
			MemStream.Dispose();
		}			
	}
}
