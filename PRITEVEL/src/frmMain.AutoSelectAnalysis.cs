/*
 * Runs a sliding-window modal analysis of recorded channels, one window per tick of timer3. Each
 * tick copies the checked channels' samples starting at time_index into a matrix, optionally
 * downsamples it and checks it for an event. Once an event has lasted long enough, it freezes a
 * set of auto-selected channels and passes them to each configured engine slot (Prony, matrix
 * pencil, HTLS or ERA). Each engine slot's dominant frequency, damping ratio and mode shape go
 * into row counter of dom_freq, dom_ratio, dom_msm and dom_msa. The newest rows are buffered in
 * the consis_* lists; when they agree within freqRange and ratioRange, trimmed means and an
 * averaged mode shape are reported and plotted. The fields time_index, counter, window_count,
 * event_lenght and the buffers carry state between ticks, so ticks must run in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CenterSpace.NMath.Core;
using ZedGraph;
using EXControls;

namespace PRITEVEL
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Handles one analysis window per tick. The outer test either analyses the window at
        /// time_index and advances to the next one, or stops the timer once the range is used up.
        /// EndOfWhile and the error log run after either branch.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            // The last window must start no later than (end_time + 1 - window) seconds. For
            // example, with end_time 60, window 10 and Fs 30, windows run while time_index < 51 *
            // 30 = 1530. A window that would run past the record's last sample (a step under 1 s
            // near the record end) also ends the run.
            if (time_index < (end_time + 1 - window) * Sample_Freq && time_index + window * Sample_Freq <= time.Length)
            {
                // With chkPlotSliding checked, a light green band is drawn over the current
                // window. It runs from start_time + window_count * stepsize to that plus window
                // seconds and spans the full Y scale. Example: start_time 0, stepsize 2, window 10
                // and window_count 3 give a band from 6 s to 16 s.
                if (chkPlotSliding.Checked)
                {
                    // The previous tick's band sits at index 0 of GraphObjList, so it is removed
                    // before the new one is added and only one band shows.
                    if (plotTime.GraphPane.GraphObjList.Count != 0)
                        plotTime.GraphPane.GraphObjList.RemoveAt(0);
                    PolyObj po;
                    po = new PolyObj();
                    po.Points = new PointD[] {
                    new PointD(start_time + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Min),
                    new PointD(start_time + window + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Min), 
                    new PointD(start_time + window + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Max),
                    new PointD(start_time + window_count * stepsize, plotTime.GraphPane.YAxis.Scale.Max)};
                    po.Fill = new Fill(Color.LightGreen);
                    po.ZOrder = ZOrder.D_BehindAxis;
                    plotTime.GraphPane.GraphObjList.Add(po);
                    plotTime.Refresh();
                }
                // window_count is raised before the window is analysed. So the band above uses the
                // old count, while the log line and the times shown later use the new one.
                if (chkSlidingWindow.Checked == true) window_count = window_count + 1; 
                try
                {
                    // Check the Event Detection Option *************************************************************
                    Fs = Sample_Freq;
                    // The window length in samples is read from windowDisplay on each tick, not
                    // from window. Example: Fs 30 and the text "10" give 300 columns. Text that
                    // does not parse as a number throws and lands in the catch below.
                    dataPointNum = (int)(Fs * Double.Parse(windowDisplay.Text));
                    channelNum = lstSignals.CheckedItems.Count;
                    // newdata has one row per checked signal and one column per sample of the
                    // window.
                    DoubleMatrix newdata = new DoubleMatrix(channelNum, dataPointNum);
                    List<Double> thresholds = new List<Double>();
                    // PMUs is reset to PMU on every tick because AutoDataEventCheck receives it by
                    // reference.
                    PMUs = PMU;
                    int Num = 0;
                    thresholds.Clear();
                    //check all checked PMUs and form a new data matrix
                    for (int i = 0; i < All_Data.Count; i++)
                    {
                        // Row order in newdata follows the checked-item order. Because Num only
                        // increments for checked items, thresholds stay aligned with newdata rows.
                        if (lstSignals.GetItemChecked(i) == true)
                        {
                            thresholds.Add(All_EventThresholds[i]);
                            for (int j = 0; j < dataPointNum; j++)
                            {
                                // Only row 0 of each channel's data is read, starting at
                                // time_index, which is the first sample of this window.
                                newdata[Num, j] = All_Data[i][0, time_index + j];
                            }
                            Num = Num + 1;
                        }
                    }
                    // form2lstSignals is rebuilt on each tick with the checked signal names, in
                    // the same order as the rows of newdata.
                    form2lstSignals.Clear();
                    for (int i = 0; i < lstSignals.CheckedItems.Count; i++)
                        form2lstSignals.Add(lstSignals.CheckedItems[i].ToString());
                    //Check Downsampling **********************************************************************
                    if (chkDownsample.Checked == true) //check for downsampling
                    {
                        // Fs and dataPointNum are passed by reference. After downsampling by 2,
                        // every later use works on the reduced rate, including the engines and the
                        // 1/Fs sample step given to CalculateOutput.
                        CommonModule.Downsample(ref newdata, ref Fs, ref dataPointNum, 2);
                    }
                    // roots is pre-sized to 512, but each engine call replaces it through its out
                    // parameter.
                    DoubleComplexVector roots = new DoubleComplexVector(512);
                    bool model_analysis_solved = true;
                    // tell if the analysis time is exceed the time limitation;
                    DoubleMatrix Amplitude = new DoubleMatrix(), Phase;
                    DoubleVector alpha1, Frequency = new DoubleVector(), Damping1 = new DoubleVector();
                    DoubleMatrix residue_re2, residue_im2, residue_ratio;
                    DoubleVector Total_Energy = new DoubleVector();
                    // When counter has reached the length of timestamp, the timer is switched off
                    // so that no further ticks start.
                    if (counter == timestamp.Length)
                        timer3.Enabled = false;
                    // The window is stamped with the time of the sample just after it, counted at
                    // the recorded rate. Example: time_index 600, window 10 and Sample_Freq 30
                    // stamp it with time[900].
                    timestamp[counter] = time[time_index + (int)(window * Sample_Freq)]; //set current timestamp
                    Double maxA;
                    int ip;
                    Boolean event_test = false;
                    // Holds one flag per checked channel; AutoDataEventCheck fills it.
                    Boolean[] selected_channel = new Boolean[channelNum];
                    model_analysis_solved = true;
                    //start event detection function 
                    if (chkEventDet.Checked == true && chkSlidingWindow.Checked == true)
                    {
                        // AutoDataEventCheck sets event_test and fills selected_channel and
                        // energized_channel_list through ref. channelNum and PMUs are also passed
                        // by reference, so they can come back changed, and every later loop sized
                        // by channelNum then follows the new value.
                        CommonModule.AutoDataEventCheck(ref newdata, ref channelNum, ref PMUs, ref selected_channel,
                            ref event_test, thresholds, Reference_Index, Autoselect_Number, 
                            ref energized_channel_list);
                    }
                    else
                    {
                        // Without event detection, or outside sliding mode, every window counts as
                        // an event, so the engines run on each one once event_lenght has reached
                        // event_windows.
                        event_test = true;
                    }
                    // event_lenght counts consecutive event windows and resets to 0 on the first
                    // quiet one. Engines only run once it reaches event_windows.
                    if (event_test == true) event_lenght = event_lenght + 1;
                    else event_lenght = 0;
                    // Once an event happened, the analysis is extended by window_size - 1 steps **********
                    if (event_lenght == (event_windows - 1))
                    {
                        // On the tick where event_lenght reaches event_windows - 1, the
                        // auto-selected channel set is frozen. Reference_Index is reset to 0 and
                        // Autoselect_indices takes the first Autoselect_Number entries of
                        // energized_channel_list. Later event windows in the same run of events
                        // reuse this set. Example: event_windows 3 freezes the set on the second
                        // consecutive event window.
                        Reference_Index = 0;
                        Autoselect_indices = new List<int>();
                        for (int k = 0; k < Autoselect_Number; k++)
                        {
                            Autoselect_indices.Add(energized_channel_list[k]);
                        }
                    }
                    if (event_lenght >= (event_windows - 1))
                    {
                        // From the freeze onward, each tick copies the frozen rows of newdata into
                        // Autoselect_data and their names into Autoselect_PMUs. Row k of both
                        // refers to newdata row Autoselect_indices[k]. Example: indices {4, 1}
                        // make row 0 the fifth checked signal and row 1 the second.
                        Autoselect_data = new DoubleMatrix(Autoselect_Number, newdata.Cols);
                        Autoselect_PMUs = new string[Autoselect_Number];
                        for (int k = 0; k < Autoselect_indices.Count; k++)
                        {
                            for (int j = 0; j < newdata.Cols; j++)
                                Autoselect_data[k, j] = newdata[Autoselect_indices[k], j];
                            Autoselect_PMUs[k] = PMUs[Autoselect_indices[k]];
                        }
                    }
                    if (event_test == true)
                    {
                        // Each event window opens one new slot in every Complete_* list and in
                        // Event_Time_List. The engine and dominant-result steps below only append
                        // to the last slot, so these lists stay aligned by event window.
                        Complete_dom_MSM_List.Add(new List<List<Double>>());
                        Complete_dom_MSA_List.Add(new List<List<Double>>());
                        Complete_dom_F_List.Add(new List<Double>());
                        Complete_dom_R_List.Add(new List<Double>());
                        Event_Time_List.Add(timestamp[counter]);
                        Complete_Autosel_Channel_List.Add(new List<String>());
                        for (int k = 0; k < Autoselect_indices.Count; k++)
                            Complete_Autosel_Channel_List[Complete_Autosel_Channel_List.Count - 1].Add(Autoselect_PMUs[k]);
                    }
                    if (event_test == true)
                    {
                        // eventbox turns red on an event window and light green otherwise. The log
                        // line uses window_count as the window number.
                        eventbox.BackColor = Color.Red;
                        if (chkEventDet.Checked == true)
                            CommonModule.WriteToLogfile("time stamp " + window_count.ToString() + ": event detected", false);
                        else CommonModule.WriteToLogfile("time stamp " + window_count.ToString(), false);
                    }
                    else
                    {
                        eventbox.BackColor = Color.LightGreen;
                    }
                    //start data processing
                    //test data 
                    if (event_test == true) invalid_data = CommonModule.DataCheck(Autoselect_data, MaxdV);
                    // Max_Abs and DC_Values are cleared on every tick and refilled only on event
                    // windows by DataPreprocess. The ranking list and the mode shape both scale by
                    // Max_Abs, so they depend on this refill.
                    Max_Abs.Clear(); DC_Values.Clear();
                    if (event_test == true) CommonModule.DataPreprocess(ref Autoselect_data, dataPointNum, channelNum, 
                        chkRmvMean.Checked, chkNormalize.Checked, chkDetrend.Checked, out Max_Abs, out DC_Values);
                    // i0 walks the engine slots. Each slot writes column i0 of row counter in
                    // dom_freq and dom_ratio. Every path that yields no result writes NaN there,
                    // so each slot of the row gets a value.
                    int i0 = 0;
                    //start engine system
                    while (i0 < method_count) // engine function (
                    {
                        // The three nested tests each give NaN for a different reason: data
                        // rejected by DataCheck, no event, or an event that is still too short.
                        if (invalid_data == false)    //if the data is invalid, then quit ***************
                        {
                            dom_freq[counter, i0] = Double.NaN;
                            dom_ratio[counter, i0] = Double.NaN;
                        }
                        else
                        {
                            if ((event_test == false)) // if data is valid, but no event detected, quit
                            {
                                dom_freq[counter, i0] = Double.NaN;
                                dom_ratio[counter, i0] = Double.NaN;
                            }
                            else
                            {
                                // event_lenght reaches event_windows only one tick after the channels are
                                // frozen at event_windows - 1. So the first window of data the engines
                                // see is the second one on the frozen channels.
                                if ((event_lenght < event_windows)) // if event has not push up window time, quit
                                {
                                    dom_freq[counter, i0] = Double.NaN;
                                    dom_ratio[counter, i0] = Double.NaN;
                                }
                                else
                                {
                                    //decide whether the engine is ON
                                    int this_engine = Engines[i0];
                                    // model_analysis_solved is set to false before the switch. An
                                    // engine number outside 0 to 3 therefore falls to the default
                                    // case and leaves NaN for this slot.
                                    model_analysis_solved = false;
                                    // The report line is written once per tick, on slot 0.
                                    if (i0 == 0) WritetoexList(lstReport, "Running event engines @ " + timestamp[counter].ToString());
                                    // Engines[i0] names the algorithm for slot i0. It also selects
                                    // lstAlgorithms[this_engine] below, so each ranking list
                                    // follows the algorithm, not the slot.
                                    switch (this_engine)
                                    {
                                        case 0: //Prony
                                            // Prony is given PmodeNum as its mode count. The other
                                            // three engines return modeNum themselves, based on
                                            // their cutoff values. Each engine returns the roots
                                            // that CalculateOutput turns into modes.
                                            modeNum = PmodeNum;
                                            ModelAnalysisEngine.PronyFunction(Autoselect_data, dataPointNum, channelNum, PmodeNum, out roots, out model_analysis_solved, out modeNum);
                                            if (event_test == true)
                                            {
                                                // Each engine run adds one empty list to the current
                                                // event's MSM and MSA slots, so each slot holds one
                                                // entry per engine that ran.
                                                Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<Double>());
                                                Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<Double>());
                                            }
                                            break;
                                        case 1: //MP
                                            ModelAnalysisEngine.MatrixPencilFunction(Autoselect_data, dataPointNum, channelNum, 
                                                out modeNum, out roots, out model_analysis_solved, MP_Cutoff);
                                            if (event_test == true)
                                            {
                                                Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<Double>());
                                                Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<Double>());
                                            }
                                            break;
                                        case 2: //HTLS
                                            ModelAnalysisEngine.HTLStackFunction(Autoselect_data, dataPointNum, channelNum, out modeNum, 
                                                out roots, out model_analysis_solved, HTLS_Cutoff);
                                            if (event_test == true)
                                            {
                                                Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<Double>());
                                                Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<Double>());
                                            }
                                            break;
                                        case 3: //ERA
                                            ModelAnalysisEngine.ERAFunction(Autoselect_data, dataPointNum, channelNum, out modeNum, 
                                                out roots, out model_analysis_solved, ERA_Cutoff);
                                            if (event_test == true)
                                            {
                                                Complete_dom_MSM_List[Complete_dom_MSM_List.Count - 1].Add(new List<Double>());
                                                Complete_dom_MSA_List[Complete_dom_MSA_List.Count - 1].Add(new List<Double>());
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    if (model_analysis_solved == false) // if cannot solve the mode shape or time is overused, then quit
                                    {
                                        dom_freq[counter, i0] = Double.NaN;
                                        dom_ratio[counter, i0] = Double.NaN;
                                    }
                                    else
                                    {
                                        // All result arrays are sized from this engine's modeNum.
                                        // Amplitude and Phase are channel by mode, while residue
                                        // is stored transposed, mode by channel.
                                        Amplitude = new DoubleMatrix(channelNum, modeNum);
                                        Phase = new DoubleMatrix(channelNum, modeNum);
                                        alpha1 = new DoubleVector(modeNum);
                                        Frequency = new DoubleVector(modeNum);
                                        Damping1 = new DoubleVector(modeNum);
                                        DoubleComplexMatrix residue = new DoubleComplexMatrix(modeNum, channelNum);
                                        Total_Energy = new DoubleVector(modeNum);
                                        // CalculateOutput fits amplitude and phase per channel and
                                        // mode, plus alpha1, Frequency and Damping1 per mode, from
                                        // the roots at a step of 1/Fs. If it fails,
                                        // model_analysis_solved comes back false and the slot gets
                                        // NaN.
                                        CommonModule.CalculateOutput(Autoselect_data, dataPointNum, channelNum, modeNum, roots, 1 / Fs, ref Amplitude, ref Phase, ref alpha1, ref Frequency, ref Damping1, out model_analysis_solved, m_ResidueTrimLevel);
                                        if (model_analysis_solved == false) // if cannot solve the mode shape or time is overused, then quit
                                        {
                                            dom_freq[counter, i0] = Double.NaN;
                                            dom_ratio[counter, i0] = Double.NaN;
                                        }
                                        else
                                        {
                                            residue_re2 = new DoubleMatrix(channelNum, modeNum);
                                            residue_im2 = new DoubleMatrix(channelNum, modeNum);
                                            residue_ratio = new DoubleMatrix(channelNum, modeNum);
                                            List<Double> Channel_Freq = new List<Double>(); List<Double> Channel_Damping = new List<Double>();
                                            // Each successful run adds one list to Max_Amps, which
                                            // receives each channel's gmax below.
                                            Max_Amps.Add(new List<double>());
                                            for (int i = 0; i < channelNum; i++)
                                            {
                                                for (int j = 0; j < modeNum; j++)
                                                {
                                                    residue_re2[i, j] = 0;
                                                    // residue holds each mode's complex residue (magnitude, phase in radians).
                                                    residue[j, i] = new DoubleComplex(Amplitude[i, j] * Math.Cos(Phase[i, j]), Amplitude[i, j] * Math.Sin(Phase[i, j]));
                                                    // Modes with near-zero frequency, damping above
                                                    // MaxDamping, or frequency outside FreqLo to FreqUp
                                                    // are skipped. Their energy and their residue_im2
                                                    // entry are not computed on this pass.
                                                    if (Frequency[j] < 0.000001) continue; //if the angle frequency not big enough to get ratio
                                                    if (Damping1[j] > MaxDamping) continue;
                                                    if (Frequency[j] < FreqLo || Frequency[j] > FreqUp) continue;
                                                    // A mode's energy on a channel is the squared
                                                    // reconstructed signal
                                                    // 2·A·e^(alpha·k/Fs)·cos(2π·f·k/Fs + phase·π/180),
                                                    // summed over k = 0 to modeNum - 1 and then divided
                                                    // by modeNum. Example: modeNum 2, Fs 30, A 0.5,
                                                    // alpha 0, f 1 and phase 0 give 1 + 0.957, so
                                                    // residue_ratio is about 0.978.
                                                    for (int k = 0; k < modeNum; k++) // used to calculate the recontructed result
                                                        residue_re2[i, j] = residue_re2[i, j] +
                                                            Amplitude[i, j] * Math.Exp(alpha1[j] * (0 + k) / Fs) * 2 * Math.Cos(2 * Math.PI * Frequency[j] * (0 + k) / Fs + Phase[i, j] / 180 * Math.PI) *
                                                            Amplitude[i, j] * Math.Exp(alpha1[j] * (0 + k) / Fs) * 2 * Math.Cos(2 * Math.PI * Frequency[j] * (0 + k) / Fs + Phase[i, j] / 180 * Math.PI);
                                                    residue_ratio[i, j] = residue_re2[i, j] / modeNum;
                                                    // Once the energy is stored, residue_re2 and
                                                    // residue_im2 are overwritten with the amplitude.
                                                    // residue_im2 then holds amplitudes for the modes
                                                    // that passed the filters.
                                                    residue_re2[i, j] = Amplitude[i, j];
                                                    residue_im2[i, j] = Amplitude[i, j];
                                                }
                                                // find the max value for this row and the global max value
                                                double gmax = 0; int maxindex;
                                                // gmax is the channel's largest value in
                                                // residue_im2. It serves as the amplitude gate next
                                                // to MinEnergy below and is also recorded in
                                                // Max_Amps.
                                                CommonModule.FindMaximum(residue_im2.Row(i), 0, residue_im2.Row(i).Length - 1, out gmax, out maxindex);
                                                Max_Amps[Max_Amps.Count - 1].Add(gmax);
                                                // generate the ratios
                                                double max_row = 0; int max_index_row;
                                                // max_row is the channel's highest mode energy and
                                                // max_index_row is the mode holding it. That mode's
                                                // frequency and damping represent the channel.
                                                CommonModule.FindMaximum(residue_ratio.Row(i), 0, residue_ratio.Row(i).Length - 1, out max_row, out max_index_row);
                                                // A channel takes part only if its top mode energy
                                                // exceeds MinEnergy and its largest residue
                                                // magnitude exceeds 0.0001. Otherwise it contributes
                                                // NaN, keeping Channel_Freq aligned with the channels.
                                                if (max_row > MinEnergy && gmax > 0.0001)
                                                {
                                                    //normalize the amplitudes
                                                    for (int j = 0; j < modeNum; j++) residue_re2[i, j] = residue_re2[i, j] / max_row;
                                                    // record the ratios
                                                    Channel_Freq.Add(Math.Abs(Frequency[max_index_row])); Channel_Damping.Add(Damping1[max_index_row]);
                                                }
                                                else
                                                {
                                                    Channel_Freq.Add(Double.NaN); Channel_Damping.Add(Double.NaN);
                                                }
                                            }
                                            //find the overall energy for each mode
                                            for (int i = 0; i < Frequency.Length; i++)
                                            {
                                                // Total_Energy sums each mode's energy over all
                                                // channels, but only for modes with frequency in (0,
                                                // FreqUp] and damping no higher than MaxDamping.
                                                // Example: energies 0.4 and 0.3 on two channels give
                                                // 0.7.
                                                if (Frequency[i] <= 0 | Frequency[i] > FreqUp) continue;
                                                if (Damping1[i] > MaxDamping) continue;
                                                for (int j = 0; j < channelNum; j++)
                                                    Total_Energy[i] = Total_Energy[i] + residue_ratio[j, i];
                                            }
                                            //Display ranking list **************************************************
                                            lstAlgorithms[this_engine].Clear();
                                            lstAlgorithms[this_engine].Columns.Add("Frequency (Hz)", 90);
                                            lstAlgorithms[this_engine].Columns.Add("Damping (%)", 80);
                                            lstAlgorithms[this_engine].Columns.Add("Total Energy", 90);
                                            for (int i = 0; i < Frequency.Length; i++)
                                            {
                                                EXListViewItem item = new EXListViewItem();
                                                item.Text = Frequency[i].ToString("N3");
                                                item.SubItems.Add((100 * Damping1[i]).ToString("N3"));
                                                item.SubItems.Add(Total_Energy[i].ToString("N3"));
                                                // After the three fixed columns, each channel adds
                                                // two sub-items: its amplitude multiplied back by
                                                // Max_Abs[j], and its phase.
                                                for (int j = 0; j < channelNum; j++)
                                                {
                                                    item.SubItems.Add((Amplitude[j, i] * Max_Abs[j]).ToString("N3"));
                                                    item.SubItems.Add(Phase[j, i].ToString("N3"));
                                                }
                                                // The row is built first but added to the list only
                                                // when the mode's frequency is at least 0.000001 and
                                                // its total energy is at least MinEnergy.
                                                if (Frequency[i] < 0.000001) continue; //if the angle frequency not big enough to get ratio
                                                if (Total_Energy[i] < MinEnergy)
                                                    continue;

                                                // Damping cell colour: negative damping is salmon, 0
                                                // to under 3 % is orange, and 3 % or more is light
                                                // green. Example: Damping1 0.025 shows 2.500 in
                                                // orange.
                                                if (100 * Damping1[i] < 0) item.SubItems[1].BackColor = Color.Salmon;
                                                else if (100 * Damping1[i] < 3) item.SubItems[1].BackColor = Color.Orange;
                                                else item.SubItems[1].BackColor = Color.LightGreen;

                                                item.ForeColor = Color.Black;
                                                lstAlgorithms[this_engine].Items.Add(item);
                                                lstAlgorithms[this_engine].Refresh();
                                                lstAlgorithms[this_engine].EnsureVisible(lstAlgorithms[this_engine].Items.Count - 1);
                                            }
                                            //Display current Time
                                            EXListViewItem timeitem = new EXListViewItem();
                                            // The time row shows the date of start_timeDT and a
                                            // time of day from window_count * stepsize + window +
                                            // start_time + Time_Bias seconds. Example:
                                            // window_count 5, stepsize 1, window 10, start_time 0
                                            // and Time_Bias 3600 give 3615 s, shown as 01:00:15.
                                            timeitem.Text = start_timeDT.Date.ToString("MM/dd/yyyy ") + TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias).ToString("hh\\:mm\\:ss");
                                            lstAlgorithms[this_engine].Items.Add(timeitem);
                                            lstAlgorithms[this_engine].Refresh();
                                            lstAlgorithms[this_engine].EnsureVisible(lstAlgorithms[this_engine].Items.Count - 1);
                                            //////////Find the dominant freq over the channels//////////////////////////////////////////
                                            List<Double> ModeShape_Mag = new List<Double>();
                                            List<Double> ModeShape_Angle = new List<Double>();
                                            // check whether there are freq n degree trusted, if not, the dom_freq and ratio are NaN
                                            int dom_index = FindDominantIndex(Channel_Freq, 0.0001);
                                            // & evaluates both sides. event_lenght >=
                                            // event_windows already holds inside this branch, so
                                            // the test depends only on whether a dominant channel
                                            // was found.
                                            if ((dom_index > -1) &
                                                event_lenght >= event_windows) //if no dominant vector was found, return -1, and no indicator announced
                                            {
                                                // The dominant damping comes from the same channel
                                                // as the dominant frequency, so the two values
                                                // belong to one mode.
                                                dom_freq[counter, i0] = Channel_Freq[dom_index];
                                                dom_ratio[counter, i0] = Channel_Damping[dom_index];
                                                //form the mode shape
                                                List<double> Shape_Scale = new List<double>(Max_Abs);
                                                if (Scale_Back == false)
                                                {
                                                    // With Scale_Back off, the mode shape takes every
                                                    // channel's scale as 1. Max_Abs itself is kept, so
                                                    // every engine's list shows the same units.
                                                    for (int j = 0; j < Shape_Scale.Count; j++) Shape_Scale[j] = 1;//ignore the scale back 
                                                }
                                                // index_overall is looked up by frequency value; it
                                                // is the row of residue for the dominant mode.
                                                int index_overall = CommonModule.FindIndex(Channel_Freq[dom_index], Frequency);
                                                // Each channel's mode-shape entry is the dominant
                                                // mode's residue times the channel scale, kept as a
                                                // magnitude and an angle in radians.
                                                for (int i = 0; i < channelNum; i++)
                                                {
                                                    ModeShape_Mag.Add(NMathFunctions.Abs(residue[index_overall, i] * Shape_Scale[i]));
                                                    ModeShape_Angle.Add(DoubleComplex.Arg(residue[index_overall, i] * Shape_Scale[i]));
                                                }
                                                //identify the max amplitude of mode shape
                                                double Max_ModeShape_Magnitude;
                                                int maxindex_row;
                                                CommonModule.FindMaximum(ModeShape_Mag, 0, ModeShape_Mag.Count - 1, out Max_ModeShape_Magnitude, out maxindex_row);
                                                // The channel with the largest magnitude is the
                                                // reference; its angle becomes 0 after the shift
                                                // below.
                                                double Reference_Phase = ModeShape_Angle[maxindex_row];

                                                // The reference magnitude is captured at
                                                // event_lenght == event_windows + 2, the third analysed
                                                // window. Before that capture, beginning_mag keeps
                                                // its value from an earlier event.
                                                if (event_test == true && event_lenght == event_windows + 2) beginning_mag = Max_ModeShape_Magnitude;
                                                // Results are reported while the current peak
                                                // magnitude exceeds a quarter of beginning_mag.
                                                // Example: beginning_mag 0.8 needs more than 0.2.
                                                // Report_Results is a field, so the value it has
                                                // after the engine loop also gates the consistency
                                                // report.
                                                if (Max_ModeShape_Magnitude > (0.25 * beginning_mag)) Report_Results = true;
                                                else Report_Results = false;
                                                if (event_lenght == event_windows | event_lenght == event_windows + 1) Report_Results = true; // Always print the engine results for 2 windows after event detection
                                                if (Report_Results == true)
                                                {
                                                    for (int i = 0; i < ModeShape_Angle.Count; i++)
                                                    {
                                                        ModeShape_Angle[i] = ModeShape_Angle[i] - Reference_Phase;
                                                        // Angles are shifted by the reference angle and
                                                        // wrapped into [-π, π). Example: an angle of -3.0
                                                        // with a reference of 2.0 gives -5.0, and adding 2π
                                                        // gives about 1.283.
                                                        if (ModeShape_Angle[i] >= Math.PI) ModeShape_Angle[i] = ModeShape_Angle[i] + (-2 * Math.PI);
                                                        else if (ModeShape_Angle[i] < -Math.PI) ModeShape_Angle[i] = ModeShape_Angle[i] + (2 * Math.PI);
                                                        // dom_msm and dom_msa hold one matrix per channel,
                                                        // indexed by window row counter and engine slot.
                                                        // Magnitudes are divided by the reference magnitude,
                                                        // so the reference channel stores 1.
                                                        dom_msm[i][counter, i0] = ModeShape_Mag[i] / Max_ModeShape_Magnitude;
                                                        dom_msa[i][counter, i0] = ModeShape_Angle[i];
                                                    }
                                                    // Only reported results are appended to the current
                                                    // event's frequency and damping slots.
                                                    Complete_dom_F_List[Complete_dom_F_List.Count - 1].Add(dom_freq[counter, i0]);
                                                    Complete_dom_R_List[Complete_dom_R_List.Count - 1].Add(dom_ratio[counter, i0]);
                                                }
                                            }
                                            else //if can not find dominant vector then 
                                            {
                                                dom_freq[counter, i0] = Double.NaN;
                                                dom_ratio[counter, i0] = Double.NaN;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        i0 = i0 + 1; //several methods are recorded at counter
                    }
                    // textBox1 shows the time of day used in the ranking list minus one second,
                    // without the date. textBox2 shows the time elapsed since time0.
                    textBox1.Text = (TimeSpan.FromSeconds(window_count * stepsize + window + start_time + Time_Bias - 1)).ToString("hh\\:mm\\:ss");
                    textBox2.Text = (DateTime.Now - time0).ToString("hh\\:mm\\:ss");
                    // Row counter holds one value per engine slot; damping is plotted in percent.
                    AddDataToGraph(plotFreq, timestamp[counter], dom_freq.Row(counter));
                    AddDataToGraph(plotDamp, timestamp[counter], dom_ratio.Row(counter) * 100);
                    plotFreq.Refresh();
                    plotDamp.Refresh();
                    plotFreq.ZoomOutAll(plotFreq.GraphPane);
                    plotDamp.ZoomOutAll(plotDamp.GraphPane);

                    //add the current matrix to the consistent freq time list;                
                    if (dom_freq.Cols > 2 & Math.Abs(NMathFunctions.MaxValue(dom_freq.Row(counter)) - NMathFunctions.MinValue(dom_freq.Row(counter))) < freqRange & Math.Abs(NMathFunctions.MaxValue(dom_ratio.Row(counter)) - NMathFunctions.MinValue(dom_ratio.Row(counter))) < ratioRange)
                    { consis_freq.Add(dom_freq.Row(counter)); consis_ratio.Add(dom_ratio.Row(counter)); for (int i = 0; i < channelNum; i++) { consis_msm[i].Add(dom_msm[i].Row(counter)); consis_msa[i].Add(dom_msa[i].Row(counter)); } }
                    else { DoubleVector nans = new DoubleVector(method_count); for (int i = 0; i < method_count; i++) nans[i] = Double.NaN; consis_freq.Add(nans); consis_ratio.Add(nans); }
                    // The buffers form a sliding window over the newest rows. Each tick adds one
                    // row and drops the oldest once a buffer holds more than consistent rows.
                    consis_t.Add(timestamp[counter]);
                    if (consis_freq.Count > consistent) consis_freq.RemoveAt(0);
                    if (consis_ratio.Count > consistent) consis_ratio.RemoveAt(0);
                    if (consis_t.Count > consistent) consis_t.RemoveAt(0);
                    for (int i = 0; i < channelNum; i++) { if (consis_msm[i].Count > consistent) consis_msm[i].RemoveAt(0); if (consis_msa[i].Count > consistent) consis_msa[i].RemoveAt(0); }
                    //if all of the method results within the freq and ratio ranges are true (regardless of whether dom freq found, OK)
                    if (consis_freq.Count == consistent)
                    {
                        List<Double> consis_freq_new = new List<Double>(); List<Double> consis_ratio_new = new List<Double>();
                        List<List<Double>> consis_msm_new = new List<List<Double>>(); List<List<Double>> consis_msa_new = new List<List<Double>>();
                        Boolean well_sorted = true;
                        // Flattens the buffered rows into one list per quantity; consis_msm_new[k]
                        // and consis_msa_new[k] collect channel k's values over all windows and
                        // slots. A NaN sets well_sorted to false and ends that row's pass, which
                        // blocks the report.
                        for (int i = 0; i < consistent; i++)
                        {
                            for (int j = 0; j < method_count; j++)
                            {
                                //check for a problem, like an event window with fewer than 4 engines, and quit the loop
                                if (Double.IsNaN(consis_freq[i][j])) { well_sorted = false; break; }
                                //run it if not
                                consis_freq_new.Add(consis_freq[i][j]); consis_ratio_new.Add(consis_ratio[i][j]);
                                for (int k = 0; k < channelNum; k++) { consis_msm_new.Add(new List<Double>()); consis_msm_new[k].Add(consis_msm[k][i][j]); consis_msa_new.Add(new List<Double>()); consis_msa_new[k].Add(consis_msa[k][i][j]); }
                            }
                        }
                        // Reporting also needs more than two slots and Report_Results still true
                        // from the last engine slot that found a dominant channel.
                        if (well_sorted && method_count > 2 && Report_Results == true) //******************************
                        {
                            // For the trimmed check, the frequencies are sorted, the smallest and
                            // largest are dropped, and the rest must span less than freqRange.
                            // Example: consistent 3 and method_count 4 give 12 values, 10 after
                            // trimming. i0 is reused here only as a scratch index.
                            consis_freq_new.Sort();
                            consis_freq_new.RemoveAt(0); i0 = consis_freq_new.Count - 1; consis_freq_new.RemoveAt(i0);
                            double max_freq; double min_freq;
                            CommonModule.FindMaximum(consis_freq_new, 0, consis_freq_new.Count - 1, out max_freq, out i0);
                            CommonModule.FindMinimum(consis_freq_new, 0, consis_freq_new.Count - 1, out min_freq, out i0);
                            if (Math.Abs(max_freq - min_freq) < freqRange) //if they're still consistent
                            {
                                double mean_freq = CommonModule.FindMeanValue(consis_freq_new); // after dropping the first and last, the result is:
                                // Damping ratios get the same trim and a spread check against
                                // ratioRange; their mean is then turned into percent.
                                consis_ratio_new.Sort();
                                consis_ratio_new.RemoveAt(0); i0 = consis_ratio_new.Count - 1; consis_ratio_new.RemoveAt(i0);
                                double max_ratio; double min_ratio;
                                CommonModule.FindMaximum(consis_ratio_new, 0, consis_ratio_new.Count - 1, out max_ratio, out i0);
                                CommonModule.FindMinimum(consis_ratio_new, 0, consis_ratio_new.Count - 1, out min_ratio, out i0);
                                if (Math.Abs(max_ratio - min_ratio) < ratioRange) 
                                {
                                    double mean_ratio_100 = 100 * CommonModule.FindMeanValue(consis_ratio_new);
                                    List<Double> msm = new List<double>(); //find the mean values
                                    List<Double> msa = new List<double>();
                                    // Mode-shape magnitudes and angles are averaged per channel
                                    // without trimming.
                                    for (int k = 0; k < channelNum; k++) { msm.Add(CommonModule.FindMeanValue(consis_msm_new[k])); msa.Add(CommonModule.FindMeanValue(consis_msa_new[k])); }
                                    //show the final mode frequency and ratio results in text boxes, and print dots in the time trace figures
                                    lblTimeDetected.Text = TimeSpan.FromSeconds(consis_t[consistent - 1] + Time_Bias).ToString("hh\\:mm\\:ss");
                                    lblMeanFreq.Text = mean_freq.ToString("N2") + " Hz";
                                    lblMeanDamp.Text = mean_ratio_100.ToString("N2") + " %";
                                    lblTimeDetected.Refresh();
                                    lblMeanFreq.Refresh();
                                    lblMeanDamp.Refresh();
                                    //update the event results list
                                    ListViewItem resultitem = new ListViewItem();
                                    resultitem.Text = TimeSpan.FromSeconds(consis_t[consistent - 1] + Time_Bias).ToString("hh\\:mm\\:ss");
                                    resultitem.SubItems.Add("Dominant");
                                    resultitem.SubItems.Add(mean_freq.ToString("N2"));
                                    resultitem.SubItems.Add(mean_ratio_100.ToString("N2"));
                                    lstResults.Items.Add(resultitem);
                                    // AddModes receives Frequency, Damping1 and Amplitude as last
                                    // assigned in this tick, which is by the last engine slot
                                    // whose engine call succeeded.
                                    AddModes(Frequency, Damping1, Amplitude, Amplitude.Rows);
                                    lstResults.Refresh();
                                    lstResults.EnsureVisible(lstResults.Items.Count - 1);
                                    
                                    //Plot fig 3, mode shape plot
                                    plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);
                                    while (plotModeShape.GraphPane.CurveList.Count > 1)
                                        plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);
                                    // The averaged shape is normalized again: ip, the channel with
                                    // the largest mean magnitude, ends with length 1 and angle 0.
                                    CommonModule.FindMaximum(msm, 0, msm.Count - 1, out maxA, out ip);

                                    //make the reference msa[ip] = 0
                                    double reference_angle = msa[ip];
                                    for (int i = 0; i < channelNum; i++)
                                    {
                                        msa[i] = msa[i] - reference_angle;
                                        if (msa[i] >= Math.PI) msa[i] = msa[i] + (-2 * Math.PI);
                                        else if (msa[i] < -Math.PI) msa[i] = msa[i] + (2 * Math.PI);
                                        msm[i] = msm[i] / maxA;
                                    }
                                    for (int i = 0; i < channelNum; i++)
                                    {
                                        // add markers to the per-PMU mode plot (as a vector) 
                                        PointPairList Single_MS_Line = new PointPairList();
                                        // Each channel is drawn as a line from the origin to its
                                        // phasor tip msm·(cos msa, sin msa). The reference channel
                                        // uses ColorList[1] and the others use ColorList[2].
                                        Single_MS_Line.Add(0, 0); Single_MS_Line.Add(
                                            msm[i] * Math.Cos(msa[i]), msm[i] * Math.Sin(msa[i]));
                                        LineItem LineModeShape;
                                        if (i == ip)
                                            LineModeShape = plotModeShape.GraphPane.AddCurve("", Single_MS_Line, ColorList[1],
                                                SymbolType.Circle);
                                        else
                                            LineModeShape = plotModeShape.GraphPane.AddCurve("", Single_MS_Line, ColorList[2],
                                                SymbolType.Circle);
                                        LineModeShape.Symbol.Size = 20;
                                        LineModeShape.Line.Width = 4;
                                    }
                                    // Labels the reference channel; ip indexes the auto-selected
                                    // channels.
                                    TextObj refLabel = new TextObj(Autoselect_PMUs[ip], 0, 0.8);
                                    refLabel.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(refLabel);
                                    // The title carries the date of start_timeDT and the reported
                                    // time of day.
                                    plotModeShape.GraphPane.Title.Text = "ModeShape " + start_timeDT.Date.ToString("MM/dd/yyyy ") + TimeSpan.FromSeconds(consis_t[consistent - 1] + Time_Bias).ToString("hh\\:mm\\:ss");

                                    // RestoreScale and ZoomOutAll reset the view so that the new
                                    // vectors are scaled into sight.
                                    plotModeShape.RestoreScale(plotModeShape.GraphPane);
                                    plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                                    // The averaged magnitudes, the angles and the channel names
                                    // are each appended once, so MS_M_List, MS_A_List and PMU_List
                                    // stay aligned by report.
                                    MS_M_List.Add(msm);
                                    MS_A_List.Add(msa);
                                    PMU_List.Add(Autoselect_PMUs);
                                }
                            }
                        }                        
                    }
                    // Progress is counter as a percentage of dom_freq.Rows, taken before counter
                    // advances. Example: counter 25 of 100 rows shows 25.
                    progressBar.Value = (int)(((double)counter / (double)dom_freq.Rows) * 100);
                    // counter moves to the next row of the result arrays. time_index then moves by
                    // Sample_Freq * stepsize samples; for example, 30 * 0.5 gives 15.
                    counter = counter + 1;
                    // The step is in samples of the recorded rate, also when downsampling.
                    time_index = time_index + (int)(Sample_Freq * stepsize);
                }
                catch
                {
                    // Any failure skips this window but still advances, so the timer cannot stall
                    // on a bad window; the error is logged below.
                    analysis_error = true;
                    progressBar.Value = (int)(((double)counter / (double)dom_freq.Rows) * 100);
                    counter = counter + 1;
                    time_index = time_index + (int)(Sample_Freq * stepsize);
                }
            }
            else
            {
                // Once past the last window, the timer stops and the cursor is restored. Outside
                // sliding mode, txtEndTime is rewritten with its own parsed value.
                timer3.Enabled = false;
                if (chkSlidingWindow.Checked == false) txtEndTime.Text = (Double.Parse(txtEndTime.Text) - 0).ToString();
                this.Cursor = Cursors.Default;
            }
            // EndOfWhile runs on every tick, after either branch.
            EndOfWhile();
            // Logs when the catch has set analysis_error. This method sets the flag but never
            // clears it.
            if (analysis_error == true) CommonModule.WriteToLogfile("Error in the analysis...", false);
        }

    }
}
