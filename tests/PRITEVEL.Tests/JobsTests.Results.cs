using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CenterSpace.NMath.Core;
using Xunit;

namespace PRITEVEL.Tests
{
    /// <summary>
    /// The result views, saves and exports on the results of a single-window run (10:17:02 to
    /// 10:17:12, one window after the step) or of the sliding-window run. The channels of the
    /// record have amplitudes 1, 1.5 and 2 at phases 0, 0.6 and 1.2 rad, so Ch3 is the largest and
    /// the mode shape, made relative to it, is 0.5 at -1.2 rad, 0.75 at -0.6 rad and 1 at 0. The
    /// dialogs are built and their Load handlers called without showing them.
    /// </summary>
    public partial class JobsTests
    {
        void RunSingleWindow()
        {
            LoadRecord();
            Times("10:17:02", "10:17:12");
            Run("timer1");
        }

        /// <summary>Clicks (left button) the middle of the first row of a list, as the mouse does.</summary>
        void ClickFirstRow(string list)
        {
            ListView view = TestSignals.Get<ListView>(form, list);
            view.Items[0].Selected = true;
            Rectangle row = view.Items[0].Bounds;
            TestSignals.Call(form, list + "_Click", view, new MouseEventArgs(MouseButtons.Left, 1, row.X + row.Width / 2, row.Y + row.Height / 2, 0));
        }

        static T Get<T>(object target, string name) => TestSignals.Get<T>(target, name);

        [Fact]
        public void Clicking_a_mode_or_result_row_draws_its_mode_shape()
        {
            RunSingleWindow();
            ZedGraph.GraphPane pane = Get<ZedGraph.ZedGraphControl>(form, "plotModeShape").GraphPane;
            foreach (string list in new[] { "lstProny", "lstMP", "lstHTLS", "lstERA", "lstResults" })
            {
                pane.CurveList.RemoveRange(1, pane.CurveList.Count - 1);
                ClickFirstRow(list);
                // The circle, then one phasor per channel: Ch3 on (1, 0), Ch1 half as long at -1.2 rad.
                Assert.Equal(4, pane.CurveList.Count);
                Assert.Equal(1, pane.CurveList[3].Points[1].X, 2);
                Assert.Equal(0, pane.CurveList[3].Points[1].Y, 2);
                Assert.Equal(0.5 * Math.Cos(-1.2), pane.CurveList[1].Points[1].X, 1);
                Assert.Equal(0.5 * Math.Sin(-1.2), pane.CurveList[1].Points[1].Y, 1);
                Assert.Contains(pane.GraphObjList.OfType<ZedGraph.TextObj>(), text => text.Text == "Ch3");
            }
            Assert.Equal("0.500 Hz", Get<Label>(form, "lblMeanFreq").Text);
            Assert.Equal("ModeShape 12/13/2026 10:17:12", pane.Title.Text);
            // Save results' detailed estimates keep each method's shape, relative to Ch3.
            List<double> magnitude = Get<List<List<List<double>>>>(form, "Complete_dom_MSM_List").Last()[0];
            List<double> angle = Get<List<List<List<double>>>>(form, "Complete_dom_MSA_List").Last()[0];
            Assert.Equal(new[] { 0.5, 0.75, 1 }, magnitude.Select(m => Math.Round(m, 2)));
            Assert.Equal(new[] { -1.2, -0.6, 0 }, angle.Select(a => Math.Round(a, 1)));
        }

        [Fact]
        public void Mode_shape_window_shows_the_chosen_result_by_channel_name()
        {
            RunSingleWindow();
            ClickFirstRow("lstResults");
            Assert.Equal(new[] { "Ch1", "Ch2", "Ch3" }, frmMain.PMU);
            Assert.Equal(3, frmMain.PMUs.Length);
            frmDisplayModeShape window = new frmDisplayModeShape();
            TestSignals.Call(window, "Display_ModeShape_Load", null, EventArgs.Empty);
            CheckedListBox channels = Get<CheckedListBox>(window, "chkPMU");
            TextBox highlight = Get<TextBox>(window, "txtHighlightPMU");
            // Largest first; the first is highlighted.
            Assert.Equal(new[] { "Ch3", "Ch2", "Ch1" }, channels.Items.Cast<string>());
            Assert.StartsWith("Ch3", highlight.Text);
            channels.SelectedIndex = 2;
            Assert.Equal("Ch1", highlight.Lines[0]);
            Assert.Contains("0.50", highlight.Lines[1]);
            TestSignals.Call(window, "cmdSelectAll_Click", null, EventArgs.Empty);
            Assert.Empty(channels.CheckedItems);
            ZedGraph.CurveList curves = Get<ZedGraph.ZedGraphControl>(window, "plotModeShape").GraphPane.CurveList;
            Assert.Single(curves);
            // Select All again: the curves drawn on top (the first after the circle) show the
            // selected Ch1 in red.
            TestSignals.Call(window, "cmdSelectAll_Click", null, EventArgs.Empty);
            Assert.Equal(Color.Red, ((ZedGraph.LineItem)curves[3]).Color);
            window.Dispose();
        }

