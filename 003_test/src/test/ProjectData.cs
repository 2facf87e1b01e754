namespace test
{
	using System.Data;

	/// <summary>
	/// Die Container-Klasse für Projekte, um sie als XML-Datei abzulegen und wieder einzulesen.
	/// </summary>
	public class ProjectData
	{
		/// <summary>
		/// Die Konfiguration, die Datensets und die Datei-Einstellungen des Projekts.
		/// </summary>
		public Configuration SYLEVOConfiguration;
		/// <summary>
		/// DataSet serialises together with its schema, so both tables round-trip through the XML
		/// file.
		/// </summary>
		public DataSet SYLEVODataSet;
		public DataSet CourseSegmentDataSet;
		public FileHandlerSettings SYLEVOFileHandler;

		/// <summary>
		/// Der Konstruktor der "ProjectData"-Klasse.
		/// </summary>
		public ProjectData()
		{
			// Every member is created, so an empty project can be saved straight away.
			this.SYLEVOConfiguration = new Configuration();
			this.SYLEVODataSet = new DataSet();
			this.CourseSegmentDataSet = new DataSet();
			this.SYLEVOFileHandler = new FileHandlerSettings();
		}
	}
}
