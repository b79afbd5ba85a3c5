/*
 * Runs one step of a timer-driven sweep over recorded multi-channel signals: each tick of timer2
 * either handles the window that starts at sample time_index or ends the sweep. A window that
 * passes the event gate is copied from All_Data into a channel-by-sample matrix, optionally
 * downsampled, checked for events and preprocessed. It is then handed to the modal engine that
 * Engines picks for each method: Prony, matrix pencil, HTLS stack or ERA, by the codes 0 to 3.
 * Each engine's modes are refined and listed, and the window's dominant frequency, damping, energy
 * and mode shape are stored in row counter of the dom_* matrices. A rolling buffer of recent
 * windows is checked for agreement across methods; when it agrees, trimmed means and a
 * circular-average mode shape are shown. Each analysed or skipped window advances counter and
 * time_index, and every tick ends with EndOfWhile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using ZedGraph;
using Microsoft.VisualBasic;
using CenterSpace.NMath.Core;
using EXControls;
using System.Linq;

namespace PRITEVEL
{
    public partial class frmMain : Form
    {
        #region [ Methods ]
        /// <summary>
        /// Handles one window per tick, so the sweep's progress lives entirely in fields that
        /// persist between ticks: time_index (first sample of the window), counter (row in
        /// timestamp and the dom_* matrices), window_count, event_lenght and the consis_* buffers.
        /// The timer keeps firing until the range test below fails, which disables it. No loop runs
        /// inside the method.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // The window start, in samples, must leave room for a whole window before end_time.
            // For example, with end_time 100, window 10 and Fs 30, ticks keep analysing while
            // time_index < (100 + 1 - 10) * 30 = 2730. A window that would run past the record's
            // last sample (a step under 1 s near the record end) also ends the run.
            if (time_index < (end_time + 1 - window) * Sample_Freq && time_index + window * Sample_Freq <= time.Length)
            {
                //=========================================================================================================
                // Event detection and analysis code must start here and wrap-up in EndOfWhile function
                //=========================================================================================================

                // Regular display plotting...
                if (chkPlotSliding.Checked)
                {
                    // Together with the loop below, this removes every graph object from the time
                    // plot. Only the shading for the current window remains, instead of one band
                    // per earlier tick.
                    if (plotTime.GraphPane.GraphObjList.Count != 0)
                        plotTime.GraphPane.GraphObjList.RemoveAt(0);
                    if (plotTime.GraphPane.GraphObjList.Count > 0)
                    {
                        while (plotTime.GraphPane.GraphObjList.Count > 0)
                            plotTime.GraphPane.GraphObjList.RemoveAt(plotTime.GraphPane.GraphObjList.Count - 1);
                    }

                    // Resets any zoom first, so that the shading below takes its height from the
                    // full-scale Y axis limits.
                    plotTime.ZoomOutAll(plotTime.GraphPane);

                    PolyObj shadeHorPos;
                    {
                        shadeHorPos = new PolyObj();
                        // The four corners span x from time_index / Fs + 1 to that value plus
                        // window, both in seconds, and y from the axis minimum to its maximum. For
                        // example, time_index 300, Fs 30 and window 10 shade the band from 11 s to
                        // 21 s across the whole plot height.
                        shadeHorPos.Points = new PointD[] { new PointD(time_index / Fs + 1, plotTime.GraphPane.YAxis.Scale.Min), new PointD(window + (time_index / Fs + 1), plotTime.GraphPane.YAxis.Scale.Min), new PointD(window + (time_index / Fs + 1), plotTime.GraphPane.YAxis.Scale.Max), new PointD(time_index / Fs + 1, plotTime.GraphPane.YAxis.Scale.Max) };
                        shadeHorPos.Fill = new Fill(Color.LightGreen);
                        // Drawing behind the curves keeps the signal traces visible through the
                        // filled band.
                        shadeHorPos.ZOrder = ZOrder.E_BehindCurves;
                    }
                    plotTime.GraphPane.GraphObjList.Add(shadeHorPos);

                    plotTime.Refresh();
                }
                // Green is the default for a quiet window. It is switched to red further down when
                // the event gate or the event check fires.
                eventbox.BackColor = Color.LightGreen;

                // window_count advances only in sliding-window mode. It feeds the times shown in
                // textBox1 and the log, and it selects the event_channel_num entry below. For
                // example, window_count 3, stepsize 1, window 10, start_time 0 and Time_Bias 0
                // give 3 + 10 + 0 + 0 - 1 = 12 s, shown as 00:00:12.
                if (chkSlidingWindow.Checked)
                    window_count += 1;

                // Update labels...
                textBox1.Text = TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString("hh\\:mm\\:ss");
                // Shows the wall-clock time elapsed since time0, separate from the signal time
                // shown in textBox1.
                textBox2.Text = (DateTime.Now - time0).ToString("hh\\:mm\\:ss");

                // Perform timer-driven event detection... 
                bool DST = false;
                // The window is analysed only when the event_channel_num entry for this window is
                // at least MinNum. The index window_count - 1 needs window_count to be 1 or more
                // at this point. When the count is below MinNum, the final else branch only resets
                // event_lenght and advances to the next window.
                if (!(event_channel_num[window_count - 1] < MinNum))
                    DST = true;

                if (DST)
                {
                    eventbox.BackColor = Color.Red;

                    try
                    {
                        // Fs is reloaded from Sample_Freq on every analysed window. Because
                        // Downsample below halves Fs through its ref argument, reloading here
                        // keeps halvings from compounding over successive ticks.
                        Fs = Sample_Freq;
                        // The window length in samples is the sample rate times the seconds typed
                        // in windowDisplay. For example, Fs 30 and "10" give dataPointNum 300. A
                        // non-numeric entry makes double.Parse throw, which the catch below turns
                        // into a skipped window.
                        dataPointNum = (int)(Fs * double.Parse(windowDisplay.Text));
                        // One matrix row is used per checked signal. The rows keep the order in
                        // which checked items appear in lstSignals.
                        channelNum = lstSignals.CheckedItems.Count;

                        DoubleMatrix signalMatrix = new DoubleMatrix(channelNum, dataPointNum);
                        List<double> thresholds = new List<double>();
                        // PMUs is the name list handed to the event check by ref and used later to
                        // label the mode-shape plot.
                        PMUs = PMU;

                        // Get number of signals and populate signaMatrix using a modulated dataPointNum (signal length) shift...
                        int ii = 0;
                        thresholds.Clear();

                        // Walks every loaded signal but fills only the checked ones, so ii counts
                        // matrix rows while i indexes All_Data. thresholds is built in the same
                        // order, so thresholds[r] belongs to matrix row r.
                        for (int i = 0; i < All_Data.Count; i++)
                        {
                            if (lstSignals.GetItemChecked(i))
                            {
                                thresholds.Add(All_EventThresholds[i]);
                                for (int m = 0; m < dataPointNum; m++)
                                {
                                    // Copies samples time_index through time_index + dataPointNum
                                    // - 1 from row 0 of the signal. Any index outside the record
                                    // throws and lands in the catch below.
                                    signalMatrix[ii, m] = All_Data[i][0, time_index + m];
                                }
                                ii += 1;
                            }
                        }

                        // List of captured signals for analysis...
                        form2lstSignals.Clear();
                        // The checked signal names are collected in the same order as the matrix
                        // rows.
                        for (int index = 0; index < lstSignals.CheckedItems.Count; index++)
                            form2lstSignals.Add(lstSignals.CheckedItems[index].ToString());

                        // Downsample signal if CB is checked...
                        if (chkDownsample.Checked)
                        {
                            // Decimating by 2 changes the matrix, Fs and dataPointNum together.
                            // The engines see the reduced rate; the window time and the step
                            // are taken at the recorded rate, Sample_Freq.
                            CommonModule.Downsample(ref signalMatrix, ref Fs, ref dataPointNum, 2);
                        }

                        // flag_dom_found records whether a dominant mode was chosen for the
                        // current method. It is reset at the start of each method below.
                        bool flag_dom_found = false;
                        // Loop through analysis algorithms...
                        {
                            flag_dom_found = false;

                            // roots is overwritten through the out argument of whichever engine
                            // runs. The preallocated vector only serves when no engine runs.
                            DoubleComplexVector roots = new DoubleComplexVector(512);
                            DoubleMatrix output_r = new DoubleMatrix();
                            DoubleMatrix output_m;
                            DoubleVector Frequency = new DoubleVector();
                            DoubleVector Eigen_Val_Real;
                            DoubleVector Damping_Ratio = new DoubleVector();
                            DoubleMatrix Channel_Energy = new DoubleMatrix();
                            DoubleMatrix Mode_Energy = new DoubleMatrix();
                            DoubleVector Energy = new DoubleVector();
                            DoubleVector Relative_Energy = new DoubleVector();

                            List<double> v1 = new List<double>();
                            List<double> v2 = new List<double>();
                            List<double> v3 = new List<double>();

                            // Disabling the timer stops later ticks once counter reaches the
                            // length of timestamp. It does not leave the current tick, whose
                            // remaining steps still execute.
                            if (counter == timestamp.Length)
                            {
                                timer2.Enabled = false;
                            }

                            // The timestamp of a window is the recorded time of the sample just
                            // past its end. It is taken at the recorded rate Sample_Freq, even
                            // when the matrix has been downsampled. For example, time_index 300,
                            // window 10 and Sample_Freq 30 read time[600].
                            timestamp[counter] = time[time_index + (int)(window * Sample_Freq)];

                            // Detect and check for underflow/overflow problems/MaxdV check... 
                            bool event_detected = false;
                            bool[] Data_With_Events;
                            // One flag per matrix row. The flags keep their default false unless
                            // SlidingDataEventCheck sets them, so a window forced to count as an
                            // event reports an empty channel list.
                            Data_With_Events = new bool[channelNum];
                            bool converged = true;

                            // The per-channel check runs only when both checkboxes are ticked; &
                            // evaluates both Checked properties. In every other case the window is
                            // treated as an event, so the engines are gated only by event_lenght
                            // and invalid_data.
                            if (chkEventDet.Checked & chkSlidingWindow.Checked)
                                CommonModule.SlidingDataEventCheck(ref signalMatrix, ref channelNum, ref PMUs, ref Data_With_Events, ref event_detected, thresholds, Reference_Index);
                            else
                                event_detected = true;

                            // event_lenght counts consecutive event windows and resets to 0 on a
                            // quiet one. Engines only run once it reaches event_windows (see below).
                            if (event_detected)
                                event_lenght += 1;
                            else
                                event_lenght = 0;

                            // ------------------------------------------------------------------------------------------
                            // Track event relative times
                            if (event_detected)
                            {
                                // Each event window opens a fresh slot in every Complete_dom_*
                                // list and records its time in Event_Time_List. All later writes
                                // in this tick go to the last slot ([Count - 1]), so these lists
                                // grow in step with Event_Time_List.
                                Complete_dom_MSM_List.Add(new List<List<double>>());
                                Complete_dom_MSA_List.Add(new List<List<double>>());
                                Complete_dom_F_List.Add(new List<double>());
                                Complete_dom_R_List.Add(new List<double>());
                                Complete_dom_E_List.Add(new List<double>());
                                Event_Time_List.Add(timestamp[counter]);
                            }
                            // ------------------------------------------------------------------------------------------


                            if (event_detected)
                            {
                                // The red box marks a window confirmed by the event check, after
                                // the earlier red set by the count gate.
                                eventbox.BackColor = Color.Red;
                                string output_sting = "";
                                // Builds the channel list for the log line. Each flagged channel
                                // other than Reference_Index is appended with a leading ", ". For
                                // example, flags on channels 0 and 2 with Reference_Index 0 give
                                // ", " followed by PMU[2].
                                for (int index = 0; index < PMU.Length; index++)
                                {
                                    if (Data_With_Events[index])
                                    {
                                        if (!(index == Reference_Index))
                                            output_sting = output_sting + ", " + PMU[index];
                                    }
                                }
                                // The same time is written to the log file and added to lstReport,
                                // using the formula that drives textBox1.
                                CommonModule.WriteToLogfile("Possible event detected @ " + TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString("hh\\:mm\\:ss") + " in channels: " + output_sting, false);
                                WritetoexList(lstReport, "Possible event detected @ " + TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString("hh\\:mm\\:ss") + " in channels: " + output_sting);
                            }
                            else
                            {
                                eventbox.BackColor = Color.LightGreen;
                            }

                            // Check whether data can be reliably used or not...
                            if (event_detected)
                                invalid_data = CommonModule.DataCheck(signalMatrix, MaxdV);

                            // Pre-process signal as needed...
                            Max_Abs.Clear();
                            // Both lists are emptied on every window. When an event is detected,
                            // DataPreprocess refills them through out parameters; Max_Abs is read
                            // later to rescale the residues channel by channel.
                            DC_Values.Clear();

                            // Mean removal, normalisation and detrending follow their checkboxes
                            // and change signalMatrix in place. The engines and CalculateOutput
                            // therefore see the preprocessed data. The data check just before this
                            // runs on the matrix as it was before these steps.
                            if (event_detected)
                                CommonModule.DataPreprocess(ref signalMatrix, dataPointNum, channelNum, chkRmvMean.Checked, chkNormalize.Checked, chkDetrend.Checked, out Max_Abs, out DC_Values);

                            // Run analysis...
                            for (int method = 0; method < method_count; method++)
                            {
                                // The gates below decide whether this method's engine runs.
                                // Because invalid_data, event_detected and event_lenght do not
                                // change inside the method loop, every method in a window takes
                                // the same branch. The engines run only when invalid_data is true,
                                // an event was detected and event_lenght has reached
                                // event_windows; every other case writes NaN for this window and
                                // method.
                                flag_dom_found = false;

                                // Check for valid data...
                                if (!invalid_data)
                                {
                                    dom_freq[counter, method] = double.NaN;
                                    dom_ratio[counter, method] = double.NaN;
                                    dom_energy[counter, method] = double.NaN;
                                }
                                else if (!event_detected)
                                {
                                    dom_freq[counter, method] = double.NaN;
                                    dom_ratio[counter, method] = double.NaN;
                                    dom_energy[counter, method] = double.NaN;
                                }


                                else if (event_lenght < event_windows)
                                {
                                    // With event_windows 3, for example, the first two windows of
                                    // a run store NaN, and the third consecutive event window is
                                    // the first one analysed.
                                    dom_freq[counter, method] = double.NaN;
                                    dom_ratio[counter, method] = double.NaN;
                                    dom_energy[counter, method] = double.NaN;
                                }
                                else
                                {
                                    // Engines maps the position of a method in the loop to an
                                    // engine code. That code picks the engine branch and the
                                    // lstAlgorithms list that shows its modes.
                                    int Engine_method = Engines[method];
                                    converged = false;

                                    // The report line is written once per window, on the first
                                    // method.
                                    if (method == 0)
                                        WritetoexList(lstReport, "Running event engines @ " + TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString("hh\\:mm\\:ss"));

                                    if (Engine_method == 0)
                                    {
                                        // Prony
                                        modeNum = PmodeNum;
                                        // modeNum is set to PmodeNum before the call, but the
                                        // engine's out argument overwrites it with the number of
                                        // modes it returns.
                                        ModelAnalysisEngine.PronyFunction(signalMatrix, dataPointNum, channelNum, PmodeNum, out roots, out converged, out modeNum);

                                        if (event_detected)
                                        {
                                            // Every engine branch appends one empty list per
                                            // method to the newest MSM and MSA slots. All methods
                                            // in a window reach this point together, so inner
                                            // position method lines up with the method index used
                                            // when the shape is filled further down. An Engines
                                            // code outside 0 to 3 adds no list.
                                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                                        }
                                    }
                                    else if (Engine_method == 1)
                                    {
                                        // MP
                                        ModelAnalysisEngine.MatrixPencilFunction(signalMatrix, dataPointNum, channelNum, out modeNum, out roots, out converged, MP_Cutoff);
                              
                                        if (event_detected)
                                        {
                                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                                        }
                                    }
                                    else if (Engine_method == 2)
                                    {
                                        // eHTLS
                                        ModelAnalysisEngine.HTLStackFunction(signalMatrix, dataPointNum, channelNum, out modeNum, out roots, out converged, HTLS_Cutoff);

                                        if (event_detected)
                                        {
                                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                                        }
                                    }
                                    else if (Engine_method == 3)
                                    {
                                        // ERA
                                        ModelAnalysisEngine.ERAFunction(signalMatrix, dataPointNum, channelNum, out modeNum, out roots, out converged, ERA_Cutoff);

                                        if (event_detected)
                                        {
                                            Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<double>());
                                            Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<double>());
                                        }
                                    }

                                    // A failed engine leaves NaN for this window and method. The
                                    // residue and energy steps are skipped.
                                    if (!converged)
                                    {
                                        dom_freq[counter, method] = double.NaN;
                                        dom_ratio[counter, method] = double.NaN;
                                        dom_energy[counter, method] = double.NaN;
                                    }
                                    else
                                    {
                                        // Calculate output...
                                        output_r = new DoubleMatrix(channelNum, modeNum);
                                        // The output containers are sized from the modeNum
                                        // returned by the engine. Their rows are channels and
                                        // their columns are modes.
                                        output_m = new DoubleMatrix(channelNum, modeNum);
                                        Eigen_Val_Real = new DoubleVector(modeNum);
                                        Frequency = new DoubleVector(modeNum);
                                        Damping_Ratio = new DoubleVector(modeNum);

                                        // The sample period passed is 1 / Fs, the possibly
                                        // downsampled rate. This call can still report
                                        // non-convergence, in which case NaN is stored below.
                                        CommonModule.CalculateOutput(signalMatrix, dataPointNum, channelNum, modeNum, roots, 1 / Fs, ref output_r, ref output_m, ref Eigen_Val_Real, ref Frequency, ref Damping_Ratio, out converged, m_ResidueTrimLevel);

                                        if (!converged)
                                        {
                                            dom_freq[counter, method] = double.NaN;
                                            dom_ratio[counter, method] = double.NaN;
                                            dom_energy[counter, method] = double.NaN;
                                        }
                                        else
                                        {
                                            // Scale residue values to retain max abs between -1 and 1...
                                            for (int index = 0; index < channelNum; index++)
                                            {
                                                // Each channel's residues are multiplied by that
                                                // channel's Max_Abs, from DataPreprocess. This ties
                                                // each row of output_r to the scale of its own
                                                // channel.
                                                for (int ii1 = 0; ii1 < modeNum; ii1++)
                                                    output_r[index, ii1] *= Max_Abs[index];
                                            }

                                            // Apply output refinement...
                                            CommonModule.RefineOutput1(FreqLo, FreqUp, MaxDamping, ref Frequency, ref Eigen_Val_Real, ref Damping_Ratio, ref output_r, ref output_m);

                                            // Refine based on energy calcs...
                                            modeNum = Frequency.Length;
                                            // RefineOutput1 above can drop modes, so modeNum is
                                            // re-read from Frequency. The energy containers are
                                            // sized to match.
                                            Mode_Energy = new DoubleMatrix(channelNum, modeNum);
                                            Channel_Energy = new DoubleMatrix(channelNum, modeNum);
                                            Energy = new DoubleVector(modeNum);
                                            Relative_Energy = new DoubleVector(modeNum);

                                            // The energy step uses the rate Fs and the window
                                            // length in seconds.
                                            CommonModule.CalculateEnergy(Fs, window, Frequency, Eigen_Val_Real, Damping_Ratio, output_r, output_m, ref Mode_Energy, ref Channel_Energy, ref Energy, ref Relative_Energy);

                                            // RefineOutput2 removes modes by MinEnergy from all
                                            // the parallel arrays together, so they stay aligned
                                            // index for index.
                                            CommonModule.RefineOutput2(MinEnergy, ref Frequency, ref Eigen_Val_Real, ref Damping_Ratio, ref output_r, ref output_m, ref Mode_Energy, ref Channel_Energy, ref Energy, ref Relative_Energy);

                                            // Re-run energy calcs...
                                            modeNum = Frequency.Length;
                                            // The energy arrays are rebuilt and recomputed for the
                                            // reduced mode set, so their lengths match the new
                                            // modeNum.
                                            Mode_Energy = new DoubleMatrix(channelNum, modeNum);
                                            Channel_Energy = new DoubleMatrix(channelNum, modeNum);
                                            Energy = new DoubleVector(modeNum);
                                            Relative_Energy = new DoubleVector(modeNum);
                                            CommonModule.CalculateEnergy(Fs, window, Frequency, Eigen_Val_Real, Damping_Ratio, output_r, output_m, ref Mode_Energy, ref Channel_Energy, ref Energy, ref Relative_Energy);

                                            // Order by descending Energy...
                                            CommonModule.SortEnergy(ref Frequency, ref Eigen_Val_Real, ref Damping_Ratio, ref output_r, ref output_m, ref Mode_Energy, ref Channel_Energy, ref Energy, ref Relative_Energy);

                                            // Output results to the list of analytical results...
                                            lstAlgorithms[Engine_method].Clear();
                                            // ListView.Clear removes columns as well as items, so
                                            // the three columns are added again on every analysed
                                            // window.
                                            lstAlgorithms[Engine_method].Columns.Add("Frequency (Hz)", 90);
                                            lstAlgorithms[Engine_method].Columns.Add("Damping (%)", 80);
                                            lstAlgorithms[Engine_method].Columns.Add("Relative Energy (%)", 110);

                                            // One row per mode, in the order left by SortEnergy.
                                            // Each row holds frequency, damping in percent and
                                            // relative energy in percent, followed by a residue
                                            // value from output_r and a value from output_m for
                                            // every channel.
                                            for (int index = 0; index < modeNum; index++)
                                            {
                                                var itm = new EXListViewItem();
                                                itm.Text = Frequency[index].ToString("N3");
                                                itm.SubItems.Add((100 * Damping_Ratio[index]).ToString("N3"));
                                                itm.SubItems.Add((100 * Relative_Energy[index]).ToString("N3"));

                                                for (int ii1 = 0; ii1 < channelNum; ii1++)
                                                {
                                                    {
                                                        itm.SubItems.Add(output_r[ii1, index].ToString());
                                                        itm.SubItems.Add(output_m[ii1, index].ToString());
                                                    }
                                                }

                                                // The damping cell is coloured by band. Below 0 % it
                                                // is salmon, from 0 % up to 3 % orange, and 3 % or
                                                // more light green. For example, a damping ratio of
                                                // 0.025 shows 2.500 and is orange.
                                                if (100 * Damping_Ratio[index] < 0)
                                                {
                                                    // Turn damping column red
                                                    itm.SubItems[1].BackColor = Color.Salmon;
                                                }
                                                else if (100 * Damping_Ratio[index] < 3)
                                                {
                                                    // Turn damping column yellow
                                                    itm.SubItems[1].BackColor = Color.Orange;
                                                }
                                                else
                                                {
                                                    // Turn damping column green
                                                    itm.SubItems[1].BackColor = Color.LightGreen;
                                                }

                                                // Each row is added, the list is redrawn and
                                                // scrolled to the new last item, so the newest mode
                                                // stays in view.
                                                itm.ForeColor = Color.Black;
                                                lstAlgorithms[Engine_method].Items.Add(itm);
                                                lstAlgorithms[Engine_method].Refresh();
                                                lstAlgorithms[Engine_method].EnsureVisible(lstAlgorithms[Engine_method].Items.Count - 1);
                                            }

                                            // Add an empty line...
                                            var lstItem = new EXListViewItem();
                                            // The blank row separates this window's modes from the
                                            // time rows that follow.
                                            lstItem.Text = "";
                                            lstItem.SubItems.Add("");
                                            lstItem.SubItems.Add("");
                                            lstAlgorithms[Engine_method].Items.Add(lstItem);
                                            lstAlgorithms[Engine_method].Refresh();
                                            lstAlgorithms[Engine_method].EnsureVisible(lstAlgorithms[Engine_method].Items.Count - 1);

                                            // Add a columned header for start/stop times...
                                            lstItem = new EXListViewItem();
                                            // The header cells are coloured by index 0 to 2, so
                                            // the item needs exactly these three cells.
                                            lstItem.Text = "Start time:";
                                            lstItem.SubItems.Add("End time:");
                                            lstItem.SubItems.Add("Date:");

                                            for (int index = 0; index <= 2; index++)
                                                lstItem.SubItems[index].BackColor = Color.Cyan;

                                            lstAlgorithms[Engine_method].Items.Add(lstItem);
                                            lstAlgorithms[Engine_method].Refresh();
                                            lstAlgorithms[Engine_method].EnsureVisible(lstAlgorithms[Engine_method].Items.Count - 1);

                                            lstItem = new EXListViewItem();
                                            // Start and end of the analysed window in signal time,
                                            // without the one-second offset used in textBox1. For
                                            // example, window_count 3, stepsize 1, window 10,
                                            // start_time 0 and Time_Bias 0 give 00:00:03 and
                                            // 00:00:13.
                                            lstItem.Text = TimeSpan.FromSeconds(window_count * stepsize + start_time + Time_Bias).ToString("hh\\:mm\\:ss");
                                            lstItem.SubItems.Add(TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias).ToString("hh\\:mm\\:ss"));
                                            // Date of the analysed window
                                            lstItem.SubItems.Add(start_timeDT.Date.ToString("MM/dd/yyyy "));
                                            lstAlgorithms[Engine_method].Items.Add(lstItem);
                                            lstAlgorithms[Engine_method].Refresh();
                                            lstAlgorithms[Engine_method].EnsureVisible(lstAlgorithms[Engine_method].Items.Count - 1);

                                            // Identify dominant channel...
                                            int modeIndex = -1;

                                            // In channel-dominant mode, each channel's
                                            // highest-energy mode is found. Its frequency, damping
                                            // and energy are kept only if that energy exceeds
                                            // MinEnergy; otherwise NaN is stored. v1, v2 and v3
                                            // therefore hold one entry per channel, in matrix row
                                            // order.
                                            if (Channel_Dominant)
                                            {
                                                v1 = new List<double>();
                                                v2 = new List<double>();
                                                v3 = new List<double>();

                                                for (int iii = 0; iii < channelNum; iii++)
                                                {
                                                    double max;
                                                    int maxIndex;

                                                    // Searches the whole row of Channel_Energy for
                                                    // channel iii. maxIndex is a mode index into
                                                    // Frequency, Damping_Ratio and Energy.
                                                    CommonModule.FindMaximum(Channel_Energy.Row(iii), 0, Channel_Energy.Row(iii).Length - 1, out max, out maxIndex);

                                                    if (max > MinEnergy)
                                                    {
                                                        v1.Add(Math.Abs(Frequency[maxIndex]));
                                                        v2.Add(Damping_Ratio[maxIndex]);
                                                        v3.Add(Math.Abs(Energy[maxIndex]));
                                                    }
                                                    else
                                                    {
                                                        v1.Add(double.NaN);
                                                        v2.Add(double.NaN);
                                                        v3.Add(double.NaN);
                                                    }
                                                }

                                                // A return of -1 leaves modeIndex at -1 and
                                                // flag_dom_found false, so this method falls through
                                                // to the NaN branch.
                                                int MS_Index = FindDominantIndex(v1, 0.0001);
                                                // A hit copies the chosen channel's values into row
                                                // counter and into the newest Complete_dom_F, R and
                                                // E slots. FindIndex then maps the chosen frequency
                                                // back to a mode position for the residue step
                                                // below.
                                                if (MS_Index > -1)
                                                {
                                                    flag_dom_found = true;
                                                    dom_freq[counter, method] = v1[MS_Index];
                                                    dom_ratio[counter, method] = v2[MS_Index];
                                                    dom_energy[counter, method] = v3[MS_Index];

                                                    Complete_dom_F_List[Complete_dom_F_List.Count - 1].Add(dom_freq[counter, method]);
                                                    Complete_dom_R_List[Complete_dom_R_List.Count - 1].Add(dom_ratio[counter, method]);
                                                    Complete_dom_E_List[Complete_dom_E_List.Count - 1].Add(dom_energy[counter, method]);

                                                    modeIndex = CommonModule.FindIndex(v1[MS_Index], Frequency);
                                                }
                                            }

                                            // Otherwise the dominant mode is mode 0, the first one
                                            // after SortEnergy, so at least one mode must remain
                                            // after refinement.
                                            if (!Channel_Dominant)
                                            {
                                                // Dominant mode...
                                                modeIndex = 0;
                                                flag_dom_found = true;
                                                dom_freq[counter, method] = Frequency[modeIndex];
                                                dom_ratio[counter, method] = Damping_Ratio[modeIndex];
                                                dom_energy[counter, method] = Energy[modeIndex];

                                                Complete_dom_F_List[Complete_dom_F_List.Count - 1].Add(dom_freq[counter, method]);
                                                Complete_dom_R_List[Complete_dom_R_List.Count - 1].Add(dom_ratio[counter, method]);
                                                Complete_dom_E_List[Complete_dom_E_List.Count - 1].Add(dom_energy[counter, method]);
                                            }

                                            // The dominant mode's residues are gathered for every
                                            // channel. The channel with the largest value in
                                            // output_r becomes the reference, and its value in
                                            // output_m, theta, is subtracted from every channel.
                                            if (flag_dom_found && event_lenght >= event_windows)
                                            {
                                                v2 = new List<double>();
                                                v3 = new List<double>();

                                                for (int iii = 0; iii < channelNum; iii++)
                                                {
                                                    v2.Add(output_r[iii, modeIndex]);
                                                    v3.Add(output_m[iii, modeIndex]);
                                                }

                                                double max;
                                                int maxIndex;
                                                // Searches positions 0 through channelNum - 1 of v2.
                                                // max and maxIndex give the reference channel's
                                                // value and its row.
                                                CommonModule.FindMaximum(v2, 0, v2.Count - 1, out max, out maxIndex);

                                                // Get the phase offset from the maximum mode strength...
                                                double theta = v3[maxIndex];

                                                // Save the highest magnitude of the event if this is the beginning of the detected event...
                                                if (event_detected && event_lenght == event_windows + 2)
                                                {
                                                    // The reference size is captured on the third
                                                    // analysed window of a run. For example, with
                                                    // event_windows 3 this happens when event_lenght is
                                                    // 5.
                                                    beginning_mag = max;
                                                }

                                                // Later windows are reported only while max stays
                                                // above 20 % of that reference. For example,
                                                // beginning_mag 0.5 gives a threshold of 0.1. The
                                                // next test forces reporting on the first two
                                                // analysed windows, when event_lenght is
                                                // event_windows or event_windows + 1, since the
                                                // reference is set only on the following one.
                                                if (max > 0.2 * beginning_mag)
                                                    Report_Results = true;
                                                else
                                                    Report_Results = false;

                                                if (event_lenght == event_windows || event_lenght == event_windows + 1)
                                                    Report_Results = true;

                                                // Report_Results is a field. Its value after the
                                                // last method of the window also decides the graph
                                                // update and the consistency output below.
                                                if (Report_Results)
                                                {
                                                    // The rest of this is for computing the dominant modeshape...
                                                    for (int iii = 0; iii < v3.Count; iii++)
                                                    {
                                                        // Each angle is shifted by theta and wrapped into
                                                        // [-π, π). For example, theta 3.0 and an angle of
                                                        // -3.0 give -6.0, which is below -π and becomes -6.0
                                                        // + 2π ≈ 0.283.
                                                        v3[iii] -= theta;

                                                        if (v3[iii] >= Math.PI)
                                                        {
                                                            v3[iii] += -2 * Math.PI;
                                                        }
                                                        else if (v3[iii] < -Math.PI)
                                                        {
                                                            v3[iii] += 2 * Math.PI;
                                                        }

                                                        // Magnitudes are divided by max, so the reference
                                                        // channel stores 1 with angle 0. The other channels
                                                        // are stored relative to it in the per-channel
                                                        // matrices dom_msm and dom_msa.
                                                        dom_msm[iii][counter, method] = v2[iii] / max;
                                                        dom_msa[iii][counter, method] = v3[iii];

                                                        // Appends to the inner list at position method of
                                                        // the newest slot, which the engine branch above
                                                        // created for this window.
                                                        Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1][method].Add(v2[iii] / max);
                                                        Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1][method].Add(v3[iii]);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                dom_freq[counter, method] = double.NaN;
                                                dom_ratio[counter, method] = double.NaN;
                                                dom_energy[counter, method] = double.NaN;
                                            }
                                        }
                                    }
                                }
                            }

                            // The frequency and damping plots gain one point per method at this
                            // window's timestamp, with damping scaled to percent. Missing methods
                            // carry NaN.
                            if (Report_Results)
                            {
                                AddDataToGraph(plotFreq, timestamp[counter], dom_freq.Row(counter));
                                AddDataToGraph(plotDamp, timestamp[counter], 100 * dom_ratio.Row(counter));
                                plotFreq.Refresh();
                                plotDamp.Refresh();
                                plotFreq.ZoomOutAll(plotFreq.GraphPane);
                                plotDamp.ZoomOutAll(plotDamp.GraphPane);
                            }

                            // The window counts as consistent when there are more than two method
                            // columns and both the frequency and the damping spread across methods
                            // are below freqRange and ratioRange. & evaluates all three tests. For
                            // example, methods giving 0.50, 0.52 and 0.51 Hz have a spread of
                            // 0.02, which passes a freqRange of 0.05.
                            if (dom_freq.Cols > 2 & Math.Abs(NMathFunctions.MaxValue(dom_freq.Row(counter)) - NMathFunctions.MinValue(dom_freq.Row(counter))) < freqRange & Math.Abs(NMathFunctions.MaxValue(dom_ratio.Row(counter)) - NMathFunctions.MinValue(dom_ratio.Row(counter))) < ratioRange)
                            {
                                // The row from each dom_* matrix is appended as one entry, so
                                // every consis_ list gains exactly one entry for this window.
                                consis_freq.Add(dom_freq.Row(counter));
                                consis_ratio.Add(dom_ratio.Row(counter));
                                consis_energy.Add(dom_energy.Row(counter));

                                for (int i = 0; i < channelNum; i++)
                                {
                                    consis_msm[i].Add(dom_msm[i].Row(counter));
                                    consis_msa[i].Add(dom_msa[i].Row(counter));
                                }
                            }
                            else
                            {
                                // An inconsistent window still adds one entry everywhere, so the
                                // buffers stay aligned by window. The same all-NaN vector object
                                // is shared by every list for this window.
                                DoubleVector nan_vector = new DoubleVector(method_count);

                                for (int method = 0; method < method_count; method++)
                                    nan_vector[method] = double.NaN;

                                consis_freq.Add(nan_vector);
                                consis_ratio.Add(nan_vector);
                                consis_energy.Add(nan_vector);
                                for (int i = 0; i < channelNum; i++)
                                {
                                    consis_msm[i].Add(nan_vector);
                                    consis_msa[i].Add(nan_vector);
                                }
                            }

                            // consis_t records the timestamp of each buffered window in the same
                            // order.
                            consis_t.Add(timestamp[counter]);

                            // Each buffer is a sliding window of at most consistent entries. One
                            // entry is added per analysed window, and the oldest is dropped once
                            // the count exceeds consistent.
                            if (consis_freq.Count > consistent)
                                consis_freq.RemoveAt(0);
                            if (consis_ratio.Count > consistent)
                                consis_ratio.RemoveAt(0);
                            if (consis_energy.Count > consistent)
                                consis_energy.RemoveAt(0);
                            if (consis_t.Count > consistent)
                                consis_t.RemoveAt(0);

                            // Only the first channelNum per-channel buffers are trimmed, matching
                            // the ones filled above.
                            for (int i = 0; i < channelNum; i++)
                            {
                                if (consis_msm[i].Count > consistent)
                                    consis_msm[i].RemoveAt(0);
                                if (consis_msa[i].Count > consistent)
                                    consis_msa[i].RemoveAt(0);
                            }

                            // The agreement check starts only once the buffer holds consistent
                            // windows, so the first consistent - 1 analysed windows give no
                            // dominant result.
                            if (consis_freq.Count == consistent)
                            {
                                // freqs, ratios and energies collect one value per window and
                                // method. v_m[c] and v_a[c] collect channel c's magnitudes and
                                // angles across the same entries.
                                List<double> freqs = new List<double>();
                                List<double> ratios = new List<double>();
                                List<double> energies = new List<double>();
                                List<List<double>> v_m = new List<List<double>>();
                                List<List<double>> v_a = new List<List<double>>();

                                bool cond = true;
                                // Scans windows oldest first and methods in order. A NaN frequency
                                // sets cond to false and ends only the method loop for that
                                // window, but cond stays false, so no result is produced for this
                                // buffer.
                                for (int ii2 = 0; ii2 < consistent; ii2++)
                                {
                                    for (int jj = 0; jj < method_count; jj++)
                                    {
                                        if (double.IsNaN(consis_freq[ii2][jj]))
                                        {
                                            cond = false;
                                            break;
                                        }
                                        freqs.Add(consis_freq[ii2][jj]);
                                        ratios.Add(consis_ratio[ii2][jj]);
                                        energies.Add(consis_energy[ii2][jj]);

                                        // v_m and v_a gain a new empty list on each pass. Only
                                        // positions 0 to channelNum - 1 are indexed, and these
                                        // accumulate the values for their channel.
                                        for (int ii1 = 0; ii1 < channelNum; ii1++)
                                        {
                                            v_m.Add(new List<double>());
                                            v_m[ii1].Add(consis_msm[ii1][ii2][jj]);
                                            v_a.Add(new List<double>());
                                            v_a[ii1].Add(consis_msa[ii1][ii2][jj]);
                                        }
                                    }
                                }

                                // A trimmed mean is used: the pooled values are sorted, the single
                                // lowest and highest are dropped, and the rest must lie within
                                // freqRange. For example, consistent 2 and method_count 3 give 6
                                // frequencies, and 4 remain after trimming.
                                if (cond & method_count > 2 & Report_Results)
                                {
                                    // remove max and min
                                    freqs.Sort();
                                    freqs.RemoveAt(0);
                                    int kk = freqs.Count - 1;
                                    freqs.RemoveAt(kk);

                                    // locate max value
                                    double maxf;
                                    // After the sort and trim, the maximum and minimum are the
                                    // last and first remaining values. Only maxf and minf are
                                    // used; kk is overwritten.
                                    CommonModule.FindMaximum(freqs, 0, freqs.Count - 1, out maxf, out kk);

                                    // locate min value
                                    double minf;
                                    // The spread test uses freqRange, the same bound as the
                                    // per-window check, now applied to the pooled, trimmed values.
                                    CommonModule.FindMinimum(freqs, 0, freqs.Count - 1, out minf, out kk);

                                    // if the range is wide, the trend is not smooth
                                    if (Math.Abs(maxf - minf) < freqRange)
                                    {
                                        // remaining values are ok, average them
                                        double ConsisFreqValue = CommonModule.FindMeanValue(freqs);

                                        // repeat the same for the damping ratio
                                        ratios.Sort();
                                        // Damping ratios get the same trim and spread test, with
                                        // ratioRange. Their mean is scaled by 100 to percent for
                                        // display.
                                        ratios.RemoveAt(0);
                                        int jj = ratios.Count - 1;
                                        ratios.RemoveAt(jj);

                                        double maxd;
                                        CommonModule.FindMaximum(ratios, 0, ratios.Count - 1, out maxd, out jj);

                                        double mind;
                                        CommonModule.FindMinimum(ratios, 0, ratios.Count - 1, out mind, out jj);

                                        if (Math.Abs(maxd - mind) < ratioRange)
                                        {
                                            double ConsisDampingValue = 100 * CommonModule.FindMeanValue(ratios);

                                            // Energies are trimmed the same way but are only
                                            // averaged, with no spread test.
                                            energies.Sort();
                                            energies.RemoveAt(0);
                                            int ii1 = energies.Count - 1;
                                            energies.RemoveAt(ii1);
                                            double ConsisEnergyValue = CommonModule.FindMeanValue(energies);

                                            // Vector_m and Vector_a hold one averaged magnitude
                                            // and angle per channel. They drive the mode-shape
                                            // plot and are stored in MS_M_List and MS_A_List.
                                            List<double> Vector_m = new List<double>();
                                            List<double> Vector_a = new List<double>();

                                            for (int iii = 0; iii < channelNum; iii++)
                                            {
                                                // Circular average
                                                var Circular_AVG = new DoubleComplex(0, 0);

                                                // The circular average sums each entry as a complex
                                                // number of length magnitude and angle phase, so
                                                // angles near +π and -π reinforce instead of
                                                // cancelling. For example, magnitude 1 at 0 and
                                                // magnitude 1 at π/2 sum to (1, 1), with modulus
                                                // about 1.414 and argument π/4.
                                                for (int jjj = 0; jjj < v_a[iii].Count; jjj++)
                                                {
                                                    Circular_AVG.Real += v_m[iii][jjj] * Math.Cos(v_a[iii][jjj]);
                                                    Circular_AVG.Imag += v_m[iii][jjj] * Math.Sin(v_a[iii][jjj]);
                                                }

                                                // The stored magnitude is the modulus of the sum
                                                // divided by 4. The stored angle is the argument of
                                                // the sum, which lies in (-π, π].
                                                Vector_m.Add(NMathFunctions.DoubleComplexAbsFunc(Circular_AVG) / 4);
                                                Vector_a.Add(NMathFunctions.DoubleComplexArgFunc(Circular_AVG));
                                            }

                                            // update the labels
                                            lblTimeDetected.Text = TimeSpan.FromSeconds(consis_t[consistent - 1] + Time_Bias).ToString("hh\\:mm\\:ss");
                                            // The detection time is the timestamp of the newest
                                            // buffered window, shown with Time_Bias added.
                                            lblMeanFreq.Text = ConsisFreqValue.ToString("N2") + " Hz";
                                            lblMeanDamp.Text = ConsisDampingValue.ToString("N2") + " %";
                                            lblTimeDetected.Refresh();
                                            lblMeanFreq.Refresh();
                                            lblMeanDamp.Refresh();

                                            // update the list view
                                            ListViewItem lst2 = new ListViewItem();
                                            // lstResults gains one row per agreeing buffer: the
                                            // time, the word Dominant, the mean frequency in Hz,
                                            // the mean damping in percent and the mean energy.
                                            lst2.Text = TimeSpan.FromSeconds(consis_t[consistent - 1] + Time_Bias).ToString("hh\\:mm\\:ss");
                                            lst2.SubItems.Add("Dominant");
                                            lst2.SubItems.Add(ConsisFreqValue.ToString("N2"));
                                            lst2.SubItems.Add(ConsisDampingValue.ToString("N2"));
                                            lst2.SubItems.Add(ConsisEnergyValue.ToString());
                                            lstResults.Items.Add(lst2);
                                            // AddModes receives Frequency, Damping_Ratio and
                                            // output_r as left by the most recent engine that
                                            // reached the output step in this tick.
                                            AddModes(Frequency, Damping_Ratio, output_r, channelNum);
                                            lstResults.Refresh();
                                            lstResults.EnsureVisible(lstResults.Items.Count - 1);

                                            // Mode Shape Plot Display...
                                            // remove the previous annotations (You don't want to accumulate annotations!)
                                            int count_text = 0;
                                            {
                                                // The sample instance only supplies the TextObj type
                                                // for the comparison. Only objects whose type is
                                                // exactly TextObj are counted.
                                                TextObj sample_text = new TextObj();

                                                foreach (var obj in plotModeShape.GraphPane.GraphObjList)
                                                {
                                                    if (object.Equals(obj.GetType(), sample_text.GetType()))
                                                        count_text += 1;
                                                }
                                            }

                                            int ii2;
                                            // Removes that many objects from the end of
                                            // GraphObjList, on the assumption that the labels of
                                            // the previous plot sit at the end of the list.
                                            for (ii2 = 0; ii2 <= count_text - 1; ii2++)
                                                plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);

                                            // remove all curves previously plotted at the prior timestamp by keeping only the reference
                                            while (plotModeShape.GraphPane.CurveList.Count > 1)
                                                plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);

                                            // Find phase reference respective to max magnitude...
                                            double max_m = 0.0;
                                            // max_m and max_m2 track the largest and the largest
                                            // opposing magnitude. alt_max_m_index stays -1 when no
                                            // channel lies in the opposing half.
                                            double max_m2 = 0.0;
                                            int max_m_index = 0;
                                            int alt_max_m_index = -1;
                                            double max_a = 0.0;
                                            double adaptive_a = 0.0;

                                            // The first reference is the signal with the largest magnitude, the second
                                            // reference is the largest signal in the opposite direction.
                                            for (ii2 = 0; ii2 <= PMUs.Count() - 1; ii2++)
                                            {
                                                // Angles are mapped into [0, 2π) before comparison.
                                                // For example, -π/2 becomes 3π/2.
                                                if (Vector_a[ii2] >= 0)
                                                    adaptive_a = Vector_a[ii2];
                                                else
                                                    adaptive_a = Vector_a[ii2] + 2 * Math.PI;
                                                if (Vector_m[ii2] > max_m)
                                                {
                                                    max_m = Vector_m[ii2];
                                                    max_a = adaptive_a;
                                                    max_m_index = ii2;
                                                }
                                            }

                                            // The second reference is the largest channel whose
                                            // angle differs from the first reference by strictly
                                            // between 90 and 270 degrees. For example, max_a 0.1
                                            // and another channel at 3.3 give a difference of 3.2,
                                            // inside (1.571, 4.712), so that channel qualifies.
                                            for (ii2 = 0; ii2 <= PMUs.Count() - 1; ii2++)
                                            {
                                                if (Vector_a[ii2] >= 0)
                                                    adaptive_a = Vector_a[ii2];
                                                else
                                                    adaptive_a = Vector_a[ii2] + 2 * Math.PI;
                                                // The difference is brought into (0, 2π] and is in
                                                // radians.
                                                double angle_diff = adaptive_a - max_a;
                                                if (angle_diff <= 0)
                                                    angle_diff += 2 * Math.PI;
                                                // The first reference has a difference of exactly 2π
                                                // after the wrap, so it never qualifies as its own
                                                // opposite.
                                                if (Vector_m[ii2] > max_m2 & angle_diff > 0.5 * Math.PI & angle_diff < 1.5 * Math.PI)
                                                {
                                                    max_m2 = Vector_m[ii2];
                                                    alt_max_m_index = ii2;
                                                }
                                            }

                                            for (ii2 = 0; ii2 <= PMUs.Count() - 1; ii2++)
                                            {
                                                if (Vector_a[ii2] >= 0)
                                                    adaptive_a = Vector_a[ii2];
                                                else
                                                    adaptive_a = Vector_a[ii2] + 2 * Math.PI;

                                                // Each channel is drawn as a segment from the origin
                                                // to its magnitude relative to max_m, rotated by
                                                // -max_a. The first reference therefore lands at (1,
                                                // 0). The loop runs over PMUs.Count() entries and
                                                // indexes Vector_m and Vector_a, which have one
                                                // entry per channel.
                                                PointPairList list1 = new PointPairList();
                                                list1.Add(0, 0);
                                                // Shift the phase angle relative to the max... 
                                                list1.Add(Vector_m[ii2] / max_m * Math.Cos(Vector_a[ii2] - max_a), Vector_m[ii2] / max_m * Math.Sin(Vector_a[ii2] - max_a));
                                                double angle_diff = adaptive_a - max_a;
                                                if (angle_diff <= 0)
                                                    angle_diff += 2 * Math.PI;

                                                LineItem modeShape_curve;
                                                // Both references use ColorList[3] with thicker
                                                // lines and large labels. The first is labelled at
                                                // (0.1, 0.85) and the opposing one at (-0.1, -0.85).
                                                if (ii2 == max_m_index)
                                                {
                                                    modeShape_curve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[3], SymbolType.Circle);
                                                    modeShape_curve.Symbol.Size = 20;
                                                    modeShape_curve.Line.Width = 5;
                                                    TextObj newSig;
                                                    {
                                                        newSig = new TextObj(PMUs[ii2], 0.1, 0.85);
                                                        newSig.FontSpec.Size = 24;
                                                    }
                                                    plotModeShape.GraphPane.GraphObjList.Add(newSig);
                                                    plotModeShape.Refresh();
                                                }
                                                else if (ii2 == alt_max_m_index)
                                                {
                                                    modeShape_curve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[3], SymbolType.Circle);
                                                    modeShape_curve.Symbol.Size = 20;
                                                    modeShape_curve.Line.Width = 5;
                                                    TextObj newSig;
                                                    {
                                                        newSig = new TextObj(PMUs[ii2], -0.1, -0.85);
                                                        newSig.FontSpec.Size = 24;
                                                    }
                                                    plotModeShape.GraphPane.GraphObjList.Add(newSig);
                                                    plotModeShape.Refresh();
                                                }
                                                // Outside 90 to 270 degrees relative to the max...
                                                else if (angle_diff < 0.5 * Math.PI | angle_diff > 1.5 * Math.PI)
                                                {
                                                    // Channels within 90 degrees of the first reference
                                                    // use ColorList[2]. Those in the opposite half use
                                                    // ColorList[1]. An angle difference of exactly 90 or
                                                    // 270 degrees falls into the opposite group.
                                                    modeShape_curve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[2], SymbolType.Circle);
                                                    modeShape_curve.Symbol.Size = 20;
                                                    modeShape_curve.Line.Width = 4;
                                                }
                                                else
                                                {
                                                    modeShape_curve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[1], SymbolType.Circle);
                                                    modeShape_curve.Symbol.Size = 20;
                                                    modeShape_curve.Line.Width = 4;
                                                }
                                            }

                                            // The title and Global_DT join the date of
                                            // start_timeDT with the time text in row ms_ind of
                                            // lstResults.
                                            plotModeShape.GraphPane.Title.Text = "ModeShape " + start_timeDT.Date.ToString("MM/dd/yyyy ") + lstResults.Items[ms_ind].SubItems[0].Text;
                                            Global_DT = start_timeDT.Date.ToString("MM/dd/yyyy ") + lstResults.Items[ms_ind].SubItems[0].Text;
                                            plotModeShape.RestoreScale(plotModeShape.GraphPane);
                                            plotModeShape.ZoomOutAll(plotModeShape.GraphPane);

                                            // Store out modeshape and associated PMU data...
                                            MS_M_List.Add(Vector_m);
                                            // Vector_m, Vector_a and PMUs are added together, so
                                            // position k in these three lists describes the same
                                            // result.
                                            MS_A_List.Add(Vector_a);
                                            PMU_List.Add(PMUs);
                                        }
                                    }
                                }
                            }

                            // Progress is the share of dom_freq rows used so far, in percent. For
                            // example, counter 45 of 300 rows gives 15. Then the window advances
                            // by stepsize seconds of recorded samples, for example 30 × 1 = 30
                            // samples.
                            progressBar.Value = (int)(counter / (double)dom_freq.Rows * 100);
                            counter += 1;
                            time_index += (int)(Sample_Freq * stepsize);
                        }
                    }
                    catch
                    {
                        // Any exception in the analysis still advances counter and time_index so
                        // the sweep does not stall on one window; the error is logged below.
                        analysis_error = true;
                        // The catch has no exception type, so any failure in the analysis of this
                        // window ends up here.
                        progressBar.Value = (int)(counter / (double)dom_freq.Rows * 100);
                        counter += 1;
                        time_index += (int)(Sample_Freq * stepsize);
                    }
                }
                else
                {
                    // A window that fails the count gate breaks the run, so a following event must
                    // again count up to event_windows before the engines run.
                    event_lenght = 0;
                    progressBar.Value = (int)(counter / (double)dom_freq.Rows * 100);
                    counter += 1;
                    time_index += (int)(Sample_Freq * stepsize);
                }

                //=========================================================================================================
                // Event detection and analysis code must start here and wrap-up in EndOfWhile function
                //=========================================================================================================
            }
            else
            {
                // Reached once the next window would pass end_time or the end of the record. The
                // timer is stopped and the per-run event index list is cleared.
                timer2.Enabled = false;
                all_events_index.Clear();

                // In single-window mode the end-time text is parsed and written back in the
                // default number format.
                if (!chkSlidingWindow.Checked)
                    txtEndTime.Text = (double.Parse(txtEndTime.Text) - 0).ToString();

                // Set Mouse Icon
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

            // Called on every tick, including the final one that stops the timer.
            EndOfWhile();

            // Nothing in this method clears analysis_error. Once set, the error line is written on
            // every later tick.
            if (analysis_error)
            {
                CommonModule.WriteToLogfile("Error in the analysis...", false);
            }
        }
        #endregion
    }
}
