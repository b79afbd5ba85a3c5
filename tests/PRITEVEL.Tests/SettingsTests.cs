/*
 * Exercises case saving, the settings dialogs, the about box, the log, plot symbols and option
 * toggles by calling their private handlers through TestSignals instead of clicking. Most tests
 * load a record into the shared form with LoadRecord, may run an analysis through a timer handler,
 * and then read list views, plots and fields back. Tests that let a dialog write a file run inside
 * Keeping, which writes the named file's earlier text back afterwards, even when an assertion
 * fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace PRITEVEL.Tests
{
    /// <summary>
    /// Case, settings, about, log, plot symbols and option toggles, through the
    /// handlers behind their menus; no dialog is shown.
    /// </summary>
    public partial class JobsTests
    {
        /// <summary>Single-window run of Matrix Pencil, HTLS and ERA over 10:17:00-10:17:20.</summary>
        void SingleWindow()
        {
            // With Prony unchecked, the remaining three algorithms run.
            TestSignals.Get<CheckBox>(form, "chkProny").Checked = false;
            Times("10:17:00", "10:17:20");
            // timer1 drives the single-window analysis; the sliding-window test runs timer2
            // instead.
            Run("timer1");
        }

        /// <summary>
        /// Flattens each list view row into its sub-item texts joined by '|'. The first sub-item is
        /// the item's own text, so a row showing "10:17:00" and "event" becomes "10:17:00|event".
        /// </summary>
        static string[] Rows(Form window, string list)
        {
            return TestSignals.Get<ListView>(window, list).Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))).ToArray();
        }

        /// <summary>
        /// Loads a settings dialog, types into its boxes and presses its Done button; returns the
        /// lines it wrote to its file.
        /// </summary>
        static string[] Done(Form dialog, string load, string done, string file, params (string box, string text)[] typed)
        {
            // The load handler fills the boxes from the file first, so only the typed boxes differ
            // from what was stored.
            TestSignals.Call(dialog, load, null, EventArgs.Empty);
            foreach ((string box, string text) in typed)
                TestSignals.Get<TextBox>(dialog, box).Text = text;
            // The done handler parses the boxes and writes the file, which is read back only after
            // it returns.
            TestSignals.Call(dialog, done, null, EventArgs.Empty);
            return File.ReadAllLines(file);
        }

        /// <summary>Restores a settings file after a test that lets a dialog write it.</summary>
        static void Keeping(string file, Action test)
        {
            // The file must already exist, or ReadAllText throws before the test runs.
            string saved = File.ReadAllText(file);
            try { test(); }
            finally { File.WriteAllText(file, saved); }
        }

        [Fact]
        public void A_saved_case_brings_signals_settings_and_results_back()
        {
            LoadRecord();
            SingleWindow();
            // Unchecking the second channel after the run means the saved check state differs from
            // the state a load gives by default.
            TestSignals.Get<CheckedListBox>(form, "lstSignals").SetItemChecked(1, false);
            string[] modes = Rows(form, "lstMP"), results = Rows(form, "lstResults");
            Assert.NotEmpty(results);
            // saveCaseToolStripMenuItem_Click and loadCaseToolStripMenuItem_Click after their folder dialog.
            RefactorUnit.CommonFuns.SaveFieldsToFile(form, "", folder, true, null, "", BravaTro.ToSaveTypeList, null, true, false, 2, false, true);
            RefactorUnit.FormSerialisor.Serialise(form, folder + "\\form.xml");
            // Clearing All_Data means the fresh window can only get its signals from the saved
            // files.
            frmMain.All_Data.Clear();
            using (frmMain fresh = new frmMain())
            {
                Program.frmmain = fresh;
                fresh.Show();
                // The same call with its last flag false reads the fields back from folder, as the
                // load handler does.
                RefactorUnit.CommonFuns.SaveFieldsToFile(fresh, "", folder, true, null, "", BravaTro.ToSaveTypeList, null, true, false, 2, false, false);
                RefactorUnit.FormSerialisor.Deserialise(fresh, folder + "\\form.xml");

                Assert.Equal(3, frmMain.All_Data.Count);
                CheckedListBox signals = TestSignals.Get<CheckedListBox>(fresh, "lstSignals");
                Assert.Equal(new[] { "Ch1", "Ch2", "Ch3" }, signals.Items.Cast<string>());
                // Indices 0 and 2 match the unchecking of index 1 before the save.
                Assert.Equal(new[] { 0, 2 }, signals.CheckedIndices.Cast<int>());
                Assert.Equal("Ch1", TestSignals.Get<ZedGraphControl>(fresh, "plotTime").GraphPane.CurveList[0].Label.Text);
                Assert.False(TestSignals.Get<CheckBox>(fresh, "chkProny").Checked);
                Assert.Equal("20", TestSignals.Get<TextBox>(fresh, "txtEnds").Text);
                // The mode and result rows equal those captured before the save, so they come back
                // from the files without a new run.
                Assert.Equal(modes, Rows(fresh, "lstMP"));
                Assert.Equal(results, Rows(fresh, "lstResults"));
                fresh.Close();
            }
        }

        [Fact]
        public void Settings_file_keeps_percent_and_the_dialog_gives_the_fractions_Start_reads()
        {
            Keeping("settings.stg", () =>
            {
                frmSettings settings = new frmSettings();
                // The typed 15, 2 and 4 are written as typed, in percent, while the dialog's
                // MaxDamping holds the fraction 15 / 100 = 0.15.
                Assert.Equal(new[] { "15", "2", "2", "0.15", "0.025", "4", "10", "2", "125", "0.1", "0.1", "0.1" },
                    Done(settings, "frmSettings_Load", "cmdDone_Click", "settings.stg", ("txtMaxDamp", "15"), ("txtMinEnergy", "2"), ("txtratioRange", "4")));
                Assert.Equal(0.15, settings.MaxDamping);

                LoadRecord();
                // Start reads settings.stg; Stop ends the run at once, because only the values
                // read at start are checked.
                TestSignals.Call(form, "cmdStart_Click", null, EventArgs.Empty);
                TestSignals.Call(form, "cmdStop_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { settings.MaxDamping, settings.MinEnergy, settings.ratioRange }, new[] { form.MaxDamping, form.MinEnergy, form.ratioRange });
            });
        }

        [Fact]
        public void Settings_dialog_writes_its_default_once_for_a_box_that_does_not_parse()
        {
            Keeping("settings.stg", () =>
            {
                frmSettings settings = new frmSettings();
                // Every TextBox on every tab page gets "x", so no box parses.
                var typed = TestSignals.Get<TabControl>(settings, "tabcontrol1").TabPages.Cast<TabPage>()
                    .SelectMany(page => page.Controls.OfType<TextBox>()).Select(box => (box.Name, "x")).ToList();
                // A number that is no whole number in an integer box.
                typed.Add(("txtConsis", "2.5"));
                // Each failed box writes its default once, giving twelve lines; for example, the
                // maximum damping box writes "20".
                Assert.Equal(new[] { "20", "0.1", "2.00", "0.15", "0.025", "3.5", "10", "2", "125", "0.1", "0.1", "0.1" },
                    Done(settings, "frmSettings_Load", "cmdDone_Click", "settings.stg", typed.ToArray()));
                // The fractions are the defaults divided by 100: 20 gives 0.2, 0.1 gives 0.001 and
                // 3.5 gives 0.035.
                Assert.Equal(new[] { 0.2, 0.001, 0.035 }, new[] { settings.MaxDamping, settings.MinEnergy, settings.ratioRange });
            });
        }

        [Fact]
        public void Start_takes_percent_settings_as_fractions_and_defaults_bad_or_missing_lines()
        {
            Keeping("settings.stg", () =>
            {
                // The file has only three lines: an unparsable one, 5 and 1.5; every later line is
                // missing.
                File.WriteAllText("settings.stg", "x\n5\n1.5\n");
                LoadRecord();
                TestSignals.Call(form, "cmdStart_Click", null, EventArgs.Empty);
                TestSignals.Call(form, "cmdStop_Click", null, EventArgs.Empty);
                // The bad first line gives the default 0.2, and 5 becomes 0.05. FreqUp takes 1.5
                // unscaled, and the missing lines give 0.15 and 0.035.
                Assert.Equal(new[] { 0.2, 0.05, 1.5, 0.15, 0.035 }, new[] { form.MaxDamping, form.MinEnergy, form.FreqUp, form.FreqLo, form.ratioRange });
                Assert.Equal(125, form.PronyModeO);
            });
        }

        [Fact]
        public void Advanced_settings_write_the_file_recompute_events_and_set_window_and_step()
        {
            Keeping("Importsettings.stg", () =>
            {
                LoadRecord();
                // The interval holds sample positions, which is why the check below scales its
                // bounds by Fs.
                double eventEnd = frmMain.All_Events[0].Last();
                // The second line stays "2" because txtMinNum is not typed into.
                Assert.Equal(new[] { "50", "2", "12", "2" }, Done(new frmAdvSettings(), "frmAdvSettings_Load", "Event_Update_Click", "advsettings.stg",
                    ("Event_Threshold_Adv_Input", "50"), ("txtWindow", "12"), ("txtStep", "2")));
                // EventThresh is static, so the dialog's write is visible on the main window type.
                Assert.Equal(50, frmMain.EventThresh);
                // A higher threshold ends the event interval earlier.
                Assert.InRange(frmMain.All_Events[0].Last(), 120 * TestSignals.Fs, eventEnd - 5 * TestSignals.Fs);

                Times("10:16:50", "10:17:30");
                TestSignals.Get<CheckBox>(form, "chkSlidingWindow").Checked = true;
                Run("timer2");
                // windowDisplay shows the window length just written to the advanced settings.
                Assert.Equal("12", TestSignals.Get<TextBox>(form, "windowDisplay").Text);
                // Each window with an event reports its end; the windows move by the new step.
                TimeSpan[] times = Rows(form, "lstReport").Where(row => row.StartsWith("Possible event detected @ "))
                    .Select(row => TimeSpan.Parse(row.Substring(26, 8))).ToArray();
                Assert.True(times.Length > 1);
                // Each consecutive pair differs by the new 2 s step, for example 10:17:02 after
                // 10:17:00.
                Assert.All(times.Skip(1).Zip(times, (later, earlier) => (later - earlier).TotalSeconds), gap => Assert.Equal(2, gap));
            });
        }

        [Fact]
        public void Advanced_settings_write_their_defaults_for_boxes_that_do_not_parse()
        {
            Keeping("Importsettings.stg", () =>
            {
                frmAdvSettings advanced = new frmAdvSettings();
                // Every box fails to parse, so the defaults 5, 5, 10 and 1 are written.
                Assert.Equal(new[] { "5", "5", "10", "1" }, Done(advanced, "frmAdvSettings_Load", "Event_Update_Click", "advsettings.stg",
                    ("Event_Threshold_Adv_Input", "x"), ("txtMinNum", "x"), ("txtWindow", "x"), ("txtStep", "x")));
                // The dialog's fields take the same defaults it wrote to the file.
                Assert.Equal(new[] { 5.0, 10, 1 }, new[] { advanced.EventThresh, advanced.window, advanced.stepsize });
            });
        }

        [Fact]
        public void About_names_the_program_and_its_version()
        {
            using (frmAbout about = new frmAbout())
            {
                // Single throws unless the about box holds exactly one label.
                string text = about.Controls.OfType<System.Windows.Forms.Label>().Single().Text;
                Assert.StartsWith("PRITEVEL\r\nVersion 1.0.0\r\n", text);
            }
        }

        [Fact]
        public void Log_lists_start_and_stop_with_their_time_and_clear_empties_it()
        {
            // With the log emptied, the first row belongs to this test's start.
            File.WriteAllText(frmMain.Log_Path, "");
            LoadRecord();
            TestSignals.Call(form, "cmdStart_Click", null, EventArgs.Empty);
            TestSignals.Call(form, "cmdStop_Click", null, EventArgs.Empty);
            using (frmLog log = new frmLog())
            {
                TestSignals.Call(log, "frmLog_Load", null, EventArgs.Empty);
                string[] rows = Rows(log, "lstLog");
                // The first column of the row holds the time stamp.
                DateTime started = DateTime.Parse(rows[0].Split('|')[0]);
                Assert.InRange(started, DateTime.Now.AddMinutes(-1), DateTime.Now);
                // Joining DateTime's default string with the message requires the row to store its
                // time in that same format.
                Assert.Equal(started + "|starting analysis", rows[0]);
                Assert.Contains(started + "|stopped by the user.", rows);

                TestSignals.Call(log, "CleartoolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Empty(Rows(log, "lstLog"));
                // Clear empties both the list and the log file.
                Assert.Equal("", File.ReadAllText(frmMain.Log_Path));
            }
        }

        [Fact]
        public void Symbol_and_size_go_on_the_estimate_plots_and_axes_show_clock_time()
        {
            LoadRecord();
            SingleWindow();
            // The size and the symbol are set after the run, so their handlers must restyle curves
            // that already exist.
            TestSignals.Get<NumericUpDown>(form, "numericUpDown1").Value = 9;
            TestSignals.Get<ComboBox>(form, "symbolcombobox").SelectedIndex = 1;
            foreach (string plot in new[] { "plotFreq", "plotDamp" })
                Assert.All(TestSignals.Get<ZedGraphControl>(form, plot).GraphPane.CurveList.Cast<LineItem>(), curve =>
                    Assert.Equal(new object[] { SymbolType.Star, 9f }, new object[] { curve.Symbol.Type, curve.Symbol.Size }));
            // The estimates are placed in seconds after the record start (10:15:00), the error
            // plot in seconds after the window start (10:17:00).
            Assert.Equal("\r\n10:17:20", AxisLabel("plotFreq", 140));
            Assert.Equal("\r\n10:17:05", AxisLabel("plotMP", 5));
        }

        string AxisLabel(string plot, double value)
        {
            GraphPane pane = TestSignals.Get<ZedGraphControl>(form, plot).GraphPane;
            // Reads ZedGraph's private ScaleFormatEvent delegate from the X axis and calls it with
            // the pane, the axis, the value and index 0, as ZedGraph does when it draws a label.
            Delegate format = (Delegate)typeof(Axis).GetField("ScaleFormatEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pane.XAxis);
            return (string)format.DynamicInvoke(pane, pane.XAxis, value, 0);
        }

        [Fact]
        public void Option_toggles_tick_the_signals_enable_their_groups_and_switch_tabs()
        {
            CheckBox autoSelect = TestSignals.Get<CheckBox>(form, "chkAutoSelect");
            // With no signal loaded there is none to keep ticked.
            autoSelect.Checked = true;
            autoSelect.Checked = false;
            LoadRecord();
            CheckedListBox signals = TestSignals.Get<CheckedListBox>(form, "lstSignals");
            signals.SetItemChecked(1, false);
            autoSelect.Checked = true;
            // Auto-select ticks all three channels, including the one unchecked just before.
            Assert.Equal(3, signals.CheckedItems.Count);
            Assert.True(TestSignals.Get<GroupBox>(form, "groupAutoselect").Enabled);
            autoSelect.Checked = false;
            // Turning auto-select off leaves only the first channel ticked.
            Assert.Equal(new[] { 0 }, signals.CheckedIndices.Cast<int>());
            TestSignals.Get<CheckBox>(form, "chkSlidingWindow").Checked = true;
            Assert.True(TestSignals.Get<GroupBox>(form, "groupSlidingWindow").Enabled);
            Assert.Equal(1, TestSignals.Get<TabControl>(form, "tabControl1").SelectedIndex);
        }

        /// <summary>A first run without Comtradesettings.stg shows the defaults.</summary>
        [Fact]
        public void Comtrade_settings_dialog_shows_the_defaults_without_its_file()
        {
            Keeping("Comtradesettings.stg", () =>
            {
                // With the file deleted, the load handler falls back to its defaults; Keeping
                // writes the file back afterwards.
                File.Delete("Comtradesettings.stg");
                using (frmComSettings settings = new frmComSettings())
                {
                    TestSignals.Call(settings, "frmComSettings_Load", null, EventArgs.Empty);
                    Assert.Equal("5", TestSignals.Get<TextBox>(settings, "txtMissMax").Text);
                    Assert.Equal("0.8", TestSignals.Get<TextBox>(settings, "txtMaxMinF").Text);
                }
            });
        }

        /// <summary>
        /// Holds a list and a string, which the one-file save must write as XML without being told
        /// their types.
        /// </summary>
        class Saved
        {
            public List<double> values = new List<double> { 0.5, 1.5 };
            public string name = "case";
        }

        /// <summary>The one-file XML save of fields whose types the serializer is not told of, and
        /// the listing of a type with abstract methods.</summary>
        [Fact]
        public void Fields_save_to_one_xml_file_and_abstract_members_list()
        {
            string file = Path.Combine(folder, "fields.xml");
            RefactorUnit.CommonFuns.SaveFieldsToFile(new Saved(), file);
            // Each list element appears as its own double element.
            Assert.Contains("<double>1.5</double>", File.ReadAllText(file));
            // Stream is abstract, so this only checks that listing its abstract members does not
            // throw.
            RefactorUnit.CommonFuns.GetTypeMethod(typeof(System.IO.Stream));
        }

        [Fact]
        public void LoadParam_reads_settingsFDD_into_the_values_frmSettingsFDD_shows()
        {
            form.LoadParam();
            using (frmSettingsFDD fdd = new frmSettingsFDD())
            {
                TestSignals.Call(fdd, "frmSettings_Load", null, EventArgs.Empty);
                // The first five lines of settingsFDD.stg, in file order, must match these five
                // boxes.
                Assert.Equal(File.ReadAllLines("settingsFDD.stg").Take(5),
                    new[] { "textWindowL", "textMaxModeN", "textMinConfi", "textMP_TH", "textRepeatTimeFDD" }.Select(box => TestSignals.Get<TextBox>(fdd, box).Text));
            }
        }
    }
}
