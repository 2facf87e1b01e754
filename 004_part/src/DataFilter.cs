using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Provides a filter option.
/// </summary>
public sealed class DataFilter
{
	private StreamReader SrFilters;

	/// <summary>
	/// The constructor.
	/// </summary>
	/// <param name="href">The file name.</param>
	public DataFilter(String href)
	{
		// The reader belongs to this instance and is closed by FILTER_LIB, so each instance
		// supports only one read.
		this.SrFilters = new StreamReader(href);
	}

	/// <summary>
	/// This method reads the lines of a section of the file.
	/// </summary>
	/// <param name="filter">The name of the section.</param>
	/// <returns>The full list of strings.</returns>
	public List<String> FILTER_LIB(String filter)
	{
		List<String> FiltList = new List<String>();
		while (!this.SrFilters.EndOfStream)
		{
			String LblText = SrFilters.ReadLine();
			// Case-insensitive substring match: every line containing the bracketed name starts a
			// section, and later matches append to the same list.
			if (LblText.ToUpper().Contains("[" + filter.ToUpper() + "]"))
			{
				LblText = SrFilters.ReadLine();

				// A section ends at end of file, at an empty line, or at the next header starting
				// with "[".
				while (LblText != null && LblText.ToUpper().Length > 0 && !LblText.ToUpper().StartsWith("["))
				{
					FiltList.Add(LblText);
					LblText = SrFilters.ReadLine();
				}
			}
		}

		// The stream is closed after one pass, so calling FILTER_LIB again would fail.
		SrFilters.Close();
		SrFilters.Dispose();

		return FiltList;
	}
}
