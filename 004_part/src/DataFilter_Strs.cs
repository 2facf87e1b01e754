using System;
using System.Collections.Generic;

/// <summary>
/// Class that provide an interface for the data Vars.
/// </summary>
public static class DataFilter_Strs
{
	private static List<String> GlobLibStr;
	private static List<String> GlobModStr;
	private static List<String> GlobDOsStr;
	private static List<String> GlobDi2Str;
	private static List<String> GlobDicStr;
	private static List<String> GlobDizStr;
	private static List<String> GlobDirStr;
	private static List<String> GlobDiuStr;

	/// <summary>
	/// The lib. getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_LibStr() { return GlobLibStr; }

	/// <summary>
	/// The mod. getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_ModStr() { return GlobModStr; }

	/// <summary>
	/// The dos getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_DOsStr() { return GlobDOsStr; }

	/// <summary>
	/// The di2 getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_Di2Str() { return GlobDi2Str; }

	/// <summary>
	/// The dic getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_DicStr() { return GlobDicStr; }

	/// <summary>
	/// The diz getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_DizStr() { return GlobDizStr; }

	/// <summary>
	/// The dir getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_DirStr() { return GlobDirStr; }

	/// <summary>
	/// The diu getter.
	/// </summary>
	/// <returns>The value.</returns>
	public static List<String> DataFilters_DiuStr() { return GlobDiuStr; }

	/// <summary>
	/// Loads all the section lists from the given file.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	public static void DataFilters_Set(String fileName)
	{
		// Each loader opens and scans the whole file once more, so the file is read eight times.
		DataFilters_Lib(fileName);
		DataFilters_Mod(fileName);
		DataFilters_DOs(fileName);
		DataFilters_Di2(fileName);
		DataFilters_Dic(fileName);
		DataFilters_Diz(fileName);
		DataFilters_Dir(fileName);
		DataFilters_Diu(fileName);
	}

	/// <summary>
	/// Loads the lib. section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_Lib(String fileName)
	{
		// The new empty list is replaced by the result straight away; if the read throws, the
		// getter returns an empty list rather than the earlier one.
		GlobLibStr = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		return GlobLibStr = liDF.FILTER_LIB("lib");
	}

	/// <summary>
	/// Loads the mod. section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_Mod(String fileName)
	{
		GlobModStr = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		return GlobModStr = liDF.FILTER_LIB("mod");
	}

	/// <summary>
	/// Loads the dos section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_DOs(String fileName)
	{
		GlobDOsStr = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		// The section name is matched case-insensitively, so "dOS" finds [DOS] as well as [dos].
		return GlobDOsStr = liDF.FILTER_LIB("dOS");
	}

	/// <summary>
	/// Loads the di2 section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_Di2(String fileName)
	{
		GlobDi2Str = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		return GlobDi2Str = liDF.FILTER_LIB("di2");
	}

	/// <summary>
	/// Loads the dic section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_Dic(String fileName)
	{
		GlobDicStr = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		return GlobDicStr = liDF.FILTER_LIB("dic");
	}

	/// <summary>
	/// Loads the diz section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_Diz(String fileName)
	{
		GlobDizStr = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		return GlobDizStr = liDF.FILTER_LIB("diz");
	}

	/// <summary>
	/// Loads the dir section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_Dir(String fileName)
	{
		GlobDirStr = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		return GlobDirStr = liDF.FILTER_LIB("dir");
	}

	/// <summary>
	/// Loads the diu section.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The lines of the section.</returns>
	public static List<String> DataFilters_Diu(String fileName)
	{
		GlobDiuStr = new List<String>();
		DataFilter liDF = new DataFilter(fileName);
		return GlobDiuStr = liDF.FILTER_LIB("diu");
	}
}
