using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CenterSpace.NMath.Core;
using Xunit;
using ZedGraph;

namespace PRITEVEL.Tests
{
    /// <summary>
    /// The single-window, auto-select, data-check and re-analysis runs (the sliding-window run is
    /// in JobsTests.cs) and the rules they rest on.
    /// Channel 3 has the largest amplitude, so it is the mode-shape reference.
    /// </summary>
    public partial class JobsTests
    {
        void Times(string start, string end)
        {
            string[] s = start.Split(':'), e = end.Split(':');
            TestSignals.Get<TextBox>(form, "txtStarth").Text = s[0];
            TestSignals.Get<TextBox>(form, "txtStartm").Text = s[1];
            TestSignals.Get<TextBox>(form, "txtStarts").Text = s[2];
            TestSignals.Get<TextBox>(form, "txtEndh").Text = e[0];
            TestSignals.Get<TextBox>(form, "txtEndm").Text = e[1];
            TestSignals.Get<TextBox>(form, "txtEnds").Text = e[2];
        }

        void Tick(string name, bool value) => TestSignals.Get<CheckBox>(form, name).Checked = value;

        string ModeShapeLabel() => TestSignals.Get<ZedGraphControl>(form, "plotModeShape").GraphPane.GraphObjList.OfType<TextObj>().Last().Text;

