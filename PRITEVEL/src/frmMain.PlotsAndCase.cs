/*
 * Builds and updates the ZedGraph charts of the main form, and handles several of its menu, button
 * and text-box events. CreateGraph puts one symbol curve per method on the frequency or damping
 * pane, and AddDataToGraph later appends one point per method to those curves by position. The
 * CreateTimePlot, CreateReconstructedPlot and CreateErrorPlot overloads add one curve at a time to
 * time-domain panes, picking colours from a shared list. The rest reads the FDD settings file,
 * keeps and shows mode results, picks the dominant frequency of a set, normalises the typed start
 * and end times, and saves or loads a case folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using ZedGraph;
using CenterSpace.NMath.Core;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
namespace PRITEVEL
{
    public partial class frmMain : Form

    {
        private void SetupFreqPlot(ZedGraphControl zgc)
        {
            // Clearing first and passing no data leaves the pane with titles but no curves, so
            // AddDataToGraph returns without adding points until curves are created again.
            zgc.GraphPane.CurveList.Clear();
            CreateGraph(zgc, null, "Frequency Estimates", "Time (sec)", "Frequency (Hz)");
            zgc.Refresh();
        }

        private void SetupDampPlot(ZedGraphControl zgc)
        {
            zgc.GraphPane.CurveList.Clear();
            CreateGraph(zgc, null, "Damping Ratio Estimates", "Time (sec)", "Damping Ratio (%)");
            zgc.Refresh();
        }

        /// <summary>
        /// Shows an axis value (seconds after start_timeDTS) as a clock time. The error plots
        /// count from the start of the analysed window, start_time.
        /// </summary>
        private string axiscustomlabel(GraphPane pane, Axis axis, double val, int index)
        {
            // ZedGraph can pass NaN for a label it has no value for, so the tick index is shown
            // instead.
            if (double.IsNaN(val))
                return index.ToString();
            if (plotErrors.Exists(plot => plot.GraphPane == pane))
                val += start_time;
            // The leading line break drops the clock text one line below the axis. For example,
            // val 90 with start_timeDTS at 10:00:00 shows "10:01:30".
            return "\r\n" + start_timeDTS.AddSeconds(val).ToString("HH:mm:ss");
        }

        /// <summary>
        /// Reads settingsFDD.stg (window, modes, confidence %, MP_TH %, refresh) into the FDD fields.
        /// </summary>
        public void LoadParam()
        {
            // The relative path resolves against the working directory, and each setting must be
            // on its own line in this order. A missing line throws IndexOutOfRangeException, and a
            // non-numeric line throws FormatException.
            string[] lines = File.ReadAllLines(".\\settingsFDD.stg");
            WindowLength = double.Parse(lines[0]);
            MaximumModeNumber = int.Parse(lines[1]);
            // The file holds percentages, so "95" is stored as 0.95.
            MinConfi = double.Parse(lines[2]) / 100.0;
            MP_TH = double.Parse(lines[3]) / 100.0;
            RepeatTimeFDD = double.Parse(lines[4]);
        }

        private void CreateGraph(ZedGraphControl zgc, List<PointPairList> yvalues, string title, string xlabel, string ylabel)
        {
            GraphPane myPane = zgc.GraphPane;

            // Set the titles and axis labels
            myPane.Title.Text = title;
            myPane.XAxis.Title.Text = xlabel;
            myPane.YAxis.Title.Text = ylabel;
            // The axis titles are set but hidden, so only the pane title and tick labels show.
            myPane.YAxis.Title.IsVisible = false;
            myPane.XAxis.Title.IsVisible = false;

            myPane.Title.FontSpec.Size = 24;
            myPane.YAxis.Scale.FontSpec.Size = 24;
            myPane.XAxis.Scale.FontSpec.Size = 24;


            if (yvalues != null)
            {
                // Curves are added in method order, so curve i belongs to Engines[i].
                // AddDataToGraph relies on that position when it appends yvalues[i]. yvalues needs
                // at least method_count entries.
                for (int i = 0; i < method_count; i++)
                {
                    switch (Engines[i])
                    {
                        case 0:
             
                            LineItem curve = myPane.AddCurve("Prony", yvalues[i], Color.Red, SymbolType.Diamond);
                            break;
                        case 1:
                            LineItem curve2 = myPane.AddCurve("MatrixPencil", yvalues[i], Color.Blue, SymbolType.Circle);
                          
                            break;
                        case 2:
                            LineItem curve3 = myPane.AddCurve("HTLS", yvalues[i], Color.Green, SymbolType.Square);
                            
                            break;
                        case 3:
                            LineItem curve4 = myPane.AddCurve("ERA", yvalues[i], Color.Orange, SymbolType.Star);

                            break;


                    }
                }


            }


            // AxisChange recomputes the axis ranges from the curves just added.
            zgc.AxisChange();
        }
        public static void CreateTimePlot(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex)
        {
            GraphPane myPane = zgc.GraphPane;

            // Set the titles and axis labels
            myPane.Legend.IsVisible = false;
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = xlabel;

            myPane.YAxis.Title.IsVisible = false;
            myPane.Legend.FontSpec.Size = 16;
            myPane.XAxis.Scale.FontSpec.Size = 16;
            myPane.YAxis.Scale.FontSpec.Size = 16;

            
            
            // The X axis ends at the last point's X, so the series must be in time order.
            myPane.XAxis.Scale.Max = yvalues[yvalues.Count - 1].X;
            if (yvalues != null)
            {
                LineItem curve;
                // ColorList is static and shared by the static plot methods. An index past its end
                // moves back by one list length, so with n colours, index n+1 uses colour 1.
                if (colorindex < ColorList.Count)
                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex], SymbolType.None);
                }
                else
                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex - ColorList.Count], SymbolType.None);
                }
            }


            zgc.AxisChange();
        }
        public static void CreateTimePlot(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex, bool legend)
        {
            GraphPane myPane = zgc.GraphPane;

            // Set the titles and axis labels
            myPane.Legend.IsVisible = legend;
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = xlabel;

            myPane.YAxis.Title.IsVisible = false;
            myPane.Legend.FontSpec.Size = 16;
            myPane.XAxis.Scale.FontSpec.Size = 16;
            myPane.YAxis.Scale.FontSpec.Size = 16;



            myPane.XAxis.Scale.Max = yvalues[yvalues.Count - 1].X;
            if (yvalues != null)
            {
                LineItem curve;
                if (colorindex < ColorList.Count)
                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex], SymbolType.None);
                }
                else
                {
                    int i;
                    // Only the remainder is kept, so an index of any size wraps: with 4 colours,
                    // index 9 picks colour 1.
                    Math.DivRem(colorindex, ColorList.Count, out i);
                    curve = myPane.AddCurve(title, yvalues, ColorList[i], SymbolType.None);
                }
            }


            zgc.AxisChange();
        }
        private void CreateTimePlot(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex,
            double Xmin, double Xmax)
        {

            // Unlike the other overloads, this one uses its own four colours, so colorindex must
            // be 0 to 3 or the indexer throws ArgumentOutOfRangeException.
            List<Color> colorlist = new List<Color>();
            GraphPane myPane = zgc.GraphPane;

            colorlist.Add(Color.Black);
            colorlist.Add(Color.Red);
            colorlist.Add(Color.Green);
            colorlist.Add(Color.Blue);


            // Set the titles and axis labels
            myPane.Legend.IsVisible = true;
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = xlabel;

            myPane.YAxis.Title.IsVisible = false;
            myPane.Legend.FontSpec.Size = 16;
            myPane.XAxis.Scale.FontSpec.Size = 16;
            myPane.YAxis.Scale.FontSpec.Size = 16;

            // The caller fixes both ends of the X axis instead of taking them from the data.
            myPane.XAxis.Scale.Min = Xmin;
            myPane.XAxis.Scale.Max = Xmax;

            if (yvalues != null)
            {
                LineItem curve = myPane.AddCurve(title, yvalues, colorlist[colorindex], SymbolType.None);
                curve.Line.Width = 1;
            }


            zgc.AxisChange();
        }
        public static void CreateReconstructedPlot(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex)
        {
            GraphPane myPane = zgc.GraphPane;

            // Set the titles and axis labels
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = xlabel;

            myPane.YAxis.Title.IsVisible = false;
            myPane.Legend.FontSpec.Size = 16;
            myPane.XAxis.Scale.FontSpec.Size = 16;
            myPane.YAxis.Scale.FontSpec.Size = 16;
            // Turning MagAuto off keeps ZedGraph from scaling the Y tick labels by a power of ten,
            // so values show as they are.
            myPane.YAxis.Scale.MagAuto = false;

            myPane.XAxis.Scale.Max = yvalues[yvalues.Count - 1].X;
            if (yvalues != null)
            {
                LineItem curve;
                if (colorindex < ColorList.Count)
                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex], SymbolType.None);
                }
                else
                {
                    int i;
                    Math.DivRem(colorindex, ColorList.Count, out i);
                    curve = myPane.AddCurve(title, yvalues, ColorList[i], SymbolType.None);
                }
                // The dotted line sets the reconstructed signal apart from the solid measured
                // curves on the same pane.
                curve.Line.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            }


            zgc.AxisChange();
        }
        private void CreateErrorPlot(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex)
        {
            GraphPane myPane = zgc.GraphPane;

            // Set the titles and axis labels
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = xlabel;

            myPane.YAxis.Title.IsVisible = false;
            myPane.Legend.FontSpec.Size = 16;
            myPane.XAxis.Scale.FontSpec.Size = 16;
            myPane.YAxis.Scale.FontSpec.Size = 16;
            // Like CreateTimePlot, the X axis ends at the last sample, and a colour index past the
            // list moves back by one list length.
            myPane.XAxis.Scale.Max = yvalues[yvalues.Count - 1].X;
            myPane.YAxis.Scale.MagAuto = false;

            if (yvalues != null)
            {
                LineItem curve;
                if (colorindex < ColorList.Count)
                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex], SymbolType.None);
                }
                else

                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex - ColorList.Count], SymbolType.None);
                }

                curve.Line.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            }


            zgc.AxisChange();
        }
        private void CreateErrorPlot(ZedGraphControl zgc, PointPairList yvalues, string title, string xlabel, string ylabel, int colorindex,
            double Xmin, double Xmax)
        {
            GraphPane myPane = zgc.GraphPane;

            // Set the titles and axis labels
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = xlabel;

            myPane.YAxis.Title.IsVisible = false;
            myPane.Legend.FontSpec.Size = 16;
            myPane.XAxis.Scale.FontSpec.Size = 16;
            myPane.YAxis.Scale.FontSpec.Size = 16;
            // This overload fixes the X range to Xmin..Xmax, so several error curves can share one
            // time window.
            myPane.XAxis.Scale.Min = Xmin;
            myPane.XAxis.Scale.Max = Xmax;
            myPane.YAxis.Scale.MagAuto = false;

            if (yvalues != null)
            {
                LineItem curve;
                if (colorindex < ColorList.Count)
                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex], SymbolType.None);
                }
                else
                {
                    curve = myPane.AddCurve(title, yvalues, ColorList[colorindex - ColorList.Count], SymbolType.None);
                }

                curve.Line.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            }


            zgc.AxisChange();
        }
        private void AddDataToGraph(ZedGraphControl zg1, XDate xValue, DoubleVector yvalues)
        {
            // The method only appends to curves that already exist, so it does nothing on a pane
            // that has just been cleared.
            if (zg1.GraphPane.CurveList.Count <= 0)
                return;

            // get a reference to the PointPairList used to construct the Curve
            for (int i = 0; i < method_count; i++)
            {
                int engine;
                engine = Engines[i];
                if (engine == 0)
                {
                    // Curve i is matched to yvalues[i] by position, the order CreateGraph used
                    // when it added the curves. Hiding the line leaves only the symbols, one per
                    // estimate.
                    LineItem curve1 = zg1.GraphPane.CurveList[i] as LineItem;
                    curve1.Line.IsVisible = false;

                    // PointPairList implements IPointListEdit, which lets points be appended to a
                    // curve that is already drawn.
                    IPointListEdit list1 = curve1.Points as IPointListEdit;


                    // XDate converts implicitly to its double value, which becomes the point's X.
                    list1.Add(xValue, yvalues[i]);
                }
                else if (engine == 1)
                {
                    LineItem curve2 = zg1.GraphPane.CurveList[i] as LineItem;
                    curve2.Line.IsVisible = false;

                    IPointListEdit list2 = curve2.Points as IPointListEdit;


                    list2.Add(xValue, yvalues[i]);
                }
                else if (engine == 2)
                {
                    LineItem curve3 = zg1.GraphPane.CurveList[i] as LineItem;
                    curve3.Line.IsVisible = false;

                    IPointListEdit list3 = curve3.Points as IPointListEdit;


                    list3.Add(xValue, yvalues[i]);
                }
                else if (engine == 3)
                {
                    LineItem curve4 = zg1.GraphPane.CurveList[i] as LineItem;
                    curve4.Line.IsVisible = false;

                    IPointListEdit list4 = curve4.Points as IPointListEdit;


                    list4.Add(xValue, yvalues[i]);
                }
                else
                {
                    LineItem curve5 = zg1.GraphPane.CurveList[i] as LineItem;
                    curve5.Line.IsVisible = false;

                    IPointListEdit list5 = curve5.Points as IPointListEdit;


                    list5.Add(xValue, yvalues[i]);
                }

            }

            // The axes are rescaled so the new points fall inside them.
            zg1.AxisChange();
            // Invalidate asks the control to repaint with the new points.
            zg1.Invalidate();
        }
        /// <summary>
        /// Returns the position in Freqlist of a value from the first sorted run that holds at
        /// least half of all entries, or -1. A run is made of values within tol of the value that
        /// started it.
        /// </summary>
        public static int FindDominantIndex(List<double> Freqlist, double tol)
        {

            // The copy is sorted, so Freqlist keeps its order and the returned index refers to it.
            List<double> sortedlist = new List<double>();
            int length = Freqlist.Count;

            for (int i = 0; i < length; i++)
                sortedlist.Add(Freqlist[i]);

            sortedlist.Sort();


            int counter = 0;
            double currentvalue = 0;

            // Example: Freqlist {0.5, 0.51, 1.2, 0.52} with tol 0.05 sorts to {0.5, 0.51, 0.52,
            // 1.2}, and the threshold is 4/2 = 2. 0.5 starts a run at count 1, and 0.51 is within
            // 0.05 of it, so the count reaches 2. FindIndex then gives 0.51's place, 1.
            for (int i = 0; i < length; i++)
            {

                // NaN entries are skipped, but they still count in length, so they raise the
                // threshold.
                if (double.IsNaN(sortedlist[i]))
                    continue;

                // Values are compared with the run's first value, not the previous one, so a slow
                // drift longer than tol starts a new run.
                if (Math.Abs(currentvalue - sortedlist[i]) > tol)
                {
                    currentvalue = sortedlist[i];
                    counter = 1;
                }
                else
                {
                    counter = counter + 1;
                }

                // The first run to reach half ends the search. A later run is never checked.
                if (counter >= length / 2.0)
                {
                    int returnindex = CommonModule.FindIndex(sortedlist[i], Freqlist);

                    if (returnindex >= 0)
                    {
                        return returnindex;
                    }
                    else { return -1; }


                }

            }

            return -1;


        }

        private void txtExport_Click(object sender, EventArgs e)
        {
            string mycopy = "";
            int StepSize;
            // Cancel (an empty answer) or a value that is not a whole number ends the export. The
            // value is read but not used by the copy below.
            if (!int.TryParse(Interaction.InputBox("Specify Step size is seconds", "", "", -1, -1), out StepSize))
                return;


            // Each row's text goes on its own line, in list order.
            for (int i = 0; i < lstResults.Items.Count; i++)
            {
                mycopy = mycopy + lstResults.Items[i].Text + "\r\n";

            }

            // With no result rows there is nothing to copy, and SetText would throw on "".
            if (mycopy != "")
                Clipboard.SetText(mycopy);

        }
        private void mnuDispModes_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Keeps a result's modes for cmdShowModes_Click: the frequencies, the damping ratios, then
        /// one amplitude row per channel, as frmModes shows them.
        /// </summary>
        private void AddModes(DoubleVector frequency, DoubleVector dampingRatio, DoubleMatrix amplitude, int channels)
        {
            All_Modes.Add(new List<DoubleVector> { frequency, dampingRatio }.Concat(Enumerable.Range(0, channels).Select(ch => amplitude.Row(ch))).ToList());
        }

        private void cmdShowModes_Click(object sender, EventArgs e)
        {
            // SelectedResult indexes All_Modes, and -1 means no result row is selected.
            if (SelectedResult > -1)
            {
                frmModes DispMode = new frmModes(All_Modes[SelectedResult]);
                // ShowDialog blocks until the modes window is closed.
                DispMode.ShowDialog();
            }
            else
            {
                MessageBox.Show("Nothing Selected");
            }

        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show is modeless, and every click opens another log window.
            frmLog Log = new frmLog();
            Log.Show();

        }

        private void mnuMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void plotDamp_Load(object sender, EventArgs e)
        {

        }

        private void symbolcombobox_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            List<ZedGraphControl> graphs = new List<ZedGraphControl>{
            this.plotTime,this.plotERA,this.plotHTLS,this.plotProny,
               this.plotMP,this.plotFreq,this.plotDamp };

            // Index 1 gives stars and index 2 gives circles. Any other index keeps the previous
            // symbol type.
            if (symbolcombobox.SelectedIndex == 1)
                graphsymbol.Type = SymbolType.Star;
            else if (symbolcombobox.SelectedIndex == 2)
                graphsymbol.Type = SymbolType.Circle;

            // The size is read from numericUpDown1 on each change, so a size set there takes
            // effect the next time the combo box changes.
            graphsymbol.Size = (int)numericUpDown1.Value;

            foreach (ZedGraphControl graph in graphs)
            {
                // All seven panes get the clock-time labels, but only the frequency and damping
                // panes get the new symbol.
                graph.GraphPane.XAxis.ScaleFormatEvent += new Axis.ScaleFormatHandler(axiscustomlabel);
                if (graph != plotFreq && graph != plotDamp)
                    continue;
                foreach (CurveItem curve in graph.GraphPane.CurveList)
                {
                    // Only LineItem curves have a Symbol to set, so other curve types are skipped.
                    if (!(curve is LineItem))
                        continue;
                    LineItem y_curve = curve as LineItem;
                    y_curve.Symbol = graphsymbol;
                }
                graph.Refresh();
            }
        }

        private void saveCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.RootFolder = Environment.SpecialFolder.MyComputer;
            folderDlg.SelectedPath = Application.StartupPath;

            folderDlg.ShowNewFolderButton = true;
            DialogResult result = folderDlg.ShowDialog();

            // Cancel or closing the dialog saves nothing.
            if (result != DialogResult.OK) return;

            // The fields are written first, then the control states go to form.xml in the same
            // folder. loadCaseToolStripMenuItem_Click reads that file name back.
            RefactorUnit.CommonFuns.SaveFieldsToFile(this, "", folderDlg.SelectedPath, true, null, "", BravaTro.ToSaveTypeList, null, true, false, 2, false, true);

            RefactorUnit.FormSerialisor.Serialise(this, folderDlg.SelectedPath + "\\form.xml");
        }

        private void loadCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.RootFolder = Environment.SpecialFolder.MyComputer;
            folderDlg.SelectedPath = Application.StartupPath;
            folderDlg.ShowNewFolderButton = true;
            DialogResult result = folderDlg.ShowDialog();

            if (result != DialogResult.OK) return;

            // This is the same call as in saveCaseToolStripMenuItem_Click, but with the last
            // argument false. The form controls are then restored from the form.xml that the save
            // wrote.
            RefactorUnit.CommonFuns.SaveFieldsToFile(this, "", folderDlg.SelectedPath, true, null, "", BravaTro.ToSaveTypeList, null, true, false, 2, false, false);

            RefactorUnit.FormSerialisor.Deserialise(this, folderDlg.SelectedPath + "\\form.xml");
        }

        private void WritetoexList(EXControls.EXListView exlist_name, string report)
        {
            // Each report becomes one new row at the end of the list, and Refresh repaints it at
            // once.
            EXControls.EXListViewItem addit = new EXControls.EXListViewItem();

            addit.Text = report;
            exlist_name.Items.Add(addit);
            exlist_name.Refresh();
        }

        /// <summary>
        /// Adds up the hour, minute and second boxes and writes the total back in normal form. For
        /// example, 0 h 75 m 90 s becomes 1 h 16 m 30 s. error is only ever set to true, so the
        /// caller must start it at false.
        /// </summary>
        private void SetTime(ref bool error)
        {
            TimeSpan duration1;


            try
            {
                // A blank or non-numeric box makes double.Parse throw, and the catch below turns
                // that into a message and the flag.
                duration1 = TimeSpan.FromSeconds(double.Parse(txtStarts.Text) + double.Parse(txtStartm.Text) * 60 + double.Parse(txtStarth.Text) * 3600);
                txtStarts.Text = duration1.Seconds.ToString();
                txtStartm.Text = duration1.Minutes.ToString();
                // Hours are the whole hours of the total, so 24 h or more keep their days.
                txtStarth.Text = ((int)duration1.TotalHours).ToString();
            }

            catch
            {
                MessageBox.Show("Please enter appropriate values for the start time ", "Start time error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                error = true;
            }

            // The end time is checked even after a start-time failure, so both messages can appear
            // from one call.
            TimeSpan duration2;

            try
            {
                duration2 = TimeSpan.FromSeconds(double.Parse(txtEnds.Text) + double.Parse(txtEndm.Text) * 60 + double.Parse(txtEndh.Text) * 3600);
                txtEnds.Text = duration2.Seconds.ToString();
                txtEndm.Text = duration2.Minutes.ToString();
                txtEndh.Text = ((int)duration2.TotalHours).ToString();
            }


            catch
            {
                MessageBox.Show("Please enter an appropriate value for the end time ", "End time error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                error = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. These are only disposed on an
            // explicit Dispose, not from a finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
