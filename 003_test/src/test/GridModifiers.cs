namespace test
{
    /// <summary>
    /// Die Konfigurationsklasse "GridModifiers" dient zur Serialisation von Eigenschaften,
    /// welche für die Berechnung und Darstellung der Strecke maßgebend sind.
    /// </summary>
    public class GridModifiers
    {
        /// <summary>
        /// GridModifierVersion.
        /// </summary>
        public int GridModifierVersion;

		/// <summary>
		/// StartFrame and AutoRefresh default to 0 and false.
		/// </summary>
		public int StartFrame;

        /// <summary>
        /// These defaults apply only when a saved file lacks the values, because the serializer
        /// overwrites them.
        /// </summary>
        public bool AutoRefresh;

        /// <summary>
        /// Der Gitter/Grid-Abstand der Strecke.
        /// </summary>
        public double GridDistance = 50;

        /// <summary>
        /// Der minimale Geschwindigkeitswert bei der Streckenerstellung.
        /// </summary>
        public double MinSpeed = 5;

        /// <summary>
        /// Die Framerate.
        /// </summary>
        public int FrameRate = 25;

        /// <summary>
        /// Der Smooth-Factor.
        /// </summary>
        public int SmoothFactor = 2;

        /// <summary>
        /// Der Max.-speed-Difference-Wert.
        /// </summary>
        public double MaxSpeedDifference = 2;

        /// <summary>
        /// Der Max.-speed-Gradient-Wert.
        /// </summary>
        public double MaxSpeedGrad = 0.5;

        /// <summary>
        /// Flag, dass das Vorzeichen des Speed-Gradients geändert wurde.
        /// </summary>
		public bool SpeedGradientSignChanged = true;
	}
}
