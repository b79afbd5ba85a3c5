/*
 * Handles the ERA result list, the signal-list menus and the settings menus of the main form.
 * Clicking an ERA row parses per-PMU magnitude and phase columns and draws each one as a vector
 * from the origin on plotModeShape, scaled so the largest lies on the unit circle. CreateModeShape
 * builds the dashed circle and spokes that such a pane is drawn over. The signal handlers keep
 * All_Data, All_Headers, All_Events, All_EventThresholds and lstSignals aligned by index and
 * redraw or clear plotTime. The settings handlers open modal dialogs and copy their values into
 * form fields after the dialogs close.
 */
#region Using Directives
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using ZedGraph;
using CenterSpace.NMath.Core;
using EXControls;

#endregion

namespace PRITEVEL
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Finds the clicked row by testing each item's bounds against the mouse point, stores its
        /// index in ms_ind, and redraws the mode shape from that row. Columns follow a fixed
        /// layout: Text is frequency, SubItems[1] is damping, and PMU i has its magnitude at
        /// SubItems[2i+3] and its phase in radians at SubItems[2i+4], so PMU 0 uses 3 and 4 and PMU
        /// 1 uses 5 and 6. Any exception from parsing or indexing is caught and discarded, leaving
        /// the plot as far as it had been redrawn.
        /// </summary>
        private void lstERA_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            try
            {
                MS_listindex = 3;
                if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
                {
                    bool found = false;
                    foreach (ListViewItem item in lstERA.Items)
                    {
                        if (item.Bounds.Contains(new Point(e.X, e.Y)))
                        {
                            ms_ind = item.Index;
                            found = true;
                            break;
                        }
                    }

                    // When the click falls outside every row, nothing changes and the previous
                    // plot stays.
                    if (found == true)
                    {
                        // Counts objects whose exact runtime type is TextObj, then removes that
                        // many from the end of the list. This removes the labels only while they
                        // sit after every other object, which holds because the labels below are
                        // appended last.
                        int count = 0;
                        TextObj TextN = new TextObj();
                        foreach (var graph in plotModeShape.GraphPane.GraphObjList)
                        {
                            if (object.Equals(graph.GetType(), TextN.GetType()))
                            {
                                count += 1;
                            }
                        }
                        for (int i = 0; i < count; i++)
                            plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);

                        // Keeps only the first curve and removes each vector drawn by an earlier
                        // click; if CreateModeShape drew this pane, that first curve is its dashed
                        // circle.
                        while (plotModeShape.GraphPane.CurveList.Count > 1)
                            plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);

                        // First pass: pos becomes the PMU with the largest magnitude, and
                        // ref_phase becomes its phase mapped into [0, 2π). A magnitude must be
                        // strictly greater to win, so on a tie the lowest index is kept; if no
                        // magnitude exceeds 0, pos stays 0 and max_mag stays 0.
                        double max_mag = 0;
                        int pos = 0;
                        int pos2 = -1;
                        double pos2_max_mag = 0;
                        double ref_phase = 0;
                        double tmp_phase = 0;
                        for (int i = 0; i < PMUs.Count(); i++)
                        {

                            // Negative phases get 2π added, e.g. -0.3 becomes about 5.98, so an
                            // input in [-2π, 2π) ends up in [0, 2π).
                            if (Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) >= 0)
                                tmp_phase = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text);
                            else
                                tmp_phase = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) + 2 * Math.PI;

                            if (Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1].Text) > max_mag)
                            {
                                max_mag = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1].Text);
                                ref_phase = tmp_phase;

                                pos = i;
                            }
                        }
                        // Second pass: pos2 becomes the largest-magnitude PMU whose phase is more
                        // than π/2 and less than 3π/2 ahead of the reference, that is, roughly
                        // opposite it. pos2 stays -1 when no PMU qualifies, and then no vector
                        // gets the lower label.
                        for (int i = 0; i < PMUs.Count(); i++)
                        {

                            if (Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) >= 0)
                                tmp_phase = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text);
                            else
                                tmp_phase = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) + 2 * Math.PI;

                            // Wrapping into (0, 2π] puts the reference PMU itself at exactly 2π,
                            // outside the opposing band. Example: reference 0.5 and PMU 3.8 give
                            // 3.3, which lies inside (1.57, 4.71).
                            double pos2_phase_diff = tmp_phase - ref_phase;
                            if (pos2_phase_diff <= 0)
                                pos2_phase_diff = pos2_phase_diff + 2 * Math.PI;

                            if (Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1].Text) > pos2_max_mag)
                                if (pos2_phase_diff > Math.PI / 2 && pos2_phase_diff < Math.PI * 3 / 2)
                                {
                                    pos2_max_mag = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1].Text);
                                    pos2 = i;
                                }
                        }

                        // Third pass draws one two-point curve per PMU, from the origin to its
                        // scaled phasor.
                        for (int i = 0; i < PMUs.Count(); i++)
                        {
                            if (Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) >= 0)
                                tmp_phase = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text);
                            else
                                tmp_phase = Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) + 2 * Math.PI;

                            PointPairList list1 = new PointPairList();
                            list1.Add(0, 0);

                            // The point is (m/max_mag·cos(φ−ref), m/max_mag·sin(φ−ref)), which
                            // rotates every vector so that the reference lies on the positive X
                            // axis at length 1. Example: m = 0.4, max_mag = 0.8 and φ−ref = π give
                            // (-0.5, 0). The raw phase is used here, but adding 2π would not
                            // change cos or sin.
                            list1.Add(Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1].Text) / max_mag * Math.Cos(Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) - ref_phase), Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1].Text) / max_mag * Math.Sin(Double.Parse(lstERA.Items[ms_ind].SubItems[i * 2 + 2 + 1 + 1].Text) - ref_phase));

                            // Same wrapping as in the second pass; here it picks the colour of the
                            // vectors that are neither pos nor pos2.
                            double phase_diff = tmp_phase - ref_phase;
                            if (phase_diff <= 0)
                                phase_diff = phase_diff + 2 * Math.PI;

                            // The reference vector and the opposing one share ColorList[3], a
                            // thicker line and a PMU name label. The reference label is placed at
                            // (0.1, 0.85) and the opposing one at (-0.1, -0.85).
                            if (i == pos)
                            {
                                LineItem myCurve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[3], SymbolType.Circle);
                                myCurve.Symbol.Size = 20.0F;
                                myCurve.Line.Width = 5.0F;

                                TextObj text = new TextObj(PMUs[i], 0.1, 0.85);
                                text.FontSpec.Size = 24.0F;

                                plotModeShape.GraphPane.GraphObjList.Add(text);
                                plotModeShape.Refresh();
                            }
                            else
                            {
                                if (i == pos2)
                                {
                                    LineItem myCurve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[3], SymbolType.Circle);
                                    myCurve.Symbol.Size = 20.0F;
                                    myCurve.Line.Width = 5.0F;

                                    TextObj text = new TextObj(PMUs[i], -0.1, -0.85);
                                    text.FontSpec.Size = 24.0F;

                                    plotModeShape.GraphPane.GraphObjList.Add(text);
                                    plotModeShape.Refresh();
                                }
                                else
                                {
                                    // The other PMUs are coloured by half-plane: within π/2 of the
                                    // reference gets ColorList[2], the rest ColorList[1]. Example:
                                    // reference 0.5 and PMU 0.2 give -0.3, which wraps to 5.98 >
                                    // 4.71, so that PMU gets ColorList[2].
                                    if (phase_diff < Math.PI / 2 || phase_diff > Math.PI * 3 / 2)
                                    {
                                        LineItem myCurve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[2], SymbolType.Circle);
                                        myCurve.Symbol.Size = 20.0F;
                                        myCurve.Line.Width = 4.0F;
                                    }
                                    else
                                    {
                                        LineItem myCurve = plotModeShape.GraphPane.AddCurve("", list1, ColorList[1], SymbolType.Circle);
                                        myCurve.Symbol.Size = 20.0F;
                                        myCurve.Line.Width = 4.0F;
                                    }
                                }
                            }
                        }

                        // The title is built from the last row of lstAlgorithms[3], SubItems[2]
                        // followed by SubItems[1], joined without a separator.
                        plotModeShape.GraphPane.Title.Text = "ModeShape " + lstAlgorithms[3].Items[lstAlgorithms[3].Items.Count - 1].SubItems[2].Text + lstAlgorithms[3].Items[lstAlgorithms[3].Items.Count - 1].SubItems[1].Text;

                        // Resets the scale after the curves change so that every vector is in
                        // view.
                        plotModeShape.RestoreScale(plotModeShape.GraphPane);
                        plotModeShape.ZoomOutAll(plotModeShape.GraphPane);

                        // The detected time shows the end-time box text, not a value from the
                        // clicked row.
                        lblTimeDetected.Text = txtEndTime.Text + " s";
                        // These labels read the row found at ms_ind.
                        lblMeanFreq.Text = lstERA.Items[ms_ind].Text + " Hz";
                        lblMeanDamp.Text = lstERA.Items[ms_ind].SubItems[1].Text + " %";
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        

        /// <summary>
        /// Checking enables the auto-select group and checks every signal. Unchecking disables it,
        /// unchecks all, then checks the first signal when the list is not empty, so one signal
        /// stays checked.
        /// </summary>
        private void chkAutoSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkAutoSelect.Checked == true)
            {
                groupAutoselect.Enabled = true;
                for (int i = 0; i < lstSignals.Items.Count; i++)
                {
                    lstSignals.SetItemChecked(i, true);
                }
            }
            else
            {
                groupAutoselect.Enabled = false;
                for (int i = 0; i < lstSignals.Items.Count; i++)
                {
                    lstSignals.SetItemChecked(i, false);
                }
                if (lstSignals.Items.Count > 0)
                    lstSignals.SetItemChecked(0, true);
            }
        }

        /// <summary>
        /// Reuses the selection handler so the time plot is redrawn with or without the mean.
        /// </summary>
        private void chkRemoveMean_CheckedChanged(object sender, System.EventArgs e)
        {
            lstSignals_SelectedIndexChanged(sender, e);
        }


        /// <summary>
        /// Enabling the sliding-window group also switches to tab 1; disabling it returns to tab 0.
        /// </summary>
        private void chkSlidingWindiw_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkSlidingWindow.Checked == true)
            {
                groupSlidingWindow.Enabled = true;
                tabControl1.SelectTab(1);
            }
            else
            {
                groupSlidingWindow.Enabled = false;
                tabControl1.SelectTab(0);
            }
        }

        private void LogToolStripItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. Its fields are then copied into the form
        /// whether the dialog was confirmed or cancelled, as no DialogResult is checked. Copying
        /// comes before Dispose, so no value is read from a disposed form.
        /// </summary>
        private void SettingsToolStripItem_Click(object sender, EventArgs e)
        {
            frmSettings settingFrm = new frmSettings();
            settingFrm.ShowDialog();


            this.MaxDamping = settingFrm.MaxDamping;
            this.MinEnergy = settingFrm.MinEnergy;
            this.FreqUp = settingFrm.FreqUp;
            this.FreqLo = settingFrm.FreqLo;
            this.freqRange = settingFrm.freqRange;
            this.ratioRange = settingFrm.ratioRange;
            this.consistent = settingFrm.consistent;
            this.dV_thres = settingFrm.dV_thres;

            this.PronyModeO = settingFrm.PronyModeO;

            this.MP_Cutoff = settingFrm.MP_Cutoff;
            this.HTLS_Cutoff = settingFrm.HTLS_Cutoff;
            this.ERA_Cutoff = settingFrm.ERA_Cutoff;
            settingFrm.Dispose();
        }

        /// <summary>
        /// Copies the three values back after the modal dialog closes, the same way as the settings
        /// handler.
        /// </summary>
        private void AdvSettingsToolStripItem_Click(object sender, EventArgs e)
        {
            frmAdvSettings advSettingFrm = new frmAdvSettings();
            advSettingFrm.ShowDialog();

            EventThresh = advSettingFrm.EventThresh;
            window = advSettingFrm.window;
            stepsize = advSettingFrm.stepsize;
        }

        private void AboutToolStripItem_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }
        #region Graph operations
        /// <summary>
        /// Checks every signal, reloads three parameters from the advanced settings file, and
        /// redraws the highlighted signal with its event spans.
        /// </summary>
        private void SelectAllToolStripItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstSignals.Items.Count; i++)
                lstSignals.SetItemChecked(i, true);
            #region parameter setting
            // The path is relative to the working directory, not to the executable's folder; a
            // missing file makes the constructor throw out of this handler.
            StreamReader sr3 = new StreamReader(@".\advsettings.stg");

            String Allsettings3 = sr3.ReadToEnd();
            // Closed at once, so a short file or a bad value below leaves no file open.
            sr3.Close();
            string[] ArrayStrings3 = Allsettings3.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            MinNum = Int32.Parse(ArrayStrings3[1]);
            window = Double.Parse(ArrayStrings3[2]);
            windowDisplay.Text = ArrayStrings3[2];
            stepsize = Double.Parse(ArrayStrings3[3]);
            stepsizeDisplay.Text = ArrayStrings3[3];

            #endregion
            #region plot
            // Together these two steps empty GraphObjList, removing the old event shading before
            // the redraw.
            if (plotTime.GraphPane.GraphObjList.Count != 0)
                plotTime.GraphPane.GraphObjList.RemoveAt(0);
            if (plotTime.GraphPane.GraphObjList.Count > 0)
                while (plotTime.GraphPane.GraphObjList.Count > 0)
                    plotTime.GraphPane.GraphObjList.RemoveAt(plotTime.GraphPane.GraphObjList.Count - 1);
            plotTime.ZoomOutAll(plotTime.GraphPane);
            plotTime.Refresh();
            plotTime.GraphPane.CurveList.Clear();
            // SelectedIndex is the highlighted row, which may differ from the checked ones; -1
            // leaves the plot empty.
            int i2 = lstSignals.SelectedIndex;
            if (i2 != -1)
            {
                PointPairList list = new PointPairList();

                int Fs = Sample_Freq;

                // Only row 0 of the signal's matrix is averaged and plotted. X is the sample index
                // divided by Sample_Freq, cast to double to avoid integer division; e.g. Fs = 30
                // puts sample 60 at 2 s.
                double mean_val = NMathFunctions.Mean(All_Data[i2].Row(0));
                for (int i = 0; i < All_Data[i2].Cols; i++)
                {
                    if (chkRemoveMean.Checked == true)
                        list.Add((double)i / (Fs), All_Data[i2][0, i] - mean_val);
                    else
                        list.Add((double)i / (Fs), All_Data[i2][0, i]);
                }

                CreateTimePlot(plotTime, list, All_Headers[i2].ToString(), "Time", "Magnitude", 0, list[0].X, list[list.Count - 1].X);
                plotTime.ZoomOutAll(plotTime.GraphPane);

                // All_Events[i2] holds start and end sample indexes in pairs. Each pair becomes a
                // light pink rectangle behind the curves, spanning the Y range as it stands after
                // zooming out, with its start shifted by 9 s and its end by 10 s. Length must be
                // at least 2 for one pair.
                if (All_Events[i2].Length > 1)
                {
                    for (int i3 = 0; i3 < All_Events[i2].Length; i3 += 2)
                    {
                        var myPolygon4 = new PolyObj();
                        myPolygon4.Points = new PointD[] { new PointD((double)(All_Events[i2][i3]) / Sample_Freq + 9, plotTime.GraphPane.YAxis.Scale.Min), new PointD((double)(All_Events[i2][i3 + 1]) / Sample_Freq + 10, plotTime.GraphPane.YAxis.Scale.Min), new PointD((double)(All_Events[i2][i3 + 1]) / Sample_Freq + 10, plotTime.GraphPane.YAxis.Scale.Max), new PointD((double)(All_Events[i2][i3]) / Sample_Freq + 9, plotTime.GraphPane.YAxis.Scale.Max) };
                        myPolygon4.Fill = new Fill(Color.LightPink);
                        myPolygon4.ZOrder = ZOrder.E_BehindCurves;
                        plotTime.GraphPane.GraphObjList.Add(myPolygon4);
                    }
                }

                plotTime.Refresh();
            }
            #endregion
        }

        /// <summary>
        /// Unchecks every signal and clears the time plot's curves and objects, leaving the data
        /// lists intact.
        /// </summary>
        private void SelectNoneToolStripItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstSignals.Items.Count; i++)
                lstSignals.SetItemChecked(i, false);
            #region plot
            plotTime.GraphPane.CurveList.Clear();
            plotTime.ZoomOutAll(plotTime.GraphPane);
            if (plotTime.GraphPane.GraphObjList.Count > 0)
                while (plotTime.GraphPane.GraphObjList.Count > 0)
                    plotTime.GraphPane.GraphObjList.RemoveAt(plotTime.GraphPane.GraphObjList.Count - 1);
            plotTime.ZoomOutAll(plotTime.GraphPane);
            plotTime.Refresh();
            #endregion



        }
        /// <summary>
        /// Removes each checked signal from every parallel list, then clears the time plot; with
        /// nothing checked it only shows a message.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstSignals.Items.Count != 0)
            {
                if (lstSignals.CheckedIndices.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select a Signal to remove"
                        , "Select Signal", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                }
                else
                {
                    // Indices are copied first because removing items from lstSignals changes
                    // CheckedIndices during the loop.
                    List<int> checked_index = new List<int>();
                    for (int i = 0; i < lstSignals.CheckedIndices.Count; i++)
                    {
                        checked_index.Add(lstSignals.CheckedIndices[i]);
                    }
                    int removed = 0;
                    // CheckedIndices come in ascending order and each removal shifts later entries
                    // down by one, so removed is subtracted. Example: with 1 and 3 checked, the
                    // first step removes 1, then 3 - 1 = 2 is the original item 3.
                    for (int i = 0; i < checked_index.Count; i++)
                    {
                        int temp = checked_index[i];

                        // All_Data, All_Headers, lstSignals, All_Events and All_EventThresholds
                        // are parallel by index and must lose the same entry together.
                        All_Data.RemoveAt(temp - removed);
                        All_Headers.RemoveAt(temp - removed);
                        lstSignals.Items.RemoveAt(temp - removed);

                        All_Events.RemoveAt(temp - removed);
                        All_EventThresholds.RemoveAt(temp - removed);

                        removed += 1;
                    }
                    plotTime.GraphPane.CurveList.Clear();
                    plotTime.ZoomOutAll(plotTime.GraphPane);
                    plotTime.Refresh();
                }

                // Event shading is cleared whenever the list has signals, even when the message
                // was shown and nothing was removed.
                if (plotTime.GraphPane.GraphObjList.Count != 0)
                    plotTime.GraphPane.GraphObjList.RemoveAt(0);
                if (plotTime.GraphPane.GraphObjList.Count > 0)
                    while (plotTime.GraphPane.GraphObjList.Count > 0)
                        plotTime.GraphPane.GraphObjList.RemoveAt(plotTime.GraphPane.GraphObjList.Count - 1);
                plotTime.ZoomOutAll(plotTime.GraphPane);
                plotTime.Refresh();
            }
        }

        /// <summary>
        /// Empties every signal list, including all_events_time, clears the time plot and its
        /// objects, and empties the result text boxes.
        /// </summary>
        private void removeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            All_Data.Clear();
            All_Headers.Clear();
            lstSignals.Items.Clear();

            All_Events.Clear();
            All_EventThresholds.Clear();

            all_events_time.Clear();

            plotTime.GraphPane.CurveList.Clear();
            plotTime.ZoomOutAll(plotTime.GraphPane);
            plotTime.Refresh();

            while (plotTime.GraphPane.GraphObjList.Count != 0)
                plotTime.GraphPane.GraphObjList.RemoveAt(0);

            if (plotTime.GraphPane.GraphObjList.Count > 0)
                while (plotTime.GraphPane.GraphObjList.Count > 0)
                    plotTime.GraphPane.GraphObjList.RemoveAt(plotTime.GraphPane.GraphObjList.Count - 1);
            plotTime.ZoomOutAll(plotTime.GraphPane);
            plotTime.Refresh();

            textBox1.Clear();
            textBox2.Clear();


            txtErProny.Clear();
            txtErMP.Clear();

            txtErHTLS.Clear();
            txtErERA.Clear();
        }

        /// <summary>
        /// Draws the mode-shape background on zgc: axes crossing at the origin with hidden scales,
        /// a fixed range of -1 to 1, a dashed smoothed unit circle and 20 dashed arrows from the
        /// origin.
        /// </summary>
        private void CreateModeShape(ZedGraphControl zgc)
        {
            int nPolygons = 1;
            double length = 1;
            GraphPane pane = zgc.GraphPane;
            pane.XAxis.Title.Text = "";
            pane.YAxis.Title.Text = "";

            pane.XAxis.Cross = 0.0;
            pane.YAxis.Cross = 0.0;

            pane.XAxis.MajorTic.IsAllTics = true;
            pane.XAxis.MinorTic.IsAllTics = true;
            pane.YAxis.MajorTic.IsAllTics = true;
            pane.YAxis.MinorTic.IsAllTics = true;
            pane.XAxis.Scale.IsVisible = false;
            pane.YAxis.Scale.IsVisible = false;
            pane.Legend.IsVisible = true;

            pane.XAxis.Scale.Min = -1;
            pane.XAxis.Scale.Max = 1;

            pane.YAxis.Scale.Max = 1;
            pane.YAxis.Scale.Min = -1;

            // RadarPointList spaces its points at equal angles around the origin, using the added
            // value as the radius, so 20 points of radius 1 trace a circle. With nPolygons = 1
            // only one ring is built, at length 1; length shrinks by stepLength for each further
            // ring.
            RadarPointList[] lstPointList = new RadarPointList[nPolygons];
            LineItem[] curve = new LineItem[nPolygons];
            double stepLength = length / nPolygons;
            for (int i = 0; i < nPolygons; i++)
            {
                lstPointList[i] = new RadarPointList();
                for (int j = 0; j < 20; j++)//20 sensors
                {
                    lstPointList[i].Add(length, 1);
                }
                curve[i] = pane.AddCurve("", lstPointList[i], Color.Black, SymbolType.None);
                curve[i].Line.IsSmooth = true;
                curve[i].Line.SmoothTension = 0.6F;
                curve[i].Line.Style = System.Drawing.Drawing2D.DashStyle.Custom;
                curve[i].Line.DashOff = 2; //length of hole
                curve[i].Line.DashOn = 4; //length of stripe
                length -= stepLength;
            }
            // Each arrow ends at a ring point, read through the list indexer, which returns its
            // computed X and Y; the loop bound matches the 20 points added above.
            for (int i = 0; i < 20; i++)
            {
                LineObj line = new ArrowObj(Color.Black, 0, 0, 0, (float)lstPointList[0][i].X, (float)lstPointList[0][i].Y);
                line.Line.Style = System.Drawing.Drawing2D.DashStyle.Custom;
                line.Line.DashOn = 1;
                line.Line.DashOff = 4;
                pane.GraphObjList.Add(line);
            }
            // Recomputes the axis layout after the scale and curve changes.
            zgc.AxisChange();
        }

        #endregion
    }
}
