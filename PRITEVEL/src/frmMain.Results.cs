/*
 * Redraws the mode-shape plot for a clicked results row and prepares analysis runs. A click on a
 * row reads that row's per-channel magnitudes and angles from MS_M_List and MS_A_List. With
 * auto-select on, each channel is drawn as a raw vector. Otherwise each vector is normalized to
 * the strongest channel, and that channel and the strongest opposing channel are labeled. The
 * automatic mode-shape button first fills the static Display.DisplayMain fields from the rows and
 * mode shapes, then opens Display_ModeShape. The single-window button reads two settings files,
 * checks the signal selection and the modal order, and sets the shared window, time and engine
 * fields from the selected row before enabling the timers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZedGraph;
using EXControls;
using CenterSpace.NMath.Core;
using CenterSpace.NMath.Matrix;
using CenterSpace.NMath.Analysis;
using System.Drawing.Drawing2D;
using System.Linq;
namespace PRITEVEL
{
    /// <summary>
    /// The main form. This class contains the definition of all the elements on the main windows.
    /// </summary>
    public partial class frmMain : Form
    {
        //list of results
        private void lstResults_Click(object sender, MouseEventArgs e) {
            // Draws the mode shape of the result row under the mouse. The right and left buttons
            // run the same steps. Any exception, such as an index past the end of the magnitude
            // lists, is caught at the end and discarded, so the plot is left as far as the drawing
            // got.
            try
            {
                // MS_listindex is set to 4 on every click, even one that lands on no row.
                MS_listindex = 4;
                int index = 0;
                bool finder = false;

                if (e.Button == MouseButtons.Right)
                {
                    // The row is found by hit-testing each item's bounds against the click point,
                    // not by the list's selection. When the click is on empty space, finder stays
                    // false and nothing is redrawn.
                    foreach (ListViewItem c in lstResults.Items)
                    {
                        if (c.Bounds.Contains(new System.Drawing.Point(e.X, e.Y)))
                        {
                            index = c.Index;
                            finder = true;
                            break;
                        }
                    }
                    if (finder)
                    {
                        // With auto-select on, the row's raw channel vectors are drawn. Otherwise
                        // the vectors are normalized and rotated to the strongest channel.
                        if (chkAutoSelect.Checked)
                        {
                            // In the auto-select branch nothing is drawn unless the list has a
                            // selection.
                            if (lstResults.SelectedIndices.Count > 0)
                            {
                                if (lstResults.SelectedIndices.Count > 0)
                                {
                                    // SelectedResult first takes the selected row, then is
                                    // replaced below if the clicked row appears in InterareaIndex.
                                    SelectedResult = lstResults.SelectedIndices[0];
                                    lstResults_Index = index;
                                    // InterareaIndex maps positions in the magnitude and angle
                                    // lists to list rows, so the clicked row number is replaced by
                                    // the position whose entry equals it. For example,
                                    // InterareaIndex {3, 7, 9} and a click on row 7 give index 1.
                                    // When no entry matches, the row number itself is used as the
                                    // position.
                                    for (int i = 0; i < InterareaIndex.Count; i++)
                                        if (InterareaIndex[i] == index)
                                        {
                                            index = i;
                                            SelectedResult = i;
                                            break;
                                        }
                                    // Curve 0 is kept. Every later curve, one vector per channel
                                    // from the previous drawing, is removed so the new vectors do
                                    // not stack on the old ones.
                                    while (plotModeShape.GraphPane.CurveList.Count > 1)
                                        plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);
                                    // Each channel becomes a line from the origin to (M·cos A,
                                    // M·sin A), with A in radians. For example, M = 0.5 and A =
                                    // π/2 give (0, 0.5). channelNum is set to All_Data.Count by
                                    // cmdSinglewindow_Click.
                                    for (int i = 0; i < channelNum; i++)
                                    {
                                        PointPairList plist = new PointPairList();
                                        plist.Add(0, 0);
                                        plist.Add(MS_M_List[index][i] * Math.Cos(MS_A_List[index][i]), MS_M_List[index][i] * Math.Sin(MS_A_List[index][i]));
                                        LineItem L1;
                                        // The channel at RefMagInd3 is drawn in ColorList[1] and
                                        // every other channel in ColorList[2].
                                        if (i == RefMagInd3)
                                            L1 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[1], SymbolType.Circle);
                                        else
                                            L1 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[2], SymbolType.Circle);
                                        L1.Symbol.Size = 20;
                                        L1.Line.Width = 4;
                                    }
                                    // Restoring the scale and zooming out refits the axes to the
                                    // vectors just added.
                                    plotModeShape.RestoreScale(plotModeShape.GraphPane);
                                    plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                                }
                                else
                                {
                                    SelectedResult = -1;
                                }
                            }
                        }
                        else
                        {

                            // Removes the earlier labels by counting the TextObj entries and
                            // deleting that many from the end of the list. The two labels this
                            // branch adds are appended at the end, so they are what gets removed
                            // on the next click.
                            int labelCount = 0;
                            TextObj txt = new TextObj();
                            foreach (GraphObj item in plotModeShape.GraphPane.GraphObjList)
                            {
                                if (item.GetType().Equals(txt.GetType()))
                                    labelCount++;
                            }
                            for (int i = 0; i < labelCount; i++)
                                plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);
                            while (plotModeShape.GraphPane.CurveList.Count > 1)
                                plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);

                            // magMax starts at 0, so only a positive magnitude can become the
                            // reference. When none is positive, magind and angZero stay 0. minind
                            // stays -1 when no channel opposes the reference.
                            double magMax = 0;
                            double magMin = 0;
                            int magind = 0;
                            int minind = -1;
                            double angZero = 0;
                            double angTemp = 0;
                            // First pass: the channel with the largest magnitude becomes the
                            // reference, and its angle, moved into [0, 2π) by adding 2π to
                            // negatives, becomes angZero. On a tie the first channel wins because
                            // the test is strict. This branch counts channels by PMUs.Count(),
                            // while the auto-select branch uses channelNum.
                            for (int i = 0; i < PMUs.Count(); i++)
                            {
                                if (MS_A_List[index][i] >= 0)
                                    angTemp = MS_A_List[index][i];
                                else
                                    angTemp = MS_A_List[index][i] + 2 * Math.PI;
                                if (MS_M_List[index][i] > magMax)
                                {
                                    magMax = MS_M_List[index][i];
                                    angZero = angTemp;
                                    magind = i;
                                }

                            }
                            // Second pass: angDiff is each angle minus angZero, moved into (0,
                            // 2π]. A channel opposes the reference when angDiff lies strictly
                            // between π/2 and 3π/2, and minind takes the largest such magnitude.
                            // The reference itself gets 2π and never opposes. Example: magnitudes
                            // {1.0, 0.5, 0.8} and angles {0.2, -2.9, 3.0} give angZero 0.2 and
                            // angDiffs 2π, 3.18 and 2.8, so minind is 2.
                            for (int i = 0; i < PMUs.Count(); i++)
                            {
                                if (MS_A_List[index][i] >= 0)
                                    angTemp = MS_A_List[index][i];
                                else
                                    angTemp = MS_A_List[index][i] + 2 * Math.PI;
                                double angDiff = angTemp - angZero;
                                if (angDiff <= 0)
                                    angDiff += 2 * Math.PI;
                                if (MS_M_List[index][i] > magMin && (angDiff > Math.PI / 2 && angDiff < Math.PI * 1.5))
                                {
                                    magMin = MS_M_List[index][i];
                                    minind = i;
                                }
                            }
                            // Third pass: every channel is divided by magMax and rotated by
                            // -angZero, so the reference lies on the positive x axis at length 1.
                            // The raw angle can be used here because cos and sin repeat every 2π.
                            // In the example above, channel 2 is drawn at length 0.8 and 2.8 rad.
                            for (int i = 0; i < PMUs.Count(); i++)
                            {
                                if (MS_A_List[index][i] >= 0)
                                    angTemp = MS_A_List[index][i];
                                else
                                    angTemp = MS_A_List[index][i] + 2 * Math.PI;
                                PointPairList plist = new PointPairList();
                                plist.Add(0, 0);
                                plist.Add(MS_M_List[index][i] / magMax * Math.Cos(MS_A_List[index][i] - angZero),
                                          MS_M_List[index][i] / magMax * Math.Sin(MS_A_List[index][i] - angZero));
                                double angDiff = angTemp - angZero;
                                if (angDiff <= 0)
                                    angDiff += 2 * Math.PI;
                                // The reference and the strongest opposing channel are drawn
                                // thicker in ColorList[3], each labeled with its PMUs name. The
                                // reference label sits near (0.1, 0.85) and the opposing label
                                // near (-0.1, -0.85). Other channels get ColorList[2] within π/2
                                // of the reference and ColorList[1] otherwise. An angDiff of
                                // exactly π/2 or 3π/2 falls to ColorList[1].
                                if (i == magind)
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[3], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 5;
                                    TextObj txt1 = new TextObj(PMUs[i], .1, .85);
                                    txt1.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(txt1);
                                    plotModeShape.Refresh();
                                }
                                else if (i == minind)
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[3], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 5;
                                    TextObj txt2 = new TextObj(PMUs[i], -.1, -.85);
                                    txt2.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(txt2);
                                    plotModeShape.Refresh();
                                }
                                else if (angDiff < Math.PI / 2 || angDiff > Math.PI * 1.5)
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[2], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 4;
                                }
                                else
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[1], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 4;
                                }
                            }

                            // The title and Global_DT join the date part of start_timeDT,
                            // formatted MM/dd/yyyy, with the row's first column text. Here index
                            // is still the list row, since this branch does no InterareaIndex
                            // mapping.
                            plotModeShape.GraphPane.Title.Text = "ModeShape " + start_timeDT.Date.ToString("MM/dd/yyyy ") +
                                                                 lstResults.Items[index].SubItems[0].Text;
                            Global_DT = start_timeDT.Date.ToString("MM/dd/yyyy ") + lstResults.Items[index].SubItems[0].Text;
                            plotModeShape.RestoreScale(plotModeShape.GraphPane);
                            plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                            // Both shared indices are left pointing at the clicked list row.
                            lstResults_Index = SelectedResult = index;
                        }
                    }
                }

                // The left button repeats the right-button steps line for line. A change to one
                // branch has to be made to the other for both clicks to draw the same plot.
                if (e.Button == MouseButtons.Left)
                {
                    foreach (ListViewItem c in lstResults.Items)
                    {
                        if (c.Bounds.Contains(new System.Drawing.Point(e.X, e.Y)))
                        {
                            index = c.Index;
                            finder = true;
                            break;
                        }
                    }
                    if (finder)
                    {
                        if (chkAutoSelect.Checked)
                        {
                            if (lstResults.SelectedIndices.Count > 0)
                            {
                                if (lstResults.SelectedIndices.Count > 0)
                                {
                                    SelectedResult = lstResults.SelectedIndices[0];
                                    lstResults_Index = index;
                                    // Same InterareaIndex mapping from list row to list position
                                    // as in the right-button branch.
                                    for (int i = 0; i < InterareaIndex.Count; i++)
                                        if (InterareaIndex[i] == index)
                                        {
                                            index = i;
                                            SelectedResult = i;
                                            break;
                                        }

                                    while (plotModeShape.GraphPane.CurveList.Count > 1)
                                        plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);
                                    for (int i = 0; i < channelNum; i++)
                                    {
                                        PointPairList plist = new PointPairList();
                                        plist.Add(0, 0);
                                        plist.Add(MS_M_List[index][i] * Math.Cos(MS_A_List[index][i]), MS_M_List[index][i] * Math.Sin(MS_A_List[index][i]));
                                        LineItem L1;
                                        if (i == RefMagInd3)
                                            L1 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[1], SymbolType.Circle);
                                        else
                                            L1 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[2], SymbolType.Circle);
                                        L1.Symbol.Size = 20;
                                        L1.Line.Width = 4;
                                    }
                                    plotModeShape.RestoreScale(plotModeShape.GraphPane);
                                    plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                                }
                                else
                                {
                                    SelectedResult = -1;
                                }
                            }

                        }
                        else
                        {
                            // Removes the labels added by the previous click from the end of the
                            // object list, as in the right-button branch.
                            int labelCount = 0;
                            TextObj txt = new TextObj();
                            foreach (GraphObj item in plotModeShape.GraphPane.GraphObjList)
                            {
                                if (item.GetType().Equals(txt.GetType()))
                                    labelCount++;
                            }
                            for (int i = 0; i < labelCount; i++)
                                plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);


                            while (plotModeShape.GraphPane.CurveList.Count > 1)
                                plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);

                            double magMax = 0;
                            double magMin = 0;
                            int magind = 0;
                            int minind = -1;
                            double angZero = 0;
                            double angTemp = 0;
                            // Reference search, opposing-channel search and drawing follow the
                            // same three passes and angle rules as the right-button branch.
                            for (int i = 0; i < PMUs.Count(); i++)
                            {
                                if (MS_A_List[index][i] >= 0)
                                    angTemp = MS_A_List[index][i];
                                else
                                    angTemp = MS_A_List[index][i] + 2 * Math.PI;
                                if (MS_M_List[index][i] > magMax)
                                {
                                    magMax = MS_M_List[index][i];
                                    angZero = angTemp;
                                    magind = i;
                                }

                            }
                            for (int i = 0; i < PMUs.Count(); i++)
                            {
                                if (MS_A_List[index][i] >= 0)
                                    angTemp = MS_A_List[index][i];
                                else
                                    angTemp = MS_A_List[index][i] + 2 * Math.PI;
                                double angDiff = angTemp - angZero;
                                if (angDiff <= 0)
                                    angDiff += 2 * Math.PI;

                                if (MS_M_List[index][i] > magMin && (angDiff > Math.PI / 2 && angDiff < Math.PI * 1.5))
                                {
                                    magMin = MS_M_List[index][i];
                                    minind = i;
                                }
                            }
                            for (int i = 0; i < PMUs.Count(); i++)
                            {
                                if (MS_A_List[index][i] >= 0)
                                    angTemp = MS_A_List[index][i];
                                else
                                    angTemp = MS_A_List[index][i] + 2 * Math.PI;
                                PointPairList plist = new PointPairList();
                                plist.Add(0, 0);
                                plist.Add(MS_M_List[index][i] / magMax * Math.Cos(MS_A_List[index][i] - angZero), MS_M_List[index][i] / magMax * Math.Sin(MS_A_List[index][i] - angZero));
                                double angDiff = angTemp - angZero;
                                if (angDiff <= 0)
                                    angDiff += 2 * Math.PI;
                                if (i == magind)
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[3], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 5;
                                    TextObj txt1 = new TextObj(PMUs[i], .1, .85);
                                    txt1.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(txt1);
                                    plotModeShape.Refresh();
                                }
                                else if (i == minind)
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[3], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 5;
                                    TextObj txt2 = new TextObj(PMUs[i], -.1, -.85);
                                    txt2.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(txt2);
                                    plotModeShape.Refresh();
                                }
                                else if (angDiff < Math.PI / 2 || angDiff > Math.PI * 1.5)
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[2], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 4;
                                }
                                else
                                {
                                    LineItem L2 = plotModeShape.GraphPane.AddCurve("", plist, ColorList[1], SymbolType.Circle);
                                    L2.Symbol.Size = 20;
                                    L2.Line.Width = 4;
                                }
                            }
                            plotModeShape.GraphPane.Title.Text = "ModeShape " + start_timeDT.Date.ToString("MM/dd/yyyy ") +
                                                                 lstResults.Items[index].SubItems[0].Text;
                            Global_DT = start_timeDT.Date.ToString("MM/dd/yyyy ") + lstResults.Items[index].SubItems[0].Text;


                            plotModeShape.RestoreScale(plotModeShape.GraphPane);
                            plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                            // The shared indices again hold the list row, not an InterareaIndex
                            // position.
                            lstResults_Index = SelectedResult = index;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// This function calls the manual mode shape form.
        /// </summary>
        private void cmdManualMS_Click(object sender, EventArgs e) 
        {

            // Opens the manual mode-shape dialog modally. The handler waits until the dialog
            // closes and does nothing further with its result.
            frmDisplayModeShape f = new frmDisplayModeShape();
            f.ShowDialog();
            if (f.DialogResult != DialogResult.OK)
                return;

        }


        private void cmdAutomaticMS_Click(object sender, EventArgs e) 
        {
            // FillDisplayMain runs first so the static DisplayMain fields hold the current results
            // before the dialog is created.
            FillDisplayMain();
            Display.Display_ModeShape f = new Display.Display_ModeShape();
            f.ShowDialog();
            if (f.DialogResult != DialogResult.OK)
                return;

        }

        /// <summary>
        /// Hands the run's results to Display_ModeShape: the mode shape of each result row, its
        /// channels as positions in PMU, and the rows' times, frequencies, damping and energies
        /// with their means and standard deviations. A run gives no confidence level, so that
        /// column is NaN, as is the energy of rows that have none.
        /// </summary>
        private void FillDisplayMain()
        {
            // Rows are taken in list order, so the i-th entry of each saved column belongs to the
            // i-th row.
            List<ListViewItem> rows = lstResults.Items.Cast<ListViewItem>().ToList();
            Display.DisplayMain.Magnitude = MS_M_List;
            Display.DisplayMain.Angle = MS_A_List;
            // Each result's channel names become their positions in PMU, or -1 for a name that is
            // not found. For example, PMU {"A", "B", "C"} and names {"C", "A"} give {2, 0}.
            Display.DisplayMain.MSID = PMU_List.Select(names => names.Select(name => (double)Array.IndexOf(PMU, name)).ToList()).ToList();
            Display.DisplayMain.timeForSave = rows.Select(row => row.Text).ToList();
            // Frequency and damping come from the third and fourth columns. double.Parse throws on
            // text that is not a number, and nothing in this method catches it.
            Display.DisplayMain.freqForSave = rows.Select(row => double.Parse(row.SubItems[2].Text)).ToList();
            Display.DisplayMain.dampForSave = rows.Select(row => double.Parse(row.SubItems[3].Text)).ToList();
            Display.DisplayMain.ConfForSave = rows.Select(row => double.NaN).ToList();
            // Energy is parsed only when the row has a fifth column.
            Display.DisplayMain.EnergyForSave = rows.Select(row => row.SubItems.Count > 4 ? double.Parse(row.SubItems[4].Text) : double.NaN).ToList();
            // Clearing first keeps repeated calls from appending a second set of statistics.
            Display.DisplayMain.MeanSTDforSave.Clear();
            // Adds two entries per column in the order frequency, damping, confidence, energy,
            // giving mean then deviation at positions 0 to 7. The deviation divides by Count, for
            // example {0.5, 0.7} gives mean 0.6 and deviation 0.1. A NaN makes both entries NaN,
            // so the confidence pair is always NaN. With no rows, 0/0 also gives NaN.
            foreach (List<double> column in new[] { Display.DisplayMain.freqForSave, Display.DisplayMain.dampForSave, Display.DisplayMain.ConfForSave, Display.DisplayMain.EnergyForSave })
            {
                double mean = column.Sum() / column.Count;
                Display.DisplayMain.MeanSTDforSave.Add(mean);
                Display.DisplayMain.MeanSTDforSave.Add(Math.Sqrt(column.Sum(x => (x - mean) * (x - mean)) / column.Count));
            }
            // ModeFre is the mean frequency at position 0, rounded to two places, so 0.6349
            // becomes 0.63.
            Display.DisplayMain.ModeFre = Math.Round(Display.DisplayMain.MeanSTDforSave[0], 2);
            // The time span runs from the first row's text to the last row's text, and is empty
            // when there are no rows.
            Display.DisplayMain.timeinfo = rows.Count == 0 ? "" : " from " + rows[0].Text + " to " + rows[rows.Count - 1].Text;
        }

        /// <summary>
        /// This is the main function which calls all the online algorithms and processes the results.
        /// </summary>
        private void cmdSinglewindow_Click(object sender, EventArgs e) 
        {
            // err works as an abort flag. Once it is true, the later checks show no more
            // messages and the analysis block is skipped.
            bool err = false;
            // With no result row selected, err starts true and every later message is skipped, so
            // the run stops silently. A row is needed because the end time is read from it.
            if (lstResults.SelectedItems.Count == 0)
                err = true;
            // The dominant and consistent mode-shape lists start empty for each run.
            dom_msm = new List<DoubleMatrix>();
            dom_msa = new List<DoubleMatrix>();
            consis_msm = new List<List<DoubleVector>>();
            consis_msa = new List<List<DoubleVector>>();
            CommonModule.WriteToLogfile("*", false);
            CommonModule.WriteToLogfile("starting analysis", true);
            analysis_error = false;
            Simulation_Time = DateTime.Now;
            Method_Name.Clear();
            // The order matters: positions 0 to 3 are the numbers added to Engines below, so
            // Method_Name[Engines[i]] is the engine's name.
            Method_Name.Add("Prony"); Method_Name.Add("Matrix Pencil"); Method_Name.Add("HTLS"); Method_Name.Add("ERA");
            // Only the first graph object of the time plot is removed.
            if (plotTime.GraphPane.GraphObjList.Count != 0)
                plotTime.GraphPane.GraphObjList.RemoveAt(0);
            plotTime.Refresh();
            try
            {
                // Splitting on CR and LF with empty entries removed skips blank lines, so the k-th
                // non-blank line is entry k. Each entry is parsed in its own try, and a missing or
                // unreadable entry quietly takes the default in its catch without being logged.
                var SSettings  = new StreamReader(@".\settings.stg");
                var alltext = SSettings.ReadToEnd();
                Char[] delimiterChars2 = { '\r', '\n' };
                string[] words2 = alltext.Split(delimiterChars2, StringSplitOptions.RemoveEmptyEntries);

                try
                {
                    // Damping, energy and damping-ratio range are stored as percentages and
                    // divided by 100, so "20" becomes 0.2, the same as the default.
                    MaxDamping = double.Parse(words2[0])/100;   //Maximum Damping
                    CommonModule.WriteToLogfile("Maximum Damping: "+MaxDamping.ToString(),false);
                }
                catch
                {
                    MaxDamping = 0.2;
                }
                try
                {
                    // A stored 0.1 becomes 0.001, the default.
                    MinEnergy = double.Parse(words2[1])/100;   //Minimum Energy
                    CommonModule.WriteToLogfile("Minimum Energy: " + MinEnergy.ToString(), false);
                }
                catch
                {
                    MinEnergy = 0.001;
                }
                try
                {
                    FreqUp = double.Parse(words2[2]);     //Frequency Upper Threshold
                    CommonModule.WriteToLogfile("Frequency Upper Threshold: " + FreqUp.ToString(), false);
                }
                catch
                {
                    FreqUp = 2.0;
                }
                try
                {
                    FreqLo = double.Parse(words2[3]);     //Frequency Lower Threshold
                    CommonModule.WriteToLogfile("Frequency Lower Threshold: " + FreqLo.ToString(), false);
                }
                catch
                {
                    FreqLo = 0.15;
                }
                try
                {
                    freqRange = double.Parse(words2[4]);  //Frequency Range
                    CommonModule.WriteToLogfile("Frequency Range: " + freqRange.ToString(), false);
                }
                catch
                {
                    freqRange = 0.025;
                }
                try
                {
                    ratioRange = double.Parse(words2[5])/100;  //Damping Ratio Range
                    CommonModule.WriteToLogfile("Damping Ratio Range: " + ratioRange.ToString(), false);
                }
                catch
                {
                    ratioRange = 0.035;
                }
                try
                {
                    dV_thres = double.Parse(words2[6]); //Max dv
                    CommonModule.WriteToLogfile("Max dv: " + dV_thres.ToString(), false);
                }
                catch
                {
                    dV_thres = 10.0;
                }
                try
                {
                    // int.Parse rejects a decimal such as "2.5", which then falls back to 2.
                    consistent = int.Parse(words2[7]); //Consistent Estimates
                    CommonModule.WriteToLogfile("Consistent Estimates: " + consistent.ToString(), false);
                }
                catch
                {
                    consistent = 2;
                }
                try
                {
                    // The same fallback applies to the modal order, which defaults to 125.
                    PronyModeO = int.Parse(words2[8]);   //Prony Modal Order
                    CommonModule.WriteToLogfile("Prony Modal Order: " + PronyModeO.ToString(), false);
                }
                catch
                {
                    PronyModeO = 125;
                }
                try
                {
                    MP_Cutoff = double.Parse(words2[9]); //Matrix SVD Threshold
                    CommonModule.WriteToLogfile("Matrix SVD Threshold: " + MP_Cutoff.ToString(), false);
                }
                catch
                {
                    MP_Cutoff = 0.1;
                }
                try
                {
                    HTLS_Cutoff = double.Parse(words2[10]);    //HTLS SVD Threshold
                    CommonModule.WriteToLogfile("HTLS SVD Threshold: " + HTLS_Cutoff.ToString(), false);
                }
                catch
                {
                    HTLS_Cutoff = 0.1;
                }
                try
                {
                    ERA_Cutoff = double.Parse(words2[11]); //ERA SVD Threshold
                    CommonModule.WriteToLogfile("ERA SVD Threshold: " + ERA_Cutoff.ToString(), false);
                }
                catch
                {
                    ERA_Cutoff = 0.1;
                }
                
                SSettings.Close();
            }
            catch
            {
                // Reached only when the file cannot be opened or read, since every entry's parse
                // error is already caught above. It shows a message and sets the abort flag.
                CommonModule.WriteToLogfile("Error in reading setting file.", false);
                MessageBox.Show("Error in reading setting file", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                err = true;
            }

            // This file is read outside any try, so a missing file, a short file or a non-numeric
            // entry throws out of the handler before any check runs. Entry 0 is not used here.
            var SAdvSettings = new StreamReader(@".\advsettings.stg");
            var alltext3 = SAdvSettings.ReadToEnd();
            // Closed at once, so a bad entry below leaves no file open.
            SAdvSettings.Close();
            Char[] delimiterChars3 = { '\r', '\n' };
            string[] words3 = alltext3.Split(delimiterChars3, StringSplitOptions.RemoveEmptyEntries);
            MinNum = int.Parse(words3[1]);
            window = double.Parse(words3[2]);
            // The window and step size are also shown in text boxes, and are parsed again from
            // those boxes later.
            windowDisplay.Text = words3[2];
            stepsize = double.Parse(words3[3]);
            stepsizeDisplay.Text = words3[3];
            reconstructedDataList.Clear();

            // & evaluates both sides, but the err == false test still lets only the first failing
            // check show a message.
            if (lstSignals.CheckedIndices.Count < 1 & err==false)
            {
                CommonModule.WriteToLogfile("Error: No signal was checekd.", false);
                MessageBox.Show("Please Check a Signal to start analysis", "Select Signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                err = true;
            }

            // SelectedIndex is the highlighted signal, used as the reference. It does not have to
            // be among the checked signals.
            if (lstSignals.SelectedIndex == -1 & err==false)
            {
                CommonModule.WriteToLogfile("Error: No reference signal.", false);
                MessageBox.Show("Please select a Reference Signal to start analysis", "Select Signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                err = true;
            }



            // The modal order may not exceed the number of samples in the window. For example, a
            // 20 s window at a Sample_Freq of 30 allows 600, so 125 passes and 700 fails with "Max
            // = 600".
            if (PronyModeO > double.Parse(windowDisplay.Text) * Sample_Freq & err==false)
            {
                CommonModule.WriteToLogfile("Error: modal order is not appropriate.", false);
                MessageBox.Show("Please Select an appropriate modal order. Max = " + (int)(double.Parse(windowDisplay.Text) * Sample_Freq), "Modal Order issue", MessageBoxButtons.OK, MessageBoxIcon.Error);
                err = true;
            }



            if (err == false)
            {
                // Reference_Index is the reference's position among the checked signals. For
                // example, checked {1, 4, 7} with signal 4 selected gives 1. It stays 0 when the
                // reference is not checked.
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
                // time has one entry per column of the reference signal's data.
                time = new double[All_Data[sel_index].Cols];
                Fs = Sample_Freq;
                stepsize = double.Parse(stepsizeDisplay.Text);
                window = double.Parse(windowDisplay.Text);
                string ss = lstResults.SelectedItems[0].Text;
                // The selected row's text is read as hours:minutes:seconds and converted to
                // seconds, then Time_Bias is subtracted. For example, "01:02:03.5" gives 3723.5
                // minus Time_Bias. Text with fewer than two colons throws here.
                end_time = double.Parse(ss.Split(':')[0]) * 3600 + double.Parse(ss.Split(':')[1]) * 60 + double.Parse(ss.Split(':')[2]) - Time_Bias;
                // The analysis window ends at the selected row's time and starts one window length
                // earlier.
                start_time = end_time - window;
                MaxdV = dV_thres;

                // Engines holds method numbers in the fixed order Prony, Matrix Pencil, HTLS, ERA,
                // whichever boxes are ticked.
                Engines.Clear();
                if (chkProny.Checked == true)
                {
                    Engines.Add(0);
                }
                if (chkMatrixPencil.Checked == true)
                {
                    Engines.Add(1);
                }
                if (chkHTLS.Checked == true)
                {
                    Engines.Add(2);
                }
                if (chkERA.Checked == true)
                {
                    Engines.Add(3);
                }
                // Four error lists are made, one per method position even when that method is
                // unchecked, each with a zero per checked channel. For example, 3 checked channels
                // give 4 lists of 3 zeros.
                Channel_Errors.Clear();
                for (int j = 0; j < 4; j++)
                {
                    Channel_Errors.Add(new List<double>());
                    for (int i = 0; i < lstSignals.CheckedIndices.Count; i++)
                        Channel_Errors[j].Add(0);
                }




                // The new vector is replaced at once by row 0 of the reference signal's matrix.
                DoubleVector RefSignal = new DoubleVector();
                RefSignal = All_Data[sel_index].Row(0);
               

                // Sample times are i/Fs, so Fs = 30 gives 0, 0.0333, 0.0667 and so on.
                for (int i = 0; i < RefSignal.Length; i++)
                    time[i] = i / Fs;

                // dataPointNum is the number of whole samples in the window, for example 20 s at
                // 30 gives 600. channelNum counts every loaded signal, not only the checked ones.
                dataPointNum = (int)Math.Floor(window * Fs);
                channelNum = All_Data.Count;
                PmodeNum = PronyModeO;
                modeNum = PronyModeO;

                method_count = Engines.Count;

                m_ResidueTrimLevel = .1;
                // All four method outputs are cleared, including those of engines not chosen for
                // this run.
                for (int i = 0; i < 4; i++)
                {
                    lstAlgorithms[i].Clear();
                    TotalErrorList[i].Text = "";
                }
                // time_index is the sample where the window starts, for example 100 s at 30 gives
                // 3000.
                time_index = (int)Math.Floor(start_time * Fs);


                counter = 0;
                string methods = "";
                if (Engines.Count > 0)
                {
                    // This builds a readable list for the log. Three engines give "Prony, Matrix
                    // Pencil and HTLS". A single engine gives "Prony".
                    for (int i = 0; i < Engines.Count - 1; i++)
                    {
                        if (i != Engines.Count - 2)
                        {
                            methods = methods + Method_Name[Engines[i]] + ", ";
                        }
                        else
                        {
                            methods = methods + Method_Name[Engines[i]];
                        }
                    }

                    methods = methods + (Engines.Count > 1 ? " and " : "") + Method_Name[Engines[(Engines.Count - 1)]];
                    // The channel count is logged only when at least one engine is chosen.
                    CommonModule.WriteToLogfile("Number of selected channels: " + lstSignals.CheckedItems.Count.ToString(), false);
                }

                // Individual channel headers are logged only when a subset of the signals is
                // checked.
                if (lstSignals.CheckedItems.Count == lstSignals.Items.Count)
                {
                    CommonModule.WriteToLogfile("All the channels were selected.", false);
                }
                else
                {
                    for(int i=0;i<lstSignals.CheckedItems.Count;i++)
                        CommonModule.WriteToLogfile(All_Headers[lstSignals.CheckedIndices[i]], false);
                }
                CommonModule.WriteToLogfile("Methods: " + methods, false);
                CommonModule.WriteToLogfile("start time: " + start_time.ToString() + ", end time: " + end_time.ToString(), false);
                if (chkSlidingWindow.Checked == true)
                {
                    CommonModule.WriteToLogfile("sliding window: ON", false);
                    CommonModule.WriteToLogfile("analysis window (sec): " + windowDisplay.Text, false);
                    CommonModule.WriteToLogfile("step size (sec): " + stepsizeDisplay.Text, false);
                }
                else
                {
                    CommonModule.WriteToLogfile("sliding window: OFF", false);
                }
                if (chkEventDet.Checked == true)
                {
                    CommonModule.WriteToLogfile("event detection: ON", false);
                }
                else
                {
                    CommonModule.WriteToLogfile("event detection: OFF", false);
                }
                if (chkAutoSelect.Checked == true)
                    CommonModule.WriteToLogfile("auto select channels: ON", false);
                else
                    CommonModule.WriteToLogfile("auto select channels: OFF", false);


                // timer5 is enabled with Analysis_Type 1. With no engine chosen, timer4 is the
                // only timer left enabled and Analysis_Type is 0.
                timer5.Enabled = true;
                Analysis_Type = 1;
                if (method_count == 0)
                {
                    timer1.Enabled = false;
                    timer2.Enabled = false;
                    timer3.Enabled = false;
                    timer4.Enabled = true;
                    timer5.Enabled = false;
                    Analysis_Type = 0;
                }

                // The window counter restarts at 0, the wait cursor is shown and time0 marks the
                // start of the run.
                window_count = 0;

                this.Cursor = Cursors.WaitCursor;
                time0 = DateTime.Now;
            }
        }
    }
}
