/*
 * Loads analysis input and writes analysis results for the main form. A loader dialog returns
 * channel data, headers, event thresholds and event lists; ShowLoadedData appends them to the
 * form's running lists, fills the signal list and time boxes, and resets the plots.
 * cmdSaveResults_Click then writes one CSV file: a fixed block of settings rows, then either the
 * single-window tables from the four algorithm lists or the sliding-window consistent and per-time
 * detailed estimates. cmdStop_Click disables the five timers and clears the collected event
 * indices.
 */
using System;
using CenterSpace.NMath.Core;
using System.Windows.Forms;
using ZedGraph;
using System.IO;
using System.Collections.Generic;
using System.Media;
using System.Linq;
using System.Drawing.Drawing2D;
using EXControls;

namespace PRITEVEL
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Seconds from midnight to the record's first sample, taken from start_timeDT on each OK
        /// load; it is added to sample-based times so the boxes and CSV show clock time.
        /// </summary>
        public static double Time_Bias = 0;

        /// <summary>
        /// Static copy of start_timeDT, set on each OK load so other code can read the start time
        /// without this form instance.
        /// </summary>
        public static DateTime start_timeDTS;
        private string File_Name;
        public double MaxDamping, MinEnergy;
        public double FreqUp, FreqLo, freqRange, ratioRange;
        public int consistent, PronyModeO;
        public double MP_Cutoff, HTLS_Cutoff, ERA_Cutoff;
        /// <summary>
        /// Static so it can be read without a form instance; each OK load overwrites it with the
        /// loader's value.
        /// </summary>
        public static double EventThresh = 0;
        public int MinNum;
        private double[] time;
        private double window;
        /// <summary>
        /// Channel names for the CSV headers, read by position for each checked channel, so it
        /// needs at least as many entries as there are checked channels.
        /// </summary>
        public static String[] PMUs;
        private TextBox txtEndTime;
        private TextBox txtStartTime;
        public CheckedListBox lstSignals;
        private Timer timer1;
        private Timer timer2;
        private Timer timer3;
        private TextBox stepsizeDisplay;
        private TextBox windowDisplay;
        private CheckBox chkSlidingWindow;
        private CheckBox chkMatrixPencil;
        private CheckBox chkERA;
        private CheckBox chkHTLS;
        private CheckBox chkProny;
        private ZedGraphControl plotDamp;
        private ZedGraphControl plotFreq;
        private ListView lstResults;
        private CheckBox chkAutoSelect;
        private TextBox txtStartDate;
        private TextBox txtEndh;
        private TextBox txtEndm;
        private TextBox txtStartm;
        private TextBox txtStarth;
        private TextBox txtEnds;
        private TextBox txtStarts;
        public DateTime start_timeDT;
        private DateTime Simulation_Time;
        private List<string> Method_Name = new List<string>();
        public List<string> All_Headers = new List<string>();
        /// <summary>
        /// Cleared by cmdStop_Click.
        /// </summary>
        public List<double> all_events_index = new List<double>();
        public int Sample_Freq = 0;
        /// <summary>
        /// Seconds since the record start for each sliding-window time instant; position i matches
        /// position i of the Complete_dom_* lists when the detailed rows are written.
        /// </summary>
        private List<double> Event_Time_List = new List<double>();
        /// <summary>
        /// Indexed [time instant][method slot]: the dominant frequency, damping ratio (as a
        /// fraction, written ×100) and energy lists share this shape.
        /// </summary>
        private List<List<double>> Complete_dom_F_List = new List<List<double>>();
        private List<List<double>> Complete_dom_R_List = new List<List<double>>();
        private List<List<double>> Complete_dom_E_List = new List<List<double>>();
        /// <summary>
        /// Indexed [time instant][method slot][channel]; the magnitude and angle lists hold one
        /// mode-shape value per checked channel, or an empty inner list when none was kept.
        /// </summary>
        private List<List<List<double>>> Complete_dom_MSM_List = new List<List<List<double>>>();
        private List<List<List<double>>> Complete_dom_MSA_List = new List<List<List<double>>>();
        /// <summary>
        /// One total-error box per algorithm slot, read at index j alongside lstAlgorithms[j].
        /// </summary>
        private List<TextBox> TotalErrorList = new List<TextBox>();

        private void cmdCFG_Click(object sender, EventArgs e)
        {
            frmLoadDatacfg f = new frmLoadDatacfg();
            f.ShowDialog();
            // Runs after the modal dialog closes, so the loader's lists are complete;
            // ShowLoadedData does nothing unless it closed with OK.
            ShowLoadedData(f);
        }

        /// <summary>
        /// Adds the signals that a loader dialog closed with OK on to the signal list.
        /// </summary>
        private void ShowLoadedData(frmLoadDatacfg f)
        {
            if (f.DialogResult == DialogResult.OK)
            {
                try
                {
                    // Both this copy and Time_Bias come from start_timeDT as it stands at this
                    // point.
                    start_timeDTS = start_timeDT;
                    Text = "Contoso Institute - Event Analysis Offline©     " +
                        "Date:" + start_timeDT.ToString("yyyy-MM-dd");
                    try { txtStartDate.Text = start_timeDT.ToString("MMMM dd, yyyy"); }
                    catch { txtStartDate.Text = "-"; }
                    // Seconds since midnight; for example 13:05:10 gives 10 + 300 + 46800 = 47110.
                    try { Time_Bias = start_timeDT.Second + start_timeDT.Minute * 60 + start_timeDT.Hour * 3600; }
                    catch { Time_Bias = 0; }



                    // Loader results are read partly from static members and partly from the
                    // dialog instance; the index loop below pairs Selected_Data, Selected_Headers,
                    // Selected_EventThresholds and Selected_Events by position, so each needs at
                    // least Selected_Headers.Count entries.
                    List<DoubleMatrix> Selected_Data = frmLoadDatacfg.Selected_Processed;
                    List<string> Selected_Headers = frmLoadDatacfg.Imported_Headers;
                    List<double> Selected_EventThresholds = f.Event_Thresholds;
                    List<List<double>> Selected_Events = frmLoadDatacfg.event_list;
                    EventThresh = frmLoadDatacfg.EventThresh;
                    Sample_Freq = f.Sample_Freq;
                    File_Name = f.File_Name;



                    // With no headers nothing is appended and the signal list and time boxes keep
                    // their old contents, but the select-all handler and plot setup below still
                    // run.
                    if (Selected_Headers.Count != 0)
                    {
                        for (int i = 0; i < Selected_Headers.Count; i++)
                        {
                            // All four lists are appended to, never cleared, so a second load adds
                            // channels after the first and their indices stay matched.
                            All_Data.Add(Selected_Data[i]);
                            // Each event list is stored as an array copy, so All_Events does not
                            // hold the loader's list objects.
                            All_Headers.Add(Selected_Headers[i]);
                            All_EventThresholds.Add(Selected_EventThresholds[i]);
                            All_Events.Add(Selected_Events[i].ToArray());
                        }
                        // Emptying the loader's lists after copying keeps a later load from
                        // appending the same channels again.
                        Selected_Data.Clear();
                        Selected_Headers.Clear();
                        Selected_EventThresholds.Clear();
                        Selected_Events.Clear();

                        // The checked list is rebuilt from the whole All_Headers list, so its
                        // index i matches All_Data[i] across several loads.
                        lstSignals.Items.Clear();
                        for (int i = 0; i < All_Headers.Count; i++)
                            lstSignals.Items.Add(All_Headers[i]);


                        if (All_Data.Count != 0)
                        {
                            try
                            {
                                // Cols / Sample_Freq is integer division when Cols is an int, so
                                // the length is whole seconds: 1800 columns at 30 samples/s is 60
                                // s, plus Time_Bias 3600 gives an end time of 3660. A Sample_Freq
                                // of zero throws here and the empty catch leaves the remaining
                                // boxes unchanged.
                                this.txtEndTime.Text = ((int)(All_Data[0].Cols / Sample_Freq + Time_Bias)).ToString();
                                this.txtStartTime.Text = Time_Bias.ToString();

                                // The same end time split into parts: 3660 s gives hours 1,
                                // minutes 1, seconds 0. Only the first channel's length is used,
                                // so all channels are taken to share it.
                                TimeSpan ts = TimeSpan.FromSeconds(All_Data[0].Cols / Sample_Freq + Time_Bias);
                                txtEndh.Text = ts.Hours.ToString(); txtEndm.Text = ts.Minutes.ToString(); txtEnds.Text = ts.Seconds.ToString();

                                // The start boxes show Time_Bias split the same way; for 47110 s
                                // that is 13, 5 and 10.
                                TimeSpan ts2 = TimeSpan.FromSeconds(Time_Bias);
                                txtStarth.Text = ts2.Hours.ToString(); txtStartm.Text = ts2.Minutes.ToString(); txtStarts.Text = ts2.Seconds.ToString();

                                // Selects the first signal only after the time boxes are filled.
                                lstSignals.SelectedIndex = 0;
                            }
                            catch { }
                        }
                    }

                    // Called with null sender and arguments, so that handler must not depend on
                    // them.
                    SelectAllToolStripItem_Click(null, null);

                    // Both plots are set up again after every OK load, including one that added no
                    // channels.
                    SetupFreqPlot(plotFreq);
                    SetupDampPlot(plotDamp);
                }
                catch { }

            }
        }

        private void cmdDetail_Click(object sender, EventArgs e)
        {
            Signals f = new Signals();
            f.Show();

            // Show returns at once without waiting, so DialogResult is read right after the window
            // opens.
            if (f.DialogResult == DialogResult.OK)
            {
            }
        }

        private void cmdStop_Click(object sender, EventArgs e)
        {
            // Writes a log line before stopping the timers.
            CommonModule.WriteToLogfile("stopped by the user.", false);
            // All five timers are disabled; their handlers are what move the analysis forward, so
            // this stops further work.
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;
            this.timer3.Enabled = false;
            this.timer4.Enabled = false;
            this.timer5.Enabled = false;
            Cursor = Cursors.Default;
            // Event indices collected before the stop are dropped, so a restart does not see them.
            all_events_index.Clear();
        }
        private void cmdSaveResults_Click(object sender, EventArgs e)
        {
            // This list is only filled from the checkboxes; the rows written below take their
            // labels from Method_Name instead.
            List<string> Method_Names = new List<string>();
            if (chkProny.Checked)
                Method_Names.Add("Prony");
            if (chkMatrixPencil.Checked)
                Method_Names.Add("Matrix Pencil");
            if (chkHTLS.Checked)
                Method_Names.Add("HTLS");
            if (chkERA.Checked)
                Method_Names.Add("ERA");




            Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV files (*.CSV)|*.CSV";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;

            try
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // OpenFile can return null; in that case nothing is written and no success
                    // line is logged.
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        using (CsvFileWriter writer = new CsvFileWriter(myStream))
                        {
                            // Each part is padded to two digits, so hours 7, minutes 5, seconds 3
                            // give "07:05:03".
                            string Start_Time = txtStarth.Text.PadLeft(2, '0') + ":" + txtStartm.Text.PadLeft(2, '0') + ":" + txtStarts.Text.PadLeft(2, '0');
                            string End_Time = txtEndh.Text.PadLeft(2, '0') + ":" + txtEndm.Text.PadLeft(2, '0') + ":" + txtEnds.Text.PadLeft(2, '0');

                            string File_Type = "";
                            // The analysis type label follows the same checkbox test that picks
                            // which result section is written below.
                            if (chkSlidingWindow.Checked == false)
                                File_Type = "Single window";
                            else if (chkSlidingWindow.Checked == true && chkAutoSelect.Checked == false)
                                File_Type = "Automatic";


                            // row_empty is never added to, so each time it is written it produces
                            // a blank CSV line between sections.
                            CsvRow row = new CsvRow();
                            CsvRow row_empty = new CsvRow();
                            row.Add(String.Format("{0}", "File Name"));
                            row.Add(String.Format("{0}", File_Name));
                            writer.WriteRow(row);
                            // Each setting gets a fresh two-cell row (label, value); reusing the
                            // old row would repeat the earlier cells.
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Analysis Date/Time"));
                            row.Add(String.Format("{0}", Simulation_Time.ToString()));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Analysis Type"));
                            row.Add(String.Format("{0}", File_Type));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Number of Channels"));
                            // The channel count is the number of checked signals when saving,
                            // which is also the number of PMUs names written in the table headers.
                            row.Add(String.Format("{0}",  lstSignals.CheckedIndices.Count));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Start time"));
                            row.Add(String.Format("{0}", Start_Time));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "End time"));
                            row.Add(String.Format("{0}", End_Time));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Analysis window (sec)"));
                            row.Add(String.Format("{0}", windowDisplay.Text));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Step size (sec)"));
                            row.Add(String.Format("{0}", stepsizeDisplay.Text));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Maximum damping ratio (%)"));
                            // Stored as a fraction and written as a percent: 0.05 becomes 5.
                            row.Add(String.Format("{0}", MaxDamping * 100));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Minimum relative energy (%)"));
                            // Also a fraction written as a percent: 0.1 becomes 10.
                            row.Add(String.Format("{0}", MinEnergy * 100));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Frequency upper threshold (Hz)"));
                            row.Add(String.Format("{0}", FreqUp));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Frequency lower threshold (Hz)"));
                            row.Add(String.Format("{0}", FreqLo));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Frequency range (Hz)"));
                            row.Add(String.Format("{0}", freqRange));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Damping ratio range (%)"));
                            // The range is kept as a fraction like the other damping values, so
                            // 0.02 is written as 2.
                            row.Add(String.Format("{0}", ratioRange * 100));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Number of consistent estimates"));
                            row.Add(String.Format("{0}", consistent));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Prony modal order"));
                            row.Add(String.Format("{0}", PronyModeO));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Matrix pencil cutoff threshold"));
                            row.Add(String.Format("{0}", MP_Cutoff));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "HTLS cutoff threshold"));
                            row.Add(String.Format("{0}", HTLS_Cutoff));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "ERA cutoff threshold"));
                            row.Add(String.Format("{0}", ERA_Cutoff));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Event detection threshold"));
                            row.Add(String.Format("{0}", EventThresh));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            row.Add(String.Format("{0}", "Minumum number of channels for event detection"));
                            row.Add(String.Format("{0}", MinNum));
                            writer.WriteRow(row);
                            row = new CsvRow();

                            // Blank line ending the settings block before the results.
                            writer.WriteRow(row_empty);


                            // Single-window results: one table per algorithm slot, taken from the
                            // four algorithm lists in slot order.
                            if (chkSlidingWindow.Checked == false)
                            {
                                // for each algorithm
                                for (int j = 0; j < 4; j++)
                                {
                                    // An empty algorithm list writes no table, but the blank line
                                    // after the block is still written for that slot.
                                    if (lstAlgorithms[j].Items.Count != 0)
                                    {
                                        row = new CsvRow();
                                        row.Add(String.Format("{0}", "Method"));
                                        row.Add(String.Format("{0}", "Frequency (Hz)"));
                                        row.Add(String.Format("{0}", "Damping ratio (%)"));
                                        row.Add(String.Format("{0}", "Relative energy (%)"));

                                        for (int jj = 0; jj < (lstSignals.CheckedIndices.Count); jj++)
                                        {
                                            // Each channel adds two header cells, a name and a
                                            // blank, because every result row carries two values
                                            // per channel.
                                            row.Add(String.Format("{0}", PMUs[jj]));
                                            row.Add(String.Format("{0}", ""));
                                        }
                                        writer.WriteRow(row);

                                        for (int k = 0; k < lstAlgorithms[j].Items.Count; k++)
                                        {
                                            // A row whose first cell is empty ends the table, so
                                            // rows after it are not written.
                                            if (lstAlgorithms[j].Items[k].SubItems[0].Text == "")
                                            {
                                                break;
                                            }

                                            row = new CsvRow();
                                            // Method_Name is indexed by slot j, so it must have a
                                            // name for every slot whose list has rows.
                                            row.Add(String.Format("{0}", Method_Name[j]));
                                            // Copies every cell of the list row as text, in column
                                            // order, after the method name.
                                            for (int kk = 0; kk < (lstAlgorithms[j].Items[k].SubItems.Count); kk++)
                                                row.Add(String.Format("{0}", lstAlgorithms[j].Items[k].SubItems[kk].Text));
                                            writer.WriteRow(row);
                                        }
                                        row = new CsvRow();
                                        row.Add(String.Format("{0}", "Total error"));
                                        // The total-error box with the same slot index as the
                                        // table goes on its own row below it.
                                        row.Add(String.Format("{0}", TotalErrorList[j].Text));
                                        writer.WriteRow(row);
                                    }
                                    writer.WriteRow(row_empty);
                                }
                            }

                            // Sliding-window results: a table of consistent dominant modes from
                            // lstResults, then a detailed table for each time instant.
                            if (chkSlidingWindow.Checked == true && chkAutoSelect.Checked == false)
                            {
                                row = new CsvRow();
                                row.Add(String.Format("{0}", "Consistent estimates for dominant modes"));
                                writer.WriteRow(row);
                                writer.WriteRow(row_empty);


                                row = new CsvRow();
                                row.Add(String.Format("{0}", "Time"));
                                row.Add(String.Format("{0}", "Location"));
                                row.Add(String.Format("{0}", "Frequency (Hz)"));
                                row.Add(String.Format("{0}", "Damping ratio (%)"));
                                row.Add(String.Format("{0}", "Energy"));

                                for (int jj = 0; jj < (lstSignals.CheckedIndices.Count); jj++)
                                {
                                    row.Add(String.Format("{0}", PMUs[jj]));
                                    row.Add(String.Format("{0}", ""));
                                }
                                writer.WriteRow(row);

                                if (lstResults.Items.Count != 0)
                                {
                                    // Row kk of lstResults pairs with MS_M_List[kk] and
                                    // MS_A_List[kk], so those lists need at least as many entries
                                    // as the list view has rows.
                                    for (int kk = 0; kk < lstResults.Items.Count; kk++)
                                    {
                                        row = new CsvRow();
                                        for (int kkk = 0; kkk < lstResults.Items[kk].SubItems.Count; kkk++)
                                            row.Add(String.Format("{0}", lstResults.Items[kk].SubItems[kkk].Text));


                                        // The values go into new lists so NormalizeModeShape,
                                        // which takes them by ref, works on these copies rather
                                        // than on the stored MS_M_List and MS_A_List entries.
                                        List<double> MS_M = new List<double>();
                                        List<double> MS_A = new List<double>();
                                        // MS_A_List[kk] is read with the same count as
                                        // MS_M_List[kk], so it needs at least that many values.
                                        for (int kkk = 0; kkk < MS_M_List[kk].Count; kkk++)
                                        {
                                            MS_M.Add(MS_M_List[kk][kkk]);
                                            MS_A.Add(MS_A_List[kk][kkk]);
                                        }

                                        CommonModule.NormalizeModeShape(ref MS_M, ref MS_A);


                                        // Written as magnitude then angle for each channel,
                                        // filling the two columns per channel named in the header.
                                        for (int kkk = 0; kkk < MS_M.Count; kkk++)
                                        {
                                            row.Add(MS_M[kkk].ToString());
                                            row.Add(MS_A[kkk].ToString());
                                        }

                                        writer.WriteRow(row);
                                    }
                                }
                                // Two blank lines set the detailed section apart from the
                                // consistent table.
                                writer.WriteRow(row_empty);

                                writer.WriteRow(row_empty);
                                row = new CsvRow();
                                row.Add(String.Format("{0}", "Detailed estimates for dominant modes"));
                                writer.WriteRow(row);

                                // The outer list holds one entry per time instant; instants with
                                // no methods are skipped without writing a time row.
                                if (Complete_dom_MSM_List != null && Complete_dom_MSM_List.Count != 0) // For each time instant
                                {
                                    for (int i = 0; i < Complete_dom_MSM_List.Count; i++)// For each time instant
                                    {
                                        if (Complete_dom_MSM_List[i].Count != 0)
                                        {
                                            writer.WriteRow(row_empty);

                                            row = new CsvRow();
                                            row.Add(String.Format("{0}", "Time:"));
                                            // The event time is seconds since the record start;
                                            // Time_Bias makes it the clock time. The hh\:mm\:ss
                                            // format drops whole days, so 90000 s prints as 01:00:00.
                                            row.Add(String.Format("{0}", TimeSpan.FromSeconds(Event_Time_List[i] + Time_Bias).ToString(@"hh\:mm\:ss")));
                                            writer.WriteRow(row);

                                            row = new CsvRow();
                                            row.Add(String.Format("{0}", "Method"));
                                            row.Add(String.Format("{0}", "Location"));
                                            row.Add(String.Format("{0}", "Frequency (Hz)"));
                                            row.Add(String.Format("{0}", "Damping (%)"));
                                            row.Add(String.Format("{0}", "Energy"));

                                            // The header is repeated for each time instant, with
                                            // the same two columns per channel as the consistent
                                            // table.
                                            for (int jj = 0; jj < (lstSignals.CheckedIndices.Count); jj++)
                                            {
                                                row.Add(String.Format("{0}", PMUs[jj]));
                                                row.Add(String.Format("{0}", ""));
                                            }

                                            writer.WriteRow(row);

                                            // Index ii is the method slot of the analysis, so the
                                            // label comes from Engines, the methods that ran, and
                                            // not from the boxes ticked now.
                                            for (int ii = 0; ii < Complete_dom_F_List[i].Count; ii++) // For each method
                                            {
                                                row = new CsvRow();
                                                // Engines[ii] maps slot ii to an algorithm index, so
                                                // Method_Name[Engines[ii]] gives the name used when
                                                // that result was produced.
                                                row.Add(String.Format("{0}", Method_Name[Engines[ii]]));
                                                row.Add(String.Format("{0}", "Dominant"));
                                                row.Add(String.Format("{0}", Complete_dom_F_List[i][ii]));
                                                // The damping ratio is stored as a fraction and
                                                // written as a percent, like the settings above.
                                                row.Add(String.Format("{0}", Complete_dom_R_List[i][ii] * 100));
                                                row.Add(String.Format("{0}", Complete_dom_E_List[i][ii]));

                                                for (int jj = 0; jj < (lstSignals.CheckedIndices.Count); jj++) // For each channel, save the MS
                                                {
                                                    // A method with an empty mode-shape list writes "-"
                                                    // in both cells of every channel, so its row has the
                                                    // same width as the others.
                                                    if (Complete_dom_MSM_List[i][ii].Count != 0)
                                                    {
                                                        // Reads channel jj by position, so each non-empty
                                                        // mode-shape list needs at least as many values as
                                                        // there are checked channels.
                                                        row.Add(String.Format("{0}", Complete_dom_MSM_List[i][ii][jj]));
                                                        row.Add(String.Format("{0}", Complete_dom_MSA_List[i][ii][jj]));
                                                    }
                                                    else
                                                    {
                                                        row.Add(String.Format("{0}", "-"));
                                                        row.Add(String.Format("{0}", "-"));
                                                    }
                                                }

                                                writer.WriteRow(row);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A "*" line is logged first, then the file path, only after the using
                        // block has closed the writer.
                        CommonModule.WriteToLogfile("*", false);
                        CommonModule.WriteToLogfile("results have been saved to '" + saveFileDialog1.FileName + "'", true);
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception while writing, including an index past the end of PMUs,
                // Method_Name or a result list, ends the save here; rows written before it stay in
                // the file, the error is logged and a message box shows the error text.
                CommonModule.WriteToLogfile("*", false);
                CommonModule.WriteToLogfile("Error in saving results. Original error: " + err.Message, true);
                MessageBox.Show("Error in saving results. Original error: " + err.Message);
            }
        }
    }
}
