namespace test
{
    /// <summary>
    /// Serializationsklasse für die GPS-Reparationsoption.
    /// </summary>
    public class GPSRepair
    {
        /// <summary>
        /// Die Modifikation in der "GPSRepair"-Dialogbox ob Höhenkoordinaten-Peaks 
        /// in der Strecke erkannt und reduziert werden sollen.
        /// </summary>
        public bool EnablePeakReduction = true;

        /// <summary>
        /// Der Faktor für die Peak-Reduktion.
        /// </summary>
        public double PeakFactor = 0.6;
    }
}
