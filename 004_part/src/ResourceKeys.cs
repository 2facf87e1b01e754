// The keys of the strings this code base hides (the error messages of Trkpt2 and Haversine, the
// formula tags of CalorieCalculator, the resource names of LocalizedResources). Their text is not in the
// repository and is not made up here: every member reads as null and Decode gives null, so the
// paths that need the text (CalorieCalculator, LocalizedResources) stay blocked.
using System;

/// <summary>
/// The keys of the hidden strings, declared with only the members the code calls.
/// </summary>
internal static class ResourceKeys
{
	internal static readonly String GStrException = null;
	internal static readonly String GStrEditFilename = null;
	internal static readonly String StTrkptChar = null;
	internal static readonly String StTrkptCalcsRegex = null;
	internal static readonly String StUtiHypotEx1 = null;
	internal static readonly String StUtiHypotEx2 = null;
	internal static readonly String StUtiHypotEx3 = null;
	internal static readonly String StUtiHypotEx4 = null;
	internal static readonly String StUtiHypotEx5 = null;
	internal static readonly String StUtiHypotEx12 = null;

	/// <summary>
	/// The hidden string of an id; its text is not in the repository, so this gives null.
	/// </summary>
	/// <param name="id">The id of the string.</param>
	/// <returns>null.</returns>
	internal static String Decode(Int32 id)
	{
		return null;
	}
}