        /// <summary>A single-window run with Normalize unticked (scale 1) and auto-select ticked (it
        /// applies to sliding windows only), then a re-analysis of the result row it made.</summary>
        [Fact]
        public void Single_window_analysis_and_re_analysis_of_its_result()
        {
            LoadRecord();
            Tick("chkNormalize", false);
            Tick("chkAutoSelect", true);
            Times("10:17:01", "10:17:11");
            Run("timer1");
            ListView prony = TestSignals.Get<ListView>(form, "lstProny");
            Assert.Equal("0.500", prony.Items[0].Text);
            Assert.InRange(double.Parse(prony.Items[0].SubItems[1].Text), 4.5, 5.5);
            Assert.InRange(double.Parse(TestSignals.Get<TextBox>(form, "txtErProny").Text), 0, 1);
            ListView results = TestSignals.Get<ListView>(form, "lstResults");
            Assert.Equal(new[] { "10:17:11", "Dominant", "0.50" }, results.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
            Assert.Equal("Ch3", ModeShapeLabel());
            Assert.Equal(Cursors.Default, form.Cursor);

            // Re-analysis: the 10 s window ending at the result's time is analysed again.
            prony.Items.Clear();
            TestSignals.Get<TabControl>(form, "tabControl1").SelectTab(1);
            results.Items[0].Selected = true;
            TestSignals.Call(form, "cmdSinglewindow_Click", null, EventArgs.Empty);
            Timer t = TestSignals.Get<Timer>(form, "timer5");
            for (int tick = 0; t.Enabled && tick < 10; tick++)
                TestSignals.Call(form, "timer5_Tick", null, EventArgs.Empty);
            Assert.False(t.Enabled);
            Assert.Equal("0.500", prony.Items[0].Text);
            Assert.Contains(prony.Items.Cast<ListViewItem>(), item => item.Text == "10:17:01" && item.SubItems[1].Text == "10:17:11");
        }

        /// <summary>A sliding-window run with Downsample ticked: the engines see 15 samples/s, the
        /// window times and the step stay at the recorded 30 (Prony's order 125 needs more than 10 s
        /// at 15/s).</summary>
        [Fact]
        public void Sliding_window_analysis_with_downsampling_keeps_the_recorded_time()
        {
            LoadRecord();
            Tick("chkSlidingWindow", true);
            Tick("chkDownsample", true);
            Tick("chkProny", false);
            Times("10:16:50", "10:17:40");
            Run("timer2");
            Assert.Equal("10:17:40", TestSignals.Get<TextBox>(form, "textBox1").Text);
            ListViewItem first = TestSignals.Get<ListView>(form, "lstResults").Items[0];
            Assert.Equal(new[] { "10:17:11", "Dominant", "0.50" }, first.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
            Assert.InRange(double.Parse(first.SubItems[3].Text), 4.5, 5.5);
        }

        /// <summary>A single-window result needs three methods: the highest and lowest are dropped
        /// before the spread check.</summary>
        [Fact]
        public void Single_window_result_needs_three_methods()
        {
            LoadRecord();
            Tick("chkProny", false);
            Tick("chkERA", false);
            Times("10:17:01", "10:17:11");
            Run("timer1");
            Assert.Equal("0.500", TestSignals.Get<ListView>(form, "lstMP").Items[0].Text);
            Assert.Equal("0.500", TestSignals.Get<ListView>(form, "lstHTLS").Items[0].Text);
            Assert.Empty(TestSignals.Get<ListView>(form, "lstResults").Items);
        }

        [Fact]
        public void Sliding_window_analysis_on_automatically_selected_channels()
        {
            LoadRecord();
            Tick("chkSlidingWindow", true);
            Tick("chkAutoSelect", true);
            // Ch2 and Ch3 are analysed; both are chosen, Ch3 first (largest std/threshold).
            TestSignals.Get<CheckedListBox>(form, "lstSignals").SetItemChecked(0, false);
            TestSignals.Get<TextBox>(form, "txtAutonumber").Text = "2";
            Times("10:16:55", "10:17:25");
            Run("timer3");
            ListView results = TestSignals.Get<ListView>(form, "lstResults");
            Assert.NotEmpty(results.Items);
            foreach (ListViewItem item in results.Items)
            {
                Assert.Equal("0.50", item.SubItems[2].Text);
                Assert.InRange(double.Parse(item.SubItems[3].Text), 4.5, 5.5);
            }
            // The shape is drawn from the residues of the chosen channels and labelled with the
            // name of the one at length 1.
            string[] chosen = TestSignals.Get<string[]>(form, "Autoselect_PMUs");
            Assert.Equal(new[] { "Ch3", "Ch2" }, chosen);
            List<double> magnitudes = TestSignals.Get<List<List<double>>>(form, "MS_M_List").Last();
            Assert.All(magnitudes, m => Assert.InRange(m, 0.01, 1));
            Assert.Equal(chosen[magnitudes.IndexOf(1)], ModeShapeLabel());
            // Each result keeps its modes for the modes table.
            Assert.Equal(results.Items.Count, TestSignals.Get<List<List<DoubleVector>>>(form, "All_Modes").Count);
            // Every engine lists the 0.5 Hz residue of Ch3 in the channel's units (Normalize is ticked).
            Func<string, double> residue = list => double.Parse(TestSignals.Get<ListView>(form, list).Items.Cast<ListViewItem>()
                .First(item => Math.Abs(double.Parse(item.Text) - 0.5) < 0.01).SubItems[3].Text);
            Assert.InRange(residue("lstMP") / residue("lstProny"), 0.9, 1.1);
        }

        /// <summary>The data and event check with auto-select ticked too: no method, so only the data
        /// and event check runs. Ch3, the selected signal, is the reference, which the report lines
        /// leave out.</summary>
        [Fact]
        public void Data_and_event_check_runs_to_the_end_of_the_record()
        {
            LoadRecord();
            Signals.SelectedIndex = 2;
            Tick("chkSlidingWindow", true);
            Tick("chkAutoSelect", true);
            foreach (string method in new[] { "chkProny", "chkMatrixPencil", "chkHTLS", "chkERA" })
                Tick(method, false);
            Run("timer4");
            Assert.Equal("10:20:00", TestSignals.Get<TextBox>(form, "textBox1").Text);
            Assert.Contains(TestSignals.Get<ListView>(form, "lstReport").Items.Cast<ListViewItem>(), item => item.Text.StartsWith("Possible event detected @ 10:17:01"));
            Assert.All(TestSignals.Get<ListView>(form, "lstReport").Items.Cast<ListViewItem>(), item => Assert.DoesNotContain("Ch3", item.Text));
            Assert.Empty(TestSignals.Get<ListView>(form, "lstResults").Items);
            Assert.Equal(Cursors.Default, form.Cursor);
        }

        /// <summary>With a half-second step the last window that fits ends with the record.</summary>
        [Fact]
        public void Data_check_with_a_half_second_step_stops_at_the_record_end()
        {
            File.WriteAllText("advsettings.stg", "5\n2\n10\n0.5\n");
            LoadRecord();
            Tick("chkSlidingWindow", true);
            foreach (string method in new[] { "chkProny", "chkMatrixPencil", "chkHTLS", "chkERA" })
                Tick(method, false);
            Times("10:19:00", "10:20:00");
            Run("timer4");
            Assert.Equal(Cursors.Default, form.Cursor);
        }

        [Fact]
        public void Stop_ends_the_data_check()
        {
            LoadRecord();
            Tick("chkSlidingWindow", true);
            foreach (string method in new[] { "chkProny", "chkMatrixPencil", "chkHTLS", "chkERA" })
                Tick(method, false);
            TestSignals.Call(form, "cmdStart_Click", null, EventArgs.Empty);
            TestSignals.Call(form, "timer4_Tick", null, EventArgs.Empty);
            Assert.Equal(Cursors.WaitCursor, form.Cursor);
            TestSignals.Call(form, "cmdStop_Click", null, EventArgs.Empty);
            Assert.False(TestSignals.Get<Timer>(form, "timer4").Enabled);
            Assert.Equal(Cursors.Default, form.Cursor);
        }

        /// <summary>A window is analysed only when at least half the votes agree on a frequency.</summary>
        [Theory]
        [InlineData(new[] { 0.5, 0.50005, double.NaN, 1.2 }, 0)]
        [InlineData(new[] { 1.2, 0.5, 0.5 }, 1)]
        [InlineData(new[] { 0.5, double.NaN, double.NaN, 1.2 }, -1)]
        public void Dominant_mode_needs_half_the_votes(double[] votes, int expected)
        {
            Assert.Equal(expected, frmMain.FindDominantIndex(votes.ToList(), 1e-4));
        }

        /// <summary>Event gating: std over threshold flags a channel (the reference always counts),
        /// channels are ranked by std/threshold for auto-select, and a jump over tol·|mean| fails the data check.</summary>
        [Fact]
        public void Window_checks_flag_events_rank_channels_and_reject_jumps()
        {
            DoubleMatrix data = TestSignals.Damped(3, 300);
            for (int i = 0; i < 300; i++)
                data[0, i] = 100;
            List<double> thresholds = new List<double> { 0.1, 0.1, 0.1 };
            int channels = 3;
            string[] names = { "Ch1", "Ch2", "Ch3" };
            bool[] flags = new bool[3];
            bool eventFound = false;
            CommonModule.SlidingDataEventCheck(ref data, ref channels, ref names, ref flags, ref eventFound, thresholds, 0);
            Assert.True(eventFound);
            Assert.Equal(new[] { true, true, true }, flags);
            DoubleMatrix quiet = new DoubleMatrix(3, 300, 100);
            eventFound = false;
            CommonModule.SlidingDataEventCheck(ref quiet, ref channels, ref names, ref flags, ref eventFound, thresholds, 1);
            Assert.False(eventFound);
            Assert.Equal(new[] { false, true, false }, flags);

            List<int> ranked = null;
            CommonModule.AutoDataEventCheck(ref data, ref channels, ref names, ref flags, ref eventFound, thresholds, 0, 2, ref ranked);
            Assert.Equal(new[] { 2, 1, 0 }, ranked);
            Assert.Equal(2, channels);

            Assert.True(CommonModule.DataCheck(data, 10));
            data[1, 150] += 2000;
            Assert.False(CommonModule.DataCheck(data, 10));
        }

        [Fact]
        public void Preprocess_reports_scale_1_and_mean_0_for_a_step_left_out()
        {
            DoubleMatrix data = TestSignals.Damped(2, 300);
            List<double> maxAbs, dc;
            CommonModule.DataPreprocess(ref data, 300, 2, false, false, false, out maxAbs, out dc);
            Assert.Equal(new[] { 1.0, 1.0 }, maxAbs);
            Assert.Equal(new[] { 0.0, 0.0 }, dc);
            Assert.Equal(TestSignals.Damped(2, 300)[1, 0], data[1, 0]);
            CommonModule.DataPreprocess(ref data, 300, 2, true, true, false, out maxAbs, out dc);
            Assert.InRange(dc[1], 100.9, 101.1);
            Assert.InRange(maxAbs[1], 1.2, 1.6);
        }

        /// <summary>An engine that cannot solve reports failure instead of throwing, so the tick records NaN.</summary>
        [Fact]
        public void Prony_fails_when_its_order_leaves_no_equations()
        {
            Program.frmmain = form;
            DoubleComplexVector z;
            bool success;
            int modes;
            ModelAnalysisEngine.PronyFunction(TestSignals.Damped(3, 300), 300, 3, 300, out z, out success, out modes);
            Assert.False(success);
            Assert.Null(z);
            Assert.Equal(0, modes);
        }
    }
}
