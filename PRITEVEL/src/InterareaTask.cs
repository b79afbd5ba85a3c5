/*
 * Plain holder of public fields for one matrix-based task: a data matrix, three integer counts, a
 * timestamp and four lists, with nothing tying the counts to the matrix size.
 */
using System.Collections.Generic;
using CenterSpace.NMath.Core;


namespace PRITEVEL
{
    class InterareaTask
    {
        public DoubleMatrix m_data;
        public int m_channelnum;
        public int m_datapointnum;
        public int m_modalorder;
        public List<double> m_freqestimates;
        public List<double> m_dampingestimates;
        public List<string> m_location;
        public List<double> m_consistentfreq;
        public double m_timestamp;

        /// <summary>
        /// Counts and timestamp start at zero and every list starts empty, but m_data stays null
        /// until a caller assigns it.
        /// </summary>
        public InterareaTask()
        {
            m_channelnum = 0;
            m_datapointnum = 0;
            m_modalorder = 0;
            m_freqestimates = new List<double>();
            m_dampingestimates = new List<double>();
            m_location = new List<string>();
            m_consistentfreq = new List<double>();
            m_timestamp = 0;
        }
    }
}
