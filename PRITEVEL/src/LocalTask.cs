/*
 * Plain holder of public fields for one single-vector task, with a location, two flags, a
 * timestamp and five lists.
 */
using System;
using System.Collections.Generic;
using CenterSpace.NMath.Core;

namespace PRITEVEL
{
    class LocalTask
    {
        public DoubleVector m_data;
        public string m_location;
        public bool m_eventflag;
        public bool m_consistentflag;
        public List<double> m_freqestimates, m_dampingestimates;
        public List<double> m_consistentfreq, m_consistentdamp;
        /// <summary>
        /// Separate from m_data, this list starts empty.
        /// </summary>
        public List<DoubleVector> m_dataset;
        public double m_timestamp;

        /// <summary>
        /// Arguments are stored as passed, with no checks; the consistency flag always starts
        /// false.
        /// </summary>
        public LocalTask(DoubleVector data, string location, bool eventflag)
        {
            m_data = data;
            m_location = location;
            m_eventflag = eventflag;
            m_consistentflag = false;
            m_freqestimates = new List<double>();
            m_dampingestimates = new List<double>();
            m_consistentfreq = new List<double>();
            m_consistentdamp = new List<double>();
            m_dataset = new List<DoubleVector>();
            // NaN here, unlike the zero in InterareaTask, marks an unset timestamp; test it with
            // Double.IsNaN, since NaN never equals itself.
            m_timestamp = Double.NaN;
        }
    }
}
