/*
 * Checks loading, saving and exporting of sessions in the main window. Logs in the program's own
 * format come from Ui.WriteLog, with optional .inf files beside them (session name, then comment)
 * and .tag model files. Two other formats are written here line by line with the two builders
 * below. Files reach the window through the open dialog answered with Ui.Files, or as command-line
 * arguments to the program's entry point. Each test then reads m_loggingSessions, the table, the
 * graph or the status text, and checks what save, save as, export and the close prompt wrote to
 * disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Hyperion.IO.Serial.RDU;
using Hyperion.Model;
using Xunit;

namespace Hyperion.Tests
{
    public class LogFileTests
    {
        private static List<LoggingSession> Sessions(Form dlg)
        {
            return Ui.Get<List<LoggingSession>>(dlg, "m_loggingSessions");
        }

        /// <summary>An EagleTree line of 31 fields: ms, session start flag, volts, amps, temps, rpm.</summary>
        private static string EagleTreeLine(int ms, int start, int volts, int amps, int temp, int rpm)
        {
            // Every field starts as "0"; the six values go into fixed positions, temp into fields
            // 10, 11 and 12, and all are joined by single spaces.
            string[] f = Enumerable.Repeat("0", 31).ToArray();
            f[0] = ms.ToString(); f[1] = start.ToString();
            f[8] = volts.ToString(); f[9] = amps.ToString();
            f[10] = temp.ToString(); f[11] = temp.ToString(); f[12] = temp.ToString();
            f[13] = rpm.ToString();
            return string.Join(" ", f);
        }

        /// <summary>A Castle ICE row: seven 12-character columns joined by ", ".</summary>
        private static string IceRow(params string[] columns)
        {
            // PadLeft right-aligns each value in 12 characters; longer values are kept whole.
            return string.Join(", ", columns.Select(c => c.PadLeft(12)));
        }

        /// <summary>Shows the table view, as a user does before selecting rows in it.</summary>
        private static ListView Table(Form dlg)
        {
            Ui.Get<TabControl>(dlg, "tcPrimaryFunctions").SelectedTab = Ui.Get<TabPage>(dlg, "tpTableView");
            Application.DoEvents();
            return Ui.Get<ListView>(dlg, "lvLog");
        }

        [Fact]
        public void OpenNativeLogsFromFileMenu()
        {
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 5);
            string b = Ui.WriteLog(Path.Combine(dir, "b.log"), 3);
            // a.inf: its first line becomes the session name and the rest its comment.
            File.WriteAllText(Path.Combine(dir, "a.inf"), "First flight\r\nwindy\r\n");
            // a.tag holds a model with pole count 14 and gear ratio 4.4, shown once a is picked.
            new ModelHandler().SaveModelAs(new ModelItem { modelName = "Glider", modelDescription = "Two metres", poleCount = 14, gearRatio = 4.4m }, Path.Combine(dir, "a.tag"));
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(a, b));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Empty(Ui.Messages);
            // b has no .inf, so its name is its file name without the extension.
            Assert.Equal(new[] { "First flight", "b" }, Sessions(dlg).Select(s => s.SessionName));
            Assert.Equal(2, Ui.Get<ToolStripComboBox>(dlg, "tscbSessions").Items.Count);
            // The comment comes back with a line break after it.
            Assert.Equal("windy" + Environment.NewLine, Sessions(dlg)[0].SessionComment);
            // b, the last one opened, is shown in the table and the graph; it has no tag, so a's is cleared.
            Assert.Equal(3, Ui.Get<ListView>(dlg, "lvLog").Items.Count);
            Assert.Equal(3, Ui.Get<ZedGraph.ZedGraphControl>(dlg, "zgcMainGraph").GraphPane.CurveList[0].NPts);
            Assert.Equal("", Ui.Get<ToolStripLabel>(dlg, "lbTagged").Text);
            // Picking a shows its samples and its tag.
            Ui.Get<ToolStripComboBox>(dlg, "tscbSessions").SelectedIndex = 0;
            Assert.Equal(5, Ui.Get<ListView>(dlg, "lvLog").Items.Count);
            Assert.Equal("Glider", Ui.Get<ToolStripLabel>(dlg, "lbTagged").Text);
            Assert.Contains("Pole count: 14", Ui.Get<Label>(dlg, "lbTag_Information").Text);
            Assert.Equal(4.4m, Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio").Value);
            // A log with a bad line after its first sample is refused.
            string c = Ui.WriteLog(Path.Combine(dir, "c.log"), 3);
            // Voltages count up from 11.00 by 0.10, so "11.10," is the second row's voltage;
            // "11.1x" makes that row unreadable.
            File.WriteAllText(c, File.ReadAllText(c).Replace("11.10,", "11.1x,"));
            // The file dialog's answer, then OK for the format message.
            Ui.Answer(Ui.Files(c), Ui.Press(DialogResult.OK));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.StartsWith("Fileformat is unknown", Ui.Messages.Single());
            // The two sessions already open are left as they were.
            Assert.Equal(2, Sessions(dlg).Count);
            Ui.Close(dlg);
        }

        [Fact]
        public void OpenEagleTreeLogWithTwoSessions()
        {
            string file = Path.Combine(Ui.TempDir(), "et.txt");
            // A single header line before the rows.
            var lines = new List<string> { "Milliseconds header line" };
            // Session 1: 24 rows at 4 a second with whole-second stamps, 36 A (2 mAh a row);
            // session 2: 20 rows at 5 a second.
            for (int i = 0; i < 24; i++) lines.Add(EagleTreeLine(1000 + 1000 * (i / 4), i == 0 ? 1 : 0, 1200, 3600, 250, 9000));
            // Field 1 is 1 only on row 0 of each loop, so the rows split into two sessions.
            for (int i = 0; i < 20; i++) lines.Add(EagleTreeLine(1000 * (i / 5), i == 0 ? 1 : 0, 1100, 1800, 200, 8000));
            File.WriteAllLines(file, lines);
            // A second file, picked with it, holds the second session alone.
            string second = Path.Combine(Path.GetDirectoryName(file), "et2.txt");
            // The header, then lines.Skip(25), which drops the header and session 1's 24 rows and
            // keeps session 2's 20.
            File.WriteAllLines(second, lines.Take(1).Concat(lines.Skip(25)));
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(2, file, second));
            // The toolbar Open button takes the same path as the menu.
            Ui.Get<ToolStripButton>(dlg, "tsbOpen").PerformClick();
            Ui.Done();
            Assert.Empty(Ui.Messages);
            // Two sessions from the first file, one from the second.
            Assert.Equal(new[] { 24, 20, 20 }, Sessions(dlg).Select(s => s.Samples.Count));
            List<DataSample> s1 = Sessions(dlg)[0].Samples;
            // Rows sharing a whole-second stamp are spread evenly over it: the four rows stamped
            // 1000 ms get 1, 1.25, 1.5 and 1.75 s.
            Assert.Equal(new[] { 1, 1.25, 1.5, 1.75, 2, 2.25, 2.5, 2.75 }, s1.Take(8).Select(s => s.Timer));
            Assert.Equal(new[] { 2, 4, 6, 8, 10, 12, 14, 16 }, s1.Take(8).Select(s => s.ChargeOut));
            // Session 2 has five rows a second from 0 ms, so row i is at i / 5 s, rounded to three
            // digits before comparing.
            Assert.Equal(Enumerable.Range(0, 20).Select(i => i / 5.0), Sessions(dlg)[1].Samples.Select(s => Math.Round(s.Timer, 3)));
            // The raw 1200 reads as 12 V and 250 as 25 °C; RPM is taken as it is.
            Assert.Equal(12f, s1[0].Voltage);
            Assert.Equal(25f, s1[0].Temp1SI);
            Assert.Equal(9000, s1[0].RPM);
            // The table shows the last session loaded, with 20 rows.
            Assert.Equal(20, Ui.Get<ListView>(dlg, "lvLog").Items.Count);
            Ui.Close(dlg);
        }

        [Fact]
        public void OpenCastleIceLogWithTwoSessions()
        {
            string file = Path.Combine(Ui.TempDir(), "ice.csv");
            // Text before the first start line is skipped.
            var lines = new List<string> { "text before the first session" };
            for (int n = 0; n < 2; n++)
            {
                // Each session opens with a start line giving its sample time in seconds, then a
                // row of column names.
                lines.Add("# Start Of Session - Sample Time: " + (n == 0 ? "0.25" : "0.1"));
                lines.Add(IceRow("Throttle", "Temp", "Volts", "Ripple", "Amps", "Temp F", "RPM"));
                // 36 A at 4 rows a second is 2.5 mAh a row, at 10 rows a second 1 mAh.
                for (int i = 0; i < 12; i++) lines.Add(IceRow("1.5", "40.0", "11.10", "0.1", "36.00", "212.0", "12000"));
            }
            File.WriteAllLines(file, lines);
            string second = Path.Combine(Path.GetDirectoryName(file), "ice2.csv");
            // An identical second file, so four sessions of twelve rows load in order.
            File.Copy(file, second);
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(3, file, second));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Empty(Ui.Messages);
            Assert.Equal(new[] { 12, 12, 12, 12 }, Sessions(dlg).Select(s => s.Samples.Count));
            // Each session starts from zero charge and time, at the rate its start line gives.
            for (int n = 0; n < 4; n++)
            {
                List<DataSample> s = Sessions(dlg)[n].Samples;
                int rate = n % 2 == 0 ? 4 : 10;
                // Even sessions add 2.5 mAh a row, so running totals 2.5, 5, 7.5, 10 are kept as
                // 2, 5, 7, 10; odd sessions add 1 mAh a row, 1 to 12.
                Assert.Equal(n % 2 == 0 ? new[] { 2, 5, 7, 10, 12, 15, 17, 20, 22, 25, 27, 30 } : Enumerable.Range(1, 12).ToArray(), s.Select(x => x.ChargeOut));
                // Timer is row / rate: at 4 rows a second row 3 is 0.75 s, at 10 it is 0.3 s.
                Assert.Equal(Enumerable.Range(0, 12).Select(i => (double)i / rate), s.Select(x => Math.Round(x.Timer, 3)));
                Assert.Equal(11.1f, s[0].Voltage);
                Assert.Equal(36f, s[0].Current);
                // Temp F 212.0 becomes Temp1SI 100 °C, and the Temp column's 40.0 becomes Temp2SI.
                Assert.Equal(100f, s[0].Temp1SI, 3);
                Assert.Equal(40f, s[0].Temp2SI);
                Assert.Equal(12000, s[0].RPM);
            }
            Ui.Close(dlg);
        }

        [Fact]
        public void OpenLogsFromCommandLine()
        {
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 4);
            string b = Ui.WriteLog(Path.Combine(dir, "b.log"), 2);
            // Stay null and -1 until the window is seen, so a window that never shows fails the
            // checks.
            string[] names = null;
            int rows = -1;
            // A Windows Forms timer ticks from the message loop the entry point runs on this
            // thread, so the tick can read the window and press Exit.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    EmeterV2SuiteDlg dlg = f as EmeterV2SuiteDlg;
                    // Skips other forms and any main window not yet visible.
                    if (dlg == null || !dlg.Visible) continue;
                    timer.Stop();
                    names = Sessions(dlg).Select(s => s.SessionName).ToArray();
                    rows = Ui.Get<ListView>(dlg, "lvLog").Items.Count;
                    // Exit ends the program's message loop, which lets the Invoke below return.
                    Ui.Get<ToolStripMenuItem>(dlg, "exitToolStripMenuItem").PerformClick();
                    return;
                }
            };
            timer.Start();
            Ui.Answer();
            // The entry point gets a and b as its arguments and returns only when the program
            // exits.
            typeof(EmeterV2SuiteDlg).Assembly.EntryPoint.Invoke(null, new object[] { new[] { a, b } });
            timer.Dispose();
            Assert.True(Ui.Messages.Count == 0, string.Join(" | ", Ui.Messages));
            Assert.Equal(new[] { "a", "b" }, names);
            // b, the last file given, fills the table with its two rows.
            Assert.Equal(2, rows);
        }

        [Fact]
        public void SaveWritesBackOrAsksForName()
        {
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 4);
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(a));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            // Name and comment edited in the window; Save writes them to a.inf as two lines.
            Ui.Get<TextBox>(dlg, "tbSessionName").Text = "Renamed";
            Ui.Get<TextBox>(dlg, "tbSessionComment").Text = "calm";
            // Opened from a file: written back without a dialog.
            Ui.Answer();
            Ui.Get<ToolStripButton>(dlg, "tsbSave").PerformClick();
            Assert.Empty(Ui.Messages);
            Assert.Equal("Renamed saved", Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus").Text);
            Assert.Equal("Renamed\r\ncalm", File.ReadAllText(Path.Combine(dir, "a.inf")));

            // A session made from a table selection asks for a file name.
            ListView lv = Table(dlg);
            // Rows 1 and 2 of a become the new session "Renamed (copy)", which has no file yet.
            lv.Items[1].Selected = true;
            lv.Items[2].Selected = true;
            Ui.Call(dlg, "createNewSessionBasedOnSelectionToolStripMenuItem_Click", null, EventArgs.Empty);
            string c = Path.Combine(dir, "c.log");
            Ui.Answer(Ui.Files(c));
            // Saving a session with no file shows the file dialog, answered with c.
            Ui.Get<ToolStripMenuItem>(dlg, "saveToolStripMenuItem").PerformClick();
            Ui.Done();
            Assert.Equal("Renamed (copy) saved", Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus").Text);

            // Opening them again gives the same samples, name and comment.
            Ui.Answer(Ui.Files(a, c));
            // a and c are opened after the two already open, so s[2] is the reopened a and s[3]
            // the reopened c.
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            List<LoggingSession> s = Sessions(dlg);
            Assert.Equal(new[] { "Renamed", "Renamed (copy)", "Renamed", "Renamed (copy)" }, s.Select(x => x.SessionName));
            Assert.Equal("calm" + Environment.NewLine, s[2].SessionComment);
            Assert.Equal(s[0].Samples.Select(x => x.Voltage), s[2].Samples.Select(x => x.Voltage));
            Assert.Equal(s[0].Samples.Select(x => x.Timer), s[2].Samples.Select(x => x.Timer));
            // The copy keeps its rows' seconds, 1 and 2, and currents 20 + 1 and 20 + 2.
            Assert.Equal(new[] { 1d, 2 }, s[3].Samples.Select(x => x.Timer));
            Assert.Equal(new[] { 21f, 22f }, s[3].Samples.Select(x => x.Current));
            Ui.Close(dlg);
        }

        [Fact]
        public void SaveAsAsksForNameAndTakesTheTagAlong()
        {
            // A folder whose name holds the log extension text keeps its name in the tag's path.
            string dir = Directory.CreateDirectory(Path.Combine(Ui.TempDir(), "field.logs")).FullName;
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 3);
            // a's tag, which save as must copy next to b.
            new ModelHandler().SaveModelAs(new ModelItem { modelName = "Glider", poleCount = 2, gearRatio = 1 }, Path.Combine(dir, "a.tag"));
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(a));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            string b = Path.Combine(dir, "b.log");
            Ui.Answer(Ui.Files(b));
            Ui.Get<ToolStripMenuItem>(dlg, "saveasToolStripMenuItem").PerformClick();
            Ui.Done();
            // The status names the session, still a, although the log went to b.
            Assert.Equal("a saved", Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus").Text);
            // b.log matches a.log exactly, and b.inf holds the name "a" with an empty comment.
            Assert.Equal(File.ReadAllText(a), File.ReadAllText(b));
            Assert.Equal("a\r\n", File.ReadAllText(Path.Combine(dir, "b.inf")));
            Assert.True(File.Exists(Path.Combine(dir, "b.tag")));
            Ui.Close(dlg);
        }

        [Fact]
        public void ExportCsvInDisplayUnits()
        {
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 2);
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(a));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            // Fahrenheit is set on the window directly and the display refreshed, so the export
            // uses it.
            Ui.Set(dlg, "m_tempUnit", "fahrenheit");
            Ui.Call(dlg, "updateSessionDisplay");
            string csv = Path.Combine(dir, "a.csv");
            string[] formats = null;
            Ui.Answer(Ui.With<ExportSessionDlg>(d =>
            {
                // The formats the export dialog offers, read before OK; csv is the only one.
                formats = Ui.Get<ComboBox>(d, "cboFormat").Items.Cast<ExportFormatIdentifier>().Select(f => f.Value).ToArray();
                Ui.Get<Button>(d, "cmdOK").PerformClick();
            }), Ui.Files(csv));
            // The format dialog comes first, then the file dialog answered with a.csv.
            Ui.Get<ToolStripMenuItem>(dlg, "exportToolStripMenuItem").PerformClick();
            Ui.Done();
            Assert.Equal(new[] { "csv" }, formats);
            Assert.StartsWith("a exported as ", Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus").Text);
            string[] lines = File.ReadAllLines(csv);
            // A header and one line per sample.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Time;Volts;Amps;RPM;", lines[0]);
            // Ambient 20 °C and temp 1 at 30 and 31 °C, shown in Fahrenheit.
            Assert.Equal("00:00:00;11.00;020.0;10000;00000;00000;00000;068.0;086.0;087.8;089.6;01500;00;00000;000;", lines[1]);
            // Second sample: 11.10 V, 21.0 A, 10100 RPM and 10 mAh, zero-padded as in the first
            // line.
            Assert.StartsWith("00:00:01;11.10;021.0;10100;00010;", lines[2]);
            Ui.Close(dlg);
        }

        [Fact]
        public void ClosingWithChangedSessionAsksAndSaves()
        {
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 4);
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(a));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            // Deleting row 0 changes a, so closing asks to save it.
            Table(dlg).Items[0].Selected = true;
            Ui.Call(dlg, "deleteSamplesToolStripMenuItem_Click", null, EventArgs.Empty);
            // A copy made from a selection was never saved: Yes asks for its file name.
            Table(dlg).Items[1].Selected = true;
            Table(dlg).Items[2].Selected = true;
            // Rows 1 and 2 of what is left, a's original rows 2 and 3, become the copy.
            Ui.Call(dlg, "createNewSessionBasedOnSelectionToolStripMenuItem_Click", null, EventArgs.Empty);
            string c = Path.Combine(dir, "c.log");
            // Yes to both prompts: a is written back in place, and the copy asks for a file and
            // gets c.
            Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.Yes), Ui.Files(c));
            dlg.Close();
            Ui.Done();
            Assert.Equal(Enumerable.Repeat("Session has been changed but has not been saved, save now?", 2), Ui.Messages);
            // The header and the three samples left after the deletion.
            Assert.Equal(4, File.ReadAllLines(a).Length);
            // The copied rows: volts to time as in a's second and third rows.
            Assert.Equal(File.ReadAllLines(a).Skip(2).Select(l => l.Remove(45)), File.ReadAllLines(c).Skip(1).Select(l => l.Remove(45)));
            // The copy's name gets " (copy)" and an empty comment.
            Assert.Equal("a (copy)\r\n", File.ReadAllText(Path.Combine(dir, "c.inf")));
        }

        [Fact]
        public void FailedSaveIsReportedAndKeepsChanges()
        {
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 3);
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(a));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Table(dlg).Items[0].Selected = true;
            // The deletion marks a changed.
            Ui.Call(dlg, "deleteSamplesToolStripMenuItem_Click", null, EventArgs.Empty);
            // With the folder removed, writing a back fails.
            Directory.Delete(dir, true);
            Ui.Answer();
            Ui.Get<ToolStripButton>(dlg, "tsbSave").PerformClick();
            Assert.Empty(Ui.Messages);
            // The failure shows in the status line, not in a message box, and the session stays
            // marked changed.
            Assert.Equal("Error saving a", Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus").Text);
            Assert.True(Sessions(dlg)[0].isDirty);
            Ui.Close(dlg);
        }

        [Fact]
        public void UnknownFileFormatIsReportedAndProgramGoesOn()
        {
            string dir = Ui.TempDir();
            string bad = Path.Combine(dir, "notes.log");
            // Text in no known log layout, under the native extension.
            File.WriteAllText(bad, "just some text\r\n");
            string good = Ui.WriteLog(Path.Combine(dir, "good.log"), 2);
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(bad), Ui.Press(DialogResult.OK));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            // The message names the refused file, and no session is added.
            Assert.Equal(new[] { "Fileformat is unknown, please selected another file: " + bad }, Ui.Messages);
            Assert.Empty(Sessions(dlg));
            Ui.Answer(Ui.Files(good));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            // A good file opened afterwards loads as usual.
            Assert.Single(Sessions(dlg));
            Ui.Close(dlg);
        }
    }
}
