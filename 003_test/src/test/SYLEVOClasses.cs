namespace test
{
    #region Enum

    /// <summary>
    /// Enum für die GPS-Daten-Datei-Formate.
    /// </summary>
    public enum GPSFORMAT
    {
        /// <summary>
        /// The values start at 1, so a zero value is not a defined format.
        /// </summary>
        eTCX = 1,
        eGPX
    }

    /// <summary>
    /// Enum für die GraphViewList
    /// </summary>
    public enum GRAPHFORMAT
    {
        /// <summary>
        /// The values start at 1, so eDPF has the value 4.
        /// </summary>
        eAltitude = 1, 
        eSlope, 
        eSpeed, 
        eDPF
    }
    #endregion
}
