/*
 * Drives the main window of a modal analysis tool for recorded multi-channel signals. The
 * constructor ties four estimation engines (Prony, Matrix Pencil, HTLS, ERA) to a list view, an
 * error box, an error plot and a name through one shared index, 0 to 3, which is also the engine
 * number. The start handler checks the time span typed as hours, minutes and seconds, and reads
 * thresholds from two text files in the working directory. It then resets and sizes every result
 * container and plot, and enables one of several timers depending on the sliding window and auto
 * select options. It reads All_Data, Sample_Freq and Time_Bias, so a record must be loaded first;
 * the CSV handler is one way to load it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using CenterSpace.NMath.Core;
using CenterSpace.NMath.Matrix;
using CenterSpace.NMath.Analysis;
using ZedGraph;


namespace PRITEVEL
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Links the per-engine controls by a shared index and prepares the mode shape plot and the
        /// results table.
        /// </summary>
        public frmMain()
        {
            // Designer-created controls must exist before the lists below take references to them.
            InitializeComponent();
            // Engine order 0..3: Prony, Matrix Pencil, HTLS, ERA.
            lstAlgorithms = new List<EXControls.EXListView> { lstProny, lstMP, lstHTLS, lstERA };
            // Error boxes, error plots and names follow the same engine order as lstAlgorithms, so
            // index 2 means HTLS in every one of these lists.
            TotalErrorList.AddRange(new[] { txtErProny, txtErMP, txtErHTLS, txtErERA });
            plotErrors.AddRange(new[] { plotProny, plotMP, plotHTLS, plotERA });
            // The start handler clears and refills this list in the same order before each run.
            Method_Name.AddRange(new[] { "Prony", "Matrix Pencil", "HTLS", "ERA" });
            // Ten colors, reachable by index 0 to 9.
            ColorList = new List<Color> { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Black, Color.Gray, Color.Aqua, Color.BlueViolet, Color.Brown, Color.Fuchsia };
            // Builds the mode shape plot once. Each start later strips its labels and every curve
            // after the first, so whatever this sets up as the first curve survives every run.
            CreateModeShape(plotModeShape);
            // A relative path, so the log goes to the current working directory, as do the two
            // settings files read on start.
            Log_Path = ".\\Log.txt";
            // Result table columns with pixel widths; cells added to a row line up with this
            // order.
            lstResults.Columns.Add("Time", 80);
            lstResults.Columns.Add("Location", 120);
            lstResults.Columns.Add("Frequency", 80);
            lstResults.Columns.Add("Damping", 80);
            lstResults.Columns.Add("Energy", 80);
        }

        /// <summary>
        /// Checks input, loads settings, resets per-run state and starts the timer for the chosen
        /// mode. err collects failures: once set, later checks and the whole setup block are
        /// skipped, but earlier results are still cleared and the log is still written. Order
        /// matters: the time fields are clamped before the settings are read, and the single-window
        /// length is fixed before the Prony order is checked against it.
        /// </summary>
        private void cmdStart_Click(object sender, System.EventArgs e)
        {
            bool err = false;
            // Fresh per-channel containers for each run, filled further down with one entry per
            // checked channel.
            dom_msm = new List<DoubleMatrix>();
            dom_msa = new List<DoubleMatrix>();
            consis_msm = new List<List<DoubleVector>>();
            consis_msa = new List<List<DoubleVector>>();
            textBox1.Clear();
            textBox2.Clear();
            try
            {
                // Total seconds from the three fields; for example, 1 h 2 min 5 s gives 5 + 120 +
                // 3600 = 3725. An empty or non-numeric field throws and lands in the catch.
                Start_Time_main = double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Please enter an appropriate value for start time ", "Start Time error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                err = true; ;
            }
            double End_Time_main;
            try
            {
                // Same conversion for the end fields; a parse failure sets err like the start time
                // does.
                End_Time_main = double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Please enter an appropriate value for end time ", "End Time error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                err = true;
            }
            // Clamping needs a loaded record and runs only when both times parsed, so the reparses
            // inside cannot throw.
            if (lstSignals.Items.Count > 0 && !err)
            {
                // A start before the record begins is moved to its first instant. Time_Bias is the
                // record's offset in seconds; for example, with 3600, an entered 00:30:00 becomes
                // 1, 0, 0 in the three fields.
                if (double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600 < (Time_Bias))
                {
                    System.TimeSpan t = System.TimeSpan.FromSeconds(Time_Bias);
                    txtStarth.Text = t.Hours.ToString();
                    txtStartm.Text = t.Minutes.ToString();
                    txtStarts.Text = t.Seconds.ToString();
                }
                // The record ends at the first channel's sample count over the sample rate plus
                // the offset. For example, 18000 samples at 30 Hz with offset 3600 gives 4200 s,
                // so a later end is written back as 1, 10, 0.
                if (double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600 > (All_Data[0].Cols / Sample_Freq + Time_Bias))
                {
                    System.TimeSpan t = System.TimeSpan.FromSeconds(All_Data[0].Cols / Sample_Freq + Time_Bias);
                    txtEndh.Text = t.Hours.ToString();
                    txtEndm.Text = t.Minutes.ToString();
                    txtEnds.Text = t.Seconds.ToString();
                }
                // This compares the values after clamping, so a start beyond the record's end
                // fails here, because the end was pulled back to the record's end.
                if ((double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600) > (double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600))
                {
                    System.Windows.Forms.MessageBox.Show("Start time must be smaller than the end time ", "End Time error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    err = true;
                }

            }
            // The channel limit is read and checked only when sliding window and auto select are
            // both checked.
            if (chkSlidingWindow.Checked && chkAutoSelect.Checked)
            {
                try
                {
                    Autoselect_Number = int.Parse(txtAutonumber.Text);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Please enter an appropriate value for Maximum channel number ", "Maximum channel number error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    err = true;
                }



            }
            // Results collected by the previous run are cleared whether or not validation failed.
            Complete_dom_MSM_List.Clear();
            Complete_dom_MSA_List.Clear();
            Complete_Autosel_Channel_List.Clear();
            Complete_dom_F_List.Clear();
            Complete_dom_R_List.Clear();
            Complete_dom_E_List.Clear();
            Event_Time_List.Clear();
            Auto_MS_M_List.Clear();
            Auto_MS_A_List.Clear();
            IA_Rows.Clear();
            // module for creating a log file
            CommonModule.WriteToLogfile("*", false);
            CommonModule.WriteToLogfile("starting analysis", true);
            // End
            analysis_error = false;
            Simulation_Time = System.DateTime.Now;
            // Rebuilt in engine order so that Method_Name[Engines[i]] further down names the
            // engine whose number is stored in Engines.
            Method_Name.Clear();
            Method_Name.Add("Prony");
            Method_Name.Add("Matrix Pencil");
            Method_Name.Add("HTLS");
            Method_Name.Add("ERA");
            // Removes at most one graph object, the first, from the time plot, and only when one
            // exists.
            if (plotTime.GraphPane.GraphObjList.Count != 0)
                plotTime.GraphPane.GraphObjList.RemoveAt(0);
            plotTime.Refresh();

            if (!err)
            {
                try
                {
                    // Each line of settings.stg holds one value in a fixed order. Blank lines are
                    // dropped by the split, so an empty line moves every later value up one place.
                    System.IO.StreamReader mys = new System.IO.StreamReader(".\\settings.stg");
                    string tt = mys.ReadToEnd();
                    string[] seps = {"\r","\n"};
                    string[] splitValues = tt.Split(seps, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // Entries given in percent are scaled to fractions; for example, 20 gives
                        // 0.2, the same as the fallback. Each entry has its own try, so a missing
                        // or bad line falls back to that entry's default alone.
                        MaxDamping = double.Parse(splitValues[0]) / 100;

                        // module for creating a log file
                        CommonModule.WriteToLogfile("Maximum Damping: " + MaxDamping, false);
                        // End
                    }
                    catch
                    {
                        MaxDamping = 0.2;
                    }
                    try
                    {
                        // Also in percent: 0.1 in the file gives 0.001, the default.
                        MinEnergy = double.Parse(splitValues[1]) / 100;


                        // module for creating a log file
                        CommonModule.WriteToLogfile("Minimum Energy: " + MinEnergy, false);
                        // End
                    }
                    catch
                    {
                        MinEnergy = 0.001;
                    }
                    try
                    {
                        // Frequency limits keep the file's units. FreqUp and FreqLo later become
                        // the top and bottom of the frequency plot's axis.
                        FreqUp = double.Parse(splitValues[2]);


                        // module for creating a log file
                        CommonModule.WriteToLogfile("Frequency Upper Threshold: " + FreqUp, false);
                        // End
                    }
                    catch
                    {
                        FreqUp = 2;
                    }
                    try
                    {
                        FreqLo = double.Parse(splitValues[3]);


                        // module for creating a log file
                        CommonModule.WriteToLogfile("Frequency Lower Threshold: " + FreqLo, false);
                        // End
                    }
                    catch
                    {
                        FreqLo = 0.15;
                    }
                    try
                    {
                        freqRange = double.Parse(splitValues[4]);
                        // module for creating a log file
                        CommonModule.WriteToLogfile("Frequency Range: " + freqRange, false);
                        // End

                    }
                    catch
                    {
                        freqRange = 0.025;
                    }
                    try
                    {
                        // Percent again; for example, 3.5 gives 0.035.
                        ratioRange = double.Parse(splitValues[5]) / 100;
                        // module for creating a log file
                        CommonModule.WriteToLogfile("Damping Ratio Range: " + ratioRange, false);
                        // End
                    }
                    catch
                    {
                        ratioRange = 0.035;
                    }
                    try
                    {
                        // Copied into MaxdV once setup begins.
                        dV_thres = double.Parse(splitValues[6]);
                        // module for creating a log file
                        CommonModule.WriteToLogfile("Max dv: " + dV_thres, false);
                        // End
                    }
                    catch
                    {
                        dV_thres = 10;
                    }
                    try
                    {
                        // Integer entries use int.Parse, so a decimal such as 2.5 falls back to
                        // the default.
                        consistent = int.Parse(splitValues[7]);


                        // module for creating a log file
                        CommonModule.WriteToLogfile("Consistent Estimates: " + consistent, false);
                        // End
                    }
                    catch
                    {
                        consistent = 2;
                    }
                    try
                    {
                        // Checked below against the number of samples in one window.
                        PronyModeO = int.Parse(splitValues[8]);


                        // module for creating a log file
                        CommonModule.WriteToLogfile("Prony Modal Order: " + PronyModeO, false);
                        // End
                    }
                    catch
                    {
                        PronyModeO = 125;
                    }
                    try
                    {
                        MP_Cutoff = double.Parse(splitValues[9]);


                        // module for creating a log file
                        CommonModule.WriteToLogfile("Matrix SVD Threshold: " + MP_Cutoff, false);
                        // End
                    }
                    catch
                    {
                        MP_Cutoff = 0.1;
                    }
                    try
                    {
                        HTLS_Cutoff = double.Parse(splitValues[10]);


                        // module for creating a log file
                        CommonModule.WriteToLogfile("HTLS SVD Threshold: " + HTLS_Cutoff, false);
                        // End
                    }
                    catch
                    {
                        HTLS_Cutoff = 0.1;
                    }
                    try
                    {
                        ERA_Cutoff = double.Parse(splitValues[11]);


                        // module for creating a log file
                        CommonModule.WriteToLogfile("ERA SVD Threshold: " + ERA_Cutoff, false);
                        // End
                    }
                    catch
                    {
                        ERA_Cutoff = 0.1;
                    }
                    // Reached once every entry is either parsed or defaulted.
                    mys.Close();
                }
                catch
                {
                    // module for creating a log file
                    CommonModule.WriteToLogfile("Error in reading setting file.", false);
                    // End
                    MessageBox.Show("Error in reading setting file", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    // Only a failure to open or read the file gets here. In that case none of the
                    // fields above change, and err blocks the setup block.
                    err = true;
                }
                // Read even when settings.stg failed. Its entries have no local catch, so a
                // missing file or a bad line raises out of this handler.
                System.IO.StreamReader mys2 = new System.IO.StreamReader(".\\advsettings.stg");
                string tt2 = mys2.ReadToEnd();
                // Closed at once, so a bad entry below leaves no file open.
                mys2.Close();
                string[] seps2 = { "\r", "\n" };
                string[] splitValues2 = tt2.Split(seps2, StringSplitOptions.RemoveEmptyEntries);
                // Entry 0 is not read here. Entries 1 to 3 give the minimum count, the window
                // length and the step size in seconds.
                MinNum = int.Parse(splitValues2[1]);
                window = double.Parse(splitValues2[2]);
                // The display boxes carry window and step into the run, because setup parses them
                // again from these boxes.
                windowDisplay.Text = splitValues2[2];
                stepsize = double.Parse(splitValues2[3]);
                stepsizeDisplay.Text = splitValues2[3];
            }

            // SetTime receives err by reference and can set it.
            SetTime(ref err);


            reconstructedDataList.Clear();
            // Repeats the end check after SetTime, this time as an error with a message instead of
            // a silent clamp.
            if (lstSignals.Items.Count > 0 && !err)
            {
                if (double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600 > (All_Data[0].Cols / Sample_Freq + Time_Bias))
                {
                    System.Windows.Forms.MessageBox.Show("The end time must be less than  " + (All_Data[0].Cols / Sample_Freq + Time_Bias) + "  seconds.", "End Time error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    err = true;
                }
            }

            // A single-window analysis is limited to 30 seconds.
            if (!chkSlidingWindow.Checked && !err)
            {
                if (txtEnds.Text != "" || txtEndm.Text != "" || txtEndh.Text != "")
                {
                    if (double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600 - (double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600) > 30)
                    {
                        // The end becomes start plus 30 s by adding 30 to the seconds field alone,
                        // so seconds may pass 59. For example, a start of 0 h 1 min 45 s gives end
                        // fields 0, 1, 75, which sums to 135 s, exactly 30 s after the start.
                        txtEndTime.Text = (double.Parse(txtStartTime.Text) + 30).ToString();
                        txtEndh.Text = txtStarth.Text;
                        txtEndm.Text = txtStartm.Text;
                        txtEnds.Text = (double.Parse(txtStarts.Text) + 30).ToString();
                        // Run again so the time setting follows the shortened end.
                        SetTime(ref err);
                    }
                    // In this mode the window is the whole span; for example, 25 for a 25 s span.
                    // window is parsed from this box at setup.
                    windowDisplay.Text = (double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600 - (double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600)).ToString();
                }
                else
                {
                    // All three end fields are empty, so the run stops without a message.
                    err = true;
                }
            }
            if (lstSignals.CheckedIndices.Count < 1 && !err)
            {
                System.Windows.Forms.MessageBox.Show("Please Check a Signal to start analysis", "Select Signal", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                err = true;
            }
            // SelectedIndex is the highlighted row, taken as the reference; it need not be one of
            // the checked rows.
            if (lstSignals.SelectedIndex == -1 && !err)
            {
                System.Windows.Forms.MessageBox.Show("Please select a Reference Signal to start analysis", "Select Signal", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                err = true;
            }
            // The Prony order may not exceed the samples in one window; for example, a 10 s window
            // at 30 Hz allows at most 300.
            if (chkProny.Checked)
                if (PronyModeO > double.Parse(windowDisplay.Text) * Sample_Freq && !err)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select an appropriate Prony modal order. Max = " + double.Parse(windowDisplay.Text) * Sample_Freq, "Modal Order issue", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    err = true;
                }

            if (!err)
            {
                // Reference_Index is the reference's position among the checked channels. It stays
                // 0 when the highlighted row is not checked, and then points at the first checked
                // channel.
                sel_index = lstSignals.SelectedIndex;
                Reference_Index = 0;
                for (int i = 0; i < lstSignals.CheckedIndices.Count; i++)
                {
                    if (sel_index == lstSignals.CheckedIndices[i])
                    {
                        Reference_Index = i;
                        break;
                    }
                }
                // The time axis covers the whole reference record, not only the chosen span.
                time = new double[All_Data[sel_index].Cols];
                Fs = Sample_Freq;
                // Start and end become relative to the record's beginning by removing Time_Bias;
                // for example, 01:00:30 with offset 3600 gives 30.
                start_time = double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600 - Time_Bias;
                start_time_S = start_time;
                end_time = double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600 - Time_Bias;
                // Window and step come from the display boxes, which may have been rewritten above
                // for a single window.
                stepsize = double.Parse(stepsizeDisplay.Text);
                window = double.Parse(windowDisplay.Text);

                MaxdV = dV_thres;

                // Engine numbers of the checked methods, in the constructor's engine order.
                Engines.Clear();
                if (chkProny.Checked)
                    Engines.Add(0);
                if (chkMatrixPencil.Checked)
                    Engines.Add(1);
                if (chkHTLS.Checked)
                    Engines.Add(2);
                if (chkERA.Checked)
                    Engines.Add(3);
                // Four error lists, one per engine whether checked or not, each holding a zero for
                // every checked channel.
                Channel_Errors.Clear();
                for (int ind = 0; ind < 4; ind++)
                {
                    Channel_Errors.Add(new List<double>());
                    for (int ind1 = 0; ind1 < lstSignals.CheckedIndices.Count; ind1++)
                        Channel_Errors[ind].Add(0);
                }

                while (lstResults.Items.Count > 0)
                    lstResults.Items.RemoveAt(0);
                lblTimeDetected.Text = "            ";
                lblTimeDetected.Refresh();


                lblMeanFreq.Text = "            ";
                lblMeanFreq.Refresh();
                lblMeanDamp.Text = "            ";
                lblMeanDamp.Refresh();

                // Only the length of the reference row is used, to fill time with i / Fs; at 30
                // Hz, sample 45 sits at 1.5 s.
                DoubleVector tmpdv = new DoubleVector();
                tmpdv = All_Data[sel_index].Row(0);

                for (int i = 0; i < tmpdv.Length; i++)
                    time[i] = i / Fs;
                // Samples per window, rounded down; 20 s at 30 Hz gives 600.
                dataPointNum = (int)System.Math.Floor(window * Fs);
                // Counts every loaded channel, checked or not.
                channelNum = All_Data.Count;
                PmodeNum = PronyModeO;
                modeNum = PronyModeO;
                method_count = Engines.Count;
                m_ResidueTrimLevel = 0.1;

                // All four engine views are cleared, including those of engines not chosen.
                for (int i = 0; i < 4; i++)
                {
                    lstAlgorithms[i].Clear();
                    TotalErrorList[i].Text = "";
                }
                // Per-engine vectors sized by the number of chosen engines.
                freqmethod = new DoubleVector(method_count);
                dampmethod = new DoubleVector(method_count);
                freqmethod2 = new DoubleVector(method_count);
                dampmethod2 = new DoubleVector(method_count);
                // Sample index of the start; 30 s at 30 Hz gives 900.
                time_index = (int)(Math.Floor(start_time * Fs));
                // One row per possible window over the whole record: (record length in s minus
                // window) / step, truncated, plus one. A 600 s record, a 20 s window and a 1 s
                // step give 581 rows. The columns are the chosen engines.
                dom_freq = new DoubleMatrix((int)((time.Length / Fs - window) / stepsize) + 1, method_count);
                dom_ratio = new DoubleMatrix((int)((time.Length / Fs - window) / stepsize) + 1, method_count);
                dom_energy = new DoubleMatrix((int)((time.Length / Fs - window) / stepsize) + 1, method_count);
                timestamp = new DoubleVector((int)((time.Length / Fs - window) / stepsize) + 1);
                // A pair of matrices for each checked channel, the same shape as dom_freq.
                for (int i = 0; i < lstSignals.CheckedItems.Count; i++)
                {
                    dom_msm.Add(new DoubleMatrix((int)((time.Length / Fs - window) / stepsize) + 1, method_count));
                    dom_msa.Add(new DoubleMatrix((int)((time.Length / Fs - window) / stepsize) + 1, method_count));
                }
                consis_freq = new List<DoubleVector>();
                consis_ratio = new List<DoubleVector>();
                consis_energy = new List<DoubleVector>();
                consis_t = new List<double>();
                for (int i = 0; i < lstSignals.CheckedIndices.Count; i++)
                {
                    consis_msm.Add(new List<DoubleVector>());
                    consis_msa.Add(new List<DoubleVector>());
                }
                InterareaIndex = new List<int>();
                MS_M_List.Clear();
                MS_A_List.Clear();
                PMU_List.Clear();
                All_Modes.Clear();
                SelectedResult = -1;
                // Names of the checked signals, in checked order.
                PMU = new string[lstSignals.CheckedItems.Count];
                for (int Ind = 0; Ind < PMU.Length; Ind++)
                    PMU[Ind] = (lstSignals.CheckedItems[Ind].ToString());
                PMUs = new string[PMU.Length];
                plotDamp.GraphPane.CurveList.Clear();
                plotFreq.GraphPane.CurveList.Clear();
                fvalues = new List<PointPairList>();
                dvalues = new List<PointPairList>();
                // One point list per chosen engine on each of the two estimate plots.
                for (int i = 0; i < method_count; i++)
                {
                    fvalues.Add(new PointPairList());
                    dvalues.Add(new PointPairList());
                }
                CreateGraph(plotFreq, fvalues, "Frequency Estimates", "Time (sec)", "Frequency (Hz)");
                CreateGraph(plotDamp, dvalues, "Damping Ratio Estimates", "Time (sec)", "Damping Ratio (%)");
                plotFreq.GraphPane.XAxis.Scale.Max = plotTime.GraphPane.XAxis.Scale.Max;
                plotDamp.GraphPane.XAxis.Scale.Max = plotTime.GraphPane.XAxis.Scale.Max;
                plotFreq.GraphPane.YAxis.Scale.Max = FreqUp;
                plotFreq.GraphPane.YAxis.Scale.Min = FreqLo;
                // A single point at the last time and zero, drawn in white on both plots, makes
                // the x axis reach the record's end before any estimate is plotted.
                endpoints = new PointPairList();
                endpoints.Add(time[time.Length - 1], 0);
                myEndCurveD = plotDamp.GraphPane.AddCurve("", endpoints, Color.White);
                myEndCurveF = plotFreq.GraphPane.AddCurve("", endpoints, Color.White);
                plotFreq.AxisChange();
                plotDamp.AxisChange();
                plotFreq.ZoomOutAll(plotFreq.GraphPane);
                plotDamp.ZoomOutAll(plotDamp.GraphPane);
                int labelCount = 0;
                // Counts labels by exact type, then removes that many objects from the end of the
                // list. This clears the labels when they are the last objects.
                foreach (Object o in plotModeShape.GraphPane.GraphObjList)
                {
                    if (Object.Equals(o.GetType(), new TextObj().GetType()))
                        labelCount++;
                }
                for (int i = 0; i < labelCount; i++)
                    plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);
                // Drops every curve except the first.
                while (plotModeShape.GraphPane.CurveList.Count > 1)
                    plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);
                plotModeShape.AxisChange();
                plotModeShape.RestoreScale(plotModeShape.GraphPane);
                plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                singleWindowAnalysis = false;
                counter = 0;
                if (chkSlidingWindow.Checked && chkAutoSelect.Checked)
                {
                    // module for creating a log file
                    m_LocalTasks = new List<LocalTask>();
                    // One task per listed signal, checked or not.
                    for (int i = 0; i < lstSignals.Items.Count; i++)
                        m_LocalTasks.Add(new LocalTask(null, lstSignals.Items[i].ToString(), false));
                    string method_engines = "";
                    // The method names are joined as "A, B and C", one alone as "A"; with none
                    // checked (data and event check only) the list stays empty, as in the two
                    // branches below.
                    for (int i = 0; i < Engines.Count - 1; i++)
                    {
                        if (i != Engines.Count - 2)
                            method_engines = method_engines + Method_Name[Engines[i]] + ", ";
                        else
                            method_engines = method_engines + Method_Name[Engines[i]];
                    }
                    if (Engines.Count > 0)
                        method_engines = method_engines + (Engines.Count > 1 ? " and " : "") + Method_Name[Engines[Engines.Count - 1]];
                    CommonModule.WriteToLogfile("Number of selected channels: " + lstSignals.CheckedItems.Count, false);
                    // Each checked channel is logged by its header, unless all are checked; then a
                    // single line says so.
                    if (lstSignals.CheckedItems.Count == lstSignals.Items.Count)
                    {
                        CommonModule.WriteToLogfile("All the channels were selected.", false);
                    }
                    else
                    {
                        for (int i = 0; i < lstSignals.CheckedItems.Count; i++)
                            CommonModule.WriteToLogfile(All_Headers[lstSignals.CheckedIndices[i]], false);
                    }
                    CommonModule.WriteToLogfile("Methods: " + method_engines, false);
                    CommonModule.WriteToLogfile("start time: " + System.TimeSpan.FromSeconds(double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600).ToString("hh\\:mm\\:ss") + ", end time: " + System.TimeSpan.FromSeconds(double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600).ToString("hh\\:mm\\:ss"), false);
                    if (chkSlidingWindow.Checked)
                    {
                        CommonModule.WriteToLogfile("sliding window: ON", false);
                        CommonModule.WriteToLogfile("analysis window (sec): " + windowDisplay.Text, false);
                        CommonModule.WriteToLogfile("step size (sec): " + stepsizeDisplay.Text, false);
                    }
                    else
                    {
                        CommonModule.WriteToLogfile("sliding window: OFF", false);
                    }
                    if (chkEventDet.Checked)
                    {
                        CommonModule.WriteToLogfile("event detection: ON", false);
                    }
                    else
                    {
                        CommonModule.WriteToLogfile("event detection: OFF", false);
                    }
                    if (chkAutoSelect.Checked)
                        CommonModule.WriteToLogfile("auto select channels: ON", false);
                    else
                        CommonModule.WriteToLogfile("auto select channels: OFF", false);
                    // End
                    timer3.Enabled = true;
                    // Mode 3: sliding window with automatic channel choice, run by timer3.
                    Analysis_Type = 3;
                    // Caps the displayed channel limit at the checked count. Autoselect_Number was
                    // parsed before this and keeps the value first entered.
                    if (int.Parse(txtAutonumber.Text) > lstSignals.CheckedItems.Count)
                        txtAutonumber.Text = lstSignals.CheckedItems.Count.ToString();
                }
                else if (chkSlidingWindow.Checked && !chkAutoSelect.Checked)
                {
                    // module for creating a log file
                    string method_engines = "";
                    // Unlike the auto select branch, the channel count line is logged here only
                    // when an engine is chosen.
                    if (Engines.Count > 0)
                    {

                        for (int i = 0; i < Engines.Count - 1; i++)
                        {
                            if (i != Engines.Count - 2)
                                method_engines = method_engines + Method_Name[Engines[i]] + ", ";
                            else
                                method_engines = method_engines + Method_Name[Engines[i]];
                        }
                        method_engines = method_engines + (Engines.Count > 1 ? " and " : "") + Method_Name[Engines[Engines.Count - 1]];
                        CommonModule.WriteToLogfile("Number of selected channels: " + lstSignals.CheckedItems.Count, false);
                    }
                    if (lstSignals.CheckedItems.Count == lstSignals.Items.Count)
                    {
                        CommonModule.WriteToLogfile("All the channels were selected.", false);
                    }
                    else
                    {
                        for (int i = 0; i < lstSignals.CheckedItems.Count; i++)
                            CommonModule.WriteToLogfile(All_Headers[lstSignals.CheckedIndices[i]], false);
                    }
                    CommonModule.WriteToLogfile("Methods: " + method_engines, false);
                    CommonModule.WriteToLogfile("start time: " + System.TimeSpan.FromSeconds(double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600).ToString("hh\\:mm\\:ss") + ", end time: " + System.TimeSpan.FromSeconds(double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600).ToString("hh\\:mm\\:ss"), false);
                    if (chkSlidingWindow.Checked)
                    {
                        CommonModule.WriteToLogfile("sliding window: ON", false);
                        CommonModule.WriteToLogfile("analysis window (sec): " + windowDisplay.Text, false);
                        CommonModule.WriteToLogfile("step size (sec): " + stepsizeDisplay.Text, false);
                    }
                    else
                    {
                        CommonModule.WriteToLogfile("sliding window: OFF", false);
                    }
                    if (chkEventDet.Checked)
                    {
                        CommonModule.WriteToLogfile("event detection: ON", false);
                    }
                    else
                    {
                        CommonModule.WriteToLogfile("event detection: OFF", false);
                    }
                    if (chkAutoSelect.Checked)
                        CommonModule.WriteToLogfile("auto select channels: ON", false);
                    else
                        CommonModule.WriteToLogfile("auto select channels: OFF", false);
                    // End
                    lstReport.Clear();
                    lstReport.Columns.Add("Reports", 8500);
                    all_event_selected.Clear();
                    for (int i = 0; i < lstSignals.CheckedIndices.Count; i++)
                    {
                        // Copies, so the pruning below leaves All_Events as it was. Each channel's
                        // list holds event start and end sample indices in pairs.
                        all_event_selected.Add(new List<double>(All_Events[lstSignals.CheckedIndices[i]]));
                    }
                    for (int i = 0; i < all_event_selected.Count; i++)
                    {
                        int j = 0;
                        while (j < all_event_selected[i].Count)
                        {
                            // An event shorter than 10 s of samples is dropped as a whole pair. At
                            // 30 Hz, 300 to 540 spans 240, less than 300, and is removed, while
                            // 300 to 700 stays. Both removals use j because the end entry slides
                            // into place after the start is removed, and j is then already on the
                            // next pair.
                            if (all_event_selected[i][j + 1] - all_event_selected[i][j] < 10 * Fs)
                            {
                                all_event_selected[i].RemoveAt(j);
                                all_event_selected[i].RemoveAt(j);
                            }
                            else
                            {
                                j = j + 2;
                            }
                        }
                    }
                    int K = 0;
                    while (K < all_event_selected.Count)
                    {
                        // Channels left without events are dropped, so positions here no longer
                        // match the checked list.
                        if (all_event_selected[K].Count == 0)
                        {
                            all_event_selected.RemoveAt(K);
                        }
                        else
                        {
                            K++;
                        }
                    }
                    all_events_time = new List<int>();
                    event_channel_num = new List<int>();
                    // Step points in samples, from the start up to the end of the span. A start of
                    // 0, an end of 60 s, 30 Hz and 1 s steps give 0, 30, ..., 1770: sixty points,
                    // each with a zero count.
                    int t = (int)System.Math.Floor(start_time * Fs);
                    while (t < end_time * Fs)
                    {
                        all_events_time.Add(t);
                        event_channel_num.Add(0);
                        t = t + (int)(Fs * stepsize);
                    }
                    t = (int)System.Math.Floor(start_time * Fs);
                    int i0 = 0;
                    // For each step point, counts the kept events that contain it, ends included,
                    // across all channels. event_channel_num[i0] lines up with
                    // all_events_time[i0].
                    while (t < end_time * Fs)
                    {
                        for (int i = 0; i < all_event_selected.Count; i++)
                        {
                            for (int j = 0; j < all_event_selected[i].Count; j = j + 2)
                            {
                                if (t >= all_event_selected[i][j] && t <= all_event_selected[i][j + 1])
                                {
                                    event_channel_num[i0] = event_channel_num[i0] + 1;
                                }
                            }
                        }
                        t = t + (int)(Fs * stepsize);
                        i0++;
                    }



                    // Mode 2: sliding window over the checked channels, run by timer2.
                    timer2.Enabled = true;
                    Analysis_Type = 2;
                }
                else if (!chkSlidingWindow.Checked)
                {
                    // Mode 1: one window spanning the chosen interval, run by timer1.
                    singleWindowAnalysis = true;
                    // module for creating a log file
                    string method_engines = "";
                    if (Engines.Count > 0)
                    {
                        for (int i = 0; i < Engines.Count - 1; i++)
                        {
                            if (i != Engines.Count - 2)
                                method_engines = method_engines + Method_Name[Engines[i]] + ", ";
                            else
                                method_engines = method_engines + Method_Name[Engines[i]];
                        }
                        method_engines = method_engines + (Engines.Count > 1 ? " and " : "") + Method_Name[Engines[Engines.Count - 1]];
                        CommonModule.WriteToLogfile("Number of selected channels: " + lstSignals.CheckedItems.Count, false);
                    }
                    if (lstSignals.CheckedItems.Count == lstSignals.Items.Count)
                    {
                        CommonModule.WriteToLogfile("All the channels were selected.", false);
                    }
                    else
                    {
                        for (int i = 0; i < lstSignals.CheckedItems.Count; i++)
                            CommonModule.WriteToLogfile(All_Headers[lstSignals.CheckedIndices[i]], false);
                    }
                    CommonModule.WriteToLogfile("Methods: " + method_engines, false);
                    CommonModule.WriteToLogfile("start time: " + System.TimeSpan.FromSeconds(double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600).ToString("hh\\:mm\\:ss") + ", end time: " + System.TimeSpan.FromSeconds(double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600).ToString("hh\\:mm\\:ss"), false);
                    if (chkSlidingWindow.Checked)
                    {
                        CommonModule.WriteToLogfile("sliding window: ON", false);
                        CommonModule.WriteToLogfile("analysis window (sec): " + windowDisplay.Text, false);
                        CommonModule.WriteToLogfile("step size (sec): " + stepsizeDisplay.Text, false);
                    }
                    else
                    {
                        CommonModule.WriteToLogfile("sliding window: OFF", false);
                    }
                    if (chkEventDet.Checked)
                    {
                        CommonModule.WriteToLogfile("event detection: ON", false);
                    }
                    else
                    {
                        CommonModule.WriteToLogfile("event detection: OFF", false);
                    }
                    if (chkAutoSelect.Checked)
                        CommonModule.WriteToLogfile("auto select channels: ON", false);
                    else
                        CommonModule.WriteToLogfile("auto select channels: OFF", false);

                    // End
                    timer1.Enabled = true;
                    Analysis_Type = 1;

                }
                // With no engine chosen, the mode set above is overridden: timer4 runs alone and
                // Analysis_Type is 0.
                if (method_count == 0)
                {
                    timer1.Enabled = false;
                    timer2.Enabled = false;
                    timer3.Enabled = false;
                    timer4.Enabled = true;
                    timer5.Enabled = false;
                    Analysis_Type = 0;
                    lstReport.Clear();
                    lstReport.Columns.Add("Reports", 8500);
                }
                // Resets the window counter, shows the wait cursor and records the moment analysis
                // began.
                window_count = 0;
                this.Cursor = Cursors.WaitCursor;
                time0 = System.DateTime.Now;
                // Shows how many channels take part in this run.
                txtChannelNum.Text = lstSignals.CheckedIndices.Count.ToString();

            }
        }


        /// <summary>
        /// Loads a CSV record. The picker dialog supplies data, headers and sample rate, which are
        /// passed on through a frmLoadDatacfg that is filled but not shown.
        /// </summary>
        private void cmdCSV_Click(object sender, System.EventArgs e)
        {
            frmLoadData csv = new frmLoadData();
            // A cancelled dialog leaves the current record and its start date untouched.
            if (csv.ShowDialog() != DialogResult.OK)
                return;
            // A CSV file holds no date; the record is taken to start at midnight today.
            start_timeDT = DateTime.Today;
            frmLoadDatacfg f = new frmLoadDatacfg();
            // Static flags on the form class, so they apply to every instance. CSV is marked and
            // CFG cleared before the signals are set.
            frmLoadDatacfg.CSV_format = true;
            frmLoadDatacfg.CFG_format = false;
            // No file name is passed on for CSV data.
            f.File_Name = "";
            f.SetSignals(csv.data_all, csv.data_headers, csv.SamplingFs);
            // Marked as accepted without the form ever being shown.
            f.DialogResult = DialogResult.OK;
            ShowLoadedData(f);
        }
    }
}
