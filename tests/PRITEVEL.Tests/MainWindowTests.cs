/*
 * Creates the main window, registers it as Program.frmmain and shows it, then checks by reflection
 * that its named controls and timers exist, that four algorithms are listed and that the
 * mode-shape plot starts with one curve. It also checks that toggling chkSlidingWindow moves
 * tabControl1 to tab 1 and back to tab 0.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace PRITEVEL.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Main_window_builds_with_its_controls_and_wired_handlers()
        {
            using (frmMain form = new frmMain())
            {
                // Assigned before Show, so code that reaches the main window through
                // Program.frmmain during Show finds this instance.
                Program.frmmain = form;
                form.Show();
                foreach (string name in new[] { "lstSignals", "txtStarth", "txtEnds", "chkProny", "plotTime", "plotFreq", "plotDamp", "plotModeShape", "lstResults", "lstReport", "cmdStart", "cmdStop", "mnuMain", "timer1", "timer5" })
                    Assert.NotNull(TestSignals.Get<object>(form, name));
                // lstAlgorithms is static, so it is read from the type rather than from the form.
                Assert.Equal(4, frmMain.lstAlgorithms.Count);
                // The unit circle is curve 0 of the mode-shape plot.
                Assert.Single(TestSignals.Get<ZedGraph.ZedGraphControl>(form, "plotModeShape").GraphPane.CurveList);

                // chkSlidingWindow's CheckedChanged handler switches to the sliding-window tab.
                TestSignals.Get<CheckBox>(form, "chkSlidingWindow").Checked = true;
                Assert.Equal(1, TestSignals.Get<TabControl>(form, "tabControl1").SelectedIndex);
                TestSignals.Get<CheckBox>(form, "chkSlidingWindow").Checked = false;
                // Unchecking returns to the first tab, so the handler switches both ways.
                Assert.Equal(0, TestSignals.Get<TabControl>(form, "tabControl1").SelectedIndex);
                form.Close();
            }
        }
    }
}
