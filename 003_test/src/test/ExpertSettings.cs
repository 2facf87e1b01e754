namespace test
{
    /// <summary>
    /// Eine Optionserweiterung für die Track-Analyzer Optionen mit weiteren Parametern für Frame-Ratio, DistPerFrame-Differenz und DpF-Ratio.
    /// </summary>
    public class ExpertSettings
    {
        public bool EnableExpertSettings;

        /// <summary>
        /// These are only defaults; EnableExpertSettings starts false.
        /// </summary>
        public int MaxDistPerFrameDiff = 80;

        public int FrameRatio = 10;

        public int DpFRatio = 30;
    }
}
