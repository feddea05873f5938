/*
 * Exercises session handling in the main dialog: opening generated logs, picking and renaming
 * sessions, table context menu edits, unit conversions, time shift, voltage normalizing, RPM
 * recalculation and the live view switch. Each test builds its logs with the Open helper, reaches
 * private members and handlers by name, and checks the session objects, the table cells and the
 * graph. Tests that write stored settings read them first and write them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Hyperion.IO.Serial.RDU;
using ZedGraph;
using Xunit;

namespace Hyperion.Tests
{
    public class SessionTests
    {
        #region Helpers
        /// <summary>
        /// Opens the main window and loads one native log per count through File > Open: log k is
        /// named "sk", row i has 12 V, 10000 rpm, altitude 10·i m, time 10 + i s and 212 in every
        /// temperature.
        /// </summary>
        private static EmeterV2SuiteDlg Open(params int[] counts)
        {
            // Each call writes to its own temporary folder, so logs named s0, s1 and so on do not
            // collide between tests.
            string dir = Ui.TempDir();
            string[] paths = new string[counts.Length];
            for (int k = 0; k < counts.Length; k++)
            {
                double[][] rows = new double[counts[k]][];
                for (int i = 0; i < counts[k]; i++)
                    rows[i] = new double[] { 12, 20, 10000, 10 * i, 0, 10 * i, 10 + i, 212, 212, 212, 212, 1500 };
                paths[k] = Ui.WriteLog(Path.Combine(dir, "s" + k + ".log"), rows);
            }
            EmeterV2SuiteDlg dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(paths));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Empty(Ui.Messages);
            return dlg;
        }

        private static List<LoggingSession> Sessions(EmeterV2SuiteDlg dlg) { return Ui.Get<List<LoggingSession>>(dlg, "m_loggingSessions"); }

        private static LoggingSession Shown(EmeterV2SuiteDlg dlg)
        {
            // The combo's SelectedValue is the shown session's ID, and the matching session is
            // looked up among the loaded sessions.
            return Sessions(dlg).Find(s => s.ID == (int)Combo(dlg).SelectedValue);
        }

        private static ComboBox Combo(EmeterV2SuiteDlg dlg) { return Ui.Get<ToolStripComboBox>(dlg, "tscbSessions").ComboBox; }

        private static ListView Table(EmeterV2SuiteDlg dlg) { return Ui.Get<ListView>(dlg, "lvLog"); }

        /// <summary>
        /// Counts the points of the first curve only, which follows the session that is shown.
        /// </summary>
        private static int GraphPoints(EmeterV2SuiteDlg dlg) { return Ui.Get<ZedGraphControl>(dlg, "zgcMainGraph").GraphPane.CurveList[0].Points.Count; }

        private static string Cell(EmeterV2SuiteDlg dlg, int row, int column) { return Table(dlg).Items[row].SubItems[column].Text; }

        private static void ShowTab(EmeterV2SuiteDlg dlg, string page)
        {
            Ui.Get<TabControl>(dlg, "tcPrimaryFunctions").SelectedTab = Ui.Get<TabPage>(dlg, page);
            Application.DoEvents();
        }

        private static void Select(EmeterV2SuiteDlg dlg, params int[] rows)
        {
            // Sets the selection to exactly the given row indexes and clears all other rows, so
            // earlier selections do not carry over.
            foreach (ListViewItem item in Table(dlg).Items) item.Selected = Array.IndexOf(rows, item.Index) >= 0;
        }

        /// <summary>Right-clicks the table, with Ctrl held or not, and returns the menu shown.</summary>
        private static ContextMenuStrip RightClick(EmeterV2SuiteDlg dlg, bool ctrl = false)
        {
            // Mono's keyboard state, as a Ctrl key press would leave it.
            object driver = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetField("driver", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The high bit (0x80) marks a key as down, so writing it for ControlKey makes the
            // handler see Ctrl as held.
            byte[] keys = Ui.Get<byte[]>(Ui.Get<object>(driver, "Keyboard"), "key_state_table");
            keys[(int)Keys.ControlKey] = (byte)(ctrl ? 0x80 : 0);
            try { Ui.Call(dlg, "lvLog_MouseUp", Table(dlg), new MouseEventArgs(MouseButtons.Right, 1, 20, 20, 0)); }
            finally { keys[(int)Keys.ControlKey] = 0; }
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(dlg, "TableViewContextMenu");
            Assert.True(menu.Visible);
            // The menu is closed again after its visibility has been checked; only its item count
            // is used by the callers.
            menu.Close();
            return menu;
        }

        private static void Click(EmeterV2SuiteDlg dlg, string item)
        {
            Ui.Get<ToolStripItem>(dlg, item).PerformClick();
        }

        private static double[] Timers(LoggingSession s) { return s.Samples.ConvertAll(x => x.Timer).ToArray(); }

        /// <summary>Runs a test that changes the session detail values, and puts the stored ones back.</summary>
        private static void KeepingDetailSettings(Action test)
        {
            string[] names = { "RecorderGearRatio", "RecorderPoleCount", "ActualGearRatio", "ActualPoleCount" };
            var settings = new Hyperion.myRegistry.Settings();
            string[] old = Array.ConvertAll(names, n => settings.GetValue(n));
            try { test(); }
            finally { for (int i = 0; i < names.Length; i++) if (old[i] != "") settings.SetValue(names[i], old[i]); }
        }
        #endregion

        [Fact]
        public void PickSessionShowsItsTableNameCommentAndGraph()
        {
            var dlg = Open(5, 3);
            // The session opened last, s1, is the one selected after opening.
            Assert.Equal(1, Combo(dlg).SelectedIndex);
            // The comment is set on the session object directly; it shows in tbSessionComment only
            // because choosing the session fills the text box from it.
            Sessions(dlg)[0].SessionComment = "first flight";

            Combo(dlg).SelectedIndex = 0;

            Assert.Equal(5, Table(dlg).Items.Count);
            // Row 4 has time 10 + 4 = 14 s, which column 5 shows as 00:00:14.
            Assert.Equal("00:00:14", Cell(dlg, 4, 5));
            Assert.Equal("s0", Ui.Get<TextBox>(dlg, "tbSessionName").Text);
            Assert.Equal("first flight", Ui.Get<TextBox>(dlg, "tbSessionComment").Text);
            Assert.Equal(5, GraphPoints(dlg));
            // Only looking at sessions changes none of them.
            Combo(dlg).SelectedIndex = 1;
            Assert.Equal(3, GraphPoints(dlg));
            Assert.False(Sessions(dlg)[0].isDirty || Sessions(dlg)[1].isDirty);
            Ui.Close(dlg);
        }

        [Fact]
        public void RenameAndCommentASession()
        {
            var dlg = Open(5, 3);
            LoggingSession shown = Shown(dlg);

            Ui.Get<TextBox>(dlg, "tbSessionName").Text = "Evening flight";
            Assert.Equal("Evening flight", Combo(dlg).Text);
            Assert.Equal("Evening flight", shown.SessionName);
            Assert.True(shown.isDirty);

            // The dirty flag is cleared so that the next assertion proves the comment change alone
            // sets it again.
            shown.isDirty = false;
            Ui.Get<TextBox>(dlg, "tbSessionComment").Text = "gusty wind";
            Assert.Equal("gusty wind", shown.SessionComment);
            Assert.True(shown.isDirty);
            // Editing the text boxes changes only the shown session, not the other loaded one.
            Assert.False(Sessions(dlg)[0].isDirty);
            Ui.Close(dlg);
        }

        [Fact]
        public void CloseAllSessionsEmptiesSessionsTableAndGraph()
        {
            var dlg = Open(5, 3);
            Click(dlg, "tsbtnCloseAllSessions");
            Assert.Empty(Sessions(dlg));
            Assert.Equal(0, Combo(dlg).Items.Count);
            Assert.False(Combo(dlg).Enabled);
            Assert.Equal(0, Table(dlg).Items.Count);
            // The graph keeps its first curve but with no points.
            Assert.Equal(0, GraphPoints(dlg));
            Ui.Close(dlg);
        }

        [Fact]
        public void TableContextMenuEditsTheSelection()
        {
            var dlg = Open(8);
            ShowTab(dlg, "tpTableView");
            LoggingSession original = Shown(dlg);
            // A plain right-click shows 10 menu items; CtrlRightClickAddsUnitConversions shows
            // that a Ctrl right-click shows 15.
            Assert.Equal(10, RightClick(dlg).Items.Count);

            // New session from rows 1-6: times 11-16, altitudes 10-60.
            Select(dlg, 1, 2, 3, 4, 5, 6);
            Click(dlg, "createNewSessionBasedOnSelectionToolStripMenuItem");
            LoggingSession copy = Shown(dlg);
            Assert.Equal("s0 (copy)", copy.SessionName);
            Assert.Equal(new double[] { 11, 12, 13, 14, 15, 16 }, Timers(copy));
            Assert.Equal(6, Table(dlg).Items.Count);

            Click(dlg, "selectallToolStripMenuItem");
            Assert.Equal(6, Table(dlg).SelectedItems.Count);
            Ui.Answer(Ui.Press(DialogResult.OK));
            Click(dlg, "calculateClimbRateToolStripMenuItem");
            Ui.Done();
            // From time 11 to 16 the altitude rises from 10 to 60, so 50 m in 5 s gives 10.00 m/s.
            Assert.EndsWith("10.00 m/s", Ui.Messages[0]);
            // As Setup leaves it when the altitude unit is feet.
            Ui.Set(dlg, "m_altUnit", "feet");
            Ui.Answer(Ui.Press(DialogResult.OK));
            Click(dlg, "calculateClimbRateToolStripMenuItem");
            Ui.Done();
            // With the unit set to feet, 10 m/s is shown as 10 / 0.3048 ≈ 32.81 feet/s.
            Assert.EndsWith("32.81 feet/s", Ui.Messages[0]);
            Ui.Set(dlg, "m_altUnit", "meters");

            Select(dlg, 1, 2);
            Click(dlg, "deleteSamplesToolStripMenuItem");
            // Rows 1 and 2 of {11..16} hold times 12 and 13, which are removed.
            Assert.Equal(new double[] { 11, 14, 15, 16 }, Timers(copy));

            Select(dlg, 1);
            Click(dlg, "cutToBeginningOfFileToolStripMenuItem");
            // With row 1 (time 14) selected, the rows before it are dropped and the selected row
            // stays.
            Assert.Equal(new double[] { 14, 15, 16 }, Timers(copy));

            Select(dlg, 1);
            Click(dlg, "cutToEndOfFileToolStripMenuItem");
            // With row 1 (time 15) selected, the rows after it are dropped and the selected row
            // stays.
            Assert.Equal(new double[] { 14, 15 }, Timers(copy));

            Click(dlg, "resampleTimeToStartFromZeroToolStripMenuItem");
            Assert.Equal(new double[] { 0, 1 }, Timers(copy));
            Assert.Equal(2, Table(dlg).Items.Count);
            Assert.Equal("00:00:01", Cell(dlg, 1, 5));
            // The row now at time 0 is the one that had time 14, and its altitude is still 10·4 =
            // 40: only times are shifted.
            Assert.Equal("40", Cell(dlg, 0, 6));
            Assert.Equal(2, GraphPoints(dlg));

            // The last row selected becomes the only one.
            Select(dlg, 1);
            Click(dlg, "cutToBeginningOfFileToolStripMenuItem");
            Assert.Equal(new double[] { 1 }, Timers(copy));
            Assert.Equal(1, Table(dlg).Items.Count);
            // All edits went to the copy; the source session keeps its 8 samples.
            Assert.Equal(8, original.Samples.Count);
            Ui.Close(dlg);
        }

        [Fact]
        public void CtrlRightClickAddsUnitConversions()
        {
            var dlg = Open(3);
            ShowTab(dlg, "tpTableView");
            LoggingSession s = Shown(dlg);
            // Holding Ctrl adds 5 conversion entries to the 10 usual ones.
            Assert.Equal(15, RightClick(dlg, true).Items.Count);

            // Each conversion marks the session changed, so closing asks to save it.
            Assert.False(s.isDirty);
            Click(dlg, "convertFromFahrenheitToCelciusToolStripMenuItem");
            // Every temperature in the log is 212, so Fahrenheit to Celsius gives 100.
            Assert.Equal(100f, s.Samples[2].Temp1SI, 3);
            Assert.Equal(100f, s.Samples[2].TempAmbientSI, 3);
            Assert.Equal("100.00", Cell(dlg, 2, 8));
            Assert.True(s.isDirty); s.isDirty = false;
            Click(dlg, "convertFromKelvinToCelciusToolStripMenuItem");
            // -173.15 is 100 - 273.15, so the Kelvin conversion works on the already converted
            // 100; Temp3 was changed by the Fahrenheit step too.
            Assert.Equal(-173.15f, s.Samples[2].Temp3SI, 3);
            Assert.True(s.isDirty); s.isDirty = false;

            // 20 feet are 6 m, 6 yards are 5 m.
            Click(dlg, "convertFromFeetToMetersToolStripMenuItem");
            Assert.Equal(6, s.Samples[2].AltitudeSI);
            Assert.True(s.isDirty); s.isDirty = false;
            Click(dlg, "convertFromYardsToMetersToolStripMenuItem");
            // Yards are converted from the 6 left by the feet step: 6 × 0.9144 ≈ 5.49, stored as
            // 5.
            Assert.Equal(5, s.Samples[2].AltitudeSI);
            Assert.True(s.isDirty);
            Assert.Equal("5", Cell(dlg, 2, 6));

            // Without Ctrl the menu is back to its 10 items.
            Assert.Equal(10, RightClick(dlg).Items.Count);
            Ui.Close(dlg);
        }

        [Fact]
        public void TimeShiftAndNormalizeVoltageFromToolsMenu()
        {
            var dlg = Open(3);
            LoggingSession s = Shown(dlg);
            int offsets = 0;
            string preset = null;
            Ui.Answer(Ui.With<TimeShiftDlg>(d =>
            {
                ComboBox list = Ui.Get<ComboBox>(d, "cboTime");
                offsets = list.Items.Count;
                preset = list.Text;
                // "+10" shifts every sample time by 10 s, turning 10, 11, 12 into 20, 21, 22.
                list.SelectedItem = "+10";
                Ui.Get<Button>(d, "btnTimeShift").PerformClick();
            }));
            Click(dlg, "bETAResample10SecondsToolStripMenuItem");
            Ui.Done();
            Assert.Equal(15, offsets);
            // The offset list holds 15 entries and starts on "+-0".
            Assert.Equal("+-0", preset);
            Assert.Equal(new double[] { 20, 21, 22 }, Timers(s));
            Assert.Equal("00:00:22", Cell(dlg, 2, 5));
            Assert.True(s.isDirty);

            Click(dlg, "bETANormalizeVoltageToolStripMenuItem");
            // The 12 V samples read 24 after normalizing.
            Assert.Equal(24f, s.Samples[0].Voltage);
            Assert.Equal("24.00", Cell(dlg, 0, 0));
            Ui.Close(dlg);
        }

        [Fact]
        public void RecalculateRescalesRpmAndKeepsTheValues()
        {
            KeepingDetailSettings(() =>
            {
                var dlg = Open(3);
                ShowTab(dlg, "tpTableView");
                LoggingSession s = Shown(dlg);
                Ui.Get<NumericUpDown>(dlg, "txtRecorder_Gear_Ratio").Value = 1.5m;
                Ui.Get<NumericUpDown>(dlg, "txtRecorder_Magnet_Count").Value = 14;
                Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio").Value = 2.5m;
                // The recorder values 1.5 and 14 and the actual values 2.5 and 10 give the ratio
                // traced below.
                Ui.Get<NumericUpDown>(dlg, "txtActual_Magnet_Count").Value = 10;
                Ui.Answer();
                // Under a culture with a decimal comma, the values are still stored with a point.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // de-DE writes 1.5 as "1,5"; the setting checks below need "1.5" even under this
                // culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try { Ui.Get<Button>(dlg, "cmdRecalculate").PerformClick(); }
                finally { Thread.CurrentThread.CurrentCulture = culture; }

                // 10000 × 1.5 × 7 / 2.5 / 5
                Assert.Empty(Ui.Messages);
                // 10000 × 1.5 = 15000, × 7 (half of 14) = 105000, ÷ 2.5 = 42000, ÷ 5 (half of 10)
                // = 8400.
                Assert.Equal(8400, s.Samples[2].RPM);
                Assert.Equal("8400", Cell(dlg, 2, 4));
                Assert.True(s.isDirty);
                var settings = new Hyperion.myRegistry.Settings();
                // Recalculate stores all four detail values as settings; KeepingDetailSettings
                // writes the old ones back afterwards.
                Assert.Equal("1.5", settings.GetValue("RecorderGearRatio"));
                Assert.Equal("14", settings.GetValue("RecorderPoleCount"));
                Assert.Equal("2.5", settings.GetValue("ActualGearRatio"));
                Assert.Equal("10", settings.GetValue("ActualPoleCount"));
                Ui.Close(dlg);
            });
        }

        [Fact]
        public void HideLiveViewWhenNotConnected()
        {
            var settings = new Hyperion.myRegistry.Settings();
            // The old value is kept so that the finally block restores it whatever the test leaves
            // behind.
            string old = settings.GetValue("HideLiveView");
            settings.SetValue("HideLiveView", "false");
            try
            {
                var dlg = Ui.MainWindow();
                TabControl tabs = Ui.Get<TabControl>(dlg, "tcPrimaryFunctions");
                TabPage live = Ui.Get<TabPage>(dlg, "tpLiveView");
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(dlg, "hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem");
                Assert.False(item.Checked);
                Assert.True(tabs.TabPages.Contains(live));

                // Checking the item stores "true" and removes the live view tab at once, even with
                // no device connected.
                item.PerformClick();
                Assert.True(item.Checked);
                Assert.Equal("true", settings.GetValue("HideLiveView"));
                Assert.False(tabs.TabPages.Contains(live));

                item.PerformClick();
                Assert.False(item.Checked);
                Assert.Equal("false", settings.GetValue("HideLiveView"));
                // Unchecking puts the very same tab page back, as the first tab.
                Assert.Same(live, tabs.TabPages[0]);
                Ui.Close(dlg);
            }
            finally { settings.SetValue("HideLiveView", old); }
        }

        [Fact]
        public void ClimbRateOfOneSampleAsksForMore()
        {
            var dlg = Open(3);
            ShowTab(dlg, "tpTableView");
            Select(dlg, 1);
            Ui.Answer(Ui.Press(DialogResult.OK));
            Click(dlg, "calculateClimbRateToolStripMenuItem");
            Ui.Done();
            // With one row selected, the climb rate gives this message instead of a result.
            Assert.Equal(new[] { "You need to select more samples to calculate the climbrate" }, Ui.Messages);
            Ui.Close(dlg);
        }

        [Fact]
        public void RecalculateRefusesOddMagnetCountAndZero()
        {
            KeepingDetailSettings(() =>
            {
                var dlg = Open(3);
                ShowTab(dlg, "tpTableView");
                NumericUpDown magnets = Ui.Get<NumericUpDown>(dlg, "txtActual_Magnet_Count");
                Button recalculate = Ui.Get<Button>(dlg, "cmdRecalculate");

                // 7 is odd, which the recalculation refuses with a message starting "Incorrect
                // magnet count.".
                magnets.Value = 7;
                Ui.Answer(Ui.Press(DialogResult.OK));
                recalculate.PerformClick();
                Ui.Done();
                Assert.StartsWith("Incorrect magnet count.", Ui.Messages[0]);

                // The control's minimum keeps a user from entering 0; lowered here to reach the check.
                NumericUpDown ratio = Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio");
                ratio.Minimum = 0;
                // A gear ratio of 0 with a valid magnet count of 10 brings up the missing values
                // message instead.
                ratio.Value = 0;
                magnets.Value = 10;
                Ui.Answer(Ui.Press(DialogResult.OK));
                recalculate.PerformClick();
                Ui.Done();
                Assert.Equal(new[] { LocalizedStrings.Recalculate_MissingValues }, Ui.Messages);
                // Neither refused recalculation changed the samples; the RPM is still the 10000
                // from the log.
                Assert.Equal(10000, Shown(dlg).Samples[0].RPM);
                Ui.Close(dlg);
            });
        }
    }
}
