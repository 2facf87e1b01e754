namespace test
{
    /// <summary>
    /// Die Klasse "BalancePair" ist ein Balance-Point: ein Frame und die Frame-Rate dort.
    /// </summary>
    public class BalancePair
    {
        /// <summary>
        /// Der Frame.
        /// </summary>
        public int Frame;

        /// <summary>
        /// Die Frame-Rate.
        /// </summary>
        public double FrameRate;

        /// <summary>
        /// Der Konstruktor der BalancePair-Klasse.
        /// </summary>
        public BalancePair(int a_Frame, double a_FrameRate)
        {
            this.Frame = a_Frame;
            this.FrameRate = a_FrameRate;
        }
    }
}
