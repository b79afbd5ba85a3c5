/*
 * Drives the signal list of the main window through loading, plotting, checking and removal, with
 * no dialog shown. COMTRADE records come in through LoadRecord. CSV data is put into frmLoadData's
 * grid by CsvLoader, finished by its own handler, then passed to a frmLoadDatacfg by HandOver and
 * given to ShowLoadedData. The tests check that the five per-signal collections stay the same
 * length after every load and removal. One test also runs an analysis on the signals that remain
 * after a removal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CenterSpace.NMath.Core;
using Xunit;
using ZedGraph;

namespace PRITEVEL.Tests
{
    /// <summary>
    /// Loading, viewing, checking and removing signals, through the
    /// loaders' reading and hand-over and the main window's handlers, without any dialog.
    /// </summary>
    public partial class JobsTests
    {
        CheckedListBox Signals => TestSignals.Get<CheckedListBox>(form, "lstSignals");
        GraphPane TimePlot => TestSignals.Get<ZedGraphControl>(form, "plotTime").GraphPane;
        string Box(string name) => TestSignals.Get<TextBox>(form, name).Text;

        /// <summary>Fills frmLoadData's grid and matrices as its Add button does with a CSV file.</summary>
        static frmLoadData CsvLoader(DoubleMatrix data, params string[] headers)
        {
            frmLoadData csv = new frmLoadData();
            DataGridView grid = TestSignals.Get<DataGridView>(csv, "gridSignals");
            foreach (string header in headers)
                grid.Columns.Add(new DataGridViewColumn(new DataGridViewTextBoxCell()) { HeaderText = header });
            grid.Rows.Add(data.Cols);
            for (int ch = 0; ch < data.Rows; ch++)
            {
                for (int i = 0; i < data.Cols; i++)
                    grid[ch, i].Value = data[ch, i].ToString(CultureInfo.InvariantCulture);
                csv.data_all.Add(new DoubleMatrix(1, data.Cols));
            }
            return csv;
        }

        /// <summary>The hand-over of cmdCSV_Click after the loader closed with OK.</summary>
        void HandOver(List<DoubleMatrix> data, List<string> headers, int fs)
        {
            // CSV data carries no date, so the start is set to today at midnight. The loading test
            // expects today's date, and the analysis test uses times from 0:00:00.
            form.start_timeDT = DateTime.Today;
            frmLoadDatacfg f = new frmLoadDatacfg();
            f.SetSignals(data, headers, fs);
            f.DialogResult = DialogResult.OK;
            TestSignals.Call(form, "ShowLoadedData", f);
        }

        [Fact]
        public void Comtrade_load_lists_the_signals_fills_times_and_date_and_plots_the_first_with_its_events()
        {
            LoadRecord();
            Assert.Equal(new[] { "Ch1", "Ch2", "Ch3" }, Signals.Items.Cast<string>());
            Assert.Equal(3, Signals.CheckedIndices.Count);
            // The record spans 300 s, so the end time is five minutes after the start.
            Assert.Equal("10:15:0 10:20:0", Box("txtStarth") + ":" + Box("txtStartm") + ":" + Box("txtStarts") + " " + Box("txtEndh") + ":" + Box("txtEndm") + ":" + Box("txtEnds"));
            Assert.Equal("December 13, 2026", Box("txtStartDate"));
            Assert.EndsWith("Date:2026-12-13", form.Text);
            // Only the first signal is plotted, although all three are checked. The PolyObj is the
            // drawn event marking.
            Assert.Equal("Ch1", TimePlot.CurveList.Single().Label.Text);
            Assert.Contains(TimePlot.GraphObjList, o => o is PolyObj);
        }

        [Fact]
        public void Csv_load_hands_the_loaders_signals_to_the_main_window()
        {
            // 60 s at 30 samples/s; the oscillation starts 20 s in.
            frmLoadData csv = CsvLoader(TestSignals.Damped(3, 60 * TestSignals.Fs, start: 20 * TestSignals.Fs, noise: 0.01), "Bus1", "Bus2", "Bus3");
            TestSignals.Call(csv, "cmdFinish_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, csv.DialogResult);
            HandOver(csv.data_all, csv.data_headers, csv.SamplingFs);
            Assert.Equal(new[] { "Bus1", "Bus2", "Bus3" }, Signals.Items.Cast<string>());
            Assert.Equal("0:0:0 0:1:0", Box("txtStarth") + ":" + Box("txtStartm") + ":" + Box("txtStarts") + " " + Box("txtEndh") + ":" + Box("txtEndm") + ":" + Box("txtEnds"));
            Assert.Equal(DateTime.Today.ToString("MMMM dd, yyyy"), Box("txtStartDate"));
            Assert.Equal("Bus1", TimePlot.CurveList.Single().Label.Text);
            Assert.Contains(TimePlot.GraphObjList, o => o is PolyObj);
        }

        /// <summary>Bus2's gaps at the first and last row take the value next to them.</summary>
        [Fact]
        public void Csv_finish_fills_a_gap_on_the_line_between_its_neighbours()
        {
            DoubleMatrix data = new DoubleMatrix(2, 8);
            for (int i = 0; i < 8; i++)
                data[0, i] = data[1, i] = i * 10;
            frmLoadData csv = CsvLoader(data, "Bus1", "Bus2");
            DataGridView grid = TestSignals.Get<DataGridView>(csv, "gridSignals");
            // Bus1's gaps at row 1 and at rows 4 to 5 lie inside the data, so they are
            // interpolated between the values on either side.
            grid[0, 1].Value = "";
            grid[0, 4].Value = grid[0, 5].Value = "";
            grid[1, 0].Value = "";
            // A non-numeric cell is treated as a gap, like an empty one.
            grid[1, 7].Value = "x";
            TestSignals.Call(csv, "cmdFinish_Click", null, EventArgs.Empty);
            Assert.Equal(new double[] { 0, 10, 20, 30, 40, 50, 60, 70 }, csv.data_all[0].Row(0).ToArray().Select(v => Math.Round(v, 6)));
            Assert.Equal(new double[] { 10, 10, 20, 30, 40, 50, 60, 60 }, csv.data_all[1].Row(0).ToArray().Select(v => Math.Round(v, 6)));
        }

        [Fact]
        public void Selecting_a_signal_plots_it_and_remove_mean_centres_it()
        {
            LoadRecord();
            Signals.SelectedIndex = 1;
            CurveItem curve = TimePlot.CurveList.Single();
            Assert.Equal("Ch2", curve.Label.Text);
            // Ch2 has an offset of about 101.
            Assert.InRange(curve.Points[0].Y, 100.9, 101.1);
            TestSignals.Get<CheckBox>(form, "chkRemoveMean").Checked = true;
            curve = TimePlot.CurveList.Single();
            Assert.InRange(Enumerable.Range(0, curve.Points.Count).Average(i => curve.Points[i].Y), -1e-6, 1e-6);
        }

        [Fact]
        public void Select_none_and_all_uncheck_and_check_every_signal_and_redraw()
        {
            LoadRecord();
            TestSignals.Call(form, "SelectNoneToolStripItem_Click", null, EventArgs.Empty);
            Assert.Empty(Signals.CheckedIndices);
            Assert.Empty(TimePlot.CurveList);
            TestSignals.Call(form, "SelectAllToolStripItem_Click", null, EventArgs.Empty);
            Assert.Equal(3, Signals.CheckedIndices.Count);
            // Every signal is checked again, but the plot still shows a single curve: the selected
            // signal.
            Assert.Single(TimePlot.CurveList);
        }

        [Fact]
        public void Second_load_and_removals_keep_the_signal_lists_matched_and_analysis_runs_on_the_rest()
        {
            // Checks that the data, headers, thresholds, events and list items all have the same
            // count n.
            Action<int> matched = n => Assert.Equal(new[] { n, n, n, n, n }, new[] { frmMain.All_Data.Count, form.All_Headers.Count, frmMain.All_EventThresholds.Count, frmMain.All_Events.Count, Signals.Items.Count });
            LoadRecord();
            DoubleMatrix record = TestSignals.Damped(3, 300 * TestSignals.Fs, start: 120 * TestSignals.Fs, noise: 0.01);
            // Hands the same record over again, split into three 1 × N rows under new names, as
            // the CSV path would.
            HandOver(Enumerable.Range(0, 3).Select(ch => record[new Range(ch, ch), new Range(0, record.Cols - 1)]).ToList(), new List<string> { "Bus1", "Bus2", "Bus3" }, TestSignals.Fs);
            matched(6);
            List<double> thresholds = frmMain.All_EventThresholds.Skip(3).ToList();

            TestSignals.Call(form, "SelectNoneToolStripItem_Click", null, EventArgs.Empty);
            for (int i = 0; i < 3; i++)
                Signals.SetItemChecked(i, true);
            // Removes the three checked COMTRADE channels. The Bus signals must remain, with their
            // headers and thresholds in the same order.
            TestSignals.Call(form, "removeToolStripMenuItem_Click", null, EventArgs.Empty);
            matched(3);
            Assert.Equal(new[] { "Bus1", "Bus2", "Bus3" }, form.All_Headers);
            Assert.Equal(thresholds, frmMain.All_EventThresholds);

            Signals.SelectedIndex = 0;
            TestSignals.Call(form, "SelectAllToolStripItem_Click", null, EventArgs.Empty);
            // With a midnight start, the oscillation begins at 0:02:00, so this window lies wholly
            // after it.
            Times("0:02:02", "0:02:22");
            Run("timer1");
            // The first frequency estimate of the first method is checked.
            Assert.InRange(double.Parse(frmMain.lstAlgorithms[0].Items[0].SubItems[0].Text), 0.49, 0.51);

            TestSignals.Call(form, "removeAllToolStripMenuItem_Click", null, EventArgs.Empty);
            matched(0);
        }

        [Fact]
        public void Comtrade_reader_throws_on_a_missing_dat_or_binary_data_and_a_cancelled_load_adds_nothing()
        {
            string cfg = WriteComtrade(TestSignals.Damped(3, 60 * TestSignals.Fs));
            File.Delete(Path.ChangeExtension(cfg, ".dat"));
            Assert.Throws<FileNotFoundException>(() => new frmLoadDatacfg().ReadComtrade(cfg));
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("ASCII", "BINARY"));
            // Only ASCII data is read; a BINARY file type throws.
            Assert.Throws<NotSupportedException>(() => new frmLoadDatacfg().ReadComtrade(cfg));

            // A loader closed with Cancel is ignored, so nothing is added.
            TestSignals.Call(form, "ShowLoadedData", new frmLoadDatacfg { DialogResult = DialogResult.Cancel });
            Assert.Empty(Signals.Items);
        }
    }
}
