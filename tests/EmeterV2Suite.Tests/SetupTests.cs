/*
 * Tests the suite's main window as a user would: first-start settings, the Setup dialog, the
 * update check, About, Manual and Exit, all driven through the Ui helper. Most tests call
 * ForgetSettings before and after, so they start from an empty settings key, and Stored reads
 * single values back from it. Each modal window is answered by an Ui.Answer queued before the
 * handler that opens it. Ui.Done afterwards fails if a queued window never came. The update test
 * starts a Python stub server through UpdateServer and waits for it to report ready.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Hyperion.UI.Graphing;
using Microsoft.Win32;
using Xunit;

namespace Hyperion.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Subkey under the current user's registry hive holding the program's settings, shared by
        /// ForgetSettings and Stored.
        /// </summary>
        private const string KEY = @"Software\Hyperion\Suite";

        /// <summary>Removes the program's settings, so that the next window starts as on a first start.</summary>
        private static void ForgetSettings()
        {
            // The false argument makes a missing key no error, so this also works when no settings
            // exist yet.
            Registry.CurrentUser.DeleteSubKeyTree(KEY, false);
        }

        /// <summary>
        /// Each value is cast to string, so settings are compared as text, for example "2000"
        /// rather than a number.
        /// </summary>
        private static string Stored(string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(KEY))
                return (string)k.GetValue(name);
        }

        /// <summary>Starts stubs/update_server.py answering with the given version; Kill() stops it.</summary>
        private static Process UpdateServer(string version)
        {
            // Walks up from the test output folder until a stubs/update_server.py is found, so
            // that file must sit in this folder or in one of its ancestors.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "update_server.py"))) dir = Path.GetDirectoryName(dir);
            // The script path is quoted so that spaces in it survive, and the version follows as
            // its only argument.
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "update_server.py") + "\" " + version);
            // Output can only be redirected when the shell is not used.
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process p = Process.Start(psi);
            // Blocks until the server prints its first line, so the program never checks before
            // the server is up.
            Assert.StartsWith("ready", p.StandardOutput.ReadLine());
            return p;
        }

        [Fact]
        public void FirstStartWritesDefaultsAndSecondStartReadsThem()
        {
            ForgetSettings();
            try
            {
                var first = Ui.MainWindow();
                // Right after the first window opens, the defaults are already in the registry.
                Assert.Equal("celcius", Stored("TemperatureUnit"));
                Assert.Equal("2000", Stored("ThrottleMaxPoint"));
                Assert.Equal(new Size(800, 600), first.Size);
                Assert.Equal("meters", Ui.Get<string>(first, "m_altUnit"));
                // By default the live view tab is not among the tab pages.
                Assert.False(Ui.Get<TabControl>(first, "tcPrimaryFunctions").TabPages.Contains(Ui.Get<TabPage>(first, "tpLiveView")));
                first.Size = new Size(900, 700);
                Ui.Call(first, "hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem_Click", null, EventArgs.Empty);
                // Closing is what carries the new size and the live view choice over to the second
                // window.
                Ui.Close(first);

                var second = Ui.MainWindow();
                Assert.Equal(new Size(900, 700), second.Size);
                Assert.False(Ui.Get<bool>(second, "m_HideLiveView"));
                Assert.True(Ui.Get<TabControl>(second, "tcPrimaryFunctions").TabPages.Contains(Ui.Get<TabPage>(second, "tpLiveView")));
                // COM port and auto-detect depend on the machine's ports, so they are compared
                // with whatever was stored.
                Assert.Equal(Stored("COMPort"), Ui.Get<string>(second, "m_comPort"));
                Assert.Equal(Stored("AutoDetectPort") == "true", Ui.Get<bool>(second, "m_autoDetectPort"));
                Assert.Equal("celcius", Ui.Get<string>(second, "m_tempUnit"));
                Ui.Close(second);
            }
            finally
            {
                ForgetSettings();
            }
        }

        [Fact]
        public void SetupShowsStoredSettingsAndStoresNewUnitsRedrawingTableAndGraph()
        {
            ForgetSettings();
            try
            {
                // Row i of this log has altitude 5·i m and temperature 1 at 30+i °C.
                string log = Ui.WriteLog(Path.Combine(Ui.TempDir(), "a.log"), 3);
                var dlg = Ui.MainWindow();
                dlg.OpenFiles(new[] { log });
                // A temperature on the first graph axis.
                Ui.Get<List<AxisSelection>>(dlg, "m_yAxes")[0] = new AxisSelection("Temp 1", ValueGroup.Temp1, Color.Black, ZedGraph.SymbolType.None);
                var shown = new List<object>();
                // Queued before the menu call, since Setup is modal and that call returns only
                // once Save has closed it.
                Ui.Answer(Ui.With<SetupDlg>(d =>
                {
                    foreach (string c in new[] { "cbDevice", "cbComPort", "cbLanguage", "cbTempUnit", "cbAltitudeUnit", "cbThrottleUnit" })
                        shown.Add(Ui.Get<ComboBox>(d, c).SelectedValue);
                    shown.Add(Ui.Get<ComboBox>(d, "cbComPort").Items.Count);
                    foreach (string c in new[] { "nudThrottleMinPoint", "nudThrottleMaxPoint", "nudStableDuration", "nudStableVariation" })
                        shown.Add(Ui.Get<NumericUpDown>(d, c).Value);
                    shown.Add(Ui.Get<CheckBox>(d, "cbAutoDetectPort").Checked);
                    shown.Add(Ui.Get<CheckBox>(d, "cbCheckForUpdateAtStartup").Checked);
                    Ui.Get<ComboBox>(d, "cbTempUnit").SelectedValue = "fahrenheit";
                    Ui.Get<ComboBox>(d, "cbAltitudeUnit").SelectedValue = "feet";
                    Ui.Get<NumericUpDown>(d, "nudStableVariation").Value = 3.5m;
                    Ui.Get<Button>(d, "btnSave").PerformClick();
                }));
                Ui.Call(dlg, "setupToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();

                // With no serial ports, the expected port is "NONE" and the port list holds one
                // entry.
                string[] ports = SerialPort.GetPortNames();
                Assert.Equal(new object[] { "rduv2", ports.Length > 0 ? ports[0] : "NONE", "en-US", "celcius", "meters", "pulsewidth",
                    Math.Max(1, ports.Length), 1000m, 2000m, 5.0m, 2.5m, true, true }, shown);
                // Auto-detect, on before, stays on.
                Assert.Equal(new[] { "fahrenheit", "feet", "3.5", "true" }, new[] { Stored("TemperatureUnit"), Stored("AltitudeUnit"), Stored("MaxStableVariation"), Stored("AutoDetectPort") });
                // Row 2 of the log: 10 m, temperature 1 at 32 °C.
                ListViewItem row = Ui.Get<ListView>(dlg, "lvLog").Items[2];
                // 10 m is 32.8 ft, shown as "33"; 32 °C × 1.8 + 32 gives 89.6 °F.
                Assert.Equal(new[] { "33", "89.6" }, new[] { row.SubItems[6].Text, row.SubItems[9].Text });
                Assert.Equal("Temp 1 (°F)", Ui.Get<ZedGraph.ZedGraphControl>(dlg, "zgcMainGraph").GraphPane.YAxisList[0].Title.Text);
                Ui.Close(dlg);
            }
            finally
            {
                ForgetSettings();
            }
        }

        [Fact]
        public void SetupPutsAStoredThrottlePointOutOfRangeAtTheRangeEnd()
        {
            try
            {
                var dlg = Ui.MainWindow();
                // The fields are set directly to values outside the range the Setup dialog allows.
                Ui.Set(dlg, "m_throttleMinPoint", 500);
                Ui.Set(dlg, "m_throttleMaxPoint", 5000);
                Ui.Answer(Ui.With<SetupDlg>(d => Ui.Get<Button>(d, "btnSave").PerformClick()));
                Ui.Call(dlg, "setupToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();
                // 500 is raised to the range start 800, and 5000 is lowered to the range end 2200.
                Assert.Equal(new[] { "800", "2200" }, new[] { Stored("ThrottleMinPoint"), Stored("ThrottleMaxPoint") });
                Ui.Close(dlg);
            }
            finally
            {
                ForgetSettings();
            }
        }

        [Fact]
        public void UpdateCheckOffersANewerVersionOrSaysUpToDate()
        {
            // Answers with a version the test treats as newer than the running one.
            Process server = UpdateServer("9.1.2");
            try
            {
                // At start-up (on by default) a newer version is offered with its site.
                Ui.Answer(Ui.Press(DialogResult.Cancel));
                var dlg = Ui.MainWindow();
                // The check runs while the loop is pumped, so this waits up to 15 s for its
                // message box.
                Assert.True(Ui.Wait(() => Ui.Messages.Count > 0, 15000));
                Ui.Done();
                Assert.Contains("9.1.2", Ui.Messages[0]);
                Assert.Contains("/emeterv2suite/", Ui.Messages[0]);
                // The old server has fully exited before the next one starts.
                server.Kill();
                server.WaitForExit();

                // Help > Check for updates, and Setup's "check now", against the running version.
                server = UpdateServer(typeof(EmeterV2SuiteDlg).Assembly.GetName().Version.ToString());
                // One OK for the menu check's box and one for the Setup dialog's check.
                Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                Ui.Call(dlg, "checkForUpdateToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Ui.Wait(() => Ui.Messages.Count > 0, 15000));
                // The dialog is never shown; only its handler runs.
                Ui.Call(new SetupDlg("rduv2", "NONE", true, "en-US", "celcius", "meters", "pulsewidth", 1000, 2000, 5, 2.5f, true), "btnCheckNow_Click", null, EventArgs.Empty);
                Assert.True(Ui.Wait(() => Ui.Messages.Count > 1, 15000));
                Ui.Done();
                // The first text is localized, while Setup's text is fixed English, spelling
                // included.
                Assert.Equal(new[] { LocalizedStrings.Autoupdate_YouAreRunningLatestVersion, "You are curently running the latest version" }, Ui.Messages);

                // At start-up the same answer shows nothing.
                Ui.Close(dlg);
                dlg = Ui.MainWindow();
                // The condition never holds, so this only pumps messages for 2 s to give the
                // start-up check its time.
                Ui.Wait(() => false, 2000);
                // Ui.Close called Answer, which cleared the messages, so any box shown since would
                // appear here.
                Assert.Empty(Ui.Messages);
                Ui.Close(dlg);
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
            }
        }

        [Fact]
        public void AboutShowsTextsAndVersion()
        {
            var dlg = Ui.MainWindow();
            var texts = new List<string>();
            Ui.Answer(Ui.With<AboutDlg>(d =>
            {
                // Ui.All also descends into nested containers, so labels inside panels are
                // collected.
                foreach (Control c in Ui.All(d)) if (c is Label) texts.Add(c.Text);
                d.Close();
            }));
            Ui.Call(dlg, "aboutHyperionRDUToolboxToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Contains("Version: " + typeof(AboutDlg).Assembly.GetName().Version, texts);
            // Checks that no label was left without text.
            Assert.DoesNotContain(texts, string.IsNullOrEmpty);
            Ui.Close(dlg);
        }

        [Fact]
        public void ManualWithoutHelpFileSaysSo()
        {
            var dlg = Ui.MainWindow();
            // The help file is absent from the test output, so the handler shows a message box.
            Ui.Answer(Ui.Press(DialogResult.OK));
            Ui.Call(dlg, "manualToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Equal(new[] { "Unable to find Help file." }, Ui.Messages);
            Ui.Close(dlg);
        }

        [Fact]
        public void ExitAsksToSaveAChangedSessionAndEnds()
        {
            // Four rows plus the header make a five-line file.
            string log = Ui.WriteLog(Path.Combine(Ui.TempDir(), "a.log"), 4);
            var errors = new List<Exception>();
            // Ticks inside the program's own message loop, started below, and stops at its first
            // visible main window so it acts only once.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f is EmeterV2SuiteDlg) || !f.Visible) continue;
                    timer.Stop();
                    // Open two logs (the table shows the second), cut it to the selected row, then File > Exit.
                    ((EmeterV2SuiteDlg)f).OpenFiles(new[] { log, log });
                    Ui.Get<ListView>(f, "lvLog").Items[2].Selected = true;
                    Ui.Call(f, "cutToBeginningOfFileToolStripMenuItem_Click", null, EventArgs.Empty);
                    // Catches and keeps errors from Exit, which would otherwise be thrown inside
                    // the message loop.
                    try { Ui.Get<ToolStripMenuItem>(f, "exitToolStripMenuItem").PerformClick(); }
                    catch (Exception e) { errors.Add(e); }
                    return;
                }
            };
            timer.Start();
            // Answers No to the unsaved-session prompt.
            Ui.Answer(Ui.Press(DialogResult.No));
            // Runs the program's entry point with no arguments and returns only when its message
            // loop ends after Exit.
            typeof(EmeterV2SuiteDlg).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            timer.Dispose();
            Ui.Done();
            Assert.Empty(errors);
            Assert.Equal(new[] { "Session has been changed but has not been saved, save now?" }, Ui.Messages);
            // The file on disk is unchanged: the cut was not saved, because the answer was No.
            Assert.Equal(5, File.ReadAllLines(log).Length);
        }
    }
}
