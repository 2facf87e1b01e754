namespace test
{
    using System.Collections.Generic;

    /// <summary>
    /// Die Klasse "CutInfoClass" kapselt die Informationen über die Schnitte, um
    /// jene in den Schnitt-Dateien ablegen zu können.
    /// </summary>
    public class CutInfoClass
	{
        /// <summary>
        /// Die gesamte Anzahl der Frames bevor geschnitten wird.
        /// </summary>
        public int OverallFrameCount;

        /// <summary>
        /// Die Frame-Rate.
        /// </summary>
        public float FrameRate;

        /// <summary>
        /// Die Anzahl der Frames.
        /// </summary>
        public int NumberOfFrames;

        /// <summary>
        /// "CutSectionList" enthält die eigentliche Liste der Schnitte.
        /// </summary>
        public List<FrameRange> CutSectionList;

        /// <summary>
        /// Der Konstruktor der CutInfoClass.
        /// </summary>
        public CutInfoClass()
		{
			// The list is created up front, so code can add cuts without a null check.
			this.CutSectionList = new List<FrameRange>();
			this.OverallFrameCount = 0;
			// All counters start at 0, so a rate of 0 means that no video information has been set
			// yet.
			this.FrameRate = 0;
			this.NumberOfFrames = 0;
		}
	}
}
