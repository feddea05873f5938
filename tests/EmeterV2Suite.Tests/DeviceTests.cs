/*
 * Runs the suite's main window against a Python script that acts as a data unit on /dev/ttyUSB0,
 * and checks connecting, port search, the port menu, live readings, session download and the
 * firmware query. With is the harness every test goes through. It installs the serial patch once,
 * starts the script when given arguments, swaps in registry settings and opens the window. It then
 * runs the test body, closes the window, restores the settings and kills the script, in that
 * order. Status and Connected read and wait on the connection label, and the script's process is
 * also kept in a static field so a test body can pause it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Hyperion.IO.Serial.RDU;
using Microsoft.Win32;
using Xunit;

namespace Hyperion.Tests
{
    /// <summary>
    /// The data unit through the device stand-in (stubs/rdu_device.py on /dev/ttyUSB0): connecting,
    /// auto-detect, the port menu, the live view, downloading sessions and the firmware query.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// The serial path every test uses: it is passed to the script with --link, expected in the
        /// script's ready line, and deleted after the script is killed.
        /// </summary>
        internal const string PORT = "/dev/ttyUSB0";
        /// <summary>
        /// Set once the serial patch is installed, so later With calls in the same process skip it.
        /// </summary>
        private static bool m_patched;
        /// <summary>
        /// The latest script process started by With, or null when that call started none; a test
        /// body reaches the process through this field, since With's local is out of its reach.
        /// </summary>
        private static Process m_stand;

        #region Helpers (also used by DeviceConfigTests)
        /// <summary>
        /// Starts the device stand-in with the given arguments (none: no device), stores the given
        /// settings, opens the main window and runs the test on it; then puts everything back.
        /// </summary>
        internal static void With(string[] device, string[] settings, Action<EmeterV2SuiteDlg> test)
        {
            if (!m_patched)
            {
                // Mono never raises SerialPort.DataReceived; the launcher's patch does.
                SerialLauncher.SerialPortPatch.Install();
                m_patched = true;
            }
            // A null device array starts no script, so the window meets no unit; an empty array
            // still starts the script, with only its --link argument.
            Process stand = m_stand = device == null ? null : StartDevice(device);
            // CreateSubKey opens the key, creating it if absent; every setting below is read,
            // written and restored through this one handle, which is closed at the end.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Hyperion\Suite");
            // A first run writes the defaults over anything stored before it.
            if (key.GetValue("Device") == null) new EmeterV2SuiteDlg().Dispose();
            // The values stored before the test, kept to put back afterwards; a null value marks a
            // name that had none, and that name is then deleted rather than restored.
            Dictionary<string, object> old = new Dictionary<string, object>();
            // settings holds name/value pairs, so the loop steps by two: { "COMPort", PORT,
            // "AutoDetectPort", "false" } stores two values; an odd count ends in an
            // IndexOutOfRangeException on settings[i + 1].
            for (int i = 0; i < settings.Length; i += 2)
            {
                old[settings[i]] = key.GetValue(settings[i]);
                key.SetValue(settings[i], settings[i + 1]);
            }
            // The program has one window per process; earlier windows of this test run are still
            // subscribed to the static port-search event.
            typeof(Connection).GetField("ComPortFound", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // Declared outside try so finally can close the window when the test body throws; it
            // stays null if MainWindow itself throws, and then no close is tried.
            EmeterV2SuiteDlg dlg = null;
            try
            {
                dlg = Ui.MainWindow();
                test(dlg);
            }
            finally
            {
                // The window closes before the settings are put back, so values written while the
                // test ran, such as a chosen port, end up replaced by the old ones.
                if (dlg != null) Ui.Close(dlg);
                foreach (KeyValuePair<string, object> s in old)
                    if (s.Value == null) key.DeleteValue(s.Key, false); else key.SetValue(s.Key, s.Value);
                key.Close();
                if (stand != null)
                {
                    // Kill and then WaitForExit let the script end before its --link path is
                    // deleted, so the next test finds nothing left at PORT.
                    stand.Kill();
                    stand.WaitForExit();
                    File.Delete(PORT);
                }
            }
        }

        private static Process StartDevice(string[] args)
        {
            // Starts in the test assembly's folder and climbs parent folders until one holds
            // stubs/rdu_device.py; if none does, GetDirectoryName gives null at the file-system
            // root and Path.Combine throws.
            string root = Path.GetDirectoryName(new Uri(typeof(DeviceTests).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(root, "stubs", "rdu_device.py"))) root = Path.GetDirectoryName(root);
            // Each argument is wrapped in double quotes, so a path with spaces stays one argument;
            // the script path is relative, so the working folder is the one found above.
            ProcessStartInfo info = new ProcessStartInfo("python3", "stubs/rdu_device.py --link " + PORT + " " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            info.WorkingDirectory = root;
            info.UseShellExecute = false;
            // Output is redirected only to read the script's first line; ReadLine blocks until it
            // arrives, so the window opens after the script reports ready, and any other first
            // line fails the Equal.
            info.RedirectStandardOutput = true;
            Process p = Process.Start(info);
            Assert.Equal("ready " + PORT, p.StandardOutput.ReadLine());
            return p;
        }

        internal static string Status(EmeterV2SuiteDlg dlg)
        {
            return Ui.Get<ToolStripStatusLabel>(dlg, "tsslConnectionStatus").Text;
        }

        /// <summary>
        /// Polls the connection label until it reads "Connected to RDU v." plus the version, e.g.
        /// "Connected to RDU v.2.13" for a script started with --version 213; on timeout the last
        /// status text becomes the failure message.
        /// </summary>
        internal static void Connected(EmeterV2SuiteDlg dlg, string version = "2.12")
        {
            // A port search tries every port first, so up to 10 s.
            Assert.True(Ui.Wait(() => Status(dlg) == "Connected to RDU v." + version, 10000), Status(dlg));
        }

        /// <summary>
        /// The script's path stored as the port with auto-detect off, so the program opens that
        /// port directly.
        /// </summary>
        internal static readonly string[] STORED = { "COMPort", PORT, "AutoDetectPort", "false" };
        #endregion

        [Fact]
        public void ConnectsToTheStoredPortAtStartUp()
        {
            // HideLiveView is stored as true, yet once connected the live view tab is still among
            // the primary tabs.
            With(new[] { "--version", "213" }, STORED.Concat(new[] { "HideLiveView", "true" }).ToArray(), dlg =>
            {
                Connected(dlg, "2.13");
                Assert.Contains(Ui.Get<TabPage>(dlg, "tpLiveView"), Ui.Get<TabControl>(dlg, "tcPrimaryFunctions").TabPages.Cast<TabPage>());
            });
        }

        [Fact]
        public void AutoDetectFindsTheDeviceAtStartUpAndFromThePortMenu()
        {
            // An empty argument list still starts the script, which then reports the 2.12 that
            // Connected expects by default.
            With(new string[0], new[] { "COMPort", "AUTO", "AutoDetectPort", "true" }, dlg =>
            {
                ToolStripStatusLabel main = Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus");
                List<string> said = new List<string>();
                // Every main-status text is recorded, so short-lived messages can still be checked
                // after later texts replace them.
                main.TextChanged += delegate { lock (said) said.Add(main.Text); };
                Connected(dlg);
                // The port the search found ends up in the window's m_comPort field.
                Assert.Equal(PORT, Ui.Get<string>(dlg, "m_comPort"));
                Assert.Contains("Data unit found on " + PORT, said);

                // The port menu's auto entry searches again.
                said.Clear();
                // Blanked so Connected waits for a new connection instead of matching the one from
                // startup.
                Ui.Get<ToolStripStatusLabel>(dlg, "tsslConnectionStatus").Text = "";
                ToolStripDropDownButton menu = Ui.Get<ToolStripDropDownButton>(dlg, "tsddPortSelection");
                // Item 0 is the auto entry; the first two status texts after it must be the search
                // message and then the found message.
                Ui.Call(dlg, "tsddPortSelection_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(menu.DropDownItems[0]));
                Connected(dlg);
                Assert.Equal(new[] { "Searching for Data Unit...", "Data unit found on " + PORT }, said.Take(2));
            });

            // With no port stored there is no connection yet: the search makes the first one.
            With(new string[0], new[] { "COMPort", "", "AutoDetectPort", "true" }, dlg => Connected(dlg));
        }

        [Fact]
        public void PortMenuListsThePortsAndConnectsToTheChosenOne()
        {
            // COM1 stored with auto-detect off: the startup does not reach the script, as the
            // NotEqual below checks.
            With(new string[0], new[] { "COMPort", "COM1", "AutoDetectPort", "false" }, dlg =>
            {
                ToolStripDropDownButton menu = Ui.Get<ToolStripDropDownButton>(dlg, "tsddPortSelection");
                // Clicking item 2 rebuilds the port list; Single then needs exactly one entry
                // named after the script's port, and item 2 must still be the update entry.
                Ui.Call(dlg, "tsddPortSelection_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(menu.DropDownItems[2]));
                ToolStripItem port = menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == PORT);
                Assert.Equal(LocalizedStrings.Program_UpdatePortList, menu.DropDownItems[2].Text);
                Assert.NotEqual("Connected to RDU v.2.12", Status(dlg));

                // The port change builds a new serial port; its replies must still be heard.
                Ui.Call(dlg, "tsddPortSelection_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(port));
                Connected(dlg);
                Assert.Equal(PORT, menu.Text);
                // Stored as chosen, so the next start finds it.
                Assert.Equal(PORT, Registry.CurrentUser.OpenSubKey(@"Software\Hyperion\Suite").GetValue("COMPort"));
            });
        }

        [Fact]
        public void LiveViewShowsTheReadingsInTheChosenUnits()
        {
            // Two rows the script replays as live readings. From the assertions: 11/12 V and 20/25
            // A give a peak of 12 × 25 = 300.0 W, 65 s shows as 00:01:05, 20 °C ambient as 68.0
            // °F, a temp 1 maximum of 40 °C as 104.0 °F, and an altitude maximum of 100 m as 328.0
            // f.
            string live = Ui.WriteLog(Path.Combine(Ui.TempDir(), "live.log"),
                new double[] { 11, 20, 10000, 150, 0, 50, 65, 20, 30, 31, 32, 1500 },
                new double[] { 12, 25, 20000, 150, 0, 100, 65, 20, 40, 31, 32, 1500 });
            // Fahrenheit and feet are stored before the window opens, so the labels use those
            // units from the first reading.
            string[] units = { "TemperatureUnit", "fahrenheit", "AltitudeUnit", "feet" };
            With(new[] { "--live", live }, STORED.Concat(units).ToArray(), dlg =>
            {
                Connected(dlg);
                Func<string, string> text = name => Ui.Get<Label>(dlg, name).Text;
                List<LoggingSession> sessions = Ui.Get<List<LoggingSession>>(dlg, "m_loggingSessions");
                // Starting logging creates "Live session 1" in m_loggingSessions and adds each
                // reading; the wait for three samples makes sure both rows have arrived.
                Ui.Call(dlg, "btnStartLogging_Click", null, EventArgs.Empty);
                Assert.True(Ui.Wait(() => sessions.Count == 1 && sessions[0].Samples.Count >= 3));
                Assert.Equal("Live session 1", sessions[0].SessionName);
                // The current value depends on which row came last, so either is accepted, while
                // peaks and minima must cover both rows.
                Assert.Contains(text("lblVolts"), new[] { "11.00 V", "12.00 V" });
                Assert.Equal("12.00 V", text("lblPeakVolts"));
                Assert.Equal("300.0 W", text("lblPeakWatts"));
                Assert.Equal("11.00 V", text("lblVoltsMin"));
                Assert.Equal("25.00 A", text("lblAmpsMax"));
                Assert.Equal("20000", text("lblRPMMax"));
                Assert.Equal("150", text("lblmAhOut"));
                Assert.Equal("00:01:05", text("lblTimer"));
                Assert.Equal("68.0 °F", text("lblTempAmbient"));
                Assert.Equal("104.0 °F", text("lblTemp1Max"));
                Assert.Equal("328.0 f", text("lblAltitudeMax"));

                Ui.Call(dlg, "btnStopLogging_Click", null, EventArgs.Empty);
                // The first wait lets readings already under way arrive; the count taken after it
                // must not grow during the next second.
                Ui.Wait(() => false, 600);
                int n = sessions[0].Samples.Count;
                Ui.Wait(() => false, 1000);
                Assert.Equal(n, sessions[0].Samples.Count);
                // A packet with a wrong checksum is dropped.
                Ui.Call(dlg, "m_rdu_LiveSampleReceived", null, new LiveSampleReceivedEventArgs(Enumerable.Repeat((byte)1, 45).ToArray()));
                Assert.Equal(n, sessions[0].Samples.Count);

                // Tools > clear live values
                Ui.Call(dlg, "clearLiveValuuesToolStripMenuItem_Click", null, EventArgs.Empty);
                // Clearing resets the current, peak and timer labels; the minimum label reads "0
                // V" and altitude "0 m", formats unlike those of the live values.
                Assert.Equal("0.00 V", text("lblVolts"));
                Assert.Equal("0.00 V", text("lblPeakVolts"));
                Assert.Equal("0 V", text("lblVoltsMin"));
                Assert.Equal("00:00:00", text("lblTimer"));
                Assert.Equal("0 m", text("lblAltitude"));
            });
        }

        [Fact]
        public void DownloadTurnsEachStoredSessionIntoALoggedSession()
        {
            // a holds five generated samples, b a single row whose third field, 9000, comes back
            // as the RPM of the second session.
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 5);
            string b = Ui.WriteLog(Path.Combine(dir, "b.log"), new double[] { 14, 30, 9000, 1, 2, 3, 4, 20, 30, 31, 32, 1500 });
            // The two log paths are the script's arguments: it offers them as stored sessions,
            // downloaded in that order.
            With(new[] { a, b }, STORED, dlg =>
            {
                Connected(dlg);
                List<LoggingSession> sessions = Ui.Get<List<LoggingSession>>(dlg, "m_loggingSessions");
                // Two OK answers, one for the confirmation and one for the result message, which
                // is why the wait below looks for two messages.
                Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                Ui.Call(dlg, "downloadRDULoggingSessionsToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Ui.Wait(() => Ui.Messages.Count == 2, 15000), string.Join(" | ", Ui.Messages));
                Ui.Done();
                Assert.StartsWith("All 2 sessions", Ui.Messages[1]);
                Assert.Equal(new[] { "Logged session 1", "Logged session 2" }, sessions.Select(s => s.SessionName));
                Assert.Equal(new[] { 5, 1 }, sessions.Select(s => s.Samples.Count));
                // Generated voltages rise from 11.00 by 0.10 a sample, so sample 4 is 11.00 + 4 ×
                // 0.10 = 11.40.
                Assert.Equal(11.4f, sessions[0].Samples[4].Voltage, 3);
                Assert.Equal(9000, sessions[1].Samples[0].RPM);

                // The first session as the user picks it: its rows in the table, its curve in the graph.
                Ui.Get<ToolStripComboBox>(dlg, "tscbSessions").ComboBox.SelectedValue = sessions[0].ID;
                // DoEvents runs the selection handlers before the table rows and graph points are
                // counted.
                Application.DoEvents();
                Assert.Equal(5, Ui.Get<ListView>(dlg, "lvLog").Items.Count);
                Assert.Equal(5, Ui.Get<ZedGraph.ZedGraphControl>(dlg, "zgcMainGraph").GraphPane.CurveList[0].Points.Count);

                // The device memory was cleared: nothing is left to download.
                Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                // The same two answers; this time the result message says nothing is stored, and
                // the two sessions already downloaded stay.
                Ui.Call(dlg, "downloadRDULoggingSessionsToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Ui.Wait(() => Ui.Messages.Count == 2, 15000), string.Join(" | ", Ui.Messages));
                Ui.Done();
                Assert.Equal("There are no sessions on the Data unit to download", Ui.Messages[1]);
                Assert.Equal(2, sessions.Count);
            });

            // A unit that says a session is stored, then stops answering, ends the download.
            With(new[] { a }, STORED, dlg =>
            {
                Connected(dlg);
                // When the unit's hello arrives, kill -STOP suspends the script found through
                // m_stand, so it stops answering mid-download; the Kill in With still ends the
                // suspended process.
                Ui.Get<Connection>(dlg, "m_rdu").HelloReceived += delegate { Process.Start("kill", "-STOP " + m_stand.Id).WaitForExit(); };
                Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                Ui.Call(dlg, "downloadRDULoggingSessionsToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Ui.Wait(() => Ui.Messages.Count == 2, 15000), string.Join(" | ", Ui.Messages));
                Ui.Done();
                Assert.Equal("There are no sessions on the Data unit to download", Ui.Messages[1]);
                // The configure menu being enabled again shows the download has ended rather than
                // staying busy.
                Assert.True(Ui.Wait(() => Ui.Get<ToolStripMenuItem>(dlg, "configureRDUToolStripMenuItem").Enabled));
            });
        }

        [Fact]
        public void BetaTestAsksTheFirmwareVersionAgain()
        {
            With(new string[0], STORED, dlg =>
            {
                Connected(dlg);
                // Blanked so the second Connected waits for the reply to the new firmware query.
                Ui.Get<ToolStripStatusLabel>(dlg, "tsslConnectionStatus").Text = "";
                Ui.Call(dlg, "bETATestToolStripMenuItem_Click", null, EventArgs.Empty);
                Connected(dlg);
            });
        }

        [Fact]
        public void AutoDetectWithNoDeviceSaysSo()
        {
            // The auto-detect settings both runs below use.
            string[] auto = { "COMPort", "AUTO", "AutoDetectPort", "true" };
            // A search that found the unit comes first; then its port is there but can't be opened.
            With(new string[0], auto, dlg => Connected(dlg));
            // An empty plain file at the port path: the path exists but is not a serial device,
            // and With(null, …) starts no script.
            File.WriteAllText(PORT, "");
            try
            {
                // With starts no script here, so it does not delete PORT itself; the finally below
                // removes the file.
                With(null, auto, dlg =>
                {
                    Assert.True(Ui.Wait(() => Status(dlg) == "Disconnected"), Status(dlg));
                    Assert.Equal("Unable to find Data Unit", Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus").Text);
                });
            }
            finally
            {
                File.Delete(PORT);
            }
        }

        [Fact]
        public void DownloadCancelledAtTheConfirmationDoesNothing()
        {
            // No script and COM1 stored; only the confirmation is answered, and the answer is
            // Cancel.
            With(null, new[] { "COMPort", "COM1", "AutoDetectPort", "false" }, dlg =>
            {
                Ui.Answer(Ui.Press(DialogResult.Cancel));
                Ui.Call(dlg, "downloadRDULoggingSessionsToolStripMenuItem_Click", null, EventArgs.Empty);
                // A fixed half-second wait gives any download that started time to show before the
                // checks.
                Ui.Wait(() => false, 500);
                Ui.Done();
                // Only the confirmation appeared: no result message, no session loaded, and the
                // status never says downloading.
                Assert.Single(Ui.Messages);
                Assert.Empty(Ui.Get<List<LoggingSession>>(dlg, "m_loggingSessions"));
                Assert.NotEqual("Downloading Data unit sessions...", Ui.Get<ToolStripStatusLabel>(dlg, "tsslMainStatus").Text);
            });
        }
    }
}
