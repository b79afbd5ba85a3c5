/*
 * Runs the main window's analysis jobs the way a user would, but without dialogs: each test gets a
 * fresh temporary folder, a settings file in the working directory and a shown main window, with
 * the window's static signal lists emptied. LoadRecord writes a COMTRADE pair into that folder and
 * passes it through the loader's OK hand-over. Run starts the job and then calls a timer's Tick
 * handler directly until the handler disables the timer. Each test sets up its own record, so the
 * tests do not depend on running in any order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CenterSpace.NMath.Core;
using Xunit;

namespace PRITEVEL.Tests
{
    /// <summary>
    /// The jobs run through the main window's own handlers and ticks, on a COMTRADE record of
    /// three channels (30 samples/s, five minutes: shorter records get no event threshold) with a damped 0.5 Hz,
    /// 5 % oscillation from 120 s.
    /// </summary>
    public partial class JobsTests : IDisposable
    {
        readonly frmMain form;
        readonly string folder = Path.Combine(Path.GetTempPath(), "pritevel-tests-" + Guid.NewGuid().ToString("N"));

        public JobsTests()
        {
            Directory.CreateDirectory(folder);
            // Threshold 5, at least 2 channels in an event, 10 s window, 1 s step.
            File.WriteAllText("advsettings.stg", "5\n2\n10\n1\n");
            form = new frmMain();
            // Code that reaches the main window through Program.frmmain then finds this instance
            // rather than one from an earlier test.
            Program.frmmain = form;
            // These lists are static and outlive earlier test instances, so they are cleared after
            // construction. All_Headers belongs to the instance but is cleared as well, which
            // keeps all four lists matched at zero.
            frmMain.All_Data.Clear();
            form.All_Headers.Clear();
            frmMain.All_EventThresholds.Clear();
            frmMain.All_Events.Clear();
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Writes an ASCII COMTRADE pair (scale a = 0.001) and returns the .cfg path.</summary>
        string WriteComtrade(DoubleMatrix data, string name = "rec")
        {
            // Second line: total channels, then the analog count with A and zero digital channels
            // with D, in the COMTRADE layout.
            StringBuilder cfg = new StringBuilder("Test,PMU1,1999\n" + data.Rows + "," + data.Rows + "A,0D\n");
            for (int ch = 0; ch < data.Rows; ch++)
                cfg.Append((ch + 1) + ",Ch" + (ch + 1) + ",,,kV,0.001,0,0,-99999999,99999999,1,1,P\n");
            cfg.Append("60\n1\n" + TestSignals.Fs + "," + data.Cols + "\n13/12/2026,10:15:00.000000\n13/12/2026,10:15:40.000000\nASCII\n1\n");
            StringBuilder dat = new StringBuilder();
            for (int i = 0; i < data.Cols; i++)
            {
                // Sample number, then a timestamp in microseconds; 33333 µs is one sample period
                // at 30 samples/s.
                dat.Append((i + 1) + "," + (i * 33333));
                for (int ch = 0; ch < data.Rows; ch++)
                    dat.Append("," + Math.Round(data[ch, i] * 1000).ToString(CultureInfo.InvariantCulture));
                dat.Append("\n");
            }
            string path = Path.Combine(folder, name + ".cfg");
            File.WriteAllText(path, cfg.ToString());
            File.WriteAllText(Path.ChangeExtension(path, ".dat"), dat.ToString());
            return path;
        }

        void LoadRecord()
        {
            frmLoadDatacfg loader = new frmLoadDatacfg();
            // 300 s at 30 samples/s is 9000 samples, with the oscillation starting at sample 3600.
            // That is 120 s after the 10:15:00 start, i.e. 10:17:00.
            loader.ReadComtrade(WriteComtrade(TestSignals.Damped(3, 300 * TestSignals.Fs, start: 120 * TestSignals.Fs, noise: 0.01)));
            loader.DialogResult = DialogResult.OK;
            TestSignals.Call(form, "ShowLoadedData", loader);
        }

        void Run(string timer)
        {
            TestSignals.Call(form, "cmdStart_Click", null, EventArgs.Empty);
            Timer t = TestSignals.Get<Timer>(form, timer);
            // At most 1000 ticks, so a timer that never stops fails the assertion below instead of
            // looping forever.
            for (int tick = 0; t.Enabled && tick < 1000; tick++)
                TestSignals.Call(form, timer + "_Tick", null, EventArgs.Empty);
            Assert.False(t.Enabled);
        }

        [Fact]
        public void Sliding_window_analysis_finds_the_mode_after_the_event()
        {
            // A half-second step: the engines wait until a window lies wholly after the event.
            File.WriteAllText("advsettings.stg", "5\n2\n10\n0.5\n");
            LoadRecord();
            TestSignals.Get<CheckBox>(form, "chkSlidingWindow").Checked = true;
            Run("timer2");
            ListView results = TestSignals.Get<ListView>(form, "lstResults");
            // The event is reported about one second after the oscillation starts at 10:17:00.
            Assert.Contains(TestSignals.Get<ListView>(form, "lstReport").Items.Cast<ListViewItem>(), item => item.Text.StartsWith("Possible event detected @ 10:17:01"));
            Assert.NotEmpty(results.Items);
            foreach (ListViewItem item in results.Items)
            {
                Assert.InRange(double.Parse(item.SubItems[2].Text), 0.49, 0.51);
                Assert.InRange(double.Parse(item.SubItems[3].Text), 4.5, 5.5);
            }
        }
    }
}
