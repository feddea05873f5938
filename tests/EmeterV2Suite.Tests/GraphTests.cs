/*
 * Checks how the main window draws the selected session with ZedGraph. It covers the chosen curves
 * and axes, the min/max/avg title, graph settings kept in the registry and read again at the next
 * start, zooming with the scale bar and the mouse, the crosshair, overlays and a cancelled
 * settings dialog. Each test opens generated logs through File > Open with Open, then reads the
 * pane through Pane or drives the control's protected mouse handlers by reflection. Where the
 * stored graph settings get changed, a copy taken with SavedGraphConf is written back by
 * RestoreGraphConf, because the registry key outlives every window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Hyperion.myRegistry;
using Hyperion.UI.Graphing;
using Microsoft.Win32;
using Xunit;
using ZedGraph;

namespace Hyperion.Tests
{
    public class GraphTests
    {
        /// <summary>Starts the program and opens the logs through File > Open.</summary>
        private static EmeterV2SuiteDlg Open(params string[] logs)
        {
            // The given paths answer the file dialog that the open handler shows.
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(logs));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            return dlg;
        }

        private static GraphPane Pane(EmeterV2SuiteDlg dlg)
        {
            return Ui.Get<ZedGraphControl>(dlg, "zgcMainGraph").GraphPane;
        }

        /// <summary>The graph's context menu as ZedGraph builds it on a right click.</summary>
        private static ToolStripMenuItem MenuItem(EmeterV2SuiteDlg dlg, string name)
        {
            // A new menu is built on each call, so Checked and Enabled show the window's state at
            // that moment; the lookup by name yields null when no item has that name.
            var menu = new ContextMenuStrip();
            Ui.Call(dlg, "MyContextMenuBuilder", Ui.Get<ZedGraphControl>(dlg, "zgcMainGraph"), menu, Point.Empty, ZedGraphControl.ContextMenuObjectState.Background);
            return (ToolStripMenuItem)menu.Items[name];
        }

        /// <summary>Min and max of one line of the min/max/avg title.</summary>
        private static string[] TitleLine(GraphPane pane, string name)
        {
            // A title line "Current: 20 24 22" gives { "Current:", "20", "24", "22" }: index 1 is
            // the minimum, 2 the maximum, 3 the average; carriage returns are dropped with the
            // spaces, and First throws when no line starts with the name and a colon.
            return pane.Title.Text.Split('\n').First(l => l.StartsWith(name + ":")).Split(new[] { ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The graph settings in the registry, shared by the whole run: null when there are none.</summary>
        private static GraphConfiguration SavedGraphConf()
        {
            // Any exception while reading counts as no stored settings.
            try { return new Settings().ReadGraphConf(); }
            catch (Exception) { return null; }
        }

        private static void RestoreGraphConf(GraphConfiguration conf)
        {
            // With nothing stored before, the Graphing subkey is deleted so the run leaves no
            // settings behind; false keeps a missing key from throwing.
            if (conf != null) new Settings().WriteGraphConf(conf);
            else Registry.CurrentUser.DeleteSubKeyTree(@"Software\Hyperion\Suite\Graphing", false);
        }

        [Fact]
        public void SelectedSessionIsDrawnOneCurvePerUsedAxisWithMinMaxAvgTitle()
        {
            // Generated logs hold, at second i, current 20 + i, voltage 11.00 + 0.10 × i and RPM
            // 10000 + 100 × i, as the assertions in this file read them.
            var dlg = Open(Ui.WriteLog(Path.Combine(Ui.TempDir(), "flight.log"), 5));
            GraphPane pane = Pane(dlg);

            // Two curves only, one for each used axis: current on the left axis, voltage on Y2.
            Assert.Equal(new[] { "Current", "Voltage" }, pane.CurveList.Select(c => c.Label.Text));
            Assert.Equal(new[] { 20.0, 21, 22, 23, 24 }, Enumerable.Range(0, 5).Select(i => pane.CurveList[0][i].Y));
            // Against time: seconds as fractional days on a date axis.
            Assert.Equal(AxisType.Date, pane.XAxis.Type);
            // Sample 4 lies 4 s in, plotted as 4 / 86400 of a day and compared to nine digits.
            Assert.Equal(4 / 86400.0, pane.CurveList[0][4].X, 9);
            Assert.Equal("Current (A)", pane.YAxis.Title.Text);
            Assert.Equal("Voltage (V)", pane.Y2Axis.Title.Text);
            Assert.True(pane.CurveList[1].IsY2Axis);
            Assert.StartsWith("flight", pane.Title.Text);
            // Currents 20..24 give min 20, max 24 and average 22; voltages keep two decimals,
            // 11.00..11.40 averaging 11.20.
            Assert.Equal(new[] { "Current:", "20", "24", "22" }, TitleLine(pane, "Current"));
            Assert.Equal(new[] { "Voltage:", "11.00", "11.40", "11.20" }, TitleLine(pane, "Voltage"));
            Ui.Close(dlg);
        }

        [Fact]
        public void GraphSettingsRedrawAreKeptAndDrawnAgainAtNextStart()
        {
            // Taken before anything changes, and written back in finally even when an assertion
            // fails.
            GraphConfiguration saved = SavedGraphConf();
            string log = Ui.WriteLog(Path.Combine(Ui.TempDir(), "flight.log"), 5);
            try
            {
                var dlg = Open(log);
                var empty = new List<string>();
                Ui.Answer(Ui.With<GraphSettingsDlg>(d =>
                {
                    // Names of labels, buttons and tab pages with empty text; there must be none.
                    empty.AddRange(Ui.All(d).Where(c => (c is System.Windows.Forms.Label || c is ButtonBase || c is TabPage) && string.IsNullOrEmpty(c.Text)).Select(c => c.Name));
                    // Sample number on X, RPM in slot 1 drawn magenta with circles and its scale
                    // fixed at 20000, the min/max/avg title off; Save stores all of it.
                    Ui.Get<ComboBox>(d, "cbXAxis").SelectedValue = ValueGroup.SampleNumber;
                    Ui.Get<ComboBox>(d, "cbYAxis1").SelectedValue = ValueGroup.RPM;
                    Ui.Get<PictureBox>(d, "pbYAxisColor1").BackColor = Color.Magenta;
                    Ui.Get<ComboBox>(d, "cbYAxisSymbol1").SelectedValue = SymbolType.Circle;
                    Ui.Get<CheckBox>(d, "cboxAutoScale1").Checked = false;
                    Ui.Get<TextBox>(d, "txtScaleMax1").Text = "20000";
                    Ui.Get<CheckBox>(d, "cbShowMinMaxAvg").Checked = false;
                    Ui.Get<Button>(d, "btnSave").PerformClick();
                }));
                Ui.Call(dlg, "btnGraphSettings_Click", null, EventArgs.Empty);
                Ui.Done();
                Assert.Empty(empty);

                // Drawn now, and again by the next start from the registry.
                foreach (bool restart in new[] { false, true })
                {
                    // The second pass closes the window and opens the log in a new one, so what it
                    // draws comes from the registry.
                    if (restart)
                    {
                        Ui.Close(dlg);
                        dlg = Open(log);
                    }
                    GraphPane pane = Pane(dlg);
                    Assert.Equal(AxisType.Linear, pane.XAxis.Type);
                    // RPM joins between current and voltage; its X values are the sample numbers
                    // 0..4 and its last Y is 10000 + 100 × 4 = 10400.
                    Assert.Equal(new[] { "Current", "RPM", "Voltage" }, pane.CurveList.Select(c => c.Label.Text));
                    LineItem rpm = (LineItem)pane.CurveList[1];
                    Assert.Equal(new[] { 0.0, 1, 2, 3, 4 }, Enumerable.Range(0, 5).Select(i => rpm[i].X));
                    Assert.Equal(10400, rpm[4].Y);
                    Assert.Equal(Color.Magenta.ToArgb(), rpm.Color.ToArgb());
                    Assert.Equal(SymbolType.Circle, rpm.Symbol.Type);
                    Assert.Equal("RPM (rpm)", pane.YAxisList[1].Title.Text);
                    // The fixed maximum 20000 stays on RPM's axis, and with min/max/avg off the
                    // title is the session name alone.
                    Assert.Equal(20000, pane.YAxisList[1].Scale.Max);
                    Assert.Equal("flight", pane.Title.Text);
                }
                // Autoscale turned on again scales the axis to its data.
                Ui.Answer(Ui.With<GraphSettingsDlg>(d => { Ui.Get<CheckBox>(d, "cboxAutoScale1").Checked = true; Ui.Get<Button>(d, "btnSave").PerformClick(); }));
                Ui.Call(dlg, "btnGraphSettings_Click", null, EventArgs.Empty);
                Ui.Done();
                Assert.True(Pane(dlg).YAxisList[1].Scale.MaxAuto);
                // Back on autoscale, the maximum must reach the largest RPM, 10400, and fall below
                // the old fixed 20000.
                Assert.InRange(Pane(dlg).YAxisList[1].Scale.Max, 10400, 19999);
                Ui.Close(dlg);

                // A dialog given only its first series (YAxis) holds it in the first of eight slots.
                using (var single = new GraphSettingsDlg())
                {
                    // A new dialog has no first series; setting YAxis alone yields a list of eight
                    // slots with RPM in the first.
                    Assert.Null(single.YAxis);
                    single.YAxis = new AxisSelection("RPM", ValueGroup.RPM);
                    Assert.Equal(8, single.YAxisList.Count);
                    Assert.Equal(ValueGroup.RPM, single.YAxis.SelectedValueGroup);
                }
            }
            finally
            {
                RestoreGraphConf(saved);
            }
        }

        [Fact]
        public void ScaleBarAndMouseZoomSetTheVisibleRangeAndItsMinMaxAvg()
        {
            // 120 samples, one a second; full is the unzoomed maximum of the axis, in days.
            var dlg = Open(Ui.WriteLog(Path.Combine(Ui.TempDir(), "flight.log"), 120));
            var graph = Ui.Get<ZedGraphControl>(dlg, "zgcMainGraph");
            var bar = Ui.Get<TrackBar>(dlg, "tbGraphScale");
            Func<Scale> x = () => graph.GraphPane.XAxis.Scale;
            double full = x().Max;

            // Bar value 51 halves the visible range, checked to nine digits.
            bar.Value = 51;
            Ui.Call(dlg, "tbGraphScale_Scroll", bar, EventArgs.Empty);
            Assert.Equal(full / 2, x().Max, 9);

            // A left drag over the middle half of the chart, as ZedGraph sees the mouse.
            RectangleF chart = graph.GraphPane.Chart.Rect;
            // Down at a quarter of the chart width, a move, then up at three quarters: the middle
            // half of the half-range in view, so about full / 4, within 3 s either way.
            Ui.Call(graph, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)(chart.Left + chart.Width / 4), (int)(chart.Top + 10), 0));
            Ui.Call(graph, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (int)(chart.Left + chart.Width / 2), (int)(chart.Top + 50), 0));
            Ui.Call(graph, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (int)(chart.Left + chart.Width * 3 / 4), (int)(chart.Bottom - 10), 0));

            // Axis bounds in seconds: days × 86400.
            double from = x().Min * 86400, to = x().Max * 86400;
            Assert.InRange(to - from, full * 86400 / 4 - 3, full * 86400 / 4 + 3);
            // The scale bar follows the zoom to a value between 20 and 30.
            Assert.InRange(bar.Value, 20, 30);
            // Current is 20 + the second; the title holds the samples in view only.
            string[] current = TitleLine(graph.GraphPane, "Current");
            // The first sample in view is at the first whole second at or after from: from 30.4
            // gives second 31 and current 51; the last is at the whole second at or before to.
            Assert.Equal((20 + Math.Ceiling(from)).ToString(), current[1]);
            Assert.Equal((20 + Math.Floor(to)).ToString(), current[2]);
            Ui.Close(dlg);

            // mAh per minute over a window that reaches past the last point: 10 mAh a sample, 4 samples a second.
            dlg = Open(Ui.WriteLog(Path.Combine(Ui.TempDir(), "fast.log"), Enumerable.Range(0, 40).Select(i => new double[] { 11, 20, 10000, 10 * i, 0, 0, i / 4, 20, 30, 31, 32, 1500 }).ToArray()));
            // Row i carries 10 × i mAh and time i / 4 in integer division, so four rows share each
            // second: 10 mAh × 4 × 60 = 2400 mAh a minute, and the window's rate must lie between
            // 2000 and 2400.
            Ui.Get<List<AxisSelection>>(dlg, "m_yAxes")[1] = new AxisSelection("mAh out", ValueGroup.ChargeOut);
            graph = Ui.Get<ZedGraphControl>(dlg, "zgcMainGraph");
            chart = graph.GraphPane.Chart.Rect;
            Ui.Call(graph, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)(chart.Left + chart.Width / 2), (int)(chart.Top + 10), 0));
            Ui.Call(graph, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (int)(chart.Left + chart.Width * 3 / 4), (int)(chart.Top + 50), 0));
            // Released one pixel inside the right edge, past the last sample; the regex takes the
            // signed whole number before "mah/minute" in the title.
            Ui.Call(graph, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (int)chart.Right - 1, (int)(chart.Bottom - 10), 0));
            string rate = System.Text.RegularExpressions.Regex.Match(graph.GraphPane.Title.Text, @"\((-?\d+) mah/minute\)").Groups[1].Value;
            Assert.InRange(int.Parse(rate), 2000, 2400);
            Ui.Close(dlg);
        }

        [Fact]
        public void CrosshairFollowsTheMouseWithItsValuesAndGoesOff()
        {
            var dlg = Open(Ui.WriteLog(Path.Combine(Ui.TempDir(), "flight.log"), 60));
            var graph = Ui.Get<ZedGraphControl>(dlg, "zgcMainGraph");
            var hover = Ui.Get<System.Windows.Forms.Label>(dlg, "lbHoverOver");
            // Read from a newly built menu, so the item shows the crosshair off before the click.
            ToolStripMenuItem item = MenuItem(dlg, "graphMenuEnableCrosshair");
            Assert.False(item.Checked);
            item.PerformClick();

            RectangleF chart = graph.GraphPane.Chart.Rect;
            // A move with no button pressed at the chart centre, as when hovering.
            Ui.Call(graph, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, (int)(chart.Left + chart.Width / 2), (int)(chart.Top + chart.Height / 2), 0));
            // With the crosshair on, the pane holds two graph objects and the hover label shows
            // time, current and voltage on three lines.
            Assert.Equal(2, graph.GraphPane.GraphObjList.Count);
            Assert.True(hover.Visible);
            string[] lines = hover.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(3, lines.Length);
            Assert.Matches(@"^Time \(.*\): 00:00:\d\d", lines[0]);
            Assert.Matches(@"^Current \(A\): \d+\.\d\d$", lines[1]);
            Assert.Matches(@"^Voltage \(V\): \d+\.\d\d$", lines[2]);
            // The label's right edge stays within the graph tab's client area.
            Assert.InRange(hover.Right, 0, Ui.Get<TabPage>(dlg, "tpGraph").ClientSize.Width);

            // A fresh menu again, so the check mark shows the first click; clicking once more
            // removes the objects and hides the label.
            item = MenuItem(dlg, "graphMenuEnableCrosshair");
            Assert.True(item.Checked);
            item.PerformClick();
            Assert.Empty(graph.GraphPane.GraphObjList);
            Assert.False(hover.Visible);
            Ui.Close(dlg);
        }

        [Fact]
        public void OverlayAddsTheChosenSessionOnceTwoAreLoaded()
        {
            string dir = Ui.TempDir();
            // a has five samples, b three.
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 5), b = Ui.WriteLog(Path.Combine(dir, "b.log"), 3);
            var dlg = Open(a);
            // With a single session loaded, Overlay is disabled.
            Assert.False(MenuItem(dlg, "graphmenuOverlay").Enabled);
            // Graph menu > Overlay, choosing the first session.
            Action overlayFirst = () =>
            {
                // Index 0 in the overlay dialog is the first session opened, a.
                Ui.Answer(Ui.With<OverlayDlg>(d =>
                {
                    d.cbSessions.SelectedIndex = 0;
                    Ui.Get<Button>(d, "cmdOK").PerformClick();
                }));
                MenuItem(dlg, "graphmenuOverlay").PerformClick();
                Ui.Done();
            };

            // Opening b makes it the shown session and enables Overlay.
            Ui.Answer(Ui.Files(b));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.True(MenuItem(dlg, "graphmenuOverlay").Enabled);
            overlayFirst();

            GraphPane pane = Pane(dlg);
            // b's two curves of 3 points come first, then a's of 5 as overlays, a's voltage again
            // on Y2; with min/max/avg on, the title is the localized cannot-show-values text.
            Assert.Equal(new[] { "Current", "Voltage", "Current(overlay)", "Voltage(overlay)" }, pane.CurveList.Select(c => c.Label.Text));
            Assert.Equal(new[] { 3, 3, 5, 5 }, pane.CurveList.Select(c => c.Points.Count));
            Assert.True(pane.CurveList[3].IsY2Axis);
            Assert.Equal(LocalizedStrings.Graphing_Overlay_CannotShowValues, pane.Title.Text);

            // With min/max/avg off (as Graph settings leaves it), after Close all: the title names the chosen session.
            Ui.Get<ToolStripButton>(dlg, "tsbtnCloseAllSessions").PerformClick();
            // m_showMinMaxAvg is set to false directly, as the settings dialog leaves it.
            Ui.Set(dlg, "m_showMinMaxAvg", false);
            Ui.Answer(Ui.Files(a, b));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            overlayFirst();
            // b, opened last, is shown and a, at index 0, is overlaid, giving "b and a (overlay)".
            Assert.Equal("b and a (overlay)", Pane(dlg).Title.Text);
            Ui.Close(dlg);
        }

        [Fact]
        public void CancelledGraphSettingsChangeNothingEvenAfterABadNumber()
        {
            // Compared at the end only for whether settings exist, since this test writes nothing
            // back.
            GraphConfiguration saved = SavedGraphConf();
            var dlg = Open(Ui.WriteLog(Path.Combine(Ui.TempDir(), "flight.log"), 5));
            Ui.Answer(Ui.With<GraphSettingsDlg>(d =>
            {
                Ui.Get<ComboBox>(d, "cbXAxis").SelectedValue = ValueGroup.SampleNumber;
                Ui.Get<ComboBox>(d, "cbYAxis1").SelectedValue = ValueGroup.RPM;
                // Slot 7's scale maximum gets text that is not a number; X and slot 1 are changed
                // too, so the check below shows they were not kept.
                Ui.Get<TextBox>(d, "txtScaleMax7").Text = "abc";
                // After this answer, so that the next one can close the error message.
                d.BeginInvoke((Action)delegate
                {
                    // Both saves are refused with one error message each, closed by the two OK
                    // presses; Cancel then closes the dialog.
                    Ui.Get<Button>(d, "btnSave").PerformClick();
                    // A number too large for a scale is refused the same way.
                    Ui.Get<TextBox>(d, "txtScaleMax7").Text = "99999999999";
                    Ui.Get<Button>(d, "btnSave").PerformClick();
                    Ui.Get<Button>(d, "btnCancel").PerformClick();
                });
            }), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
            Ui.Call(dlg, "btnGraphSettings_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Equal(2, Ui.Messages.Count);
            // Both refusals mention an error.
            Assert.All(Ui.Messages, m => Assert.Contains("error", m));

            // Drawn again, the graph still has the old axes, and nothing was written.
            Ui.Call(dlg, "updateMainGraph");
            // Drawn and set up again, the graph still shows Current and Voltage against time, as
            // before the dialog.
            Ui.Call(dlg, "applyMainGraphSettings");
            Assert.Equal(new[] { "Current", "Voltage" }, Pane(dlg).CurveList.Select(c => c.Label.Text));
            Assert.Equal(AxisType.Date, Pane(dlg).XAxis.Type);
            // Settings exist afterwards exactly when they existed before.
            Assert.Equal(saved == null, SavedGraphConf() == null);
            Ui.Close(dlg);
        }
    }
}
