namespace test
{
    using System;

    /// <summary>
    /// Die Klasse enthält allgemeine Parameter eines Projekts.
    /// </summary>
    public class GenericInfo
    {
        /// <summary>
        /// Version des SYLEVOStudios.
        /// </summary>
        public string SYLEVOStudioVersion = @"0.1.4.12";

        /// <summary>
        /// Zuletzt benutzter Pfad der GPS-Daten-Datei.
        /// </summary>
        public string LastUsedGPSDataFilePath = string.Empty;

        /// <summary>
        /// Zuletzt benutztes GPS-Dateiformat
        /// </summary>
        public GPSFORMAT LastUsedGPSFormat = GPSFORMAT.eTCX;

        /// <summary>
        /// Zuletzt benutzter Projektpfad.
        /// </summary>
        public string LastUsedProjectPath = string.Empty;

        /// <summary>
        /// Modifikationsdatum.
        /// </summary>
        public DateTime ModTime;

        /// <summary>
        /// Liefert die Vorgabewerte für die Pfade.
        /// </summary>
        private ExportSettings m_ExportSettings;

        /// <summary>
        /// Der Konstruktor der "GenericInfo"-Klasse.
        /// </summary>
        public GenericInfo()
        {
            // ExportSettings is used only here, to seed the defaults for the two paths.
            this.m_ExportSettings = new ExportSettings();
            // The data path default is taken from GpxPrefix.
            this.LastUsedGPSDataFilePath = this.m_ExportSettings.GpxPrefix;
            // The project path default is taken from GpxSuffix, not from a dedicated project
            // setting.
            this.LastUsedProjectPath = this.m_ExportSettings.GpxSuffix;
            // default(DateTime) marks a project that has never been modified.
            this.ModTime = default(DateTime);
        }
    }
}
