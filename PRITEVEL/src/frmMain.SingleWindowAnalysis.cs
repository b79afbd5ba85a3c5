/*
 * Advances a sliding analysis window over the loaded multichannel signals, one step per timer
 * tick, and runs modal estimation on each window. Each tick copies the checked channels for the
 * current sample range and preprocesses them. It then runs every selected engine (Prony, matrix
 * pencil, HTLS, ERA) to get frequency, damping and per-channel amplitude and angle for each mode,
 * filters and ranks the modes by energy, and fills the result tables, error plots and a dominant
 * mode per engine. Finally it compares the engines' dominant modes and, when they agree within
 * tolerance, reports an averaged mode and redraws the mode-shape plot. The fields counter (row in
 * the dom_* matrices) and time_index (first sample of the window) tie the ticks together, and the
 * timer stops once the window would pass end_time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using ZedGraph;
using CenterSpace.NMath.Core;
using static PRITEVEL.CommonModule;
using Microsoft.VisualBasic;
using static PRITEVEL.ModelAnalysisEngine;
using System.Threading.Tasks;

namespace PRITEVEL
{
    public partial class frmMain : Form
    {
        #region Timer Function

        /// <summary>
        /// Handles one timer tick, which covers one analysis window. Any exception inside the
        /// window work is caught, so the counters still advance and the next tick moves on to the
        /// next window.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The loop runs while the window start, in samples, is below (end_time + 1 - window) *
            // Fs. For example, end_time 60, window 10 and Fs 30 give a limit of 1530 samples. Fs
            // is reassigned from Sample_Freq only further down, so this test uses the value left
            // by the previous tick.
            if (time_index < (end_time + 1.0 - window) * Fs)
            {
                try
                {
                    #region Sliding window
                    // Draws a green band behind the curves over the time span of the current
                    // window. Example: start_time 0, stepsize 1, window_count 5 and window 10
                    // shade 5 s to 15 s.
                    if (chkPlotSliding.Checked == true)
                    {
                        // Only the first graph object is removed, so the band from the previous
                        // tick must sit at index 0 of GraphObjList.
                        if (plotTime.GraphPane.GraphObjList.Count != 0)
                            plotTime.GraphPane.GraphObjList.RemoveAt(0);
                        PolyObj shadeHorPos = new PolyObj();
                        shadeHorPos.Points = new PointD[] { new PointD(start_time + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Min),
                                                          new PointD(start_time + window + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Min),
                                                          new PointD(start_time + window + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Max),
                                                          new PointD(start_time + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Max) };
                        shadeHorPos.Fill = new Fill(Color.LightGreen);
                        shadeHorPos.ZOrder = ZOrder.E_BehindCurves;
                        plotTime.GraphPane.GraphObjList.Add(shadeHorPos);
                        plotTime.Refresh();
                    }
                    #endregion
                    Fs = Sample_Freq;
                    // The window length in samples comes from the windowDisplay text, not from the
                    // window field. Example: Fs 30 and "10" give 300 points.
                    dataPointNum = (int)(Fs * double.Parse(windowDisplay.Text));
                    channelNum = lstSignals.CheckedItems.Count;
                    // Both matrices are channels by samples. Only the checked signals become rows.
                    DoubleMatrix data = new DoubleMatrix(channelNum, dataPointNum);
                    DoubleMatrix e_data = new DoubleMatrix(channelNum, dataPointNum);
                    // Five empty slots are created. They are filled later by engine number en (0
                    // to 3), not by loop position.
                    form2reconstructedData.Clear();
                    for (int det = 0; det < 5; det++)
                        form2reconstructedData.Add(new DoubleMatrix(channelNum, dataPointNum));
                    PMUs = PMU;
                    int row1 = 0;
                    // Copies the checked signals in list order. row1 packs them into consecutive
                    // rows, so with five signals where only 1 and 3 are checked, they land in rows
                    // 0 and 1. All_Data and lstSignals must share the same order and count.
                    for (int col = 0; col < All_Data.Count; ++col)
                    {
                        if (lstSignals.GetItemChecked(col) == true)
                        {
                            for (int ptNum = 0; ptNum < dataPointNum; ++ptNum)
                            {
                                // Each All_Data entry is read as a single-row matrix starting at
                                // time_index. The window must therefore fit inside the stored
                                // samples.
                                data[row1, ptNum] = All_Data[col][0, time_index + ptNum];
                            }
                            row1++;
                        }
                    }
                    form2lstSignals.Clear();
                    for (int i = 0; i < lstSignals.CheckedItems.Count; ++i)
                        form2lstSignals.Add(lstSignals.CheckedItems[i].ToString());

                    // The check result goes to invalid_data and is not used further in this
                    // handler.
                    invalid_data = CommonModule.DataCheck(data, MaxdV);
                    Max_Abs.Clear();
                    DC_Values.Clear();
                    Max_Values.Clear();
                    // data is changed in place according to the three checkboxes. Max_Abs and
                    // DC_Values come back with one value per channel. Max_Abs is used below to
                    // rescale amplitudes and to bring the reconstruction back to the preprocessed
                    // scale.
                    CommonModule.DataPreprocess(ref data, dataPointNum, channelNum, chkRmvMean.Checked, chkNormalize.Checked, chkDetrend.Checked, out Max_Abs, out DC_Values);
                    Max_Values = Max_Abs;
                    // A snapshot of the preprocessed window is kept, so later edits to data do not
                    // change it.
                    form2data = data.Clone();
                    bool flag_dom_found = false;
                    DoubleComplexVector roots = new DoubleComplexVector(512);
                    DoubleMatrix outputAmplitude = new DoubleMatrix();
                    DoubleMatrix outputAngle = new DoubleMatrix();
                    DoubleVector outputFrequency = new DoubleVector();
                    DoubleVector outputDamping = new DoubleVector();
                    DoubleVector outputDampingRatio = new DoubleVector();
                    DoubleVector e_radial = new DoubleVector();
                    DoubleMatrix reconstructedData = new DoubleMatrix();
                    DoubleMatrix channelEnergy = new DoubleMatrix();
                    DoubleMatrix modeEnergy = new DoubleMatrix();
                    DoubleVector outputEnergy = new DoubleVector();
                    DoubleVector relativeEnergy = new DoubleVector();
                    List<double> remaining_freq = new List<double>();
                    List<double> remaining_ratio = new List<double>();
                    List<double> remaining_energy = new List<double>();
                    bool[] ms_finite = new bool[channelNum];

                    // The timestamp for this tick is the sample at the end of the window. Example:
                    // time_index 150, window 10 and Fs 30 read time[450].
                    timestamp[counter] = time[time_index + (int)(window * Fs)];

                    // One new inner list per tick is added to each history. Every engine below
                    // writes to the last entry, Count - 1, which belongs to this tick.
                    Complete_dom_MSM_List.Add(new List<List<double>>());
                    Complete_dom_MSA_List.Add(new List<List<double>>());
                    Complete_dom_F_List.Add(new List<double>());
                    Complete_dom_R_List.Add(new List<double>());
                    Complete_dom_E_List.Add(new List<double>());

                    Event_Time_List.Add(timestamp[counter]);

                    // All engine plots are cleared first. Then only the selected engines get their
                    // X axis set to the window length and are redrawn.
                    this.plotProny.GraphPane.CurveList.Clear();
                    this.plotMP.GraphPane.CurveList.Clear();
                    this.plotHTLS.GraphPane.CurveList.Clear();
                    this.plotERA.GraphPane.CurveList.Clear();
                    for (int idx = 0; idx < method_count; idx++)
                    {
                        int en = Engines[idx];
                        switch (en)
                        {
                            case 0: // Prony
                                plotProny.GraphPane.XAxis.Scale.Max = double.Parse(this.windowDisplay.Text);
                                plotProny.ZoomOutAll(this.plotProny.GraphPane);
                                plotProny.Refresh();
                                break;
                            case 1: // MP
                                plotMP.GraphPane.XAxis.Scale.Max = double.Parse(this.windowDisplay.Text);
                                plotMP.ZoomOutAll(this.plotMP.GraphPane);
                                plotMP.Refresh();
                                break;
                            case 2: // HTLS
                                plotHTLS.GraphPane.XAxis.Scale.Max = double.Parse(this.windowDisplay.Text);
                                plotHTLS.ZoomOutAll(this.plotHTLS.GraphPane);
                                plotHTLS.Refresh();
                                break;
                            case 3: // ERA
                                plotERA.GraphPane.XAxis.Scale.Max = double.Parse(this.windowDisplay.Text);
                                plotERA.ZoomOutAll(this.plotERA.GraphPane);
                                plotERA.Refresh();
                                break;
                        }
                    }

                    // idx is the position in Engines, and en is the engine id. The dom_* matrices
                    // are indexed by idx. The tables, error plots, error totals, Channel_Errors
                    // and form2reconstructedData are indexed by en.
                    for (int idx = 0; idx < method_count; idx++)
                    {
                        flag_dom_found = false;
                        reconstructedData = new DoubleMatrix(data.Rows, data.Cols);
                        e_radial = new DoubleVector(dataPointNum);
                        int en = Engines[idx];

                        bool success = false;
                        if (en == 0)
                        {
                            // Prony takes the requested PmodeNum as its order and returns the
                            // number of modes it actually found in modeNum.
                            modeNum = PmodeNum;
                            ModelAnalysisEngine.PronyFunction(data, dataPointNum, channelNum, PmodeNum, out roots, out success, out modeNum);
                            // An empty mode-shape list is appended for every engine, even if the
                            // engine fails. This keeps inner index idx lined up with the engine
                            // position used when mode shapes are stored further down.
                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                        }
                        else if (en == 1)
                        {
                            ModelAnalysisEngine.MatrixPencilFunction(data, dataPointNum, channelNum, out modeNum, out roots, out success, MP_Cutoff);
                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                        }
                        else if (en == 2)
                        {
                            ModelAnalysisEngine.HTLStackFunction(data, dataPointNum, channelNum, out modeNum, out roots, out success, HTLS_Cutoff);
                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                        }
                        else if (en == 3)
                        {
                            ModelAnalysisEngine.ERAFunction(data, dataPointNum, channelNum, out modeNum, out roots, out success, ERA_Cutoff);
                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                        }
                        // A failed engine leaves NaN in its dom_* column for this tick. The NaN
                        // then makes the cross-engine agreement check further down fail for this
                        // window.
                        if (!success)
                        {
                            dom_freq[counter, idx] = double.NaN;
                            dom_ratio[counter, idx] = double.NaN;
                            dom_energy[counter, idx] = double.NaN;
                        }
                        else
                        {
                            outputAmplitude = new DoubleMatrix(channelNum, modeNum);
                            outputAngle = new DoubleMatrix(channelNum, modeNum);
                            outputDamping = new DoubleVector(modeNum);
                            outputFrequency = new DoubleVector(modeNum);
                            outputDampingRatio = new DoubleVector(modeNum);
                            // Turns the roots into per-mode frequency, damping, damping ratio and
                            // per-channel amplitude and angle, using the sample period 1/Fs. The
                            // output arrays are sized to modeNum beforehand.
                            CommonModule.CalculateOutput(data, dataPointNum, channelNum, modeNum, roots, 1.0 / Fs, ref outputAmplitude, ref outputAngle, ref outputDamping, ref outputFrequency, ref outputDampingRatio, out success, m_ResidueTrimLevel);
                            if (!success)
                            {
                                dom_freq[counter, idx] = double.NaN;
                                dom_ratio[counter, idx] = double.NaN;
                                dom_energy[counter, idx] = double.NaN;
                            }
                            else
                            {
                                // Multiplies the amplitudes back by each channel's Max_Abs so they
                                // are in signal units. Example: 0.4 with Max_Abs 2.5 becomes 1.0.
                                for (int ch = 0; ch < channelNum; ch++)
                                    for (int num = 0; num < modeNum; num++)
                                        outputAmplitude[ch, num] = outputAmplitude[ch, num] * Max_Abs[ch];
                                // Modes outside FreqLo to FreqUp or beyond MaxDamping are dropped.
                                // The arrays can shrink, so modeNum is read again from their
                                // length.
                                CommonModule.RefineOutput1(FreqLo, FreqUp, MaxDamping, ref outputFrequency, ref outputDamping, ref outputDampingRatio, ref outputAmplitude, ref outputAngle);
                                modeNum = outputFrequency.Length;
                                // The energy arrays are reallocated at the reduced mode count
                                // before energies are computed.
                                modeEnergy = new DoubleMatrix(channelNum, modeNum);
                                channelEnergy = new DoubleMatrix(channelNum, modeNum);
                                outputEnergy = new DoubleVector(modeNum);
                                relativeEnergy = new DoubleVector(modeNum);
                                CommonModule.CalculateEnergy(Fs, window, outputFrequency, outputDamping, outputDampingRatio, outputAmplitude, outputAngle, ref modeEnergy, ref channelEnergy, ref outputEnergy, ref relativeEnergy);
                                // Modes below MinEnergy are removed from every array. Energies are
                                // then computed again at the new size, and all arrays are
                                // reordered together by SortEnergy. Method 2 below takes index 0
                                // of this order.
                                CommonModule.RefineOutput2(MinEnergy, ref outputFrequency, ref outputDamping, ref outputDampingRatio, ref outputAmplitude, ref outputAngle, ref modeEnergy, ref channelEnergy, ref outputEnergy, ref relativeEnergy);
                                modeNum = outputFrequency.Length;
                                modeEnergy = new DoubleMatrix(channelNum, modeNum);
                                channelEnergy = new DoubleMatrix(channelNum, modeNum);
                                outputEnergy = new DoubleVector(modeNum);
                                relativeEnergy = new DoubleVector(modeNum);
                                CommonModule.CalculateEnergy(Fs, window, outputFrequency, outputDamping, outputDampingRatio, outputAmplitude, outputAngle, ref modeEnergy, ref channelEnergy, ref outputEnergy, ref relativeEnergy);
                                CommonModule.SortEnergy(ref outputFrequency, ref outputDamping, ref outputDampingRatio, ref outputAmplitude, ref outputAngle, ref modeEnergy, ref channelEnergy, ref outputEnergy, ref relativeEnergy);

                                // The table has three headed columns. Each row also carries one
                                // amplitude and one angle sub-item per channel after them.
                                lstAlgorithms[en].Clear();
                                lstAlgorithms[en].Columns.Add("Frequency (Hz)", 90);
                                lstAlgorithms[en].Columns.Add("Damping (%)", 80);
                                lstAlgorithms[en].Columns.Add("Relative Energy (%)", 110);
                                for (int num = 0; num < outputFrequency.Length; num++)
                                {
                                    EXControls.EXListViewItem item = new EXControls.EXListViewItem();
                                    item.Text = outputFrequency[num].ToString("N3");
                                    item.SubItems.Add((100 * outputDampingRatio[num]).ToString("N3"));
                                    item.SubItems.Add((100 * relativeEnergy[num]).ToString("N3"));
                                    for (int ch = 0; ch < channelNum; ch++)
                                    {
                                        item.SubItems.Add(outputAmplitude[ch, num].ToString());
                                        item.SubItems.Add(outputAngle[ch, num].ToString());
                                    }
                                    // Colors the damping cell by percent: below 0 is salmon, 0 up
                                    // to 3 is orange, and 3 or more is light green. Example: 2.1 %
                                    // is orange.
                                    if (100 * outputDampingRatio[num] < 0)
                                        item.SubItems[1].BackColor = Color.Salmon;
                                    else if (100 * outputDampingRatio[num] < 3)
                                        item.SubItems[1].BackColor = Color.Orange;
                                    else
                                        item.SubItems[1].BackColor = Color.LightGreen;
                                    item.ForeColor = Color.Black;
                                    lstAlgorithms[en].Items.Add(item);
                                    lstAlgorithms[en].Refresh();
                                    lstAlgorithms[en].EnsureVisible(lstAlgorithms[en].Items.Count - 1);

                                }
                                // Adds a blank separator row to the table, followed by a cyan
                                // header row and a row with the window's start time, end time and
                                // date.
                                EXControls.EXListViewItem lvi = new EXControls.EXListViewItem();
                                lvi.Text = "";
                                lvi.SubItems.Add("");
                                lvi.SubItems.Add("");
                                lstAlgorithms[en].Items.Add(lvi);
                                lstAlgorithms[en].Refresh();
                                lstAlgorithms[en].EnsureVisible(lstAlgorithms[en].Items.Count - 1);

                                EXControls.EXListViewItem lvi1 = new EXControls.EXListViewItem();
                                lvi1.Text = "Start time:";
                                lvi1.SubItems.Add("End time:");
                                lvi1.SubItems.Add("Date:");
                                for (int i = 0; i < 3; ++i)
                                    lvi1.SubItems[i].BackColor = Color.Cyan;
                                lstAlgorithms[en].Items.Add(lvi1);
                                lstAlgorithms[en].Refresh();
                                lstAlgorithms[en].EnsureVisible(lstAlgorithms[en].Items.Count - 1);

                                EXControls.EXListViewItem lvi2 = new EXControls.EXListViewItem();
                                // The start is window_count * stepsize + start_time + Time_Bias
                                // seconds, shown as hh:mm:ss. Example: 5 * 1 + 0 + 3600 gives
                                // 01:00:05.
                                lvi2.Text = TimeSpan.FromSeconds(window_count * stepsize + start_time + Time_Bias).ToString("hh\\:mm\\:ss"); ;
                                lvi2.SubItems.Add(TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias).ToString("hh\\:mm\\:ss"));
                                lvi2.SubItems.Add(start_timeDT.Date.ToString("MM/dd/yyyy ")); ;
                                lstAlgorithms[en].Items.Add(lvi2);
                                lstAlgorithms[en].Refresh();
                                lstAlgorithms[en].EnsureVisible(lstAlgorithms[en].Items.Count - 1);

                                // Rebuilds each channel as a sum over the kept modes of 2 * A *
                                // exp(damping * t) * cos(2 * pi * f * t + angle), with t = ptNum /
                                // Fs. The amplitude is divided by Max_Abs so the result is on the
                                // same scale as the preprocessed data.
                                for (int num = 0; num < outputFrequency.Length; ++num)
                                {
                                    for (int ch = 0; ch < reconstructedData.Rows; ++ch)
                                    {
                                        for (int ptNum = 0; ptNum < reconstructedData.Cols; ++ptNum)
                                            reconstructedData[ch, ptNum] = reconstructedData[ch, ptNum] + 2 * (outputAmplitude[ch, num] / Max_Abs[ch]) * Math.Exp(outputDamping[num] * ptNum / Fs) * Math.Cos(2 * Math.PI * outputFrequency[num] * ptNum / Fs + outputAngle[ch, num]);
                                    }
                                }
                                // The same matrix object goes into reconstructedDataList, which
                                // grows by one entry per engine per tick. A clone goes into the
                                // engine's slot.
                                reconstructedDataList.Add(reconstructedData);
                                form2reconstructedData[en] = reconstructedData.Clone();
                                e_data = new DoubleMatrix(data.Rows, data.Cols);

                                // The delegate ap runs once per mode index. It fills e_data, which
                                // was freshly zeroed just above and is summed below.
                                Action<int> ap = mode_num =>
                                {
                                    for (int i = 0; i < e_data.Rows; i++)
                                        for (int j = 0; j < e_data.Cols; j++)
                                            e_data[i, j] = Math.Abs(data[i, j] - reconstructedData[i, j]);
                                };
                                // If no modes are left, Parallel.For runs no iteration and e_data
                                // stays zero.
                                Parallel.For(0, outputFrequency.Length, ap);

                                // e_radial holds, for each sample, the sum over channels of the
                                // squared error, and totalError sums these over the window.
                                // Example: channel errors 0.1 and 0.2 give 0.05. Channel_Errors
                                // keeps adding each window's squares per engine and is not reset
                                // in this handler.
                                double totalError = 0;
                                for (int ptNum = 0; ptNum < dataPointNum; ++ptNum)
                                {
                                    for (int ch = 0; ch < channelNum; ++ch)
                                    {
                                        Channel_Errors[Engines[idx]][ch] = Channel_Errors[Engines[idx]][ch] + Math.Pow(e_data[ch, ptNum], 2);
                                        e_radial[ptNum] = e_radial[ptNum] + Math.Pow(e_data[ch, ptNum], 2);
                                    }
                                    totalError += e_radial[ptNum];
                                }
                                PointPairList e_pp = new PointPairList();
                                for (int ptNum = 0; ptNum < dataPointNum; ++ptNum)
                                    e_pp.Add(ptNum / Fs, e_radial[ptNum]);
                                CreateErrorPlot(this.plotErrors[en], e_pp, "Error", "Time (sec)", "Magnitude", 1);
                                plotErrors[en].ZoomOutAll(this.plotErrors[en].GraphPane);
                                plotErrors[en].Refresh();

                                // Shows the window's total squared error for this engine.
                                TotalErrorList[en].Text = totalError.ToString("N2");

                                #region AMD Detection Method 1: Energy

                                int icandidate = -1;
                                // Method 1 takes, for each channel, the mode with the largest
                                // channelEnergy if it exceeds MinEnergy, and NaN otherwise. The
                                // three lists therefore stay aligned with the channels.
                                // FindDominantIndex then looks for a frequency shared across
                                // channels within 1e-4.
                                if (this.Channel_Dominant)
                                {
                                    remaining_freq = new List<double>();
                                    remaining_ratio = new List<double>();
                                    remaining_energy = new List<double>();
                                    double m_MaxValue;
                                    int m_MaxIndex;
                                    for (int ch = 0; ch < channelNum; ch++)                                            // look for dominant mode at each channel
                                    {
                                        CommonModule.FindMaximum(channelEnergy.Row(ch), 0, channelEnergy.Row(ch).Length - 1, out m_MaxValue, out m_MaxIndex);

                                        if (m_MaxValue > MinEnergy)
                                        {
                                            remaining_freq.Add(Math.Abs(outputFrequency[m_MaxIndex]));
                                            remaining_ratio.Add(outputDampingRatio[m_MaxIndex]);
                                            remaining_energy.Add(outputEnergy[m_MaxIndex]);
                                        }
                                        else
                                        {
                                            remaining_freq.Add(double.NaN);
                                            remaining_ratio.Add(double.NaN);
                                            remaining_energy.Add(double.NaN);
                                        }

                                    }
                                    int MS_Index = FindDominantIndex(remaining_freq, 1e-4);    // to check if enough channel exist same dominant mode
                                    if (MS_Index > -1)
                                    {
                                        flag_dom_found = true;
                                        dom_freq[this.counter, idx] = remaining_freq[MS_Index];
                                        dom_ratio[this.counter, idx] = remaining_ratio[MS_Index];
                                        dom_energy[this.counter, idx] = remaining_energy[MS_Index];
                                        Complete_dom_F_List[Complete_dom_F_List.Count - 1].Add(dom_freq[this.counter, idx]);
                                        Complete_dom_R_List[Complete_dom_R_List.Count - 1].Add(dom_ratio[this.counter, idx]);
                                        Complete_dom_E_List[Complete_dom_E_List.Count - 1].Add(dom_energy[this.counter, idx]);
                                        // The frequency was stored as an absolute value, and
                                        // FindIndex maps it back to its column in outputFrequency,
                                        // which is used below for the mode shape.
                                        icandidate = CommonModule.FindIndex(remaining_freq[MS_Index], outputFrequency);
                                    }
                                }

                                #endregion
                                #region AMD Detection Method 2: Max

                                // Method 2 takes mode 0, the first mode after SortEnergy, as the
                                // dominant mode without checking channels.
                                if (!this.Channel_Dominant)
                                {
                                    icandidate = 0;
                                    flag_dom_found = true;
                                    dom_freq[this.counter, idx] = outputFrequency[icandidate];
                                    dom_ratio[this.counter, idx] = outputDampingRatio[icandidate];
                                    dom_energy[this.counter, idx] = outputEnergy[icandidate];
                                    Complete_dom_F_List[Complete_dom_F_List.Count - 1].Add(dom_freq[this.counter, idx]);
                                    Complete_dom_R_List[Complete_dom_R_List.Count - 1].Add(dom_ratio[this.counter, idx]);
                                    Complete_dom_E_List[Complete_dom_E_List.Count - 1].Add(dom_energy[this.counter, idx]);
                                }

                                #endregion
                                #region if DOM mode found

                                // Builds the mode shape of the dominant mode. The channel with the
                                // largest amplitude is the reference: magnitudes are divided by it
                                // and angles are measured from it, wrapped into [-pi, pi).
                                // Example: reference 1.0 rad and channel -2.5 rad give -3.5, then
                                // 2.78.
                                if (flag_dom_found)
                                {
                                    List<double> fc = new List<double>(), ac = new List<double>();
                                    for (int ch = 0; ch < channelNum; ++ch)
                                    {
                                        fc.Add(outputAmplitude[ch, icandidate]);
                                        ac.Add(outputAngle[ch, icandidate]);
                                        // A channel counts as finite when its amplitude for the
                                        // candidate mode is not NaN.
                                        ms_finite[ch] = !double.IsNaN(outputAmplitude[ch, icandidate]);
                                    }
                                    double maxAmp, refArg;
                                    int maxIndex;
                                    CommonModule.FindMaximum(fc, 0, fc.Count - 1, out maxAmp, out maxIndex);
                                    refArg = ac[maxIndex];
                                    for (int ch = 0; ch < ac.Count; ++ch)
                                    {
                                        ac[ch] = ac[ch] - refArg;
                                        if (ac[ch] >= Math.PI)
                                            ac[ch] += -2 * Math.PI;
                                        else if (ac[ch] < -Math.PI)
                                            ac[ch] += 2 * Math.PI;
                                        // dom_msm and dom_msa hold one matrix per channel, with
                                        // the tick in the row and the engine position in the
                                        // column.
                                        dom_msm[ch][this.counter, idx] = fc[ch] / maxAmp;
                                        dom_msa[ch][this.counter, idx] = ac[ch];
                                    }

                                    int cntr = 0;
                                    // ms_finite marks the channels whose amplitude is a number;
                                    // each gets its relative magnitude and angle, the others a
                                    // zero placeholder.
                                    for (int ch = 0; ch < ms_finite.Count(); ++ch)
                                    {
                                        // A zero is appended for every channel first, so the list
                                        // always has channelNum entries before the finite ones are
                                        // overwritten.
                                        Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1][idx].Add(0);
                                        Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1][idx].Add(0);
                                        if (ms_finite[ch])
                                        {
                                            // ac is already relative to the largest channel and
                                            // wrapped above.
                                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1][idx][ch] = fc[cntr] / maxAmp;
                                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1][idx][ch] = ac[cntr];
                                            if (Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1][idx][ch] >= Math.PI)
                                                Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1][idx][ch] += -2 * Math.PI;
                                            else if (Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1][idx][ch] < -Math.PI)
                                                Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1][idx][ch] += 2 * Math.PI;
                                            cntr++;
                                        }
                                    }
                                }

                                #endregion
                                else
                                {
                                    // Reached when method 1 found no shared mode. The engine's
                                    // column gets NaN like a failed engine.
                                    dom_freq[counter, idx] = double.NaN;
                                    dom_ratio[counter, idx] = double.NaN;
                                    dom_energy[counter, idx] = double.NaN;
                                }
                            }
                        }
                        // Shows the time elapsed since time0 after each engine.
                        textBox2.Text = (System.DateTime.Now - time0).ToString("hh\\:mm\\:ss");
                    }
                    // Shows the end time of the current window.
                    textBox1.Text = TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias).ToString("hh\\:mm\\:ss"); ;

                    #region Sorting Channel Errors
                    // Copies the cumulative per-channel errors of all four engines. The selection
                    // sort below zeroes entries in this copy only, not in Channel_Errors.
                    List<List<double>> Sorted_Channel_Errors = new List<List<double>>();
                    for (int tmp1 = 0; tmp1 < 4; ++tmp1)
                    {
                        Sorted_Channel_Errors.Add(new List<double>());
                        for (int tmp2 = 0; tmp2 < channelNum; ++tmp2)
                            Sorted_Channel_Errors[tmp1].Add(Channel_Errors[tmp1][tmp2]);
                    }

                    // Soretd_Indices_Normal is rebuilt on every tick, four lists of the current
                    // channels.
                    Soretd_Indices_Normal.Clear();
                    // The normal order is simply 0 to channelNum - 1 for each engine.
                    for (int tmp1 = 0; tmp1 < 4; ++tmp1)
                    {
                        Soretd_Indices_Normal.Add(new List<int>());
                        for (int tmp2 = 0; tmp2 < channelNum; ++tmp2)
                        {
                            Soretd_Indices_Normal[tmp1].Add(tmp2);
                        }
                    }
                    Soretd_Indices_Max.Clear();
                    // Orders channels by error, largest first, for each selected engine by
                    // repeatedly taking the largest remaining value and zeroing it. Example:
                    // errors [3, 7, 5] give [1, 2, 0]. Engines that are not selected get a list of
                    // zeros.
                    for (int tmp1 = 0; tmp1 < 4; ++tmp1)
                    {
                        List<int> tmpVal = new List<int>();
                        int indx = 0;
                        for (int tmp2 = 0; tmp2 < channelNum; ++tmp2)
                        {
                            if (Engines.Contains(tmp1))
                            {
                                double max = 0;
                                for (int i = 0; i < channelNum; ++i)
                                {
                                    if (Sorted_Channel_Errors[tmp1][i] > max)
                                    {
                                        max = Sorted_Channel_Errors[tmp1][i];
                                        indx = i;
                                    }
                                }
                                Sorted_Channel_Errors[tmp1][indx] = 0;
                                tmpVal.Add(indx);
                            }
                            else
                                tmpVal.Add(0);
                        }
                        Soretd_Indices_Max.Add(tmpVal);
                    }
                    Soretd_Indices_Min.Clear();
                    // The minimum order is the maximum order reversed. Example: [1, 2, 0] becomes
                    // [0, 2, 1].
                    for (int tmp1 = 0; tmp1 < 4; ++tmp1)
                    {
                        Soretd_Indices_Min.Add(new List<int>());
                        for (int tmp2 = 0; tmp2 < channelNum; ++tmp2)
                        {
                            Soretd_Indices_Min[tmp1].Add(Soretd_Indices_Max[tmp1][channelNum - 1 - tmp2]);
                        }
                    }

                    // Orders channels by absolute DC value, largest first, with the same
                    // take-and-zero method. Example: DC values [-4, 1, 2] give [0, 2, 1].
                    Soretd_Indices_DC.Clear();
                    List<double> Sorted_DC_Values = new List<double>();
                    for (int tmp = 0; tmp < channelNum; ++tmp)
                        Sorted_DC_Values.Add(DC_Values[tmp]);
                    int indx1 = 0;
                    for (int tmp2 = 0; tmp2 < channelNum; ++tmp2)
                    {
                        double max = 0;
                        for (int i = 0; i < channelNum; ++i)
                        {
                            if (Math.Abs(Sorted_DC_Values[i]) > max)
                            {
                                max = Math.Abs(Sorted_DC_Values[i]);
                                indx1 = i;
                            }
                        }
                        Sorted_DC_Values[indx1] = 0;
                        Soretd_Indices_DC.Add(indx1);
                    }
                    #endregion
                    // Adds this tick's dominant frequency and damping, one point per engine
                    // column, at the window's end time. Damping is plotted in percent.
                    AddDataToGraph(this.plotFreq, timestamp[counter], dom_freq.Row(counter));
                    AddDataToGraph(this.plotDamp, timestamp[counter], 100 * dom_ratio.Row(counter));
                    plotFreq.Refresh();
                    plotDamp.Refresh();
                    plotFreq.ZoomOutAll(this.plotFreq.GraphPane);
                    plotDamp.ZoomOutAll(this.plotDamp.GraphPane);
                    // The row is kept only with more than two engine columns and when the engines'
                    // dominant frequencies differ by less than freqRange and their damping ratios
                    // by less than ratioRange. Example: 0.50, 0.52 and 0.51 Hz spread 0.02.
                    if ((dom_freq.Cols > 2) & (Math.Abs(NMathFunctions.MaxValue(dom_freq.Row(counter)) - NMathFunctions.MinValue(dom_freq.Row(counter))) < freqRange) & (Math.Abs(NMathFunctions.MaxValue(dom_ratio.Row(counter)) - NMathFunctions.MinValue(dom_ratio.Row(counter))) < ratioRange))
                    {
                        consis_freq.Add(dom_freq.Row(counter));
                        consis_ratio.Add(dom_ratio.Row(counter));
                        consis_energy.Add(dom_energy.Row(counter));
                        for (int ch = 0; ch < channelNum; ++ch)
                        {
                            consis_msm[ch].Add(this.dom_msm[ch].Row(counter));
                            consis_msa[ch].Add(this.dom_msa[ch].Row(counter));
                        }
                    }
                    else
                    {
                        // One NaN vector is shared by the frequency, ratio and energy lists, and
                        // no mode-shape rows are added. The NaN check in the loop below stops
                        // before those rows would be read.
                        DoubleVector dv = new DoubleVector(method_count);
                        for (int det = 0; det < method_count; ++det) dv[det] = double.NaN;
                        consis_freq.Add(dv);
                        consis_ratio.Add(dv);
                        consis_energy.Add(dv);
                    }
                    consis_t.Add(timestamp[counter]);
                    // Trimming to the newest entry makes each consis list hold only this tick. The
                    // Count == 1 test below is then true on every tick.
                    if (consis_freq.Count > 1)
                        consis_freq.RemoveAt(0);
                    if (consis_ratio.Count > 1)
                        consis_ratio.RemoveAt(0);
                    if (consis_t.Count > 1)
                        consis_t.RemoveAt(0);
                    if (consis_energy.Count > 1)
                        consis_energy.RemoveAt(0);
                    for (int ch = 0; ch < channelNum; ++ch)
                    {
                        if (consis_msm[ch].Count > 1)
                            consis_msm[ch].RemoveAt(0);
                        if (consis_msa[ch].Count > 1)
                            consis_msa[ch].RemoveAt(0);
                    }

                    if (consis_freq.Count == 1)
                    {
                        List<double> freqs = new List<double>(), ratios = new List<double>(), energies = new List<double>();
                        List<List<double>> amp = new List<List<double>>();
                        List<List<double>> arg = new List<List<double>>();
                        bool condition = true;
                        // The spin loop runs once, over the single kept row. Any NaN engine entry
                        // clears condition and ends that pass.
                        for (int spin = 0; spin < 1; ++spin)
                        {
                            for (int det = 0; det < method_count; ++det)
                            {
                                if (double.IsNaN(consis_freq[spin][det]))
                                {
                                    condition = false;
                                    break;
                                }
                                freqs.Add(consis_freq[spin][det]);
                                ratios.Add(consis_ratio[spin][det]);
                                energies.Add(consis_energy[spin][det]);
                                for (int ch = 0; ch < channelNum; ++ch)
                                {
                                    amp.Add(new List<double>());
                                    amp[ch].Add(consis_msm[ch][spin][det]);
                                    arg.Add(new List<double>());
                                    arg[ch].Add(consis_msa[ch][spin][det]);
                                }
                            }
                        }
                        // With more than two engines, the lowest and highest values are dropped
                        // before the spread and means are taken. Example: [0.48, 0.50, 0.51, 0.60]
                        // keeps [0.50, 0.51], a spread of 0.01. With three engines only the median
                        // remains.
                        if (condition && method_count > 2)
                        {
                            freqs.Sort();
                            freqs.RemoveAt(0);
                            int indx;
                            freqs.RemoveAt(freqs.Count - 1);
                            double max, min;
                            CommonModule.FindMaximum(freqs, 0, freqs.Count - 1, out max, out indx);
                            // Only max and min are used here. The index that FindMinimum writes to
                            // indx is reused later, when FindMaximum overwrites it again.
                            CommonModule.FindMinimum(freqs, 0, freqs.Count - 1, out min, out indx);
                            if (Math.Abs(max - min) < freqRange)
                            {
                                double avgFreq = CommonModule.FindMeanValue(freqs);
                                ratios.Sort();
                                ratios.RemoveAt(0);
                                ratios.RemoveAt(ratios.Count - 1);
                                double avgDamp;
                                double max1, min1;
                                CommonModule.FindMaximum(ratios, 0, ratios.Count - 1, out max1, out indx);
                                CommonModule.FindMinimum(ratios, 0, ratios.Count - 1, out min1, out indx);
                                if (Math.Abs(max1 - min1) < ratioRange)
                                {
                                    // The damping is reported in percent, as the mean of the
                                    // trimmed ratios times 100.
                                    avgDamp = 100 * CommonModule.FindMeanValue(ratios);
                                    energies.Sort();
                                    energies.RemoveAt(0);
                                    energies.RemoveAt(energies.Count - 1);
                                    double avgEnergy = CommonModule.FindMeanValue(energies);

                                    // For each channel, the engines' normalized magnitudes and
                                    // angles are summed as complex vectors, amp * (cos arg + i sin
                                    // arg). The length of the sum, divided by 4, and its angle are
                                    // kept.
                                    List<double> sum_amp = new List<double>();
                                    List<double> sum_arg = new List<double>();
                                    for (int ch = 0; ch < channelNum; ++ch)
                                    {
                                        DoubleComplex Circular_AVG = new DoubleComplex(0, 0);
                                        for (int i = 0; i < amp[ch].Count; ++i)
                                        {
                                            Circular_AVG.Real = Circular_AVG.Real + amp[ch][i] * Math.Cos(arg[ch][i]);
                                            Circular_AVG.Imag = Circular_AVG.Imag + amp[ch][i] * Math.Sin(arg[ch][i]);
                                        }
                                        sum_amp.Add(NMathFunctions.DoubleComplexAbsFunc(Circular_AVG) / 4);
                                        sum_arg.Add(NMathFunctions.DoubleComplexArgFunc(Circular_AVG));
                                    }

                                    // The detection time is the stored window-end timestamp plus
                                    // Time_Bias.
                                    lblTimeDetected.Text = TimeSpan.FromSeconds(consis_t[0] + Time_Bias).ToString("hh\\:mm\\:ss");
                                    lblMeanFreq.Text = avgFreq.ToString("N2") + " Hz";
                                    lblMeanDamp.Text = avgDamp.ToString("N2") + " %";
                                    lblTimeDetected.Refresh();
                                    lblMeanFreq.Refresh();
                                    lblMeanDamp.Refresh();

                                    ListViewItem lvi = new ListViewItem();
                                    lvi.Text = (TimeSpan.FromSeconds(consis_t[0] + Time_Bias)).ToString("hh\\:mm\\:ss");
                                    lvi.SubItems.Add("Dominant");
                                    lvi.SubItems.Add(avgFreq.ToString("N2"));
                                    lvi.SubItems.Add(avgDamp.ToString("N2"));
                                    lvi.SubItems.Add(avgEnergy.ToString());
                                    lstResults.Items.Add(lvi);
                                    // outputFrequency, outputDampingRatio and outputAmplitude
                                    // still hold the results of the last engine the loop
                                    // processed.
                                    AddModes(outputFrequency, outputDampingRatio, outputAmplitude, channelNum);
                                    lstResults.Refresh();
                                    lstResults.EnsureVisible(lstResults.Items.Count - 1);
                                    // Removes the last graph object, which is the channel label
                                    // added in an earlier tick, and every curve except the first.
                                    // This clears room for the new spokes.
                                    plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);
                                    while (plotModeShape.GraphPane.CurveList.Count > 1)
                                        plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);
                                    double maxAmp;
                                    // The channel with the largest averaged magnitude becomes the
                                    // new reference. Every angle is taken relative to it and
                                    // wrapped into [-pi, pi), and every magnitude is scaled so the
                                    // reference is 1.
                                    CommonModule.FindMaximum(sum_amp, 0, sum_amp.Count - 1, out maxAmp, out indx);
                                    double refArg = sum_arg[indx];
                                    for (int ch = 0; ch < channelNum; ++ch)
                                    {
                                        sum_arg[ch] = sum_arg[ch] - refArg;
                                        if (sum_arg[ch] >= Math.PI)
                                            sum_arg[ch] += -2 * Math.PI;
                                        else if (sum_arg[ch] < -Math.PI)
                                            sum_arg[ch] += 2 * Math.PI;
                                        sum_amp[ch] = sum_amp[ch] / maxAmp;
                                    }
                                    // Each channel is drawn as a spoke from the origin to its
                                    // magnitude and angle. The reference channel uses ColorList[1]
                                    // and the others ColorList[2].
                                    for (int ch = 0; ch < channelNum; ++ch)
                                    {
                                        PointPairList ppl = new PointPairList();
                                        ppl.Add(0, 0);
                                        ppl.Add(sum_amp[ch] * Math.Cos(sum_arg[ch]), sum_amp[ch] * Math.Sin(sum_arg[ch]));
                                        LineItem myCurve;
                                        if (ch == indx)
                                            myCurve = plotModeShape.GraphPane.AddCurve("", ppl, ColorList[1], SymbolType.Circle);
                                        else
                                            myCurve = plotModeShape.GraphPane.AddCurve("", ppl, ColorList[2], SymbolType.Circle);
                                        myCurve.Symbol.Size = 20;
                                        myCurve.Line.Width = 4;
                                    }
                                    // The reference channel's name is taken from PMU by channel
                                    // index and placed at (0, 0.8).
                                    TextObj text = new TextObj(PMU[indx], 0, 0.8);
                                    text.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(text);
                                    plotModeShape.GraphPane.Title.Text = "ModeShape " + start_timeDT.Date.ToString("MM/dd/yyyy ") + TimeSpan.FromSeconds(consis_t[0] + Time_Bias).ToString("hh\\:mm\\:ss");
                                    plotModeShape.RestoreScale(this.plotModeShape.GraphPane);
                                    plotModeShape.ZoomOutAll(this.plotModeShape.GraphPane);
                                    // Each accepted detection appends its shape and the channel
                                    // names to the history lists.
                                    MS_M_List.Add(sum_amp);
                                    MS_A_List.Add(sum_arg);
                                    PMU_List.Add(PMUs);

                                }
                            }
                        }
                    }
                    // Progress is counter over the number of dom_freq rows, in percent. Example:
                    // 25 of 100 rows shows 25.
                    progressBar.Value = (int)(((double)counter / (double)dom_freq.Rows) * 100);
                    this.counter++;
                    // Moves the window start forward by Fs * stepsize samples, truncated to an
                    // int. Example: Fs 30 and stepsize 0.5 give 15 samples.
                    this.time_index += (int)(Fs * stepsize);
                }
                catch
                {
                    // The window is skipped and the error logged below.
                    analysis_error = true;
                    // The same progress and step advance as on success, so a failing window is not
                    // retried.
                    progressBar.Value = (int)(((double)counter / (double)dom_freq.Rows) * 100);
                    this.counter++;
                    this.time_index += (int)(Fs * stepsize);
                }
            }
            else
            {
                // Once the window would pass end_time, the timer stops and the cursor is reset.
                timer1.Enabled = false;
                if (chkSlidingWindow.Checked == false)
                    txtEndTime.Text = (double.Parse(txtEndTime.Text) - 0).ToString();
                this.Cursor = Cursors.Default;
            }
            // EndOfWhile is called on every tick, whether a window was analyzed or the timer was
            // just stopped.
            EndOfWhile();

            // Nothing in this handler clears analysis_error, so the check sees any failure set in
            // the catch block.
            if (analysis_error) CommonModule.WriteToLogfile("Error in the analysis...", false);
            // An empty entry is written to lstReport at the end of every tick.
            this.WritetoexList(lstReport, "");
        }
        #endregion
    }
}
