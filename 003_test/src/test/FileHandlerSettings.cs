/*
 * Stores the project file name, which starts as "new_track".
 */
namespace test
{
	/// <summary>
	/// FileHandlerSettings-Serializationsklasse.
	/// </summary>
	public class FileHandlerSettings
	{
		public string FileName = "new_track";
	}
}
