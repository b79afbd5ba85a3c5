/*
 * Draws a mode-shape phasor plot for the row of lstMP that the user clicks. The click handler
 * finds the clicked row and clears earlier labels and all curves but the first from plotModeShape.
 * It then reads each PMU's magnitude and angle from that row in three passes: the first finds the
 * largest magnitude as the reference, the second finds the strongest unit lying against it, and
 * the third draws one line per PMU, rotated and scaled to that reference. It ends by setting the
 * plot title from the last row of lstAlgorithms[1] and filling the time, frequency and damping
 * labels, with the right- and left-button branches running the same steps.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using EXControls;
namespace PRITEVEL
{
    public partial class frmMain : Form
    {
        #region Event Handling
        /// <summary>
        /// Redraws only on a right or left click that lands on a row. A row is read as follows:
        /// Text is the frequency and SubItems[1] the damping. For PMU j the magnitude sits at
        /// SubItems[2j+3] and the angle, in radians, at SubItems[2j+4], so with two PMUs these are
        /// columns 3 and 4, then 5 and 6. A row therefore needs at least 2*PMUs.Count()+3 subitems.
        /// Cells are read with double.Parse, so their text must use the current culture's number
        /// format.
        /// </summary>
        private void lstMP_Click(object sender, MouseEventArgs e)
        {
            
            try
            {
                // MS_listindex is set to 1 on every click, before the hit test, so it changes even
                // when the click misses all rows.
                MS_listindex = 1;
                bool isMatch = false;
                // When no row contains the point, ms_ind keeps its earlier value and isMatch stays
                // false, so neither drawing branch runs; other buttons skip the hit test
                // altogether.
                if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
                {
                    foreach (ListViewItem item in lstMP.Items)
                    {
                        if (item.Bounds.Contains(new Point(e.X, e.Y)))
                        {
                            ms_ind = item.Index;
                            isMatch = true;
                            break;
                        }
                    }
                }
                if (e.Button == MouseButtons.Right && isMatch)
                {
                    #region Pre-removing old curves,texts
                    // Counts every item whose exact type is TextObj, then removes that many items
                    // from the end of GraphObjList, so the earlier PMU labels are cleared only
                    // when they were the last objects added.
                    int textCount = 0;
                    TextObj txtObj = new TextObj();
                    foreach (GraphObj obj in this.plotModeShape.GraphPane.GraphObjList)
                    {
                        if (Object.Equals(obj.GetType(), txtObj.GetType()))
                        {
                            textCount = textCount + 1;
                        }
                    }
                    for (int j = 0; j < textCount; j++)
                        this.plotModeShape.GraphPane.GraphObjList.RemoveAt(this.plotModeShape.GraphPane.GraphObjList.Count - 1);
                    // Trims curves from the end until one is left, so the first curve in CurveList
                    // survives every redraw while the PMU lines from earlier clicks are dropped.
                    while (this.plotModeShape.GraphPane.CurveList.Count > 1)
                        this.plotModeShape.GraphPane.CurveList.RemoveAt(this.plotModeShape.GraphPane.CurveList.Count - 1);


                    #endregion
                    #region Find Max mag, Max angle
                    // maxMag starts at 0 and the test below is strictly greater, so ties go to the
                    // first PMU; if no magnitude is above 0, maxInd and maxAngle both stay 0.
                    double maxMag = 0;
                    double oppMag = 0;
                    int maxInd = 0;
                    int oppInd = (-1);

                    double maxAngle = 0;
                    double curAng = 0;
                    for (int j = 0; j < PMUs.Count(); j++)
                    {
                        // A negative angle gets 2π added, which brings inputs down to -2π into [0,
                        // 2π); for example -0.5 becomes about 5.78.
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) >= 0)
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text);
                        else
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) + 2 * Math.PI;
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) > maxMag)
                        {
                            maxMag = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text);
                            maxAngle = curAng;
                            maxInd = j;
                        }
                    }
                    #endregion
                    #region Find the index of the minimum curves greater than 90 and less than 270 degrees with the greatest magnitude
                    // This pass depends on maxAngle from the pass above, so the two loops cannot
                    // be merged or reordered.
                    for (int j = 0; j < PMUs.Count(); j++)
                    {
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) >= 0)
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text);
                        else
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) + 2 * Math.PI;
                        // angledif is this unit's phase relative to the reference, moved into (0,
                        // 2π]. A difference of 0, which includes the reference itself, becomes 2π
                        // and so never falls in the opposing band. For example, maxAngle 0.5 and
                        // curAng 3.0 give 2.5 rad, which lies inside (π/2, 3π/2) ≈ (1.571, 4.712).
                        double angledif = curAng - maxAngle;
                        if (angledif <= 0)
                        {
                            angledif = angledif + 2 * Math.PI;
                        }
                        // The opposing unit is the largest magnitude whose relative phase is
                        // strictly between 90° and 270°. With none in that band oppInd stays -1
                        // and no opposing label is drawn.
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) > oppMag && angledif > Math.PI / 2 && angledif < 3 * (Math.PI / 2))
                        {
                            oppMag = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text);
                            oppInd = j;
                        }
                    }
                    #endregion
                    #region Generate the Plot
                    // Draws each PMU as a two-point line starting at the origin, choosing its
                    // color and width from maxInd, oppInd and its relative phase.
                    for (int j = 0; j < PMUs.Count(); j++)
                    {
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) >= 0)
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text);
                        else
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) + 2 * Math.PI;
                        PointPairList list = new PointPairList();
                        list.Add(0, 0);
                        // The end point has length magnitude/maxMag at angle (raw angle −
                        // maxAngle), so the reference unit always lands at (1, 0) and every other
                        // unit lies within the unit circle. The raw angle gives the same point as
                        // curAng because cos and sin repeat every 2π; for example, magnitude 0.5
                        // against a maximum of 1.0 with a difference of π ends at (-0.5, 0).
                        list.Add((double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) / maxMag) * Math.Cos(double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) - maxAngle), (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) / maxMag) * Math.Sin(double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) - maxAngle));
                        LineItem myCurve;
                        // Recomputes the same relative phase as the second pass, this time to
                        // choose the color.
                        double angledif = curAng - maxAngle;
                        if (angledif <= 0)
                        {
                            angledif = angledif + 2 * Math.PI;
                        }
                        // The reference is tested before the opposing unit and the phase bands, so
                        // it always gets the reference style even though its angledif of 2π also
                        // satisfies the same-side test.
                        if (j == maxInd)
                        {
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[3], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 5;
                            // The two PMU-name labels are placed at mirrored positions, (0.1,
                            // 0.85) and (-0.1, -0.85), so the reference and opposing names do not
                            // overlap.
                            TextObj text = new TextObj(PMUs[j], 0.1, 0.85);
                            text.FontSpec.Size = 24;
                            this.plotModeShape.GraphPane.GraphObjList.Add(text);
                            // Refresh repaints right after a label is added; the axis reset
                            // happens once, after the loop.
                            plotModeShape.Refresh();
                        }
                        else if (j == oppInd)
                        {
                            // The opposing unit is drawn like the reference, in ColorList[3] at
                            // width 5, so the two dominant opposing groups stand out from the
                            // width-4 lines.
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[3], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 5;
                            TextObj text = new TextObj(PMUs[j], -0.1, -0.85);
                            text.FontSpec.Size = 24;
                            this.plotModeShape.GraphPane.GraphObjList.Add(text);
                            plotModeShape.Refresh();
                        }
                        else if (angledif < Math.PI / 2 || angledif > 3 * (Math.PI / 2))
                        {
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[2], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 4;
                        }
                        else
                        {
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[1], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 4;
                        }

                    }

                    // The title joins SubItems[2] and SubItems[1] of the last lstAlgorithms[1] row
                    // with no separator; if that list is empty the indexer throws, which the catch
                    // below absorbs.
                    this.plotModeShape.GraphPane.Title.Text = "ModeShape " + lstAlgorithms[1].Items[lstAlgorithms[1].Items.Count - 1].SubItems[2].Text +
                                                       lstAlgorithms[1].Items[lstAlgorithms[1].Items.Count - 1].SubItems[1].Text;
                    // RestoreScale then ZoomOutAll drop any earlier zoom so the axes fit the new
                    // lines.
                    plotModeShape.RestoreScale(plotModeShape.GraphPane);
                    plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                    // The time label copies txtEndTime's text as typed, without parsing it.
                    lblTimeDetected.Text = txtEndTime.Text + " s";
                    // Frequency and damping come from the ms_ind row hit-tested above.
                    lblMeanFreq.Text = lstMP.Items[ms_ind].Text + " Hz";
                    lblMeanDamp.Text = lstMP.Items[ms_ind].SubItems[1].Text + " %";
                    #endregion
                }

                // Repeats the right-click steps one for one, so any change to the drawing must be
                // made in both branches to keep the two buttons alike.
                if (e.Button == MouseButtons.Left && isMatch)
                {
                    #region Pre-removing old curves,texts
                    int textCount = 0;
                    TextObj txtObj = new TextObj();
                    foreach (GraphObj obj in this.plotModeShape.GraphPane.GraphObjList)
                    {
                        if (Object.Equals(obj.GetType(), txtObj.GetType()))
                        {
                            textCount = textCount + 1;
                        }
                    }
                    for (int j = 0; j < textCount; j++)
                        this.plotModeShape.GraphPane.GraphObjList.RemoveAt(this.plotModeShape.GraphPane.GraphObjList.Count - 1);
                    // As above, only the first curve is kept.
                    while (this.plotModeShape.GraphPane.CurveList.Count > 1)
                        this.plotModeShape.GraphPane.CurveList.RemoveAt(this.plotModeShape.GraphPane.CurveList.Count - 1);
                    #endregion
                    #region Find Max mag, Max angle
                    double maxMag = 0;
                    double oppMag = 0;
                    int maxInd = 0;
                    int oppInd = (-1);

                    double maxAngle = 0;
                    double curAng = 0;
                    for (int j = 0; j < PMUs.Count(); j++)
                    {
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) >= 0)
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text);
                        else
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) + 2 * Math.PI;
                        // Same reference search as the right-click branch: strictly greater, ties
                        // keep the first PMU.
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) > maxMag)
                        {
                            maxMag = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text);
                            maxAngle = curAng;
                            maxInd = j;
                        }
                    }
                    #endregion
                    #region Find the index of the minimum curves greater than 90 and less than 270 degrees with the greatest magnitude
                    for (int j = 0; j < PMUs.Count(); j++)
                    {
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) >= 0)
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text);
                        else
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) + 2 * Math.PI;
                        // Relative phase moved into (0, 2π], so the reference itself sits at 2π
                        // and is never a candidate for the opposing unit.
                        double angledif = curAng - maxAngle;
                        if (angledif <= 0)
                        {
                            angledif = angledif + 2 * Math.PI;
                        }
                        // Picks the largest magnitude strictly inside (π/2, 3π/2); if no unit lies
                        // there, oppInd stays -1 and no opposing label is drawn.
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) > oppMag && angledif > Math.PI / 2 && angledif < 3 * (Math.PI / 2))
                        {
                            oppMag = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text);
                            oppInd = j;
                        }
                    }
                    #endregion
                    #region Generate the Plot
                    for (int j = 0; j < PMUs.Count(); j++)
                    {
                        if (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) >= 0)
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text);
                        else
                            curAng = double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) + 2 * Math.PI;
                        PointPairList list = new PointPairList();
                        list.Add(0, 0);
                        // Same end point as above: length scaled by maxMag and angle measured from
                        // maxAngle.
                        list.Add((double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) / maxMag) * Math.Cos(double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) - maxAngle), (double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1].Text) / maxMag) * Math.Sin(double.Parse(lstMP.Items[ms_ind].SubItems[(j * 2) + 2 + 1 + 1].Text) - maxAngle));
                        LineItem myCurve;
                        double angledif = curAng - maxAngle;
                        if (angledif <= 0)
                        {
                            angledif = angledif + 2 * Math.PI;
                        }
                        // Same style order as the right-click branch: reference first, then
                        // opposing unit, then the phase bands.
                        if (j == maxInd)
                        {
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[3], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 5;
                            TextObj text = new TextObj(PMUs[j], 0.1, 0.85);
                            text.FontSpec.Size = 24;
                            this.plotModeShape.GraphPane.GraphObjList.Add(text);
                            plotModeShape.Refresh();
                        }
                        else if (j == oppInd)
                        {
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[3], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 5;
                            TextObj text = new TextObj(PMUs[j], -0.1, -0.85);
                            text.FontSpec.Size = 24;
                            this.plotModeShape.GraphPane.GraphObjList.Add(text);
                            plotModeShape.Refresh();
                        }
                        else if (angledif < Math.PI / 2 || angledif > 3 * (Math.PI / 2))
                        {
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[2], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 4;
                        }
                        else
                        {
                            myCurve = plotModeShape.GraphPane.AddCurve("", list, frmMain.ColorList[1], SymbolType.Triangle);
                            myCurve.Symbol.Size = 20;
                            myCurve.Line.Width = 4;
                        }

                    }

                    // The title uses the last row of lstAlgorithms[1], not the clicked lstMP row.
                    this.plotModeShape.GraphPane.Title.Text = "ModeShape " + lstAlgorithms[1].Items[lstAlgorithms[1].Items.Count - 1].SubItems[2].Text +
                                                       lstAlgorithms[1].Items[lstAlgorithms[1].Items.Count - 1].SubItems[1].Text;
                    // Resets the axes so the new lines are fully in view.
                    plotModeShape.RestoreScale(plotModeShape.GraphPane);
                    plotModeShape.ZoomOutAll(plotModeShape.GraphPane);
                    lblTimeDetected.Text = txtEndTime.Text + " s";
                    // Frequency and damping come from the clicked row's Text and SubItems[1].
                    lblMeanFreq.Text = lstMP.Items[ms_ind].Text + " Hz";
                    lblMeanDamp.Text = lstMP.Items[ms_ind].SubItems[1].Text + " %";
                    #endregion
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
