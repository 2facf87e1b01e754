namespace test
{
	using System;
	using System.Reflection;

	/// <summary>
	/// Enthält die Version der SYLEVOStudio Software in der die Datei angelegt wurde
	/// sowie den Zeitpunkt der Anlage, sowie dem Dateinamen.
	/// </summary>
	public class GeneralFileInfo
	{
		public string Name;

		public Version SYLEVOStudioVersion;

		public DateTime CreationTime;

		/// <summary>
		/// Der Konstruktor der "GeneralFileInfo"-Klasse.
		/// </summary>
		public GeneralFileInfo()
		{
			// The version and time are taken when the object is constructed, so a deserialised
			// file keeps its stored values in place of these defaults.
			Assembly assembly = Assembly.GetExecutingAssembly();
			this.SYLEVOStudioVersion = assembly.GetName().Version;
			// The name comes from the string resources, not from any path.
			this.Name = StringResources.GetString(148059108);
			// DateTime.Now gives local time, not UTC.
			this.CreationTime = DateTime.Now;
		}
	}
}
