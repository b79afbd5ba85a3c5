/*
 * Redraws the mode-shape plot for whichever Prony result row the user clicks in lstProny, and
 * shows that row's frequency and damping in the event labels. The handler finds the row under the
 * cursor, strips the previous text labels and every curve after the first, then reads one
 * magnitude and one angle cell per PMU from that row. Three passes follow: one picks the largest
 * magnitude as the reference, one picks the largest site swinging against it, and one draws every
 * site as a spoke from the origin, scaled and rotated relative to the reference. Left and right
 * clicks run the same steps.
 */
namespace PRITEVEL
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles a mouse click over lstProny. A click with another button, or one that lands on
        /// no row, leaves the plot and labels as they were. The chosen row index is kept in the
        /// shared field ms_ind, so after the handler returns it still names the last plotted row.
        /// </summary>
        private void lstProny_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any exception ends the handler silently. This includes a cell that double.Parse
            // rejects or a row with fewer cells than the PMU count needs. It can happen after the
            // old curves and labels were already removed, leaving the plot partly redrawn.
            try
            {
                // MS_listindex is set to 0 on every click, before the button or row is checked.
                MS_listindex = 0;
                bool foundItem = false;

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // Hit-tests each row's bounds against the mouse point from the event. The
                    // first row whose rectangle holds the point is taken.
                    foreach (System.Windows.Forms.ListViewItem itm in lstProny.Items)
                    {
                        if (itm.Bounds.Contains(new System.Drawing.Point(e.X, e.Y)))
                        {
                            ms_ind = itm.Index;
                            foundItem = true;
                            break;
                        }
                    }
                    if (foundItem)
                    {
                        {
                            // Counts labels by exact runtime type, compared with a fresh TextObj's
                            // type, so subclasses of TextObj are not counted.
                            int count = 0;
                            // clear labels
                            ZedGraph.TextObj Temp = new ZedGraph.TextObj();
                            foreach (ZedGraph.GraphObj obj in plotModeShape.GraphPane.GraphObjList)
                            {
                                if (object.Equals(obj.GetType(), Temp.GetType()))
                                {
                                    count += 1;

                                }
                            }

                            // Removes as many objects from the end of the list as there are text
                            // labels. This matches the labels this handler appends after its
                            // curves.
                            for (int i = 0; i < count; i += 1)
                                plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);

                            // Keeps only the first curve; every spoke drawn by an earlier click is
                            // dropped.
                            while (plotModeShape.GraphPane.CurveList.Count > 1)
                                plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);

                            // If every magnitude is zero or below, max_mag stays 0 and both
                            // max_mag_index and ref_phi stay 0, so PMU 0 is treated as the
                            // reference.
                            double max_mag = 0;
                            double opp_mag = 0;
                            int max_mag_index = 0;
                            int opp_index = -1;
                            double ref_phi = 0;
                            double temp_phi = 0;
                            // find max mag angle
                            for (int j = 0; j < System.Linq.Enumerable.Count(PMUs); j += 1)
                            {
                                // Cells come in pairs per PMU: the magnitude is at subitem j*2+3
                                // and the angle at j*2+4, so PMU 0 uses cells 3 and 4 and PMU 1
                                // uses cells 5 and 6. A negative angle gets 2π added, so -0.5
                                // becomes about 5.783.
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) >= 0)
                                {
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text);
                                }
                                else
                                {
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) + (2 * System.Math.PI);
                                }
                                // The strict comparison means that on equal magnitudes the
                                // earliest PMU stays the reference.
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) > max_mag)
                                {
                                    max_mag = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text);
                                    ref_phi = temp_phi;
                                    max_mag_index = j;
                                }
                            }

                            for (int j = 0; j < System.Linq.Enumerable.Count(PMUs); j += 1)
                            {
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) >= 0)
                                {
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text);
                                }
                                else
                                {
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) + (2 * System.Math.PI);
                                }
                                // After the wrap below, def_phi lies in (0, 2π], and the reference
                                // itself gets 2π. With ref_phi 0.5, an angle of 3.0 gives 2.5,
                                // which counts as opposing. An angle of 0.2 gives -0.3, which
                                // wraps to about 5.983 and counts as in phase.
                                double def_phi = temp_phi - ref_phi;
                                if (def_phi <= 0)
                                    def_phi = def_phi + (2 * System.Math.PI);
                                // Picks the largest site whose relative phase lies strictly
                                // between π/2 and 3π/2, meaning it swings against the reference.
                                // opp_index stays -1 when no site qualifies, and then no
                                // second label is drawn.
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) > opp_mag && (def_phi > System.Math.PI / 2 && def_phi < (3 * System.Math.PI) / 2))
                                {
                                    opp_mag = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text);
                                    opp_index = j;
                                }
                            }

                            // plot modeshape 
                            for (int j = 0; j < System.Linq.Enumerable.Count(PMUs); j += 1)
                            {
                                // Repeats the same angle wrap so def_phi below is comparable with
                                // the two earlier passes.
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) >= 0)
                                {
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text);
                                }
                                else
                                {
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) + (2 * System.Math.PI);
                                }
                                ZedGraph.PointPairList list = new ZedGraph.PointPairList();
                                list.Add(0, 0);
                                // Each spoke runs from the origin to magnitude/max_mag at angle
                                // minus ref_phi, so the reference lands at (1, 0). For example,
                                // magnitude 0.5 with max_mag 1, angle 2.0 and ref_phi 0.5 ends
                                // near (0.035, 0.499). Using the raw angle here instead of
                                // temp_phi gives the same point, since cosine and sine repeat
                                // every 2π.
                                list.Add(double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) / max_mag * System.Math.Cos(double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) - ref_phi), double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) / max_mag * System.Math.Sin(double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) - ref_phi));
                                double def_phi = temp_phi - ref_phi;
                                if (def_phi <= 0)
                                    def_phi = def_phi + (2 * System.Math.PI);
                                // The reference is tested first, so it gets the highlight colour
                                // and the upper label even though its def_phi of 2π falls in the
                                // in-phase band. The opposing pick comes second.
                                if (j == max_mag_index)
                                {
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[3], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 5;
                                    // Labels the reference with its PMU name at (0.1, 0.85); the
                                    // opposing site is labelled at (-0.1, -0.85).
                                    ZedGraph.TextObj t = new ZedGraph.TextObj(PMUs[j], 0.1, 0.85);
                                    t.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(t);
                                    // Refresh is only called in the two labelled branches; the
                                    // final rescale below still applies to all curves.
                                    plotModeShape.Refresh();
                                }
                                else if (j == opp_index)
                                {
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[3], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 5;
                                    ZedGraph.TextObj t = new ZedGraph.TextObj(PMUs[j], -0.1, -0.85);
                                    t.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(t);
                                    plotModeShape.Refresh();
                                }
                                else if (def_phi < System.Math.PI / 2 || def_phi > (3 * System.Math.PI) / 2)
                                {
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[2], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 4;
                                }
                                else
                                {
                                    // Covers opposing sites other than opp_index, plus the
                                    // boundary angles.
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[1], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 4;
                                }
                            }

                            // The title appends subitem 2 and then subitem 1 of the last row in
                            // lstAlgorithms[0], with no separator between them. An empty list
                            // throws here, after the curves were drawn.
                            plotModeShape.GraphPane.Title.Text = "ModeShape " + lstAlgorithms[0].Items[lstAlgorithms[0].Items.Count - 1].SubItems[2].Text + lstAlgorithms[0].Items[lstAlgorithms[0].Items.Count - 1].SubItems[1].Text;
                            // Resets any user zoom so the new spokes are shown at full scale.
                            plotModeShape.RestoreScale(plotModeShape.GraphPane);
                            plotModeShape.ZoomOutAll(plotModeShape.GraphPane);

                            // update EventInfo entries
                            lblTimeDetected.Text = txtEndTime.Text + " s";
                            // The labels read the clicked row, ms_ind.
                            lblMeanFreq.Text = lstProny.Items[ms_ind].Text + " Hz";
                            // Damping is read from subitem 1 of the clicked row; the frequency
                            // above comes from the row's own text.
                            lblMeanDamp.Text = lstProny.Items[ms_ind].SubItems[1].Text + " %";
                        }
                    }

                }
                // Runs the same steps as the right-click branch above. A change to one branch
                // needs the same change in the other.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {

                    // Same hit test as above; ms_ind is overwritten only when a row is found.
                    foreach (System.Windows.Forms.ListViewItem itm in lstProny.Items)
                    {
                        if (itm.Bounds.Contains(new System.Drawing.Point(e.X, e.Y)))
                        {
                            ms_ind = itm.Index;
                            foundItem = true;
                            break;
                        }
                    }
                    if (foundItem)
                    {
                        {
                            // Label clearing works as in the right-click branch and relies on the
                            // labels having been appended last.
                            int count = 0;
                            // clear labels
                            ZedGraph.TextObj Temp = new ZedGraph.TextObj();
                            foreach (ZedGraph.GraphObj obj in plotModeShape.GraphPane.GraphObjList)
                            {
                                if (object.Equals(obj.GetType(), Temp.GetType()))
                                    count += 1;

                            }

                            for (int i = 0; i < count; i += 1)
                                plotModeShape.GraphPane.GraphObjList.RemoveAt(plotModeShape.GraphPane.GraphObjList.Count - 1);

                            // Again keeps only the first curve.
                            while (plotModeShape.GraphPane.CurveList.Count > 1)
                                plotModeShape.GraphPane.CurveList.RemoveAt(plotModeShape.GraphPane.CurveList.Count - 1);

                            double max_mag = 0;
                            double opp_mag = 0;
                            int max_mag_index = 0;
                            int opp_index = -1;
                            double ref_phi = 0;
                            double temp_phi = 0;
                            // find max mag angle
                            for (int j = 0; j < System.Linq.Enumerable.Count(PMUs); j += 1)
                            {
                                // Same cell layout: magnitude at j*2+3 and angle at j*2+4. A
                                // negative angle is shifted into [0, 2π) by adding 2π.
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) >= 0)
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text);
                                else
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) + (2 * System.Math.PI);
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) > max_mag)
                                {
                                    max_mag = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text);
                                    ref_phi = temp_phi;
                                    max_mag_index = j;
                                }
                            }

                            for (int j = 0; j < System.Linq.Enumerable.Count(PMUs); j += 1)
                            {
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) >= 0)
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text);
                                else
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) + (2 * System.Math.PI);
                                // def_phi is wrapped into (0, 2π]. The site is taken as the
                                // opposing pick only if it lies strictly between π/2 and 3π/2 and
                                // has the largest magnitude so far. If none qualifies, opp_index
                                // stays -1.
                                double def_phi = temp_phi - ref_phi;
                                if (def_phi <= 0)
                                    def_phi = def_phi + (2 * System.Math.PI);
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) > opp_mag && (def_phi > System.Math.PI / 2 && def_phi < (3 * System.Math.PI) / 2))
                                {
                                    opp_mag = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text);
                                    opp_index = j;
                                }
                            }

                            // plot modeshape 
                            for (int j = 0; j < System.Linq.Enumerable.Count(PMUs); j += 1)
                            {
                                if (double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) >= 0)
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text);
                                else
                                    temp_phi = double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) + (2 * System.Math.PI);
                                ZedGraph.PointPairList list = new ZedGraph.PointPairList();
                                list.Add(0, 0);
                                // The spoke is normalised by max_mag and rotated by ref_phi, which
                                // puts the reference at (1, 0).
                                list.Add(double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) / max_mag * System.Math.Cos(double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) - ref_phi), double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1].Text) / max_mag * System.Math.Sin(double.Parse(lstProny.Items[ms_ind].SubItems[j * 2 + 2 + 1 + 1].Text) - ref_phi));
                                double def_phi = temp_phi - ref_phi;
                                if (def_phi <= 0)
                                    def_phi = def_phi + (2 * System.Math.PI);
                                // The branch order is reference, then opposing pick, then
                                // in-phase, then the rest, the same as in the right-click branch.
                                if (j == max_mag_index)
                                {
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[3], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 5;
                                    ZedGraph.TextObj t = new ZedGraph.TextObj(PMUs[j], 0.1, 0.85);
                                    t.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(t);
                                    plotModeShape.Refresh();
                                }
                                else if (j == opp_index)
                                {
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[3], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 5;
                                    ZedGraph.TextObj t = new ZedGraph.TextObj(PMUs[j], -0.1, -0.85);
                                    t.FontSpec.Size = 24;
                                    plotModeShape.GraphPane.GraphObjList.Add(t);
                                    plotModeShape.Refresh();
                                }
                                else if (def_phi < System.Math.PI / 2 || def_phi > (3 * System.Math.PI) / 2)
                                {
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[2], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 4;
                                }
                                else
                                {
                                    ZedGraph.LineItem a = plotModeShape.GraphPane.AddCurve("", list, ColorList[1], ZedGraph.SymbolType.Circle);
                                    a.Symbol.Size = 20;
                                    a.Line.Width = 4;
                                }
                            }

                            // The title is built from the last row of lstAlgorithms[0], as in the
                            // right-click branch.
                            plotModeShape.GraphPane.Title.Text = "ModeShape " + lstAlgorithms[0].Items[lstAlgorithms[0].Items.Count - 1].SubItems[2].Text + lstAlgorithms[0].Items[lstAlgorithms[0].Items.Count - 1].SubItems[1].Text;
                            plotModeShape.RestoreScale(plotModeShape.GraphPane);
                            plotModeShape.ZoomOutAll(plotModeShape.GraphPane);

                            // update EventInfo entries
                            lblTimeDetected.Text = txtEndTime.Text + " s";
                            // The frequency and damping shown are from the clicked row ms_ind; the
                            // time shown is copied from txtEndTime.
                            lblMeanFreq.Text = lstProny.Items[ms_ind].Text + " Hz";
                            lblMeanDamp.Text = lstProny.Items[ms_ind].SubItems[1].Text + " %";
                        }
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

    }
}