        [Fact]
        public void Automatic_mode_shape_window_averages_the_sliding_results()
        {
            LoadRecord();
            TestSignals.Get<CheckBox>(form, "chkSlidingWindow").Checked = true;
            Run("timer2");
            int rows = Get<ListView>(form, "lstResults").Items.Count;
            Assert.True(rows > 1);
            // timer2 keeps the modes of each result for the modes table too.
            Assert.Equal(rows, Get<List<List<DoubleVector>>>(form, "All_Modes").Count);
            TestSignals.Call(form, "FillDisplayMain");
            Assert.Equal(rows, Display.DisplayMain.Magnitude.Count);
            Assert.Equal(rows, Display.DisplayMain.timeForSave.Count);
            Assert.Equal(new double[] { 0, 1, 2 }, Display.DisplayMain.MSID[0]);
            // Mean and standard deviation of frequency, damping, confidence (none) and energy.
            Assert.Equal(8, Display.DisplayMain.MeanSTDforSave.Count);
            Assert.Equal(0.5, Display.DisplayMain.MeanSTDforSave[0], 2);
            Assert.InRange(Display.DisplayMain.MeanSTDforSave[2], 4.5, 5.5);
            Assert.True(double.IsNaN(Display.DisplayMain.MeanSTDforSave[4]));
            Display.Display_ModeShape window = new Display.Display_ModeShape();
            TestSignals.Call(window, "Display_ModeShape_Load", null, EventArgs.Empty);
            Assert.Equal(new[] { "Ch3", "Ch2", "Ch1" }, Get<CheckedListBox>(window, "chkPMU").Items.Cast<string>());
            List<double> magnitude = Get<List<double>>(window, "Mag");
            Assert.Equal(1, magnitude[0], 2);
            Assert.Equal(0.5, magnitude[2], 1);
            Assert.StartsWith(" ModeShape of the Mode @ 0.5 Hz from ", Get<ZedGraph.ZedGraphControl>(window, "plotModeShape").GraphPane.Title.Text);
            window.Dispose();
        }

        /// <summary>Each result row counts once in the average, the second as much as the first.</summary>
        [Fact]
        public void Automatic_mode_shape_window_weighs_every_row_alike()
        {
            frmMain.PMU = new[] { "A", "B" };
            Display.DisplayMain.MSID = new List<List<double>> { new List<double> { 0, 1 }, new List<double> { 0, 1 }, new List<double> { 0, 1 } };
            Display.DisplayMain.Magnitude = new List<List<double>> { new List<double> { 1, 0.2 }, new List<double> { 1, 0.4 }, new List<double> { 1, 0.6 } };
            Display.DisplayMain.Angle = new List<List<double>> { new List<double> { 0, 0 }, new List<double> { 0, 0 }, new List<double> { 0, 0 } };
            using (Display.Display_ModeShape window = new Display.Display_ModeShape())
            {
                TestSignals.Call(window, "Display_ModeShape_Load", null, EventArgs.Empty);
                Assert.Equal(new[] { 1, 0.4 }, Get<List<double>>(window, "Mag").Select(m => Math.Round(m, 6)));
            }
        }

        /// <summary>Both mode-shape windows after an auto-select run: the results hold the two chosen
        /// channels of the three. Normalize is unticked, as timer3 shows the residues of the scaled
        /// data.</summary>
        [Fact]
        public void Mode_shape_windows_after_an_auto_select_run_show_the_chosen_channels()
        {
            LoadRecord();
            Tick("chkSlidingWindow", true);
            Tick("chkAutoSelect", true);
            Tick("chkNormalize", false);
            Get<TextBox>(form, "txtAutonumber").Text = "2";
            Times("10:16:55", "10:17:25");
            Run("timer3");
            TestSignals.Call(form, "FillDisplayMain");
            Display.Display_ModeShape average = new Display.Display_ModeShape();
            TestSignals.Call(average, "Display_ModeShape_Load", null, EventArgs.Empty);
            Assert.Equal(new[] { "Ch3", "Ch2" }, Get<CheckedListBox>(average, "chkPMU").Items.Cast<string>());
            Assert.InRange(Get<List<double>>(average, "Mag")[1], 0.7, 0.8);
            average.Dispose();
            ClickFirstRow("lstResults");
            frmDisplayModeShape chosen = new frmDisplayModeShape();
            TestSignals.Call(chosen, "Display_ModeShape_Load", null, EventArgs.Empty);
            Assert.Equal(new[] { "Ch3", "Ch2" }, Get<CheckedListBox>(chosen, "chkPMU").Items.Cast<string>());
            Assert.StartsWith("Ch3", Get<TextBox>(chosen, "txtHighlightPMU").Text);
            chosen.Dispose();
        }

