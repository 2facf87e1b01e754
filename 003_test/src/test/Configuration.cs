/*
 * Gathers the project's configuration sections into one serializable object; the constructor
 * creates every section, so none starts null.
 */
namespace test
{
	/// <summary>
	/// ProjectConfiguration-Serializationsklasse.
	/// </summary>
	public class Configuration
	{
		/// <summary>
		/// Each section is a public field, so a serializer can reach it by name.
		/// </summary>
		public GenericInfo SYLEVOGenericInfo;
		public GridModifiers SYLEVOGridModifiers;
		public ExpertSettings SYLEVOExpertSettings;
		public Columns SYLEVOColumns;
		public GraphicSettings SYLEVOGraphSettings;
		public GPSRepair SYLEVOGpsRepair;

		/// <summary>
		/// Die XML-serialisierbare Konfigurations-Klasse instanziieren und intialisieren.
		/// </summary>
		public Configuration()
		{
			SYLEVOGenericInfo = new GenericInfo();
			SYLEVOColumns = new Columns();
			SYLEVOGridModifiers = new GridModifiers();
			SYLEVOExpertSettings = new ExpertSettings();
			SYLEVOGraphSettings = new GraphicSettings();
			SYLEVOGpsRepair = new GPSRepair();
		}
	}
}
