namespace test
{
	/// <summary>
	/// Die CutTable-Klasse fasst die Datei- und Schnittinformationen zusammen.
	/// </summary>
	public class CutTable
	{
		/// <summary>
		/// Die Klasse "GeneralFileInfo" enthält die Informationen über die Schnittdatei.
		/// </summary>
		public GeneralFileInfo FileInfo;

		/// <summary>
		/// Die Klasse "CutInfo" enthält die Informationen über die Schnitte.
		/// </summary>
		public CutInfoClass CutInfo;

		/// <summary>
		/// Der Konstruktor der CutTable.
		/// </summary>
		public CutTable()
		{
			// Both parts are created, so a new table already carries its file header and an empty
			// cut list.
			this.FileInfo = new GeneralFileInfo();
			this.CutInfo = new CutInfoClass();
		}
	}
}