        [Fact]
        public void Modes_table_lists_the_modes_of_the_selected_result()
        {
            RunSingleWindow();
            ClickFirstRow("lstResults");
            Assert.Equal(0, Get<int>(form, "SelectedResult"));
            List<DoubleVector> modes = Get<List<List<DoubleVector>>>(form, "All_Modes")[0];
            Assert.Equal(2 + 3, modes.Count);
            frmModes table = new frmModes(modes);
            TestSignals.Call(table, "frmModes_Load", null, EventArgs.Empty);
            ListViewItem first = Get<ListView>(table, "lstModes").Items[0];
            Assert.Equal(0.5, double.Parse(first.SubItems[1].Text), 2);
            Assert.InRange(double.Parse(first.SubItems[2].Text), 4.5, 5.5);
            // One residue per channel, Ch3 twice Ch1.
            Assert.Equal(2, double.Parse(first.SubItems[5].Text) / double.Parse(first.SubItems[3].Text), 1);
            table.Dispose();
            // A residue trimmed to zero shows as 0.
            DoubleVector zero = new DoubleVector(modes[0].Length);
            using (frmModes trimmed = new frmModes(new List<DoubleVector> { modes[0], modes[1], zero }))
            {
                TestSignals.Call(trimmed, "frmModes_Load", null, EventArgs.Empty);
                Assert.Equal("0", Get<ListView>(trimmed, "lstModes").Items[0].SubItems[3].Text);
            }
            // A new run forgets the selection, so Show modes cannot index the old results.
            TestSignals.Call(form, "cmdStart_Click", null, EventArgs.Empty);
            TestSignals.Call(form, "cmdStop_Click", null, EventArgs.Empty);
            Assert.Equal(-1, Get<int>(form, "SelectedResult"));
        }

        [Fact]
        public void Details_window_shows_signals_errors_spectra_and_modes_per_method()
        {
            RunSingleWindow();
            Signals details = new Signals();
            TestSignals.Call(details, "Signals_Load", null, EventArgs.Empty);
            // Measured and reconstructed Ch1 of the first method, its error and spectra.
            Assert.True(details.plotProny.GraphPane.CurveList.Count >= 2);
            Assert.NotEmpty(details.plotErProny.GraphPane.CurveList);
            Assert.NotEmpty(details.plotFProny.GraphPane.CurveList);
            Assert.Equal("0.500", Get<ListView>(details, "lstProny").Items[0].Text);
            Assert.Equal(new[] { "Ch1", "Ch2", "Ch3" }, details.lstSignals.Items.Cast<string>());
            // Decreasing DC value: Ch3 (offset 102) first.
            Get<ToolStripComboBox>(details, "Sort_toolStripComboBox").SelectedIndex = 3;
            Assert.Equal(new[] { "Ch3", "Ch2", "Ch1" }, details.lstSignals.Items.Cast<string>());
            Get<ToolStripComboBox>(details, "window_toolStripComboBox").SelectedIndex = 0;
            Assert.NotEmpty(details.plotFProny.GraphPane.CurveList);
            Get<TabControl>(details, "method_tabcontrol").SelectedIndex = 3;
            TestSignals.Call(details, "method_tabcontrol_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.True(details.plotERA.GraphPane.CurveList.Count >= 2);
            details.Dispose();
        }

        /// <summary>
        /// Save results and Export times both start with a modal dialog (SaveFileDialog, InputBox),
        /// so what a test can reach is the writer the CSV goes through: fields with a comma or a
        /// quote are quoted, quotes doubled.
        /// </summary>
        [Fact]
        public void Csv_rows_quote_fields_with_commas_or_quotes()
        {
            MemoryStream stream = new MemoryStream();
            using (frmMain.CsvFileWriter writer = new frmMain.CsvFileWriter(stream))
                writer.WriteRow(new frmMain.CsvRow { "Bus North, 1", "say \"hi\"", "0.5", "" });
            Assert.Equal("\"Bus North, 1\",\"say \"\"hi\"\"\",0.5," + Environment.NewLine, System.Text.Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void Mode_shape_normalisation_makes_the_largest_channel_one_at_phase_zero()
        {
            List<double> magnitude = new List<double> { 0.5, 2, 1 }, angle = new List<double> { 0.1, 0.3, -0.2 };
            CommonModule.NormalizeModeShape(ref magnitude, ref angle);
            Assert.Equal(new[] { 0.25, 1, 0.5 }, magnitude);
            Assert.Equal(new[] { -0.2, 0, -0.5 }, angle.Select(a => Math.Round(a, 10)));
        }

        [Theory]
        [InlineData(new[] { 0.8, 0.5, 0.50005, double.NaN }, 1)]   // two of four agree: the first of them in the list
        [InlineData(new[] { 0.5, 0.7, 0.9, double.NaN }, -1)]      // no two agree
        [InlineData(new[] { 0.5, 0.5, double.NaN, double.NaN, double.NaN }, -1)] // failed estimates count in the half
        public void Dominant_mode_needs_half_of_the_channels(double[] votes, int expected)
        {
            Assert.Equal(expected, frmMain.FindDominantIndex(votes.ToList(), 1e-4));
        }
    }
}
