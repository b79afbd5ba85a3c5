/*
 * Holds the static numeric, signal-check, plotting and logging helpers of a modal-analysis tool.
 * For the mode fit, CalculateOutput takes the poles zi and builds the matrix of their powers, one
 * row per sample. It solves for complex residues per channel by least squares and turns each pole
 * into damping, frequency in hertz and damping ratio. Callers can then keep modes in a frequency
 * and damping band with RefineOutput1, and get per-mode energies from CalculateEnergy into
 * matrices they allocate. RefineOutput2 drops low-energy modes, and SortEnergy orders what is left
 * by energy. The other helpers preprocess channels, flag channels with events against step, spread
 * or threshold tests, draw ZedGraph curves and append text to log files. The only shared state is
 * m_displayPronyMessage, which only the FindMaximum overloads read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CenterSpace.NMath.Core;
using CenterSpace.NMath.Matrix;
using System.Threading.Tasks;
using ZedGraph;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;


namespace PRITEVEL
{
    /// <summary>
    /// Every member is static, and m_displayPronyMessage is the only stored state.
    /// </summary>
    internal static class CommonModule
    {
        /// <summary>
        /// While true, the FindMaximum overloads throw on an empty range. While false they skip the
        /// throw and report V[start] as the maximum. It is public and writable, so any caller can
        /// change it for all later calls.
        /// </summary>
        public static bool m_displayPronyMessage = true;

        /// <summary>
        /// Keeps a mode only if its frequency is at least 1e-6, its damping ratio is at most
        /// MaxDamping and its frequency lies in [FreqLo, FreqUp], bounds included. All five ref
        /// arguments are then replaced with new objects that hold the kept modes in their old
        /// order. The mode count comes from Amplitude.Cols, so the three vectors need at least that
        /// many entries. For example, frequencies {0.5, -0.5, 1.2} with band [0.1, 1.0] keep only
        /// the first mode.
        /// </summary>
        public static void RefineOutput1(double FreqLo, double FreqUp, double MaxDamping,
            ref DoubleVector Frequency, ref DoubleVector Damping, ref DoubleVector DampRatio, ref DoubleMatrix Amplitude, ref DoubleMatrix Phase)
        {
            List<double> temp_F = new List<double>();
            List<double> temp_D = new List<double>();
            List<double> temp_DR = new List<double>();
            List<List<double>> temp_A = new List<List<double>>();
            List<List<double>> temp_P = new List<List<double>>();
            int num_channel = Amplitude.Rows;
            int num_mode = Amplitude.Cols;
            for (int i = 0; i < num_mode; i++)
            {
                // This test is applied before the band test and whatever FreqLo is, so
                // negative-frequency poles and poles at zero frequency are dropped even when
                // FreqLo is zero or negative.
                if (Frequency[i] < 0.000001)
                    continue;
                if (DampRatio[i] > MaxDamping || Frequency[i] < FreqLo || Frequency[i] > FreqUp)
                    continue;
                temp_F.Add(Frequency[i]);
                temp_DR.Add(DampRatio[i]);
                temp_D.Add(Damping[i]);
                // Each kept mode gets a new inner list, and index Count-1 addresses the one just
                // added while the channel loop fills it.
                temp_A.Add(new List<double>());
                temp_P.Add(new List<double>());
                for (int j = 0; j < num_channel; j++)
                {
                    temp_A[temp_A.Count - 1].Add(Amplitude[j, i]);
                    temp_P[temp_P.Count - 1].Add(Phase[j, i]);
                }
            }
            // When no mode passes, the outputs become zero-length vectors and num_channel-by-0
            // matrices, not null.
            num_mode = temp_F.Count;
            Frequency = new DoubleVector(num_mode); DampRatio = new DoubleVector(num_mode); Damping = new DoubleVector(num_mode);
            Amplitude = new DoubleMatrix(num_channel, num_mode); Phase = new DoubleMatrix(num_channel, num_mode);
            for (int i = 0; i < num_mode; i++)
            {
                Frequency[i] = temp_F[i]; Damping[i] = temp_D[i]; DampRatio[i] = temp_DR[i];
                for (int j = 0; j < num_channel; j++)
                {
                    Amplitude[j, i] = temp_A[i][j];
                    Phase[j, i] = temp_P[i][j];
                }
            }
        }

        // Use the average energy of all dataset to filter out the modes
        public static void CalculateEnergy(double Fs, double window, DoubleVector Frequency, DoubleVector Damping, DoubleVector DampRatio,
            DoubleMatrix Amplitude, DoubleMatrix Phase, ref DoubleMatrix Energy, ref DoubleMatrix relativeEnergy,
            ref DoubleVector TotalEnergy, ref DoubleVector TotalrelativeEnergy)
        {
            // Energy, relativeEnergy, TotalEnergy and TotalrelativeEnergy must already be sized
            // channels by modes and modes, because they are written in place. TotalEnergy is added
            // to with +=, so it must start at zero or earlier totals carry over. The sample count
            // is the number of integers k below window*Fs. For example, window 10 and Fs 30 give k
            // = 0 to 299, which is 300 samples, and window*Fs of 2.5 gives 3 samples.
            int num_channel = Amplitude.Rows;
            int num_mode = Amplitude.Cols;
            double TempSum = 0.0;
            for (int i = 0; i < num_channel; i++)
            {
                for (int j = 0; j < num_mode; j++)
                {
                    // Each cell is reset before its sum, so Energy does not accumulate across
                    // calls the way TotalEnergy does.
                    Energy[i, j] = 0.0;
                    for (int k = 0; k < window * Fs; k++)
                    {
                        // Squares 2*A*e^(d*t)*cos(2*pi*f*t + phase) at t = k/Fs and sums the
                        // results. Phase is in radians, as CalculateOutput gives it. The sum
                        // runs over the window's samples.
                        Energy[i, j] += (Amplitude[i, j] * Math.Exp(Damping[j] * k * 1.0 / Fs)) * 2 * Math.Cos(2 * Math.PI * Frequency[j] * k * 1.0 / Fs + Phase[i, j]) *
                                        (Amplitude[i, j] * Math.Exp(Damping[j] * k * 1.0 / Fs)) * 2 * Math.Cos(2 * Math.PI * Frequency[j] * k * 1.0 / Fs + Phase[i, j]);
                    }
                    // This row normalisation is repeated after each mode, and the pass after the
                    // last mode of the channel sets the final shares. When the channel's summed
                    // energy is zero, the row of relativeEnergy is left as the caller passed it.
                    TempSum = 0.0;
                    for (int k = 0; k < num_mode; k++)
                        TempSum += Energy[i, k];
                    if (TempSum > 0)
                    {
                        for (int k = 0; k < num_mode; k++)
                        {
                            relativeEnergy[i, k] = Energy[i, k] / TempSum;
                        }
                    }
                }
            }
            // TotalEnergy gains each mode's mean energy over the channels. For example, energies 4
            // and 6 on two channels add 5.
            for (int i = 0; i < num_mode; i++)
            {
                for (int j = 0; j < num_channel; j++)
                {
                    TotalEnergy[i] = TotalEnergy[i] + Energy[j, i] / num_channel;
                }
            }
            // Each mode's share of the summed TotalEnergy goes into TotalrelativeEnergy. If that
            // sum is zero, TotalrelativeEnergy is left untouched.
            TempSum = 0.0;
            for (int i = 0; i < num_mode; i++)
                TempSum += TotalEnergy[i];
            if (TempSum > 0)
            {
                for (int i = 0; i < num_mode; i++)
                {
                    TotalrelativeEnergy[i] = TotalEnergy[i] / TempSum;
                }
            }
        }

        /// <summary>
        /// Keeps a mode only when its TotalrelativeEnergy is at least MinrelativeEnergy. All nine
        /// ref arguments are rebuilt with the kept modes in their old order. The shares are not
        /// renormalised, so shares {0.6, 0.3, 0.1} with a minimum of 0.15 keep two modes whose
        /// shares sum to 0.9. It should run after CalculateEnergy, because it reads every energy
        /// array at the size Amplitude.Cols gives.
        /// </summary>
        public static void RefineOutput2(double MinrelativeEnergy, ref DoubleVector Frequency, ref DoubleVector Damping, ref DoubleVector DampRatio, 
            ref DoubleMatrix Amplitude, ref DoubleMatrix Phase, ref DoubleMatrix Energy, ref DoubleMatrix relativeEnergy, 
            ref DoubleVector TotalEnergy, ref DoubleVector TotalrelativeEnergy)
        {
            List<double> temp_F = new List<double>();
            List<double> temp_D = new List<double>();
            List<double> temp_DR = new List<double>();
            List<List<double>> temp_A = new List<List<double>>();
            List<List<double>> temp_P = new List<List<double>>();
            List<List<double>> temp_Energy = new List<List<double>>();
            List<List<double>> temp_relativeEnergy = new List<List<double>>();
            List<double> temp_TotalEnergy = new List<double>();
            List<double> temp_TotalrelativeEnergy = new List<double>();
            int num_channel = Amplitude.Rows;
            int num_mode = Amplitude.Cols;
            for (int i = 0; i < num_mode; i++)
            {
                if (TotalrelativeEnergy[i] < MinrelativeEnergy)
                    continue;

                temp_F.Add(Frequency[i]);
                temp_DR.Add(DampRatio[i]);
                temp_D.Add(Damping[i]);
                temp_TotalEnergy.Add(TotalEnergy[i]);
                temp_TotalrelativeEnergy.Add(TotalrelativeEnergy[i]);
                temp_A.Add(new List<double>());
                temp_P.Add(new List<double>());
                temp_Energy.Add(new List<double>());
                temp_relativeEnergy.Add(new List<double>());
                for (int j = 0; j < num_channel; j++)
                {
                    temp_A[temp_A.Count - 1].Add(Amplitude[j, i]);
                    temp_P[temp_P.Count - 1].Add(Phase[j, i]);
                    temp_Energy[temp_Energy.Count - 1].Add(Energy[j, i]);
                    temp_relativeEnergy[temp_relativeEnergy.Count - 1].Add(relativeEnergy[j, i]);
                }
            }
            num_mode = temp_F.Count;
            Frequency = new DoubleVector(num_mode); DampRatio = new DoubleVector(num_mode); Damping = new DoubleVector(num_mode);
            Amplitude = new DoubleMatrix(num_channel, num_mode); Phase = new DoubleMatrix(num_channel, num_mode);
            TotalEnergy = new DoubleVector(num_mode); TotalrelativeEnergy = new DoubleVector(num_mode);
            Energy = new DoubleMatrix(num_channel, num_mode); relativeEnergy = new DoubleMatrix(num_channel, num_mode);
            for (int i = 0; i < num_mode; i++)
            {
                Frequency[i] = temp_F[i]; Damping[i] = temp_D[i]; DampRatio[i] = temp_DR[i]; TotalEnergy[i] = temp_TotalEnergy[i]; TotalrelativeEnergy[i] = temp_TotalrelativeEnergy[i];
                for (int j = 0; j < num_channel; j++)
                {
                    Amplitude[j, i] = temp_A[i][j];
                    Phase[j, i] = temp_P[i][j];
                    Energy[j, i] = temp_Energy[i][j];
                    relativeEnergy[j, i] = temp_relativeEnergy[i][j];
                }
            }
        }

        /// <summary>
        /// Reorders every per-mode array by descending TotalrelativeEnergy. It sorts a copy of the
        /// shares and then, for each rank, picks the first unused mode whose share is within 1e-6
        /// of that rank's value. For shares {0.2, 0.5, 0.3} the new order takes modes 1, 2 and 0.
        /// The copy has Frequency.Length entries while the loops run to Amplitude.Cols, so the two
        /// sizes must agree.
        /// </summary>
        public static void SortEnergy(ref DoubleVector Frequency, ref DoubleVector Damping, ref DoubleVector DampRatio, 
            ref DoubleMatrix Amplitude, ref DoubleMatrix Phase, ref DoubleMatrix Energy, ref DoubleMatrix relativeEnergy, 
            ref DoubleVector TotalEnergy, ref DoubleVector TotalrelativeEnergy)
        {
            int num_channel = Amplitude.Rows;
            int num_mode = Amplitude.Cols;

            List<double> templist = new List<double>();
            for (int i = 0; i < Frequency.Length; i++)
                templist.Add(TotalrelativeEnergy[i]);
            // Sort followed by Reverse gives descending order, so rank 0 holds the largest share.
            templist.Sort();
            templist.Reverse();

            DoubleMatrix temp_A = new DoubleMatrix(num_channel, num_mode);
            DoubleMatrix temp_P = new DoubleMatrix(num_channel, num_mode);
            DoubleVector temp_F = new DoubleVector(num_mode);
            DoubleVector temp_D = new DoubleVector(num_mode);
            DoubleVector temp_DR = new DoubleVector(num_mode);
            DoubleMatrix temp_Energy = new DoubleMatrix(num_channel, num_mode);
            DoubleMatrix temp_relativeEnergy = new DoubleMatrix(num_channel, num_mode);
            DoubleVector temp_TotalEnergy = new DoubleVector(num_mode);
            DoubleVector temp_TotalrelativeEnergy = new DoubleVector(num_mode);
            // Each mode fills one slot, so modes of equal energy keep their own slots.
            bool[] taken = new bool[num_mode];

            // A rank whose value matches no unused mode leaves its slot at zero in every output. A
            // NaN share, for example, compares false against every value.
            for (int i = 0; i < num_mode; i++)
            {
                for (int j = 0; j < num_mode; j++)
                    if (!taken[j] && Math.Abs(TotalrelativeEnergy[j] - templist[i]) < 0.000001)
                    {
                        taken[j] = true;
                        temp_TotalrelativeEnergy[i] = TotalrelativeEnergy[j];
                        temp_TotalEnergy[i] = TotalEnergy[j];
                        temp_F[i] = Frequency[j];
                        temp_D[i] = Damping[j];
                        temp_DR[i] = DampRatio[j];
                        for (int k = 0; k < num_channel; k++)
                        {
                            temp_A[k, i] = Amplitude[k, j];
                            temp_P[k, i] = Phase[k, j];
                            temp_relativeEnergy[k, i] = relativeEnergy[k, j];
                            temp_Energy[k, i] = Energy[k, j];
                        }
                        break;
                    }
            }
            Frequency = temp_F.Clone();
            Damping = temp_D.Clone();
            DampRatio = temp_DR.Clone();
            Amplitude = temp_A.Clone();
            Phase = temp_P.Clone();
            Energy = temp_Energy.Clone();
            TotalrelativeEnergy = temp_TotalrelativeEnergy.Clone();
            TotalEnergy = temp_TotalEnergy.Clone();
            relativeEnergy = temp_relativeEnergy.Clone();
        }

        /// <summary>
        /// Divides every magnitude by the largest one and subtracts that entry's angle from every
        /// angle. The reference is the first entry holding the maximum, because the test is
        /// strictly greater. Angles are not wrapped and keep whatever unit the caller used. For
        /// example, magnitudes {2, 4, 1} with angles {10, 30, -20} become {0.5, 1, 0.25} and {-20,
        /// 0, -50}. If no magnitude is above zero, temp_max stays 0 and the divisions give
        /// infinities or NaN.
        /// </summary>
        public static void NormalizeModeShape(ref List<double> MS_Mag, ref List<double> MS_Angle)
        {
            double temp_max = 0.0, temp_angle = 0.0;
            for (int i = 0; i < MS_Mag.Count(); i++)
                if (MS_Mag[i] > temp_max)
                {
                    temp_max = MS_Mag[i];
                    temp_angle = MS_Angle[i];
                }
            for (int i = 0; i < MS_Mag.Count(); i++)
            {
                MS_Mag[i] = MS_Mag[i] / temp_max;
                MS_Angle[i] = MS_Angle[i] - temp_angle;
            }

        }

        /// <summary>
        /// Keeps columns 0, factor, 2*factor and so on, for a total of Cols/factor columns rounded
        /// down. Fs and N are updated to match. For example, 100 columns with factor 3 keep 33
        /// columns, from 0 to 96, and Fs 30 becomes 10. A factor of zero throws in the integer
        /// division.
        /// </summary>
        public static void Downsample(ref DoubleMatrix data, ref double Fs, ref int N, int factor)
        {
            DoubleMatrix temp_data = new DoubleMatrix(data.Rows, data.Cols / factor);
            for (int i = 0; i < temp_data.Rows; i++)
            {
                for (int j = 0; j < temp_data.Cols; j++)
                {
                    temp_data[i, j] = data[i, j * factor];
                }
            }
            data = temp_data;
            Fs = Fs / factor;
            N = data.Cols;
        }


        /// <summary>
        /// Preprocess the data: remove the mean value and normalize each channel
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataPointNum"></param>
        /// <param name="channelNum"></param>
        /// <param name="m_removeMeanValue"></param>
        /// <param name="m_normalizeData"></param>
        /// <param name="m_detrendData"></param>
        public static void DataPreprocess(ref DoubleMatrix data, int dataPointNum, int channelNum, bool m_removeMeanValue,
            bool m_normalizeData, bool m_detrendData)
        {
            // Rows are channels and columns are samples, and only the first dataPointNum samples
            // of the first channelNum rows are used. For example, the row {-2, 1, 4} has mean 1,
            // becomes {-3, 0, 3} and then {-1, 0, 1} after scaling.
            double mean_value = 0;
            int i, j;
            double temp_max = 0;
            //demean
            if (m_removeMeanValue)
            {
                for (j = 0; j < channelNum; j++)
                { 
                    mean_value = 0;
                    for (i = 0; i < dataPointNum; i++)
                    {
                        mean_value += data[j, i];
                    }
                    mean_value /= dataPointNum;
                    for (i = 0; i < dataPointNum; i++)
                    {
                        data[j, i] = data[j, i] - mean_value;
                    }
                }
            }

            //normalize
            if (m_normalizeData)
            {
                for (j = 0; j < channelNum; j++)
                {
                    temp_max = 0;
                    for (i = 0; i < dataPointNum; i++)
                        if (temp_max < Math.Abs(data[j, i]))
                            temp_max = Math.Abs(data[j, i]);
                    // A channel whose peak magnitude is 1e-6 or less is left unscaled, which
                    // avoids dividing by zero on a flat channel.
                    if (Math.Abs(temp_max) > 0.000001)
                        for (i = 0; i < dataPointNum; i++)
                            data[j, i] = data[j, i] / temp_max;
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but it can detrend first and reports per-channel values:
        /// the removed mean (0 when not removed) and the scale (1 when not normalising).
        /// </summary>
        public static void DataPreprocess(ref DoubleMatrix data, int dataPointNum, int channelNum, bool m_removeMeanValue,
            bool m_normalizeData, bool m_detrendData, out List<double> Max_Abs, out List<double> DC_Values)
        {
            // Both lists are built here with one entry per channel, so the caller gets channelNum
            // entries in each whatever the flags are.
            Max_Abs = new List<double>();
            DC_Values = new List<double>();

            double mean_value = 0;
            int i, j;
            double temp_max = 0;
            //detrend ---- traditional w/ window smoothing
            double tau = 0.1;
            // Each channel is replaced by a smoothed derivative, not by the data minus a fitted
            // trend. The bracket is the five-point difference stencil centred on sample i-2
            // without its 1/12 factor, so a ramp rising s per sample gives 12s and a constant
            // gives 0. The running value then moves a tenth of the way toward each new bracket.
            // For x[n] = 2n, the bracket is 24, store[4] is 2.4 and store[5] is 4.56, and the
            // values approach 24. This needs at least five samples per channel.
            if (m_detrendData)
            {
                //Create Buffer
                DoubleVector store = new DoubleVector(dataPointNum);
                for (j = 0; j < channelNum; j++)
                {
                    for (i = 0; i < 4; i++)
                    {
                        store[i] = 0.0;
                    }
                    for (i = 4; i < dataPointNum; i++)
                    {
                        store[i] = store[i - 1] * (1 - tau) + tau * (-data[j, i] + 8 * data[j, (i - 1)] - 8 * data[j, (i - 3)] + data[j, (i - 4)]);

                    }
                    // The four seed slots take the first computed value, so the head of the
                    // channel is not a run of zeros.
                    for (i = 0; i < 4; i++)
                    {
                        store[i] = store[4];
                    }
                    for (i = 0; i < dataPointNum; i++)
                    {
                        data[j, i] = store[i];
                    }
                }
            }
            //demean
            if (m_removeMeanValue)
            {
                for (j = 0; j < channelNum; j++)
                {
                    mean_value = 0;
                    for (i = 0; i < dataPointNum; i++)
                    {
                        mean_value += data[j, i];
                    }
                    mean_value /= dataPointNum;
                    for (i = 0; i < dataPointNum; i++)
                    {
                        data[j, i] = data[j, i] - mean_value;
                    }
                    // The mean is recorded after the detrend step, so when both flags are set this
                    // is the mean of the filtered signal, not of the raw channel.
                    DC_Values.Add(mean_value);
                }
            }

            //normalize
            if (m_normalizeData)
            {
                for (j = 0; j < channelNum; j++)
                {
                    temp_max = 0;      
                    for (i = 0; i < dataPointNum; i++)
                        if (temp_max < Math.Abs(data[j, i]))
                            temp_max = Math.Abs(data[j, i]);
                    if (Math.Abs(temp_max) > 0.000001)
                        for (i = 0; i < dataPointNum; i++)
                            data[j, i] = data[j, i] / temp_max;
                    // The peak is recorded even when it is at or below 1e-6 and the channel was
                    // not divided.
                    Max_Abs.Add(temp_max);
                }
            }
            // Callers index both lists per channel, so a step left out gives neutral values.
            for (j = 0; j < channelNum && !m_removeMeanValue; j++) DC_Values.Add(0);
            for (j = 0; j < channelNum && !m_normalizeData; j++) Max_Abs.Add(1);
        }

        /// <summary>
        /// Vector data preprocess
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataPointNum"></param>
        /// <param name="channelNum"></param>
        /// <param name="m_removeMeanValue"></param>
        /// <param name="m_normalizeData"></param>
        public static void DataPreprocess(ref DoubleVector data, int dataPointNum, int channelNum, bool m_removeMeanValue, bool m_normalizeData)
        {
            //demean
            double mean_value = 0.0;
            // This overload handles one signal, and channelNum plays no part in its arithmetic.
            int i;
            double temp_max = 0;
            if (m_removeMeanValue)
            {
                mean_value = 0;
                for (i = 0; i < dataPointNum; i++)
                {
                    mean_value += data[i];
                }
                mean_value /= dataPointNum;
                for (i = 0; i < dataPointNum; i++)
                {
                    data[i] = data[i] - mean_value;
                }
            }

            //normalize
            if (m_normalizeData)
            {
                temp_max = 0;
                for (i = 0; i < dataPointNum; i++)
                    if (temp_max < Math.Abs(data[i]))
                        temp_max = Math.Abs(data[i]);
                if (Math.Abs(temp_max) > 0.000001)
                    for (i = 0; i < dataPointNum; i++)
                        data[i] = data[i] / temp_max;
            }
        }

        public static void DataPreprocess(ref DoubleVector data, int dataPointNum, int channelNum, bool m_removeMeanValue,
            bool m_normalizeData, out List<double> Max_Abs)
        {
            // Max_Abs receives a single value, and only when normalising. With the flag off it
            // stays empty, unlike the matrix overload, which fills neutral entries.
            Max_Abs = new List<double>();
            double mean_value = 0.0;
            int i;
            double temp_max = 0;
            if (m_removeMeanValue)
            {
                mean_value = 0;
                for (i = 0; i < dataPointNum; i++)
                {
                    mean_value += data[i];
                }
                mean_value /= dataPointNum;
                for (i = 0; i < dataPointNum; i++)
                {
                    data[i] = data[i] - mean_value;
                }
            }

            //normalize
            if (m_normalizeData)
            {
                temp_max = 0;
                for (i = 0; i < dataPointNum; i++)
                    if (temp_max < Math.Abs(data[i]))
                        temp_max = Math.Abs(data[i]);
                if (Math.Abs(temp_max) > 0.000001)
                    for (i = 0; i < dataPointNum; i++)
                        data[i] = data[i] / temp_max;
                Max_Abs.Add(temp_max);
            }
        }

        /// <summary>
        /// Find value and its index
        /// </summary>
        /// <param name="V"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="max"></param>
        /// <param name="index"></param>
        public static void FindMaximum(DoubleVector V, int start, int end, out double max, out int index)
        {
            // The range start to end includes both ends, and ties keep the earlier index because
            // the test is strictly greater. For example, {3, 7, 7, 1} over 0 to 3 gives 7 at index
            // 1. When end is below start and m_displayPronyMessage is false, the method returns
            // V[start] at index start without scanning.
            if (end - start < 0)
            {
                if (m_displayPronyMessage)
                    throw new ArgumentException("Error in FindMaximum");
            }
            max = V[start];
            index = start;
            for (int i = start; i <= end; i++)
                if (V[i] > max)
                {
                    max = V[i];
                    index = i;
                }
        }
        /// <summary>
        /// Works as the DoubleVector overload does, over List elements, including the dependence on
        /// m_displayPronyMessage.
        /// </summary>
        public static void FindMaximum(List<double> V, int start, int end, out double max, out int index)
        {
            if (end - start < 0)
            {
                if (m_displayPronyMessage)
                    throw new ArgumentException("Error in FindMaximum");
            }
            max = V[start];
            index = start;
            for (int i = start; i <= end; i++)
                if (V[i] > max)
                {
                    max = V[i];
                    index = i;
                }
        }

        /// <summary>
        /// Works as the DoubleVector overload does, over an array.
        /// </summary>
        public static void FindMaximum(double[] V, int start, int end, out double max, out int index)
        {
            if (end - start < 0)
            {
                if (m_displayPronyMessage)
                    throw new ArgumentException("Error in FindMaximum");
            }
            max = V[start];
            index = start;
            for (int i = start; i <= end; i++)
                if (V[i] > max)
                {
                    max = V[i];
                    index = i;
                }
        }

        /// <summary>
        /// The range includes both ends, and ties keep the earlier index. Unlike FindMaximum, an
        /// empty range always throws, whatever m_displayPronyMessage holds.
        /// </summary>
        public static void FindMinimum(DoubleVector V, int start, int end, out double min, out int index)
        {
            if (end - start < 0)
            {
                throw new ArgumentException("Error in FindMinimum");
            }
            min = V[start];
            index = start;
            for (int i = start; i <= end; i++)
            {
                if (V[i] < min)
                {
                    min = V[i];
                    index = i;
                }
            }
        }

        public static void FindMinimum(List<double> V, int start, int end, out double min, out int index)
        {
            if (end - start < 0)
            {
                throw new ArgumentException("Error in FindMinimum");
            }
            min = V[start];
            index = start;
            for (int i = start; i <= end; i++)
            {
                if (V[i] < min)
                {
                    min = V[i];
                    index = i;
                }
            }
        }
        public static void FindMinimum(double[] V, int start, int end, out double min, out int index)
        {
            if (end - start < 0)
            {
                throw new ArgumentException("Error in FindMinimum");
            }
            min = V[start];
            index = start;
            for (int i = start; i <= end; i++)
            {
                if (V[i] < min)
                {
                    min = V[i];
                    index = i;
                }
            }
        }

        /// <summary>
        /// LINQ Average throws InvalidOperationException on an empty list, while the DoubleVector
        /// overload below returns NaN from 0/0.
        /// </summary>
        public static double FindMeanValue(List<double> v)
        {
            return v.Average();
        }
        public static double FindMeanValue(DoubleVector v)
        {
            double result = 0;
            for (int i = 0; i < v.Length; i++)
                result += v[i];
            return result / v.Length;
        }
        /// <summary>
        /// LINQ Max and Min throw InvalidOperationException on an empty list.
        /// </summary>
        public static double FindMaxValue(List<double> v)
        {
            return v.Max();
        }
        public static double FindMinValue(List<double> v)
        {
            return v.Min();
        }

        /// <summary>
        /// Returns the index of the element nearest to data, keeping the first one on ties. Because
        /// min starts at 1e6, elements farther away than that are never chosen, and -1 comes back
        /// when the vector is empty or every element is that far. For example, 2.4 against {1, 2,
        /// 3} gives index 1, since 0.4 is less than 0.6.
        /// </summary>
        public static int FindClosestIndex(double data, DoubleVector dataList)
        {
            int result = -1;
            int i;
            List<double> temp_list = new List<double>();
            double min = 1000000;
            for (i = 0; i < dataList.Length; i++)
            {
                temp_list.Add(Math.Abs(dataList[i] - data));
                if (temp_list[i] < min)
                {
                    min = temp_list[i];
                    result = i;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the first index whose value is within 0.001 of data, or -1 if none is. For
        /// example, 1.2345 in {1.2, 1.234} gives index 1.
        /// </summary>
        public static int FindIndex(double data, DoubleVector dataList)
        {
            int result = -1;
            for (int i = 0; i < dataList.Length; i++)
                if (Math.Abs(dataList[i] - data) < 0.001)
                {
                    result = i;
                    break;
                }
            return result;
        }
        public static int FindIndex(double data, List<double> dataList)
        {
            int result = -1;
            for (int i = 0; i < dataList.Count; i++)
                if (Math.Abs(dataList[i] - data) < 0.001)
                {
                    result = i;
                    break;
                }
            return result;
        }

        /// <summary>
        /// String.Compare with two arguments compares case-sensitively under the current culture,
        /// and the method returns the first match or -1.
        /// </summary>
        public static int FindIndex(string data, List<string> dataList)
        {
            int result = -1;
            for (int i = 0; i < dataList.Count; i++)
                if (String.Compare(dataList[i], data) == 0)
                {
                    result = i;
                    break;
                }
            return result;
        }

        /// <summary>
        /// Calculates the minimum norm least squares solution of a complex 
        /// system of linear equations AX = B using the singular value 
        /// decomposition of A; A is a complex M-by-N matrix all of singular
        /// values will be NaN if there is any error
        /// </summary>
        /// <param name="A"></param>
        /// <param name="S"></param>
        /// <param name="U"></param>
        /// <param name="V"></param>
        public static void ComplexSingularValueDecomposition(DoubleComplexMatrix A, out DoubleVector S,
            out DoubleComplexMatrix U, out DoubleComplexMatrix V)
        {
            // Builds the real 2m-by-2n matrix [[Re A, Im A], [-Im A, Re A]], takes its real SVD,
            // and reads back n singular values at indices 0, 2, 4 and so on. Each complex vector
            // is assembled from the top half of a real column as its real part and minus the
            // bottom half as its imaginary part. For a 3x2 input, B is 6x4 and S comes from
            // singular values 0 and 2.
            int m = A.Rows;
            int n = A.Cols;
            try
            {
                bool flag = true;
                DoubleMatrix B = new DoubleMatrix(m + m, n + n);
                for (int i = 0; i < m; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        if (!double.IsInfinity(A[i, j].Real))
                        {
                            B[i, j] = A[i, j].Real;
                        }
                        else
                        {
                            // An infinite real or imaginary part clears flag. The SVD is then
                            // skipped and S, U and V come back all zero, while NaN fill comes only
                            // from the catch below. NaN entries do not clear flag.
                            flag = false;
                        }
                        if (!double.IsInfinity(A[i, j].Imag))
                        {
                            B[i, j + n] = A[i, j].Imag;
                        }
                        else
                        {
                            flag = false;
                        }
                        if (!double.IsInfinity(-A[i, j].Imag))
                        {
                            B[i + m, j] = -A[i, j].Imag;
                        }
                        else
                        {
                            flag = false;
                        }
                        if (!double.IsInfinity(A[i, j].Real))
                        {
                            B[i + m, j + n] = A[i, j].Real;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                }
                S = new DoubleVector(n);
                U = new DoubleComplexMatrix(m, n);
                V = new DoubleComplexMatrix(n, n);
                if (flag)
                {
                    DoubleSVDecomp svd = new DoubleSVDecomp(B);
                    for (int j = 0; j < n; j++)
                    {
                        // If reading a singular value throws, that entry of S stays zero and the
                        // loop goes on.
                        try
                        {
                            S[j] = svd.SingularValues[j + j];
                        }
                        catch
                        {
                        }
                    }
                    for (int i = 0; i < m; i++)
                    {
                        for (int j = 0; j < n; j++)
                        {
                            U[i, j] = new DoubleComplex(svd.LeftVectors[i, j + j], -1 * svd.LeftVectors[i + m, j + j]);
                        }
                    }
                    for (int i = 0; i < n; i++)
                    {
                        for (int j = 0; j < n; j++)
                        {
                            V[i, j] = new DoubleComplex(svd.RightVectors[i, j + j], -1 * svd.RightVectors[i + n, j + j]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                S = new DoubleVector(n);
                U = new DoubleComplexMatrix(m, n);
                V = new DoubleComplexMatrix(n, n);
                for (int j = 0; j < n; j++)
                {
                    try
                    {
                        S[j] = double.NaN;
                    }
                    catch
                    {
                    }
                }
                for (int i = 0; i < m; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        U[i, j] = new DoubleComplex(double.NaN, double.NaN);
                    }
                }
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        V[i, j] = new DoubleComplex(double.NaN, double.NaN);
                    }
                }
            }
        }

        public static void GetPseudoInverse(DoubleComplexMatrix A, out DoubleComplexMatrix X)
        {

            // This 1x1 zero matrix is what callers get if anything throws before X is reassigned.
            X = new DoubleComplexMatrix(1, 1);
            try
            {
                int m = A.Rows;
                int n = A.Cols;
                DoubleVector S;
                DoubleComplexMatrix U;
                DoubleComplexMatrix V;
                ComplexSingularValueDecomposition(A, out S, out U, out V);

                // The rank threshold is max(rows, cols) times 2^-52, the double machine epsilon,
                // and it is absolute. For a 100x10 matrix it is about 2.2e-14, however large the
                // biggest singular value is.
                double tol = Math.Max(A.Rows, A.Cols) * Math.Pow(2, -52);
                int r = 0;

                for (int i = 0; i < S.Length; i++)
                    if (S[i] > tol)
                        r++;
                // When no singular value passes, the result is an n-by-m zero matrix.
                if (r == 0)
                {
                    X = new DoubleComplexMatrix(n, m);
                }
                else
                {
                    // Uses the first r singular values and vectors, relying on S being in
                    // descending order as SVD output is. For example, S = {4, 1e-20} on a 2x2
                    // matrix gives r = 1 and D = [0.25].
                    DoubleComplexMatrix D = new DoubleComplexMatrix(r, r);
                    for (int i = 0; i < r; i++)
                        D[i, i] = 1 / S[i];
                    X = new DoubleComplexMatrix(V.Rows, U.Rows);
                    DoubleComplexMatrix U1 = new DoubleComplexMatrix(U.Rows, r);
                    DoubleComplexMatrix V1 = new DoubleComplexMatrix(V.Rows, r);
                    DoubleComplexMatrix temp = new DoubleComplexMatrix(V1.Rows, D.Cols);
                    for (int i = 0; i < r; i++)
                    {
                        for (int j = 0; j < U.Rows; j++)
                            U1[j, i] = U[j, i];
                        for (int j = 0; j < V.Rows; j++)
                            V1[j, i] = V[j, i];
                    }
                    // The result is V1 * D * U1^H, the pseudo-inverse from the truncated SVD. An
                    // exception in this block leaves X holding whatever was written so far.
                    try
                    {
                        // temp = V1*D;
                        for (int i = 0; i < V1.Rows; i++)
                        {
                            for (int j = 0; j < D.Cols; j++)
                            {
                                DoubleComplex temp2 = 0;
                                for (int k = 0; k < r; k++)
                                {
                                    temp2 += V1[i, k] * D[k, j];
                                }
                                temp[i, j] = temp2;
                            }
                        }
                        //X = temp * U1'
                        DoubleComplexMatrix U2 = NMathFunctions.ConjTranspose(U1);
                        for (int i = 0; i < temp.Rows; i++)
                        {
                            for (int j = 0; j < U1.Rows; j++)
                            {
                                DoubleComplex temp2 = 0;
                                for (int k = 0; k < temp.Cols; k++)
                                {
                                    temp2 += temp[i, k] * U2[k, j];
                                }
                                X[i, j] = temp2;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The future trend match of the decaying pattern;
        /// if the data does not contains dominant modes, 
        /// the output could be very wrong
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataPointNum"></param>
        /// <param name="channelNum"></param>
        /// <param name="modeNum"></param>
        /// <param name="zi"></param>
        /// <param name="deltaT"></param>
        /// <param name="outputAmplitude"></param>
        /// <param name="outputPhase"></param>
        /// <param name="outputDamping"></param>
        /// <param name="outputFrequency"></param>
        /// <param name="outputDampRatio"></param>
        /// <param name="successflag"></param>
        /// <param name="m_ResidueTrimLevel"></param>
        public static void CalculateOutput(DoubleMatrix data, int dataPointNum, int channelNum, int modeNum,
            DoubleComplexVector zi, double deltaT, ref DoubleMatrix outputAmplitude, ref DoubleMatrix outputPhase,
            ref DoubleVector outputDamping, ref DoubleVector outputFrequency, ref DoubleVector outputDampRatio,
            out bool successflag, double m_ResidueTrimLevel)
        {
            // Data rows are channels and columns are samples, and dataPointNum must equal
            // data.Cols for the product below to conform. outputAmplitude and outputPhase are
            // replaced with new channels-by-modes matrices. outputDamping, outputFrequency and
            // outputDampRatio are written in place and need at least modeNum entries.
            successflag = true;
            DoubleComplexMatrix ci = new DoubleComplexMatrix(modeNum, channelNum);
            // calculate the magnitude of the cis (complex residual)
            // calculate the angle of the cis (complex residual)
            // calculate the damping values dn
            // calculate the frequency values fn

            int i, j;
            double real, imag;
            DoubleComplex tempDC;

            try
            {

                // Z holds zi[j] raised to the power i, so the least-squares residues ci fit every
                // sample k as the sum over modes of ci[j] * zi[j]^k.
                DoubleComplexMatrix Z = new DoubleComplexMatrix(dataPointNum, modeNum);
                DoubleComplexMatrix Y = new DoubleComplexMatrix(dataPointNum, channelNum);
                for (i = 0; i < dataPointNum; i++)
                    for (j = 0; j < modeNum; j++)
                        Z[i, j] = NMathFunctions.Pow(zi[j], i);
                //number_of_mode must never = 0. Needs to check for errors before here
                Y = (DoubleComplexMatrix)data.Transpose();

                // ci is modes by channels, and transposing it gives the channel-per-row layout the
                // rest of the file uses. Phase is the argument in radians, in (-π, π].
                DoubleComplexMatrix pinvZ = NMathFunctions.PseudoInverse(Z);

                ci = NMathFunctions.Product(pinvZ, Y);
                outputAmplitude = NMathFunctions.Abs(ci).Transpose();
                outputPhase = NMathFunctions.Arg(ci).Transpose();

                // Taking the log maps each discrete pole to continuous time. Damping is Re/deltaT,
                // frequency in hertz is Im/(2π deltaT) and the damping ratio is -Re/|log z|. With
                // deltaT 0.1 and log z = -0.01 + 0.6283i, this gives damping -0.1 per second,
                // frequency 1.0 Hz and ratio about 0.0159.
                for (j = 0; j < modeNum; j++)
                {
                    tempDC = NMathFunctions.Log(zi[j]);
                    real = tempDC.Real; imag = tempDC.Imag;
                    outputDamping[j] = real / deltaT;
                    outputFrequency[j] = imag / 2 / Math.PI / deltaT;
                    outputDampRatio[j] = (-1.0) * real / NMathFunctions.Abs(tempDC);
                }
                m_ResidueTrimLevel = 0.0001;
                // Amplitudes under the trim level or over 1e10 are set to zero, and Phase keeps
                // its value, so a zeroed mode still reports an angle.
                for (i = 0; i < channelNum; i++)
                {
                    for (j = 0; j < modeNum; j++)
                        if (Math.Abs(outputAmplitude[i, j]) < m_ResidueTrimLevel || Math.Abs(outputAmplitude[i, j]) > 1e10)
                            outputAmplitude[i, j] = 0;
                }
            }
            catch (Exception ex)
            {
                successflag = false;
                // Any failure is rethrown as an ApplicationException that carries the original
                // exception's text.
                throw new ApplicationException("****Common module*****:" + ex.ToString());
            }
        }

        /// <summary>
        /// output the modeShape
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataPointNum"></param>
        /// <param name="channelNum"></param>
        /// <param name="modeNum"></param>
        /// <param name="zi"></param>
        /// <param name="deltaT"></param>
        /// <param name="outputAmplitude"></param>
        /// <param name="outputPhase"></param>
        /// <param name="outputDamping"></param>
        /// <param name="outputFrequency"></param>
        /// <param name="outputDampRatio"></param>
        /// <param name="successflag"></param>
        /// <param name="m_ResidueTrimLevel"></param>
        public static void CalculateOutput(DoubleVector data, int dataPointNum, int channelNum, int modeNum,
            DoubleComplexVector zi, double deltaT, ref DoubleMatrix outputAmplitude, ref DoubleMatrix outputPhase,
            ref DoubleVector outputDamping, ref DoubleVector outputFrequency, ref DoubleVector outputDampRatio,
            out bool successflag, double m_ResidueTrimLevel, ref DoubleComplexMatrix ci, out List<DoubleVector> Modes)
        {
            // The single real signal is copied into each of channelNum columns of Y, so every
            // column of ci comes out the same. ci, outputAmplitude, outputPhase and the three
            // vectors are all written in place. ci must be at least modeNum by channelNum, and
            // outputAmplitude and outputPhase must be at least channelNum by modeNum.
            successflag = true;
            Modes = new List<DoubleVector>();
            // calculate the magnitude of the cis (complex residual)
            // calculate the angle of the cis (complex residual)
            // calculate the damping values dn
            // calculate the frequency values fn

            int i, j;
            double real, imag;
            DoubleComplex tempDC;

            try
            {
                DoubleComplexMatrix Z = new DoubleComplexMatrix(dataPointNum, modeNum);
                DoubleComplexMatrix Y = new DoubleComplexMatrix(dataPointNum, channelNum);
                for (i = 0; i < dataPointNum; i++)
                {
                    for (j = 0; j < modeNum; j++)
                    {
                        Z[i, j] = NMathFunctions.Pow(zi[j], i);
                    }
                }

                //number_of_mode must never = 0. Needs to check for errors before here
                for (i = 0; i < dataPointNum; i++)
                {
                    for (j = 0; j < channelNum; j++)
                    {
                        Y[i, j] = new DoubleComplex(data[i], 0);
                    }
                }

                DoubleComplexMatrix X;
                // This uses the file's own SVD-based pseudo-inverse rather than the library call
                // used in the matrix overload.
                GetPseudoInverse(Z, out X);

                // ci = X * Y
                for (int iii = 0; iii < X.Rows; iii++)
                {
                    for (int jjj = 0; jjj < Y.Cols; jjj++)
                    {
                        DoubleComplex temp1 = 0;
                        for (int kkk = 0; kkk < Y.Rows; kkk++)
                        {
                            temp1 += X[iii, kkk] * Y[kkk, jjj];
                        }
                        ci[iii, jjj] = temp1;
                    }
                }

                for (i = 0; i < modeNum; i++)
                {
                    for (j = 0; j < channelNum; j++)
                    {
                        // use ci
                        outputAmplitude[j, i] = NMathFunctions.Abs(ci[i, j]);
                        // Atan2 gives the phase in radians, in (-π, π].
                        outputPhase[j, i] = Math.Atan2(ci[i, j].Imag, ci[i, j].Real);
                    }
                    tempDC = NMathFunctions.Log(zi[i]);
                    real = tempDC.Real; imag = tempDC.Imag;
                    outputDamping[i] = real / deltaT;
                    outputFrequency[i] = imag / 2 / Math.PI / deltaT;
                    outputDampRatio[i] = (-1.0) * real / (Math.Sqrt((real * real) + (imag * imag)));
                }
                // This is the freq, DR, and amplitude of each mode for that one channel
                Modes.Add(outputFrequency);
                Modes.Add(outputDampRatio);
                for (int ii = 0; ii < channelNum; ii++) Modes.Add(outputAmplitude.Row(ii));
                // Remove small residues
                for (i = 0; i < channelNum; i++)
                {
                    for (j = 0; j < modeNum; j++)
                        if (Math.Abs(outputAmplitude[i, j]) < m_ResidueTrimLevel || Math.Abs(outputAmplitude[i, j]) > 1e10)
                        {
                            outputAmplitude[i, j] = 0;
                        }
                }
            }
            catch (Exception ex)
            {
                successflag = false;
                throw new ApplicationException("****Common module*****:" + ex.ToString());
            }
        }

        /// <summary>
        /// check whether the oscillation is in the range
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="lowerBound"></param>
        /// <param name="upperBound"></param>
        /// <returns></returns>
        public static bool FrequencyCheck(double freq, double lowerBound, double upperBound)
        {
            // Both bounds are excluded, so a frequency equal to lowerBound returns false.
            if (freq > lowerBound && freq < upperBound)
                return true;
            else return false;
        }

        /// <summary>
        /// Fails if any step between neighbouring samples is larger than tol times the absolute row
        /// mean. For example, with mean 60 and tol 0.01 any step over 0.6 fails. With a row mean of
        /// zero, any nonzero step fails.
        /// </summary>
        public static bool DataCheck(DoubleMatrix data, double tol)
        {
            for (int i = 0; i < data.Rows; i++)
            {
                double mean_value = calculate_Mean(data.Row(i));
                for (int j = 1; j < data.Cols; j++)
                {
                    if (Math.Abs(data[i, j] - data[i, j - 1]) > (tol * Math.Abs(mean_value)))// mean_value is used to support very small data 
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Applies the same step test per vector and records the result in sanityflag rather than
        /// returning it. sanityflag needs data.Count entries, and every vector is scanned up to
        /// data[0].Length.
        /// </summary>
        public static void DataCheck(List<DoubleVector> data, ref bool[] sanityflag, double tol)
        {
            for (int i = 0; i < data.Count; i++)
            {
                sanityflag[i] = true;
                double mean_value = calculate_Mean(data[i]);
                for (int j = 1; j < data[0].Length; j++)
                {
                    if (Math.Abs(data[i][j] - data[i][j - 1]) > (tol * Math.Abs(mean_value)))// mean_value is used to support very small data 
                    {
                        sanityflag[i] = false;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// used to check the dvt/cvt for all the signals
        /// </summary>
        /// <param name="data"></param>
        /// <param name="channelNum"></param>
        /// <param name="PMUs"></param>
        /// <param name="EventList"></param>
        /// <param name="dvt"></param>
        /// <param name="cvt"></param>
        public static void DataEventCheck(ref DoubleMatrix data, ref int channelNum, ref string[] PMUs,
              ref bool[] EventList, double dvt, double cvt)
        {
            // For each channel, a sample-to-sample step over dvt percent of the mean, or a std
            // over cvt percent of the mean, marks an event. For example, with mean 100 a step of 3
            // exceeds a dvt of 2. Event channels are then kept in order, with their PMUs names.
            // When there are none, data and PMUs stay as they were but channelNum becomes 0. PMUs
            // needs channelNum entries.
            bool eventflag = true;
            int number = 0;
            int i, j;
            DoubleMatrix temp_data;
            string[] c_temp_PMUs;
            int temp_num;

            DoubleMatrix c_data = new DoubleMatrix(data.Rows, data.Cols);
            EventList = new bool[channelNum];
            bool[] localEventList = new bool[channelNum];
            eventflag = true;
            number = 0;
            for (i = 0; i < channelNum; i++)
                for (j = 0; j < data.Cols; j++)
                    c_data[i, j] = data[i, j];
            // Each iteration writes only its own slot of localEventList, so the parallel loop
            // shares no other state. A mean of zero makes the ratios infinite or NaN, and NaN
            // never passes a test.
            Parallel.For(0, channelNum,
                    ch =>
                    {
                        double mean_value = calculate_Mean(c_data.Row(ch));
                        double std_value = calculate_STD(c_data.Row(ch));
                        localEventList[ch] = false;
                        //way to find dvt is difference between subsequent samples / mean value
                        //to find cvt is std / mean value
                        // The copy c_data is read here, since a lambda cannot use the ref data.
                        for (int k = 1; k < c_data.Row(ch).Length; k++)
                            if (Math.Abs((c_data[ch, k] - c_data[ch, k - 1]) / mean_value) * 100 > dvt)
                            {
                                localEventList[ch] = true; // dvt
                                break;
                            }
                        if (Math.Abs(std_value / mean_value) * 100 > cvt) //cvt
                            localEventList[ch] = true;
                    });
            EventList = localEventList;

            for (i = 0; i < EventList.Length; i++)
                if (EventList[i]) number++;

            temp_data = new DoubleMatrix(number, data.Cols);
            c_temp_PMUs = new string[number];
            temp_num = 0;
            for (i = 0; i < EventList.Length; i++)
            {
                if (EventList[i])
                {
                    for (j = 0; j < data.Cols; j++)
                        temp_data[temp_num, j] = c_data[i, j];

                    c_temp_PMUs[temp_num] = PMUs[i];
                    temp_num++;
                }
            }
            if (number == 0)
            {
                channelNum = 0;
            }
            else
            {
                data = new DoubleMatrix(number, data.Cols);
                PMUs = new string[number];
                data = temp_data;
                PMUs = c_temp_PMUs;
                channelNum = data.Rows;
            }
        }
        /// <summary>
        /// Numeric data type with the PMU signal
        /// </summary>
        /// <param name="data"></param>
        /// <param name="channelNum"></param>
        /// <param name="PMUs"></param>
        /// <param name="EventList"></param>
        /// <param name="eventflag"></param>
        /// <param name="dvt"></param>
        /// <param name="cvt"></param>
        public static void DataEventCheck(ref List<DoubleVector> data, ref int channelNum, ref string[] PMUs,
            ref bool[] EventList, ref bool eventflag,
            double dvt, double cvt)
        {
            // Only flags channels here: data and channelNum come back with the same contents.
            // eventflag is only ever set to true, so callers have to clear it before the call.
            int i, j;

            DoubleMatrix c_data = new DoubleMatrix(data.Count, data[0].Length);
            EventList = new bool[channelNum];
            for (i = 0; i < channelNum; i++)
                for (j = 0; j < data[0].Length; j++)
                    c_data[i, j] = data[i][j];

            // These locals alias the ref arguments, because a lambda cannot capture ref
            // parameters. The parallel loop therefore fills the caller's new EventList array
            // directly.
            bool[] localeventlist = EventList;
            List<DoubleVector> localdata = data;
            Parallel.For(0, channelNum,
                    ch =>
                    {
                        double mean_value = calculate_Mean(c_data.Row(ch));
                        double std_value = calculate_STD(c_data.Row(ch));
                        localeventlist[ch] = false;
                        //way to find dvt is difference between subsequent samples / mean value
                        //to find cvt is std / mean value
                        for (int k = 1; k < localdata[ch].Length; k++)
                            if (Math.Abs((localdata[ch][k] - localdata[ch][k - 1]) / mean_value) * 100 > dvt)
                            {
                                localeventlist[ch] = true;
                                break;
                            }
                        if (Math.Abs(std_value / mean_value) * 100 > cvt)
                            localeventlist[ch] = true;
                    });
            EventList = localeventlist;
            data = localdata;
            for (j = 0; j < channelNum; j++)
            {
                if (EventList[j])
                {
                    eventflag = true;
                }
            }
        }

        /// <summary>
        /// used to find the data with event, the reference channel is set to data with event as default
        /// </summary>
        /// <param name="data"></param>
        /// <param name="PMUs"></param>
        /// <param name="EventList"></param>
        /// <param name="eventflag"></param>
        /// <param name="dvt"></param>
        /// <param name="cvt"></param>
        /// <param name="ref_index"></param>
        public static void DataEventCheck(ref DoubleMatrix data, ref int channelNum, ref string[] PMUs,
            ref bool[] EventList, ref bool eventflag,
            double dvt, double cvt, int ref_index)
        {
            // Runs the same step and spread tests sequentially, then keeps event channels plus the
            // reference channel in their old order. eventflag is raised before the reference is
            // forced on, so the reference alone does not raise it. ref_index is not remapped, so
            // after filtering the reference row sits at the count of kept channels before it. Any
            // exception, such as ref_index being out of range, leaves data unchanged and clears
            // eventflag.
            try
            {
                DoubleMatrix c_data = new DoubleMatrix(data.Rows, data.Cols);
                EventList = new bool[channelNum];
                int number = 0;
                int i, j;
                for (i = 0; i < channelNum; i++)
                    for (j = 0; j < data.Cols; j++)
                        c_data[i, j] = data[i, j];

                double mean_value, std_value;
                for (i = 0; i < channelNum; i++)
                {
                    mean_value = calculate_Mean(c_data.Row(i));
                    std_value = calculate_STD(c_data.Row(i));
                    EventList[i] = false;

                    for (j = 1; j < data.Row(i).Length; j++)
                    {
                        if (Math.Abs((data[i, j] - data[i, j - 1]) / mean_value) * 100 > dvt)
                        {
                            EventList[i] = true;
                            break;
                        }
                    }
                    if (Math.Abs(std_value / mean_value) * 100 > cvt)
                        EventList[i] = true;
                }
                for (i = 0; i < channelNum; i++)
                {
                    if (EventList[i])
                    {
                        eventflag = true;
                    }
                }
                // Forcing the reference channel on means at least one channel is kept whenever
                // ref_index is valid.
                EventList[ref_index] = true;
                for (i = 0; i < EventList.Length; i++)
                    if (EventList[i]) number++;

                DoubleMatrix temp_data = new DoubleMatrix(number, data.Cols);
                string[] temp_PMUs = new string[number];
                int temp_num = 0;
                for (i = 0; i < EventList.Length; i++)
                {
                    if (EventList[i] || i == ref_index)
                    {
                        for (j = 0; j < data.Cols; j++)
                            temp_data[temp_num, j] = c_data[i, j];
                        temp_PMUs[temp_num] = PMUs[i];
                        temp_num++;
                    }
                }

                if (number == 0)
                {
                    channelNum = 0;
                }
                else
                {
                    data = new DoubleMatrix(number, data.Cols);
                    PMUs = new string[number];
                    data = temp_data;
                    PMUs = temp_PMUs;
                    channelNum = data.Rows;
                }
            }
            catch { eventflag = false; }
        }

        /// <summary>
        /// used to find the data with event based on moving window, the reference channel is set to data with event as default
        /// </summary>
        /// <param name="data">inputed matrix</param>
        /// <param name="channelNum">inputed overall channel number</param>
        /// <param name="PMUs">inputed list of current valid PMUs corresponds to the channel number of data overtime</param>
        /// <param name="EventList">outputed list that whether there is event in current data window</param>
        /// <param name="eventflag">outputed flag, used to show whether there is a channel of the data showing event</param>
        /// <param name="event_thresholds">inputed threshold of event we want to keep</param>
        /// <param name="ref_index">inputed reference channel index of the data</param>
        public static void SlidingDataEventCheck(ref DoubleMatrix data, ref int channelNum, ref string[] PMUs,
            ref bool[] EventList, ref bool eventflag, List<double> event_thresholds, int ref_index)
        {
            // Flags a channel when its std is strictly above that channel's threshold, and
            // event_thresholds needs channelNum entries. data is replaced by a clone of itself,
            // and PMUs and channelNum are not changed. The reference channel is marked after
            // eventflag is decided, so it does not raise eventflag on its own.
            int number = 0;
            int i, j;
            try
            {
                DoubleMatrix c_data = new DoubleMatrix(data.Rows, data.Cols);
                EventList = new bool[channelNum];
                number = 0;
                for (i = 0; i < channelNum; i++)
                    for (j = 0; j < data.Cols; j++)
                        c_data[i, j] = data[i, j];

                #region create new data matrix

                bool[] localeventlist = EventList;
                DoubleMatrix localdata = data.Clone();

                Parallel.For(0, channelNum,
                    ch =>
                    {
                        double std_value = calculate_STD(c_data.Row(ch));
                        localeventlist[ch] = false;
                        if (Math.Abs(std_value) > event_thresholds[ch])
                            localeventlist[ch] = true;
                        else
                            localeventlist[ch] = false;
                    });

                #endregion
       
                EventList = localeventlist;
                data = localdata.Clone();

                for (i = 0; i < channelNum; i++)
                    if (EventList[i])
                    {
                        eventflag = true;
                    }

                EventList[ref_index] = true;
                for (i = 0; i < EventList.Length; i++)
                    if (EventList[i]) number++;
            }

            catch { eventflag = false; }
        }

        /// <summary>
        /// used to find the data with event based on moving window, the reference channel is set to data with event as default, to use this code **MUST** sort the data before calling it!! Here we use greddy algorithm to sort the data according to their sdt/threhold
        /// </summary>
        /// <param name="data">inputed matrix</param>
        /// <param name="channelNum">inputed max used channel number</param>
        /// <param name="PMUs">inputed list of current valid PMUs corresponds to the channel number of data overtime</param>
        /// <param name="EventList">outputed list that whether there is event in current data window</param>
        /// <param name="eventflag">outputed flag, used to show whether there is a channel of the data showing event</param>
        /// <param name="event_thresholds">inputed threshold of event we want to keep</param>
        /// <param name="ref_index">inputed reference channel index of the data</param>
        /// <param name="Autoselect_Number">max used signal channel</param>
        /// <param name="energized_channel_list">outputed sorted signal channel index</param>
        public static void AutoDataEventCheck(ref DoubleMatrix data, ref int channelNum, ref string[] PMUs,
            ref bool[] EventList, ref bool eventflag, List<double> event_thresholds,
             int ref_index, int Autoselect_Number, ref List<int> energized_channel_list)
        {
            // Flags channels by std against their thresholds, as the sliding check does, then
            // lists channel indices by descending std/threshold ratio. For example, std {2, 9, 4}
            // with thresholds {1, 3, 1} gives ratios {2, 3, 4} and the order 2, 1, 0. channelNum
            // is then capped at Autoselect_Number, and data and PMUs are left unchanged.
            try
            {
                List<double> std_list = new List<double>();
                DoubleMatrix c_data = new DoubleMatrix(data.Rows, data.Cols);
                EventList = new bool[channelNum];
                int number = 0;
                int i, j;
                for (i = 0; i < channelNum; i++)
                    for (j = 0; j < data.Cols; j++)
                        c_data[i, j] = data[i, j];

                double std_value;
                for (i = 0; i < channelNum; i++)
                {
                    std_value = calculate_STD(c_data.Row(i));
                    std_list.Add(std_value);
                    EventList[i] = false;
                    if (Math.Abs(std_value) > event_thresholds[i])
                        EventList[i] = true;
                    else
                        EventList[i] = false;
                }
                for (i = 0; i < channelNum; i++)
                {
                    if (EventList[i])
                    {
                        eventflag = true;
                    }
                }
                //sort
                energized_channel_list = new List<int>();
                // Each pass picks the largest remaining ratio above zero and zeroes that std so it
                // is not picked again. A pass where no ratio is above zero appends index 0, so
                // channels with zero spread can make 0 appear more than once.
                for (int itr = 0; itr < channelNum; itr++)
                {
                    double max = 0;
                    int index = 0;
                    for (int p = 0; p < channelNum; p++)
                    {
                        if (std_list[p] / event_thresholds[p] > max)
                        {
                            max = std_list[p] / event_thresholds[p];
                            index = p;
                        }
                    }
                    std_list[index] = 0;
                    energized_channel_list.Add(index);
                }

                if (channelNum > Autoselect_Number)
                    channelNum = Autoselect_Number;

                ref_index = 0;
            }

            catch { eventflag = false; }
        }
        /// <summary>
        /// Returns true at the first step over dvt percent of the mean, and otherwise applies the
        /// std-over-mean test against cvt.
        /// </summary>
        public static bool CheckForEvent(DoubleVector data, double dvt, double cvt)
        {
            double mean_value = calculate_Mean(data);
            double std_value = calculate_STD(data);
            for (int i = 1; i < data.Length; i++)
            {
                if (Math.Abs((data[i] - data[i - 1]) / mean_value) * 100 > dvt)
                    return true;
            }
            if (Math.Abs(std_value / mean_value) * 100 > cvt)
                return true;
            else return false;
        }

        /// <summary>
        /// Checks every row for a step over dvt before any row's spread test, and returns true at
        /// the first row that passes either test.
        /// </summary>
        public static bool CheckForEvent(DoubleMatrix data, double dvt, double cvt)
        {
            for (int i = 0; i < data.Rows; i++)
            {
                double mean_value = calculate_Mean(data.Row(i));
                for (int j = 1; j < data.Cols; j++)
                {
                    if (Math.Abs((data[i, j] - data[i, j - 1]) / mean_value) * 100 > dvt)
                        return true;
                }
            }
            for (int i = 0; i < data.Rows; i++)
            {
 
                double std_value = calculate_STD(data.Row(i));
                double mean_value = calculate_Mean(data.Row(i));
                if (Math.Abs(std_value / mean_value) * 100 > cvt)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// create a circle scatter plot
        /// </summary>
        /// <param name="zgc">zed graph control type</param>
        /// <param name="xvalues">values of x axis</param>
        /// <param name="yvalues">values of y axis</param>
        /// <param name="title">title of the plot</param>
        /// <param name="xlabel">x axis label</param>
        /// <param name="ylabel">y axis label</param>
        /// <param name="colorindex">color of the plot</param>
        /// <param name="Tag">tag of the plot used in its tooltip</param>
        public static void CreateXYPlot_circle(ZedGraphControl zgc, DoubleVector xvalues, DoubleVector yvalues,
        double XMAX, string title, string xlabel, string ylabel, int colorindex, string Tag)
        {

            // AddCurve adds to the pane's existing curves, so repeated calls draw over earlier
            // ones. The legend uses Tag as the curve's label. When yvalues is null, no curve is
            // added but the axes are still set and redrawn.
            GraphPane pane = zgc.GraphPane;
            pane.Title.Text = title;
            pane.XAxis.Title.Text = xlabel;
            pane.YAxis.Title.Text = ylabel;
            pane.YAxis.Scale.MagAuto = false;
            pane.Title.IsVisible = false;
            pane.Legend.IsVisible = true;
            if (yvalues != null)
            {
                LineItem line = pane.AddCurve(Tag, xvalues.ToArray(), yvalues.ToArray(),
                                             frmMain.ColorList[colorindex], SymbolType.Circle);

                line.Symbol.Size = 3;
                line.Symbol.Fill = new Fill(frmMain.ColorList[colorindex]);
            }
            pane.XAxis.Scale.Max = XMAX;


            zgc.AxisChange();
            zgc.ZoomOutAll(zgc.GraphPane);
            zgc.Refresh();
        }

        /// <summary>
        /// The last point's X sets the axis maximum before the null check, so yvalues must be
        /// non-null and non-empty. A colour index past the list wraps once. For example, with 10
        /// colours, index 12 uses colour 2, and an index of 20 or more falls outside the list. Only
        /// the first branch sets the line width to 1.
        /// </summary>
        public static void CreateTimePlot_solid(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex)
        {
            GraphPane pane = zgc.GraphPane;
            pane.Legend.IsVisible = false;
            pane.Title.IsVisible = false;
            pane.XAxis.Title.Text = xlabel;
            pane.YAxis.Title.IsVisible = false;

            pane.Legend.FontSpec.Size = 16;
            pane.XAxis.Scale.FontSpec.Size = 14;
            pane.YAxis.Scale.FontSpec.Size = 16;
            pane.XAxis.Scale.Max = yvalues[yvalues.Count - 1].X;

            if (yvalues != null)
            {
                LineItem line;
                if (colorindex < frmMain.ColorList.Count)
                {
                    line = pane.AddCurve(title, yvalues, frmMain.ColorList[colorindex], SymbolType.None);
                    line.Line.Width = 1;
                }
                else
                {
                    line = pane.AddCurve(title, yvalues, frmMain.ColorList[colorindex - frmMain.ColorList.Count], SymbolType.None);
                }
            }
            zgc.AxisChange();
        }
        /// <summary>
        /// Works as the solid version does, with the same color wrap and preconditions, but draws
        /// the curve with a dotted line.
        /// </summary>
        public static void CreateTimePlot_dot(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex)
        {
            GraphPane pane = zgc.GraphPane;
            pane.Title.IsVisible = false;
            pane.XAxis.Title.Text = xlabel;
            pane.YAxis.Title.IsVisible = false;

            pane.Legend.FontSpec.Size = 16;
            pane.Legend.IsVisible = false;
            pane.XAxis.Scale.FontSpec.Size = 16;
            pane.YAxis.Scale.FontSpec.Size = 16;
            pane.YAxis.Scale.MagAuto = false;
            pane.XAxis.Scale.Max = yvalues[yvalues.Count - 1].X;


            if (yvalues != null)
            {
                LineItem line;
                if (colorindex < frmMain.ColorList.Count)
                {
                    line = pane.AddCurve(title, yvalues, frmMain.ColorList[colorindex], SymbolType.None);
                    line.Line.Width = 1;
                }
                else
                {
                    line = pane.AddCurve(title, yvalues, frmMain.ColorList[colorindex - frmMain.ColorList.Count], SymbolType.None);
                }
                line.Line.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            }
            zgc.AxisChange();
        }

        /// <summary>
        /// Appends to the path in frmMain.Log_Path, and File.AppendText creates the file if it is
        /// missing. When write_date is set, a line with the local time in the current culture's
        /// format comes before the text.
        /// </summary>
        public static void WriteToLogfile(string activity, bool write_date)
        {
            string strPath = frmMain.Log_Path;
            DateTime CurrentTime = DateTime.Now;
            string Current_time = CurrentTime.ToString();
            int st = DateTime.Compare(CurrentTime, CurrentTime);

            using (StreamWriter w = File.AppendText(strPath))
            {
                if (write_date)
                    w.WriteLine(Current_time);
                w.WriteLine(activity);
                w.Close();
            }
        }


        /// <summary>
        /// Appends only the text, with no timestamp line.
        /// </summary>
        public static void WriteToLogfile2(string activity)
        {
            string strPath = frmMain.Log_Path;
            DateTime CurrentTime = DateTime.Now;
            string Current_time = CurrentTime.ToString();
            int st = DateTime.Compare(CurrentTime, CurrentTime);

            using (StreamWriter w = File.AppendText(strPath))
            {
                w.WriteLine(activity);
            }
        }
        /// <summary>
        /// An empty vector gives 0/0, which is NaN.
        /// </summary>
        public static double calculate_Mean(DoubleVector data)
        {
            double temp_sum = 0;
            for (int i = 0; i < data.Length; i++)
                temp_sum = temp_sum + data[i];
            double mean_value = temp_sum / data.Length;
            return mean_value;
        }

        /// <summary>
        /// Returns the population standard deviation, dividing by N and not N-1. For example, {1,
        /// 3} has mean 2 and std 1.
        /// </summary>
        public static double calculate_STD(DoubleVector data)
        {
            double temp_sum = 0;
            for (int i = 0; i < data.Length; i++)
                temp_sum = temp_sum + data[i];
            double mean_value = temp_sum / data.Length;
            temp_sum = 0;
            for (int i = 0; i < data.Length; i++)
                temp_sum += Math.Pow(data[i] - mean_value, 2);
            double temp_std = Math.Pow(temp_sum / data.Length, 0.5);
            return temp_std;
        }

        /// <summary>
        /// Takes the digits after the last ":line " in the stack trace. The substring runs to the
        /// end of the trace, so it parses only when that number ends the text. Otherwise, or when
        /// there is no marker, the line stays 0. A blank line is written first, then a timestamp
        /// and the message.
        /// </summary>
        public static void Debug(string className, Exception ex)
        {
            int line = 0;
            int index = ex.StackTrace.LastIndexOf(":line ");
            if (index != -1)
            {
                string lineNo = ex.StackTrace.Substring(index + ":line ".Length);
                if (int.TryParse(lineNo, out line))
                {
                }
            }
            WriteToDebugfile("", false);
            WriteToDebugfile(className + ", Line: " + line.ToString() + ". Original message: " + ex.Message, true);
        }

        /// <summary>
        /// The relative path resolves against the process's current working directory, not the
        /// executable's folder.
        /// </summary>
        public static void WriteToDebugfile(string activity, bool write_date)
        {
            string strPath = @".\Debug.stg";
            DateTime CurrentTime = DateTime.Now;
            string Current_time = CurrentTime.ToString();
            int st = DateTime.Compare(CurrentTime, CurrentTime);

            using (StreamWriter w = File.AppendText(strPath))
            {
                if (write_date)
                    w.WriteLine(Current_time);
                w.WriteLine(activity);
                w.Close();
            }
        }
    }
}
