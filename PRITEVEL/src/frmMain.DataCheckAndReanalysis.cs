/*
 * Steps a fixed-length window through recorded channel data, one window per timer tick, and shows
 * the results on the form. timer4_Tick shades the current window and copies the checked channels
 * into a matrix. It then optionally downsamples, runs a sliding event check and a dV/dt check, and
 * logs possible events. timer5_Tick copies the same window, preprocesses it and runs each engine
 * listed in Engines. It refines and energy-sorts the modes, lists them, rebuilds the signal to
 * plot the error, and ranks channels by error and DC value. Both handlers share time_index,
 * counter, Fs, window, stepsize and start_time with the form, advance time_index by stepsize
 * seconds of samples per tick, and disable their own timer once the window would pass end_time.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

using System.Collections.Generic;
using CenterSpace.NMath.Core;
using ZedGraph;
using System.IO;
using System.Threading.Tasks;
using EXControls;

namespace PRITEVEL
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Time-domain Analysis Timer Ticks
        /// <summary>
        /// Handles one window per tick: shading, data gathering, optional downsampling, event
        /// check, log entry and data check, then advances time_index; when the bound test fails it
        /// disables timer4 instead. No exception is caught here, so a failing step ends the tick
        /// without advancing time_index.
        /// </summary>
        private void timer4_Tick(object sender, System.EventArgs e)
        {
            // Loop bound is in samples, while end_time and window are in seconds. For example,
            // end_time 60, window 10 and Fs 30 stop the loop once time_index reaches (60+1-10)*30
            // = 1530. A window that would run past the record's last sample (a step under 1 s
            // near the record end) also ends the run.
            if (time_index < (end_time + 1.0 - window) * Sample_Freq && time_index + window * Sample_Freq <= time.Length)
            {
                #region Zed Graph Settings
                // Removes only the object at index 0; when the pane holds just the previous tick's
                // polygon, this replaces it rather than stacking shades.
                if (plotTime.GraphPane.GraphObjList.Count != 0)
                    plotTime.GraphPane.GraphObjList.RemoveAt(0);

                #region Shading for Sections that are Analyzed
                // The polygon spans the current window in seconds across the full visible Y range.
                // For example start_time 0, window 10, stepsize 1 and window_count 3 shade x from
                // 3 to 13. window_count is read here before the increment below.
                PolyObj poly = new PolyObj
                {
                    Points = new PointD[] {
            new PointD(start_time+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Min),
            new PointD(start_time+window+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Min),
            new PointD(start_time+window+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Max),
            new PointD(start_time+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Max)
        },
                    Fill = new Fill(Color.LightGreen),
                    ZOrder = ZOrder.E_BehindCurves
                };
                // Add the BoxObj to the graph
                plotTime.GraphPane.GraphObjList.Add(poly);

                plotTime.Refresh();
                #endregion

                #endregion

                #region ================= Processsing  =================
                // window_count only moves in sliding-window mode, and it is incremented after the
                // shading, so the polygon uses the old count while the log time and textBox1 below
                // use the new one.
                if (chkSlidingWindow.Checked) window_count++;

                // Fs is reset each tick because Downsample takes it by ref and may change it;
                // Sample_Freq keeps the recorded rate for indexing All_Data and time.
                Fs = Sample_Freq;               

                dataPointNum = (int)(Fs * System.Convert.ToDouble(windowDisplay.Text));
                channelNum = lstSignals.CheckedItems.Count;

                // thresholds gets one entry per checked channel, in the same order as the rows of
                // data.
                List<double> thresholds = new List<double>();
                DoubleMatrix data = new DoubleMatrix(channelNum, dataPointNum);

                // PMUs is reset from PMU every tick before SlidingDataEventCheck receives it by
                // ref.
                PMUs = PMU;

                #region =================== Gather Selected Datasets into a nx(m*N) matrix ===================
                // k counts only checked channels, so checked signals are packed into consecutive
                // rows in All_Data order; this relies on lstSignals item i matching All_Data[i]
                // and All_EventThresholds[i].
                int k = 0;
                for (int i = 0; i < All_Data.Count; i++)
                {
                    if (lstSignals.GetItemChecked(i))
                    {
                        thresholds.Add(All_EventThresholds[i]);
                        for (int j = 0; j < dataPointNum; j++)
                        {
                            // Only row 0 of each All_Data matrix is read, from sample time_index
                            // onward for dataPointNum samples.
                            data[k, j] = All_Data[i][0, time_index + j];
                        }
                        k++;
                    }
                }
                #endregion

                // form2lstSignals is rebuilt each tick with the checked item names, matching the
                // row order of data.
                form2lstSignals.Clear();
                for (int i = 0; i < lstSignals.CheckedItems.Count; i++)
                    form2lstSignals.Add(lstSignals.CheckedItems[i].ToString());

                if (chkDownsample.Checked)
                {
                    // Downsample takes data, Fs and dataPointNum by ref, with 2 as the last
                    // argument, so after this call they describe the downsampled window; the
                    // timestamp and the advance of time_index below use Sample_Freq instead.
                    CommonModule.Downsample(ref data, ref Fs, ref dataPointNum, 2);
                }

                // Disabling the timer stops later ticks only; the rest of this tick still runs.
                if (counter == timestamp.Length) timer4.Enabled = false;
                // The stamp is the time of the window's last sample (a window may end with the
                // record), at the recorded rate also when downsampling.
                timestamp[counter] = time[time_index + (int)(window * Sample_Freq) - 1];

                #region ======== Sliding Window Event Detection ================
                // Without both event detection and sliding-window mode, every window counts as an
                // event and important_events stays all false, so the log entry lists no channels.
                bool event_detected = false;
                bool[] important_events = new bool[channelNum];
                if (chkEventDet.Checked && chkSlidingWindow.Checked)
                {
                    // The check keeps every channel, so Reference_Index still points at the
                    // reference in PMU, and it fills important_events per channel.
                    CommonModule.SlidingDataEventCheck(ref data, ref channelNum, ref PMUs, ref important_events, ref event_detected, thresholds, Reference_Index);
                }
                else
                {
                    event_detected = true;
                }
                #endregion

                #region Event Check Visual and Log
                // eventbox shows red for a window flagged as a possible event and light green
                // otherwise.
                if (event_detected)
                    eventbox.BackColor = Color.Red;
                else
                    eventbox.BackColor = Color.LightGreen;

                if (event_detected)
                {
                    // msg collects ", " plus the name of each flagged channel except the
                    // reference, so it starts with a comma; for example flags on channels 1 and 2
                    // with Reference_Index 0 give ", " + PMU[1] + ", " + PMU[2].
                    string msg = "";
                    for (int i = 0; i < PMU.Length; i++)
                        if (important_events[i])
                            if (i != Reference_Index)
                                msg = msg + ", " + PMU[i];

                    // The logged time is window_count*stepsize + window + start_time + Time_Bias -
                    // 1 seconds; for example count 1, stepsize 1, window 10 and the rest 0 give 10
                    // s, shown as 00:00:10. The hh format shows the hours component only, so whole
                    // days are dropped.
                    CommonModule.WriteToLogfile("Possible event detected @ " + TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString(@"hh\:mm\:ss") + " in channels: " + msg, false);
                    // The same message goes to lstReport, so the report list matches the log file.
                    WritetoexList(lstReport, "Possible event detected @ " + TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString(@"hh\:mm\:ss") + " in channels: " + msg);
                }
                #endregion

                // invalid_data keeps only the last window's result; the finishing branch below
                // reads it once the run ends.
                invalid_data = CommonModule.DataCheck(data, MaxdV);

                //------- Updating Progress Bar ------------
                progressBar.Value = (int)((double)counter / (double)dom_freq.Rows * 100);

                // counter indexes timestamp and drives the progress bar, which shows counter as a
                // percentage of dom_freq.Rows; for example counter 50 of 200 rows shows 25.
                counter++;
                // The window advances by stepsize seconds at the recorded rate. For
                // example, Fs 30 and stepsize 1 advance 30 samples.
                time_index += (int)(Sample_Freq * stepsize);

                #endregion
            }
            else
            {
                // Reached when the next window would pass end_time or the end of the record; the
                // timer stops so no further ticks run.
                timer4.Enabled = false;
                // Outside sliding-window mode the end time text is parsed and written back, which
                // only changes its number formatting.
                if (!chkSlidingWindow.Checked) txtEndTime.Text = (Convert.ToDouble(txtEndTime.Text) - 0).ToString();

                this.Cursor = Cursors.Default;

                // The message appears only outside sliding-window mode and only when the last
                // DataCheck result was false.
                if (!chkSlidingWindow.Checked)
                    if (!invalid_data)
                        MessageBox.Show("Window has high dV/dt. Choose different window or change Max dV parameter.");
            }
            // EndOfWhile has an empty body, so this call has no effect.
            EndOfWhile();

            // textBox1 shows the same clock time as the log entry, and textBox2 the wall time
            // since time0.
            textBox1.Text = TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString(@"hh\:mm\:ss");
            textBox2.Text = (DateTime.Now - time0).ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Runs the full analysis for one window per tick. The work is wrapped in try/catch: a
        /// failure in any engine or helper sets analysis_error and still advances counter and
        /// time_index, so the run moves on to the next window. window_count is read here for
        /// shading and times but not changed by this handler.
        /// </summary>
        private void timer5_Tick(object sender, System.EventArgs e)
        {
            // The bound uses Fs, which the previous tick set to Sample_Freq.
            if (time_index < (end_time + 1.0 - window) * Fs)
            {
                try
                {
                    #region Zed Graph Settings
                    // Shading is optional here, controlled by chkPlotSliding, while timer4 always
                    // shades.
                    if (chkPlotSliding.Checked)
                    {
                        #region Shading for Sections that are Analyzed
                        if (plotTime.GraphPane.GraphObjList.Count != 0)
                            plotTime.GraphPane.GraphObjList.RemoveAt(0);
                        PolyObj poly = new PolyObj
                        {
                            Points = new PointD[] {
                            new PointD(start_time+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Min),
                            new PointD(start_time+window+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Min),
                            new PointD(start_time+window+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Max),
                            new PointD(start_time+window_count*stepsize, plotTime.GraphPane.YAxis.Scale.Max)
                        },
                            Fill = new Fill(Color.LightGreen),
                            ZOrder = ZOrder.E_BehindCurves
                        };
                        // Add the BoxObj to the graph
                        plotTime.GraphPane.GraphObjList.Add(poly);

                        plotTime.Refresh();
                        #endregion
                    }
                    #endregion

                    #region Algorithm

                    Fs = Sample_Freq;

                    dataPointNum = (int)(Fs * Convert.ToDouble(windowDisplay.Text));
                    channelNum = lstSignals.CheckedItems.Count;

                    DoubleMatrix data = new DoubleMatrix(channelNum, dataPointNum);
                    DoubleMatrix e_data = new DoubleMatrix(channelNum, dataPointNum);
                    // form2reconstructedData is rebuilt with five window-sized matrices so that
                    // index engine, 0 to 3, can be assigned by the clone below; engines that do
                    // not solve keep their fresh matrix for this window.
                    form2reconstructedData.Clear();
                    for (int i = 0; i < 5; i++)
                        form2reconstructedData.Add(new DoubleMatrix(channelNum, dataPointNum));

                    PMUs = PMU;

                    #region =================== Gather Selected Datasets into a nx(m*N) matrix ===================
                    // Rows are packed from checked channels in All_Data order, as in timer4, but
                    // no thresholds are gathered.
                    int row = 0;
                    for (int i = 0; i < All_Data.Count; i++)
                    {
                        if (lstSignals.GetItemChecked(i))
                        {
                            for (int j = 0; j < dataPointNum; j++)
                            {
                                data[row, j] = All_Data[i][0, time_index + j];
                            }
                            row++;
                        }
                    }

                    #endregion

                    form2lstSignals.Clear();
                    for (int i = 0; i < lstSignals.CheckedItems.Count; i++)
                        form2lstSignals.Add(lstSignals.CheckedItems[i].ToString());

                    //-------- Pre-Process Data before analysis -------

                    invalid_data = CommonModule.DataCheck(data, MaxdV);

                    // The three collections are cleared; Max_Abs and DC_Values are then replaced
                    // through the out arguments of DataPreprocess.
                    Max_Abs.Clear(); DC_Values.Clear(); Max_Values.Clear();

                    // Preprocessing follows the remove-mean, normalize and detrend checkboxes and
                    // returns per-channel Max_Abs and DC_Values. Max_Abs later scales amplitudes
                    // up and is divided out again in the reconstruction, and DC_Values drives the
                    // DC ranking at the end.
                    CommonModule.DataPreprocess(ref data, dataPointNum, channelNum, this.chkRmvMean.Checked,
                        chkNormalize.Checked, chkDetrend.Checked, out Max_Abs, out DC_Values);

                    Max_Values = Max_Abs;

                    // form2data keeps a copy of the preprocessed window.
                    form2data = data.Clone();

                    // The 512-length vector is only a starting value; each engine replaces roots
                    // through its out parameter.
                    DoubleComplexVector roots = new DoubleComplexVector(512);
                    DoubleMatrix Amplitude = new DoubleMatrix(), Phase = new DoubleMatrix();
                    DoubleVector Damping = new DoubleVector(), Frequency = new DoubleVector(), SampleError = new DoubleVector(), DampRatio = new DoubleVector();

                    DoubleMatrix reconstructedData = new DoubleMatrix();
                    DoubleMatrix Channel_Energy = new DoubleMatrix(), Channel_RelEnergy = new DoubleMatrix();
                    DoubleVector Total_RelEnergy = new DoubleVector(), Total_Energy = new DoubleVector();
                    List<double> Ampl_Value = new List<double>();
                    List<double> Engy_Value = new List<double>();

                    bool[] dominant_modes = new bool[channelNum];
                    bool model_analysis_solved;


                    //-------------- SET THE CURRENT WINDOW INDEX TO THE TIME STAMP ARRAY FOR PLOTTING THE DOMINANT MODE ES AND MODE SHAPES AGAINST TIME --------------------
                    timestamp[counter] = time[time_index + (int)(window * Fs)];
                    #region Clear Plots
                    // All four mode plots lose their curves each tick, but only the plots of
                    // enabled engines get their X range reset to the window length and refreshed.
                    plotProny.GraphPane.CurveList.Clear();
                    plotMP.GraphPane.CurveList.Clear();
                    plotHTLS.GraphPane.CurveList.Clear();
                    plotERA.GraphPane.CurveList.Clear();
                    for (int i = 0; i < method_count; i++)
                    {
                        // Engines maps a method slot to an engine code: 0 uses plotProny, 1
                        // plotMP, 2 plotHTLS and 3 plotERA; other codes are ignored.
                        int engine = Engines[i];
                        if (engine == 0)
                        {
                            this.plotProny.GraphPane.XAxis.Scale.Max = System.Convert.ToDouble(windowDisplay.Text);
                            this.plotProny.ZoomOutAll(this.plotProny.GraphPane);
                            plotProny.Refresh();
                        }
                        else if (engine == 1)
                        {
                            this.plotMP.GraphPane.XAxis.Scale.Max = System.Convert.ToDouble(windowDisplay.Text);
                            this.plotMP.ZoomOutAll(this.plotMP.GraphPane);
                            plotMP.Refresh();
                        }
                        else if (engine == 2)
                        {
                            this.plotHTLS.GraphPane.XAxis.Scale.Max = System.Convert.ToDouble(windowDisplay.Text);
                            this.plotHTLS.ZoomOutAll(this.plotHTLS.GraphPane);
                            plotHTLS.Refresh();
                        }
                        else if (engine == 3)
                        {
                            this.plotERA.GraphPane.XAxis.Scale.Max = System.Convert.ToDouble(windowDisplay.Text);
                            this.plotERA.ZoomOutAll(this.plotERA.GraphPane);
                            plotERA.Refresh();
                        }
                    }
                    #endregion

                    #region Analyze data for each method enabled          

                    // Each enabled method starts from a fresh reconstruction and a fresh
                    // per-sample error vector, so one engine's results never add to another's.
                    for (int method_num = 0; method_num < method_count; method_num++)
                    {
                        reconstructedData = new DoubleMatrix(data.Rows, data.Cols);
                        SampleError = new DoubleVector(dataPointNum);

                        int engine = Engines[method_num];
                        model_analysis_solved = false;

                        #region Mode Analysis and Shape Calculation, ERA Execution

                        #region Call engines for Mode analysis
                        // Only engine 0 takes a mode count, PmodeNum, as input; the others receive
                        // their cutoff and return modeNum. An engine code outside 0 to 3 leaves
                        // model_analysis_solved false and skips the method.
                        if (engine == 0)
                        {
                            modeNum = PmodeNum;
                            ModelAnalysisEngine.PronyFunction(data, dataPointNum, channelNum, PmodeNum, out roots,
                                out model_analysis_solved, out modeNum);
                        }
                        else if (engine == 1)
                        {
                            ModelAnalysisEngine.MatrixPencilFunction(data, dataPointNum, channelNum, out modeNum, out roots,
                                out model_analysis_solved, MP_Cutoff);
                        }
                        else if (engine == 2)
                        {
                            ModelAnalysisEngine.HTLStackFunction(data, dataPointNum, channelNum, out modeNum, out roots,
                                out model_analysis_solved, HTLS_Cutoff);
                        }
                        else if (engine == 3)
                        {
                            ModelAnalysisEngine.ERAFunction(data, dataPointNum, channelNum, out modeNum, out roots,
                                out model_analysis_solved, ERA_Cutoff);
                        }
                        #endregion

                        #region One-Step Calculate Output, ERA used to get Mode Shapes
                        if (model_analysis_solved)
                        {
                            Amplitude = new DoubleMatrix(channelNum, modeNum);
                            Phase = new DoubleMatrix(channelNum, modeNum);

                            Damping = new DoubleVector(modeNum);
                            Frequency = new DoubleVector(modeNum);
                            DampRatio = new DoubleVector(modeNum);

                            // The sampling interval is 1/Fs, for example 1/30 s at 30 samples per
                            // second. CalculateOutput can report failure through
                            // model_analysis_solved, which is checked again below.
                            CommonModule.CalculateOutput(data, dataPointNum, channelNum, modeNum, roots, 1.0 / Fs,
                                ref Amplitude, ref Phase, ref Damping, ref Frequency, ref DampRatio, out model_analysis_solved,
                                m_ResidueTrimLevel);

                            if (!model_analysis_solved)
                            {
                                // Only a failure here writes NaN to row counter, column
                                // method_num; an engine that fails earlier leaves those cells as
                                // they were.
                                dom_freq[counter, method_num] = Double.NaN;
                                dom_ratio[counter, method_num] = Double.NaN;
                            }
                            else
                            {
                                #region Scaling Unit Power
                                // Amplitudes are multiplied by each channel's Max_Abs, so listed
                                // amplitudes carry that channel's scale; the reconstruction below
                                // divides by the same value again.
                                for (int i = 0; i < channelNum; i++)
                                    for (int j = 0; j < modeNum; j++)
                                        Amplitude[i, j] = Amplitude[i, j] * Max_Abs[i];
                                #endregion

                                #region Mode Analysis Refinement (Energy Calculation)    

                                // RefineOutput1 receives the frequency band and MaxDamping and may
                                // drop modes, so modeNum is re-read from Frequency.Length and the
                                // energy arrays are sized after it.
                                CommonModule.RefineOutput1(FreqLo, FreqUp, MaxDamping, ref Frequency, ref Damping, ref DampRatio,
                                    ref Amplitude, ref Phase);

                                modeNum = Frequency.Length;

                                Channel_RelEnergy = new DoubleMatrix(channelNum, modeNum);
                                Channel_Energy = new DoubleMatrix(channelNum, modeNum);
                                Total_Energy = new DoubleVector(modeNum);
                                Total_RelEnergy = new DoubleVector(modeNum);

                                // Calculate energy of each mode
                                CommonModule.CalculateEnergy(Fs, window, Frequency, Damping, DampRatio, Amplitude, Phase,
                                    ref Channel_Energy, ref Channel_RelEnergy, ref Total_Energy, ref Total_RelEnergy);


                                // RefineOutput2 filters by MinEnergy; since modes may go, modeNum
                                // is re-read and energy is computed again for the surviving modes
                                // only, then the modes are sorted by energy.
                                CommonModule.RefineOutput2(MinEnergy, ref Frequency, ref Damping, ref DampRatio,
                                    ref Amplitude, ref Phase, ref Channel_Energy, ref Channel_RelEnergy, ref Total_Energy, ref Total_RelEnergy);
                                modeNum = Frequency.Length;

                                // Calculate energy of REFINED modes
                                Channel_Energy = new DoubleMatrix(channelNum, modeNum);
                                Channel_RelEnergy = new DoubleMatrix(channelNum, modeNum);
                                Total_Energy = new DoubleVector(modeNum);
                                Total_RelEnergy = new DoubleVector(modeNum);
                                CommonModule.CalculateEnergy(Fs, window, Frequency, Damping, DampRatio, Amplitude, Phase,
                                      ref Channel_Energy, ref Channel_RelEnergy, ref Total_Energy, ref Total_RelEnergy);

                                //Sort Modes by Energy levels
                                CommonModule.SortEnergy(ref Frequency, ref Damping, ref DampRatio, ref Amplitude, ref Phase,
                                      ref Channel_Energy, ref Channel_RelEnergy, ref Total_Energy, ref Total_RelEnergy);

                                #endregion

                                #region Display list of modes (Freq, Damping, Energy, etc..) for each channel on the list box
                                // Clear on the list view removes both items and columns, so the
                                // three headers are added again for every window.
                                lstAlgorithms[engine].Clear();

                                lstAlgorithms[engine].Columns.Add("Frequency (Hz)", 90);
                                lstAlgorithms[engine].Columns.Add("Damping (%)", 80);
                                lstAlgorithms[engine].Columns.Add("Relative Energy (%)", 110);
                                // One row per mode: frequency, damping in percent and relative
                                // energy in percent, then an amplitude and phase pair for each
                                // channel as subitems beyond the three headed columns.
                                for (int i = 0; i < Frequency.Length; i++)
                                {
                                    EXListViewItem item = new EXListViewItem();
                                    item.Text = Frequency[i].ToString("N3");
                                    // The "Damping (%)" column shows DampRatio times 100.
                                    item.SubItems.Add((100 * DampRatio[i]).ToString("N3"));
                                    item.SubItems.Add((100 * Total_RelEnergy[i]).ToString("N3"));
                                    for (int j = 0; j < channelNum; j++)
                                    {
                                        item.SubItems.Add(Amplitude[j, i].ToString());
                                        item.SubItems.Add(Phase[j, i].ToString());
                                    }

                                    // Damping colors: below 0% salmon, from 0 up to 3% orange, 3%
                                    // or more light green; for example DampRatio 0.025 shows 2.500
                                    // in orange.
                                    if (100 * DampRatio[i] < 0) item.SubItems[1].BackColor = System.Drawing.Color.Salmon;
                                    else if (100 * DampRatio[i] < 3) item.SubItems[1].BackColor = System.Drawing.Color.Orange;
                                    else item.SubItems[1].BackColor = System.Drawing.Color.LightGreen;

                                    item.ForeColor = System.Drawing.Color.Black;
                                    lstAlgorithms[engine].Items.Add(item);

                                    // The view is refreshed and scrolled to the newest row after
                                    // each added row.
                                    lstAlgorithms[engine].Refresh();
                                    lstAlgorithms[engine].EnsureVisible(lstAlgorithms[engine].Items.Count - 1);
                                }

                                // Add empty line
                                EXListViewItem emptyitem = new EXListViewItem();
                                // The blank row separates this window's modes from its time rows.
                                emptyitem.Text = "";
                                emptyitem.SubItems.Add("");
                                emptyitem.SubItems.Add("");

                                lstAlgorithms[engine].Items.Add(emptyitem);

                                lstAlgorithms[engine].Refresh();
                                lstAlgorithms[engine].EnsureVisible(lstAlgorithms[engine].Items.Count - 1);

                                // Add window time 
                                EXListViewItem timeitem = new EXListViewItem();
                                timeitem.Text = "Start time:";
                                timeitem.SubItems.Add("End time:");
                                timeitem.SubItems.Add("Date:");
                                // Index 0 of SubItems is the item's own text, so all three cells
                                // of the header row turn cyan.
                                for (int i = 0; i < 3; i++) timeitem.SubItems[i].BackColor = System.Drawing.Color.Cyan;

                                lstAlgorithms[engine].Items.Add(timeitem);

                                lstAlgorithms[engine].Refresh();
                                lstAlgorithms[engine].EnsureVisible(lstAlgorithms[engine].Items.Count - 1);

                                EXListViewItem timeVal = new EXListViewItem();
                                // Start and end times have no minus-one offset, unlike the log and
                                // textBox1; for example window_count 2, stepsize 1, window 10,
                                // start_time 0 and Time_Bias 0 give 00:00:02 and 00:00:12.
                                timeVal.Text = TimeSpan.FromSeconds(window_count * stepsize + start_time + Time_Bias).ToString(@"hh\:mm\:ss");
                                timeVal.SubItems.Add(TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias).ToString(@"hh\:mm\:ss"));
                                timeVal.SubItems.Add(start_timeDT.Date.ToString("MM/dd/yyyy "));

                                lstAlgorithms[engine].Items.Add(timeVal);

                                lstAlgorithms[engine].Refresh();
                                lstAlgorithms[engine].EnsureVisible(lstAlgorithms[engine].Items.Count - 1);

                                #endregion

                                #region **** Call Reconstruction to Calculate Error ****

                                #region Reconstruct data and Error per Engine
                                // Each mode adds 2*(A/Max_Abs)*exp(Damping*t)*cos(2*pi*f*t +
                                // Phase) per channel, with t = j/Fs. For example A/Max_Abs 0.5,
                                // Damping 0, f 1 Hz, phase 0, Fs 30 and j 15 give t 0.5 and a term
                                // of 2*0.5*cos(pi) = -1.
                                int Num_Modes = Frequency.Length;
                                for (int nm = 0; nm < Num_Modes; nm++)
                                {
                                    for (int i = 0; i < reconstructedData.Rows; i++)
                                    {
                                        for (int j = 0; j < reconstructedData.Cols; j++)
                                        {
                                            reconstructedData[i, j] = reconstructedData[i, j] +
                                                2 * (Amplitude[i, nm] / Max_Abs[i]) * Math.Exp(Damping[nm] * j / Fs) *
                                                Math.Cos(2 * Math.PI * Frequency[nm] * j / Fs + Phase[i, nm]);
                                        }
                                    }
                                }
                                // reconstructedDataList gets one matrix per solved method per
                                // window; this handler never clears it.
                                reconstructedDataList.Add(reconstructedData);
                                // The engine's slot gets its own copy of the reconstruction.
                                form2reconstructedData[engine] = reconstructedData.Clone();
                                #endregion

                                #region Error Calculation (Energy), absolute values

                                e_data = new DoubleMatrix(data.Rows, data.Cols);

                                // The lambda ignores mode_num and fills the whole matrix with
                                // |data - reconstructedData|; Parallel.For runs it once per
                                // remaining mode, each run writing the same values. With no modes
                                // left it never runs, and e_data stays as created.
                                Action<int> forEachMode = mode_num =>
                                {
                                    for (int i = 0; i < e_data.Rows; i++)
                                        for (int j = 0; j < e_data.Cols; j++)
                                            e_data[i, j] = Math.Abs(data[i, j] - reconstructedData[i, j]);
                                };

                                int ParallelLowerBound = 0;
                                int ParallelUpperBound = Frequency.Length;
                                #region Parallel Error calculation
                                System.Threading.Tasks.Parallel.For(ParallelLowerBound, ParallelUpperBound, forEachMode);
                                #endregion


                                // totalError sums SampleError over the window and is shown with
                                // two decimals.
                                double totalError = 0;
                                for (int j = 0; j < dataPointNum; j++)
                                {
                                    for (int i = 0; i < channelNum; i++)
                                    {
                                        // Channel_Errors is indexed by engine code and channel;
                                        // this handler only adds to it, so each channel's squared
                                        // error grows over all windows analyzed so far.
                                        Channel_Errors[Engines[method_num]][i] += Math.Pow(e_data[i, j], 2);
                                        // SampleError[j] sums squared error over channels at
                                        // sample j. For example, errors 0.1 and 0.2 give 0.05.
                                        // totalError is the sum of these values over the window.
                                        SampleError[j] += Math.Pow(e_data[i, j], 2);
                                    }
                                    totalError += SampleError[j];

                                }

                                // The error curve is plotted against seconds into the window,
                                // j/Fs; for example sample 45 at Fs 30 sits at 1.5 s.
                                PointPairList list = new PointPairList();
                                for (int j = 0; j < dataPointNum; j++)
                                    list.Add(j / Fs, SampleError[j]);

                                CreateErrorPlot(plotErrors[Engines[method_num]], list, "Error", "Time (sec)", "Magnitude", 1);
                                plotErrors[Engines[method_num]].ZoomOutAll(plotErrors[Engines[method_num]].GraphPane);
                                plotErrors[Engines[method_num]].Refresh();
                                TotalErrorList[Engines[method_num]].Text = totalError.ToString("N2");
                                #endregion
                                #endregion
                            }

                        }
                        #endregion

                        #endregion

                        // textBox2 shows wall time since time0 after each method.
                        textBox2.Text = (DateTime.Now - time0).ToString(@"hh\:mm\:ss");
                    }
                    textBox1.Text = TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1).ToString(@"hh\:mm\:ss");
                    #endregion

                    #region Sort Channel Errors from Min to Max
                    // Channel_Errors is copied for all four engine codes so the ranking below can
                    // zero entries without touching the accumulated errors.
                    List<List<double>> Channel_Errors_Sorted = new List<List<double>>();

                    for (int i = 0; i < 4; i++)
                    {
                        Channel_Errors_Sorted.Add(new List<double>());
                        for (int j = 0; j < channelNum; j++)
                            Channel_Errors_Sorted[i].Add(Channel_Errors[i][j]);
                    }

                    // Soretd_Indices_Normal holds 0 to channelNum-1, unchanged, for each engine
                    // code.
                    Soretd_Indices_Normal.Clear();
                    for (int i = 0; i < 4; i++)
                    {
                        Soretd_Indices_Normal.Add(new List<int>());

                        for (int j = 0; j < channelNum; j++)
                        {
                            Soretd_Indices_Normal[i].Add(j);
                        }
                    }

                    Soretd_Indices_Max.Clear();

                    // A selection sort in descending order: each pass picks the largest remaining
                    // error, records its index and zeroes it. For example errors 2, 5, 3 give 1,
                    // 2, 0. Zero entries are never picked, so once the positive errors are used up
                    // the last picked index repeats. Engine codes not in Engines get all zeros.
                    for (int i = 0; i < 4; i++)
                    {
                        List<int> Sorted_Indices = new List<int>();

                        int temp_index = 0;
                        for (int j = 0; j < channelNum; j++)
                        {
                            if (Engines.Contains(i))
                            {
                                double temp_max = 0;
                                for (int k = 0; k < channelNum; k++)
                                {
                                    if (Channel_Errors_Sorted[i][k] > temp_max)
                                    {
                                        temp_max = Channel_Errors_Sorted[i][k];
                                        temp_index = k;
                                    }
                                }

                                Channel_Errors_Sorted[i][temp_index] = 0;
                                Sorted_Indices.Add(temp_index);
                            }
                            else
                                Sorted_Indices.Add(0);
                        }
                        Soretd_Indices_Max.Add(Sorted_Indices);
                    }

                    // The minimum-first order is the maximum-first list read backwards, so it
                    // inherits any repeated indices.
                    Soretd_Indices_Min.Clear();
                    for (int i = 0; i < 4; i++)
                    {
                        Soretd_Indices_Min.Add(new List<int>());

                        for (int j = 0; j < channelNum; j++)
                        {
                            Soretd_Indices_Min[i].Add(Soretd_Indices_Max[i][channelNum - 1 - j]);
                        }
                    }

                    // Channels are ranked by absolute DC value, largest first, with the same
                    // pick-and-zero method on a copy of DC_Values; temp_index2 carries over
                    // between passes just as temp_index does above.
                    Soretd_Indices_DC.Clear();
                    var DC_Values_temp = new List<double>();
                    for (int j = 0; j < channelNum; j++)
                        DC_Values_temp.Add(DC_Values[j]);
                    int temp_index2 = 0;
                    for (int j = 0; j < channelNum; j++)
                    {
                        double temp_max = 0;
                        for (int k = 0; k < channelNum; k++)
                        {
                            if (System.Math.Abs(DC_Values_temp[k]) > temp_max)
                            {
                                temp_max = System.Math.Abs(DC_Values_temp[k]);
                                temp_index2 = k;
                            }
                        }
                        DC_Values_temp[temp_index2] = 0;
                        Soretd_Indices_DC.Add(temp_index2);
                    }
                    #endregion


                    //------- Updating Progress Bar ------------
                    progressBar.Value = (int)((double)counter / (double)dom_freq.Rows * 100);

                    // counter and time_index advance only at the end, so each tick analyzes
                    // exactly one window.
                    counter++;
                    time_index += (int)(Fs * stepsize);

                    #endregion
                }

                catch
                {
                    // The window is skipped and the error logged below.
                    analysis_error = true;
                    //------- Updating Progress Bar ------------
                    progressBar.Value = (int)((double)counter / (double)dom_freq.Rows * 100);

                    // counter and time_index move the same way as on success, keeping timestamp
                    // and progress in step with the window position.
                    counter++;
                    time_index += (int)(Fs * stepsize);
                }
            }
            else
            {
                // Reached once the next window would start past end_time + 1 - window; the timer
                // stops and the cursor is restored.
                timer5.Enabled = false;
                if (!chkSlidingWindow.Checked) txtEndTime.Text = (Convert.ToDouble(txtEndTime.Text) - 0).ToString();

                this.Cursor = Cursors.Default;
            }
            EndOfWhile();
     
            // analysis_error is not cleared in this handler, so after one failure every later
            // tick, including the final one, writes the log line again.
            if (analysis_error) CommonModule.WriteToLogfile("Error in the analysis...", false);
        }

        /// <summary>
        /// Empty; both timer handlers call it at the end of every tick.
        /// </summary>
        private void EndOfWhile()
        {
        }
        #endregion

        private void timer22_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads window settings from a file and redraws the time plot for the selected signal,
        /// with shaded event regions and, in single-window mode, the analyzed span. It runs on each
        /// selection change, so the file is read every time.
        /// </summary>
        private void lstSignals_SelectedIndexChanged(object sender, EventArgs e)
        {
            // read file upon selection of PMU

            // Read from file
            System.IO.StreamReader reader = new StreamReader(@".\advsettings.stg");
            String text = reader.ReadToEnd();
            String[] stringSeparators = new String[] { "\r", "\n" };
            // The relative path resolves against the current working directory. Empty entries are
            // dropped, so CRLF pairs and blank lines do not count: index 1 is MinNum, 2 the window
            // length in seconds and 3 the step size. A file with fewer than four non-empty lines,
            // or a non-numeric value, throws.
            String[] lines = text.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);

            MinNum = Convert.ToInt32(lines[1]);
            window = Convert.ToDouble(lines[2]);
            // The same text feeds both the window field and windowDisplay, which the timer
            // handlers parse for the sample count.
            windowDisplay.Text = lines[2];
            stepsize = Convert.ToDouble(lines[3]);
            stepsizeDisplay.Text = lines[3];

            reader.Close();
            #region Plot Raw Data

            // The first object is removed, then the loop below clears the rest, so the pane starts
            // without shading or event boxes.
            if (this.plotTime.GraphPane.GraphObjList.Count != 0)
                this.plotTime.GraphPane.GraphObjList.RemoveAt(0);

            #region Shading for Sections that are Analyzed
            if (plotTime.GraphPane.GraphObjList.Count > 0)
                while (plotTime.GraphPane.GraphObjList.Count > 0)
                    plotTime.GraphPane.GraphObjList.RemoveAt(plotTime.GraphPane.GraphObjList.Count - 1);
            plotTime.ZoomOutAll(plotTime.GraphPane);
            plotTime.Refresh();
            #endregion


            this.plotTime.GraphPane.CurveList.Clear();

            // SelectedIndex is -1 when nothing is selected; then the plot stays empty apart from
            // the single-window shading.
            int j = lstSignals.SelectedIndex;

            if (j != -1)
            {
                PointPairList pointList_t = new PointPairList();

                // This local int Fs hides the form's Fs field inside this block. Points are placed
                // at i/Fs seconds; for example sample 45 at 30 sits at 1.5 s.
                int Fs = Sample_Freq;
                double avg1 = 0;

                // The mean of row 0 is always computed but subtracted only when chkRemoveMean is
                // checked.
                avg1 = NMathFunctions.Mean(All_Data[j].Row(0));
                for (int i = 0; i < All_Data[j].Cols; i++)
                {
                    if (chkRemoveMean.Checked)
                        pointList_t.Add((double)i / Fs, All_Data[j][0, i] - avg1);
                    else
                        pointList_t.Add((double)i / Fs, All_Data[j][0, i]);
                }


                // The X range runs from the first to the last point, that is 0 to (Cols-1)/Fs
                // seconds.
                this.CreateTimePlot(plotTime, pointList_t, All_Headers[j].ToString(), "Time", "Magnitude", 0,
                    pointList_t[0].X, pointList_t[pointList_t.Count - 1].X);

                plotTime.ZoomOutAll(plotTime.GraphPane);

                #region Add shaded regions wher events are found (in red)
                // All_Events[j] holds pairs of sample indices, start then end, so at least two
                // entries are needed for a box. Each box runs from start/Sample_Freq + 9 to
                // end/Sample_Freq + 10 seconds; for example 300 and 360 at 30 give 19 to 22.
                if (All_Events[j].Length > 1)
                {
                    for (int i = 0; i < All_Events[j].Length; i += 2)
                    {
                        // Add a box to the graph to highlight the event duration
                        PolyObj poly2 = new PolyObj
                        {
                            Points = new PointD[] {
                           new PointD(((double)All_Events[j][i])/Sample_Freq+9, plotTime.GraphPane.YAxis.Scale.Min),
                           new PointD(((double)All_Events[j][i+1])/Sample_Freq+10, plotTime.GraphPane.YAxis.Scale.Min),
                           new PointD(((double)All_Events[j][i+1])/Sample_Freq+10, plotTime.GraphPane.YAxis.Scale.Max),
                           new PointD(((double)All_Events[j][i])/Sample_Freq+9, plotTime.GraphPane.YAxis.Scale.Max)
                        },
                            Fill = new Fill(Color.LightPink),
                            ZOrder = ZOrder.E_BehindCurves
                        };

                        // Add the BoxObj to the graph
                        plotTime.GraphPane.GraphObjList.Add(poly2);

                    }
                }

                plotTime.Refresh();
                #endregion
            }
            #endregion

            // In single-window mode the analyzed span from start_time to end_time is shaded light
            // green over the full Y range.
            if (singleWindowAnalysis)
            {
                #region Shading for Sections that are Analyzed
                PolyObj poly = new PolyObj
                {
                    Points = new PointD[] {
                new PointD(start_time, plotTime.GraphPane.YAxis.Scale.Min),
                new PointD(end_time, plotTime.GraphPane.YAxis.Scale.Min),
                new PointD(end_time, plotTime.GraphPane.YAxis.Scale.Max),
                new PointD(start_time, plotTime.GraphPane.YAxis.Scale.Max)
            },
                    Fill = new Fill(Color.LightGreen),
                    ZOrder = ZOrder.E_BehindCurves
                };

                // Add the BoxObj to the graph
                plotTime.GraphPane.GraphObjList.Add(poly);

                plotTime.Refresh();
                #endregion

            }
        }
    }
}
