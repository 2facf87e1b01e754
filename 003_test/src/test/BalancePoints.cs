namespace test
{
    using System.Collections.Generic;

    /// <summary>
    /// Die Klasse "BalancePoints" dient zur Kapselung der Balance-Points der geladenen
    /// GPS-Datei.
    /// </summary>
    public class BalancePoints
    {
        /// <summary>
        /// Die Anzahl der Balance-Points.
        /// </summary>
        private int m_NumOfPoints;

        /// <summary>
        /// Die Balance-Points selbst in Form einer Liste.
        /// </summary>
        private List<BalancePair> m_BalancePairList;

        /// <summary>
        /// Konstruktor der Balance-Points.
        /// </summary>
        public BalancePoints()
        {
            // The count starts at zero so that it matches the empty list created on the next line.
            this.m_NumOfPoints = 0;
            this.m_BalancePairList = new List<BalancePair>();
        }

        /// <summary>
        /// GetAccess auf die Anzahl der Balance-Points.
        /// </summary>
        public int NumOfPoints
        {
            get { return this.m_NumOfPoints; }
        }

        /// <summary>
        /// Die Methode "AddBalancePair" fuegt den uebergebenen a_BalancePair
        /// hinten an die Liste dran.
        /// <param name="a_BalancePair">der Balance-Point</param>
        /// <returns>Return-Value, immer 0</returns>
        /// </summary>
        public int AddBalancePair(BalancePair a_BalancePair)
        {
            // Duplicates are appended as separate entries, and no ordering by frame is enforced.
            this.m_BalancePairList.Add(a_BalancePair);
            // The count is re-read from the list after each add so that NumOfPoints can never
            // drift from the stored pairs.
            this.m_NumOfPoints = this.m_BalancePairList.Count;

            return 0;
        }

        /// <summary>
        /// Die Methode "DeleteBalancePairList" loescht die gesamte Balance-Point-Liste.
        /// </summary>
        /// <returns>Return-Value, immer 0</returns>
        public int DeleteBalancePairList()
        {
            // The count is re-synchronised after clearing, so NumOfPoints becomes 0 rather than
            // keeping the old total.
            this.m_BalancePairList.Clear();
            this.m_NumOfPoints = this.m_BalancePairList.Count;

            return 0;
        }

        /// <summary>
        /// Die Methode "GetFrameFromIndex" gibt den Frame zum uebergebenen Index
        /// in der Liste zurueck.
        /// <param name="a_index">der Index in der Balance-Point-Liste</param>
        /// <returns>der Frame</returns>
        /// </summary>
        public int GetFrameFromIndex(int a_index)
        {
            // The index must lie in 0..NumOfPoints-1, otherwise the list throws
            // ArgumentOutOfRangeException.
            return this.m_BalancePairList[a_index].Frame;
        }

        /// <summary>
        /// Die Methode "GetFrameRateFromIndex" gibt die Frame-Rate zum Index in der
        /// Liste zurück.
        /// </summary>
        /// <param name="a_index">der Index in der Balance-Point-Liste</param>
        /// <returns>die Frame-Rate</returns>
        public double GetFrameRateFromIndex(int a_index)
        {
            // The same index range as GetFrameFromIndex applies; both accessors read the same
            // pair.
            return this.m_BalancePairList[a_index].FrameRate;
        }
    }
}
