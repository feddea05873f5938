/*
 * Handles the main window's port discovery, session browsing and setup dialog. When a port search
 * reports back, Connection_ComPortFound moves to the window's thread, replaces or creates the
 * Connection in m_rdu, attaches its version and live-sample handlers, and opens it. Picking a
 * session fills tbSessionName, tbSessionComment and lvLog from m_dtLoggingSessions and
 * m_loggingSessions. Editing those boxes writes back to both collections and marks the session
 * dirty. The port menu and the setup dialog share one drop-down layout: four fixed entries, then
 * one entry per port. Values accepted in the dialog are saved to _settings, and unit changes
 * refresh the axis units and the session display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Globalization;

using System.IO.Ports;

using ZedGraph;

using Hyperion.IO.Serial.RDU;
using Hyperion.myRegistry;
using Hyperion.UI.Graphing;
using System.Threading;
using System.Diagnostics;
using Hyperion.UI.Units;



namespace Hyperion.Apps.EmeterV2Suite
{
    public partial class EmeterV2SuiteDlg : Form
    {
        /// <summary>
        /// Runs when a port search ends. A found port replaces any existing connection rather than
        /// reusing it. A failed search leaves m_rdu as it is and only updates the status bar and
        /// the connection indicator.
        /// </summary>
        void Connection_ComPortFound(object sender, ComPortFoundEventArgs e)
        {
            // The search reports on its own thread; the controls are changed on the window's.
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call with the same arguments on the window's thread
                // and does not wait for it. The return keeps the rest of the method from running
                // on the search thread.
                this.BeginInvoke(new ComPortFoundEventHandler(Connection_ComPortFound), sender, e);
                return;
            }
            if (e.Found == true)
            {
                // The port is taken first so SelectComPort only saves it: the reconnection it would
                // start on a thread races with the cleanUp below.
                m_comPort = e.Port;
                SelectComPort(e.Port);
                tsslMainStatus.Text = "Data unit found on " + e.Port;

                if (m_rdu != null)
                {
                    // The old connection is closed and cleaned up, then dropped, before a fresh
                    // Connection is built on m_comPort. Its handlers are not carried over, so they
                    // are attached again to the new object just below.
                    m_rdu.Close();
                    m_rdu.cleanUp();
                    m_rdu = null;
                    m_rdu = new Connection(m_comPort);
                    // Both handlers are attached before GetFirmwareVersion and Open, so any
                    // VersionReceived or LiveSampleReceived raised from then on reaches this
                    // window.
                    m_rdu.VersionReceived += new VersionReceivedEventHandler(m_rdu_VersionReceived);
                    m_rdu.LiveSampleReceived += new LiveSampleReceivedEventHandler(m_rdu_LiveSampleReceived);
                    // The version request is made here on the window's thread, before Open. The
                    // setup dialog path runs the same request on a separate thread instead.
                    m_rdu.GetFirmwareVersion();
                    m_rdu.Open();
                }
                else
                {
                    // First connection: the same handlers and firmware query as in the branch above.
                    m_rdu = new Connection(e.Port);
                    m_rdu.VersionReceived += new VersionReceivedEventHandler(m_rdu_VersionReceived);
                    m_rdu.LiveSampleReceived += new LiveSampleReceivedEventHandler(m_rdu_LiveSampleReceived);
                    m_rdu.GetFirmwareVersion();
                    m_rdu.Open();
                }
            }
            else
            {
                // Only the status texts change on failure; the connection object, if any, is kept.
                tsslMainStatus.Text = "Unable to find Data Unit";
                UpdateConnectionStatusInterface(false, "Disconnected");
            }
        }

        /// <summary>
        /// Fired when a session is picked. SelectedValue carries the session ID. A null value, as
        /// with an empty list, skips everything, including the graph refresh at the end.
        /// </summary>
        private void cbSessions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ComboBox)(sender)).SelectedValue != null)
            {
                // SelectedValue is cast straight to int, so the combo's value member must hold an
                // int.
                int sessionID = (int)((ComboBox)(sender)).SelectedValue;

                // Find Session name in Database
                for (int i = 0; i < m_dtLoggingSessions.Rows.Count; i++)
                {
                    // Only the first row with a matching ID supplies the name. Writing
                    // tbSessionName.Text raises tbSessionName_TextChanged, which copies that same
                    // name back into the table and the session.
                    if ((int)m_dtLoggingSessions.Rows[i]["ID"] == (int)((ComboBox)(sender)).SelectedValue)
                    {
                        tbSessionName.Text = m_dtLoggingSessions.Rows[i]["SessionName"].ToString();
                        break;
                    }
                }

                // The tag button follows whether tscbSessions has any items at all, not whether a
                // session with this ID is found below.
                if (tscbSessions.ComboBox.Items.Count == 0)
                {
                    tsbTag.Enabled = false;
                }
                else
                {
                    tsbTag.Enabled = true;
                }

                for (int i = 0; i < m_loggingSessions.Count; i++)
                {
                    // This loop has no break, so every session carrying this ID is listed in turn,
                    // and each one clears lvLog first. The last match is what stays on screen.
                    if (m_loggingSessions[i].ID == sessionID)
                    {
                        CheckTagFile(m_loggingSessions[i]);

                        tbSessionComment.Text = m_loggingSessions[i].SessionComment;
                        // BeginUpdate holds off lvLog redrawing until the EndUpdate after the
                        // sample loop, so a long session is drawn once rather than once per row.
                        lvLog.BeginUpdate();
                        lbSessionDetail.Text = m_loggingSessions[i].SessionDetail;

                        // Update Recorder Gear Ratio / Magnet Count
                        if (m_loggingSessions[i].SessionDetail != null)
                        {
                            // Gear ratio and magnet count are taken only from a session that has a
                            // detail string; otherwise the two controls keep their previous
                            // values. SessionPoleCount is cast to decimal to fit the numeric
                            // control.
                            txtRecorder_Gear_Ratio.Value = m_loggingSessions[i].SessionGearRatio;
                            txtRecorder_Magnet_Count.Value = (decimal)m_loggingSessions[i].SessionPoleCount;
                        }

                        lvLog.Items.Clear();
                        for (int j = 0; j < m_loggingSessions[i].Samples.Count; j++)
                        {
                            DataSample s = m_loggingSessions[i].Samples[j];

                            // The chosen units are stored on each sample as it is listed. A unit
                            // string that matches none of the cases leaves the sample's previous
                            // export unit in place.
                            switch (m_tempUnit)
                            {
                                case "celcius":
                                    s.TemperatureExportUnit = Temperatures.Celcius;
                                    break;
                                case "fahrenheit":
                                    s.TemperatureExportUnit = Temperatures.Fahrenheit;
                                    break;
                                case "kelvin":
                                    s.TemperatureExportUnit = Temperatures.Kelvin;
                                    break;
                            }

                            switch (m_altUnit)
                            {
                                case "meters":
                                    s.LengthExportUnit = Lengths.Meters;
                                    break;
                                case "feet":
                                    s.LengthExportUnit = Lengths.Feet;
                                    break;
                                case "yards":
                                    s.LengthExportUnit = Lengths.Yards;
                                    break;
                            }

                            // The order of these twelve strings fixes which lvLog column each
                            // value fills. The timer is rounded to whole seconds and shown as a
                            // TimeSpan: 75.6 becomes 76 and shows as 00:01:16. Math.Round rounds
                            // halves to even, so 2.5 becomes 2.
                            ListViewItem lvi = new ListViewItem(
                                new string[]{           
                                        s.Voltage.ToString(),
                                        s.Current.ToString(),
                                        s.ChargeIn.ToString(),
                                        s.ChargeOut.ToString(),
                                        s.RPM.ToString(),
                                        string.Format("{0}", new TimeSpan(0, 0, (int)Math.Round(s.Timer))),
                                        s.Altitude.ToString(),
                                        s.ThrottlePW.ToString(),
                                        s.TempAmbient.ToString(),
                                        s.Temp1.ToString(),
                                        s.Temp2.ToString(),
                                        s.Temp3.ToString()
                                    }
                                );
                            lvLog.Items.Add(lvi);
                        }
                        lvLog.EndUpdate();
                    }
                }

                // Graph settings are applied and the graph is redrawn even when no session with
                // this ID was found.
                applyMainGraphSettings();
                updateMainGraph();
            }
        }

        /// <summary>
        /// Rebuilds the name, comment and sample list for the session selected in tscbSessions, and
        /// is called after unit changes. Unlike the selection handler, it does not check the tag
        /// file, toggle the tag button, or reload gear ratio and magnet count.
        /// </summary>
        private void updateSessionDisplay()
        {
            if (tscbSessions.ComboBox.SelectedValue != null)
            {
                int sessionID = (int)tscbSessions.ComboBox.SelectedValue;

                // Find Session name in Database
                for (int i = 0; i < m_dtLoggingSessions.Rows.Count; i++)
                {
                    // Writing the name here also raises tbSessionName_TextChanged with an
                    // unchanged name, so the session is not marked dirty.
                    if ((int)m_dtLoggingSessions.Rows[i]["ID"] == (int)tscbSessions.ComboBox.SelectedValue)
                    {
                        tbSessionName.Text = m_dtLoggingSessions.Rows[i]["SessionName"].ToString();
                        break;
                    }
                }

                for (int i = 0; i < m_loggingSessions.Count; i++)
                {
                    if (m_loggingSessions[i].ID == sessionID)
                    {
                        tbSessionComment.Text = m_loggingSessions[i].SessionComment;

                        lvLog.BeginUpdate();

                        lvLog.Items.Clear();
                        for (int j = 0; j < m_loggingSessions[i].Samples.Count; j++)
                        {
                            DataSample s = m_loggingSessions[i].Samples[j];
                            switch (m_tempUnit)
                            {
                                case "celcius":
                                    s.TemperatureExportUnit = Temperatures.Celcius;
                                    break;
                                case "fahrenheit":
                                    s.TemperatureExportUnit = Temperatures.Fahrenheit;
                                    break;
                                case "kelvin":
                                    s.TemperatureExportUnit = Temperatures.Kelvin;
                                    break;
                            }

                            switch (m_altUnit)
                            {
                                case "meters":
                                    s.LengthExportUnit = Lengths.Meters;
                                    break;
                                case "feet":
                                    s.LengthExportUnit = Lengths.Feet;
                                    break;
                                case "yards":
                                    s.LengthExportUnit = Lengths.Yards;
                                    break;
                            }

                            ListViewItem lvi = new ListViewItem(
                                new string[]{           
                                        s.Voltage.ToString(),
                                        s.Current.ToString(),
                                        s.ChargeIn.ToString(),
                                        s.ChargeOut.ToString(),
                                        s.RPM.ToString(),
                                        string.Format("{0}", new TimeSpan(0, 0, (int)Math.Round(s.Timer))),
                                        s.Altitude.ToString(),
                                        s.ThrottlePW.ToString(),
                                        s.TempAmbient.ToString(),
                                        s.Temp1.ToString(),
                                        s.Temp2.ToString(),
                                        s.Temp3.ToString()
                                    }
                                );
                            lvLog.Items.Add(lvi);
                        }
                        lvLog.EndUpdate();
                    }
                }

                updateMainGraph();
                applyMainGraphSettings();
            }
        }

        /// <summary>
        /// Keeps an edited name in two places: the ID-matched row of m_dtLoggingSessions and the
        /// matching entry of m_loggingSessions. With no session selected, the edit goes nowhere.
        /// </summary>
        private void tbSessionName_TextChanged(object sender, EventArgs e)
        {
            if (tscbSessions.ComboBox.SelectedValue != null)
            {
                string SessionName = ((TextBox)(sender)).Text;

                // Find name in Database
                for (int i = 0; i < m_dtLoggingSessions.Rows.Count; i++)
                {
                    if ((int)m_dtLoggingSessions.Rows[i]["ID"] == (int)tscbSessions.ComboBox.SelectedValue)
                    {
                        // Only the first row with the selected ID is changed.
                        m_dtLoggingSessions.Rows[i]["SessionName"] = SessionName;
                        break;
                    }
                }

                // Refresh comboBox content            
                tscbSessions.ComboBox.Refresh();

                for (int i = 0; i < m_loggingSessions.Count; i++)
                {
                    if (m_loggingSessions[i].ID == (int)tscbSessions.ComboBox.SelectedValue)
                    {
                        // Picking a session writes its own name back here, which is no change.
                        if (m_loggingSessions[i].SessionName != SessionName)
                            m_loggingSessions[i].isDirty = true;
                        // The name is stored even when it is unchanged; only the dirty flag
                        // depends on a real change. The break stops at the first matching session.
                        m_loggingSessions[i].SessionName = SessionName;
                        break;
                    }
                }
                // The graph is redrawn on every text change, including the one raised when a
                // session is selected.
                updateMainGraph();
            }
        }

        /// <summary>
        /// Copies the comment into the first matching session only. Unlike the name, it is not
        /// written to m_dtLoggingSessions and does not redraw the graph.
        /// </summary>
        private void tbSessionComment_TextChanged(object sender, EventArgs e)
        {
            if (tscbSessions.ComboBox.SelectedValue != null)
            {
                string SessionComment = ((TextBox)(sender)).Text;

                for (int i = 0; i < m_loggingSessions.Count; i++)
                {
                    if (m_loggingSessions[i].ID == (int)tscbSessions.ComboBox.SelectedValue)
                    {
                        // A session without a comment is shown as an empty box.
                        if ((m_loggingSessions[i].SessionComment ?? "") != SessionComment)
                            m_loggingSessions[i].isDirty = true;
                        m_loggingSessions[i].SessionComment = SessionComment;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles both rebuilding the port list and choosing an entry. A rebuilt menu starts with
        /// four fixed items: auto select, a separator, update list and a separator. Port i
        /// therefore sits at index i + 4, which setupToolStripMenuItem_Click relies on.
        /// </summary>
        private void tsddPortSelection_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The update entry is recognised by its localized caption, not by the item object.
            if (e.ClickedItem.Text == LocalizedStrings.Program_UpdatePortList)
            {
                // Reset DropDown Menu
                tsddPortSelection.DropDownItems.Clear();
                tsddPortSelection.DropDownItems.Add(LocalizedStrings.Program_AutoSelectPort);
                // With auto-detect on, the auto entry gets the green dot and becomes the caption.
                // Otherwise the dot goes to the listed port equal to m_comPort, if there is one.
                if (m_autoDetectPort == true)
                {
                    tsddPortSelection.DropDownItems[tsddPortSelection.DropDownItems.Count - 1].Image = Properties.Resources.green_dot;
                    tsddPortSelection.Text = LocalizedStrings.Program_AutoSelectPort;
                }
                tsddPortSelection.DropDownItems.Add("-");
                tsddPortSelection.DropDownItems.Add(LocalizedStrings.Program_UpdatePortList);
                tsddPortSelection.DropDownItems.Add("-");

                // Update Port List
                string[] ports = SerialPort.GetPortNames();

                // With no ports present, the menu holds only the four fixed items.
                if (ports != null && ports.Length > 0)
                {
                    for (int i = 0; i < ports.Length; i++)
                    {
                        tsddPortSelection.DropDownItems.Add(ports[i]);
                        if ((m_autoDetectPort == false) && (m_comPort == ports[i]))
                        {
                            tsddPortSelection.DropDownItems[tsddPortSelection.DropDownItems.Count - 1].Image = Properties.Resources.green_dot;
                            tsddPortSelection.Text = ports[i];
                        }
                    }
                }
            }
            else
            {
                // Stays empty unless the clicked item is found among the drop-down items.
                string requestedPort = "";

                // Image Management
                for (int i = 0; i < ((ToolStripDropDownButton)(sender)).DropDownItems.Count; i++)
                {
                    // The clicked item takes the green dot and becomes the button's caption, and
                    // every other item loses its image. Choosing the auto entry also lands here,
                    // and its caption matches no port name.
                    if (((ToolStripDropDownButton)(sender)).DropDownItems[i] == e.ClickedItem)
                    {
                        ((ToolStripDropDownButton)(sender)).Text = ((ToolStripDropDownButton)(sender)).DropDownItems[i].Text;
                        ((ToolStripDropDownButton)(sender)).DropDownItems[i].Image = Properties.Resources.green_dot;
                        requestedPort = ((ToolStripDropDownButton)(sender)).DropDownItems[i].Text;
                    }
                    else
                    {
                        ((ToolStripDropDownButton)(sender)).DropDownItems[i].Image = null;
                    }
                }
                // Check if real serial ports
                string[] ports = SerialPort.GetPortNames();
                // The chosen text is checked against the ports present now, not when the list was
                // built. Example: the list shows COM3, COM3 is unplugged, then COM3 is clicked;
                // nothing matches and auto-detect starts.
                if (ports != null)
                {
                    for (int i = 0; i < ports.Length; i++)
                    {
                        if (ports[i] == requestedPort)   // we've found the serial port !
                        {
                            tsslMainStatus.Text = "";      // clean old message                                                
                            m_autoDetectPort = false;
                            // A match returns at once, so the auto-detect fallback below runs only
                            // when nothing matched.
                            SelectComPort(ports[i]);
                            return;
                        }
                    }
                }

                // if no valid port has been selected we try with Auto select
                m_autoDetectPort = true;
                // Auto-detect is saved before the search starts, so the stored setting reads AUTO
                // whatever the search finds.
                _settings.SetValue("COMPort", "AUTO");
                _settings.SetValue("AutoDetectPort", m_autoDetectPort == true ? "true" : "false");
                StartAutoDetectPort();
            }
        }

        /// <summary>
        /// Opens the setup dialog with the current settings. Cancelling changes nothing. OK applies
        /// the port choice, language and units, then writes every setting to _settings whether or
        /// not it changed.
        /// </summary>
        private void setupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupDlg setupDlg = new SetupDlg(m_device, m_comPort, m_autoDetectPort, m_language, 
                m_tempUnit, m_altUnit, m_throttleUnit, m_throttleMinPoint, m_throttleMaxPoint,
                m_maxStableDuration, m_maxStableVariation, m_startupCheckUpdate);

            if (setupDlg.ShowDialog() == DialogResult.OK)
            {
                // Auto-detect is restarted only when it goes from off to on. A dialog that leaves
                // auto-detect off takes the fixed-port branch below.
                if (m_autoDetectPort != setupDlg.AutoDetectPort && setupDlg.AutoDetectPort == true)                   
                {
                    m_autoDetectPort = true;
                    tsddPortSelection.Text = LocalizedStrings.Program_AutoSelectPort;
                    string[] ports = SerialPort.GetPortNames();
                    if(ports != null && ports.Length > 0)
                    {
                        for (int i = 0; i < ports.Length; i++)
                        {
                            // Ports start at menu index 4, after the four fixed items. Port i's
                            // dot is cleared at i + 4, and the auto entry at index 0 gets it. The
                            // menu is expected to list the ports in the order GetPortNames returns
                            // them now.
                            tsddPortSelection.DropDownItems[i + 4].Image = null;
                        }
                    }
                    tsddPortSelection.DropDownItems[0].Image = Properties.Resources.green_dot;
                    StartAutoDetectPort();
                }
                else if (!setupDlg.AutoDetectPort)
                {
                    // Reached whenever the dialog leaves auto-detect off. If auto-detect was
                    // already on and stays on, neither branch runs and no search restarts.
                    m_autoDetectPort = false;
                    // The connection is touched only when the port differs, so confirming the same
                    // port does nothing here.
                    if (m_comPort != setupDlg.COMPort)
                    {
                        m_comPort = setupDlg.COMPort;    
                        
                        // Initiate communication
                        // It can be quite long, so let it go on another thread
                        tsddPortSelection.Text = "";
                        string[] ports = SerialPort.GetPortNames();

                        if (ports != null && ports.Length > 0)
                        {
                            for (int i = 0; i < ports.Length; i++)
                            {
                                if (m_comPort == ports[i])
                                {
                                    // Same i + 4 indexing: only the entry equal to the new port
                                    // gets the dot and becomes the caption.
                                    tsddPortSelection.DropDownItems[i + 4].Image = Properties.Resources.green_dot;
                                    tsddPortSelection.Text = ports[i];
                                }
                                else
                                {
                                    tsddPortSelection.DropDownItems[i + 4].Image = null;
                                }
                            }
                        }

                        if(m_rdu != null)
                        {
                            // An existing connection is pointed at the new port and queried on a
                            // separate thread, so the window stays responsive. The indicator shows
                            // Connecting meanwhile.
                            m_rdu.ChangeComPort(m_comPort);
                            UpdateConnectionStatusInterface(false, "Connecting...");
                            Thread portConnectionThread = new Thread(m_rdu.GetFirmwareVersion);
                            portConnectionThread.Start();
                        }
                        else
                        {
                            // With no connection yet, one is created with the same two handlers as
                            // in Connection_ComPortFound, but it is not opened here; only the
                            // version request is started.
                            m_rdu = new Connection(m_comPort);
                            m_rdu.VersionReceived += new VersionReceivedEventHandler(m_rdu_VersionReceived);
                            m_rdu.LiveSampleReceived += new LiveSampleReceivedEventHandler(m_rdu_LiveSampleReceived);
                            UpdateConnectionStatusInterface(false, "Connecting...");
                            Thread portConnectionThread = new Thread(m_rdu.GetFirmwareVersion);
                            portConnectionThread.Start();
                        }
                    }
                }

                // Language has changed
                if (m_language != setupDlg.Language)
                {
                    m_language = setupDlg.Language;
                    // simulate new window size = auto fix RTL display
                    tpLiveView_SizeChanged(tpLiveView, new EventArgs());
                }

                // Set when any unit, either throttle point or the stable duration changes. A
                // change of stable variation or of the update check alone triggers no axis or
                // session refresh.
                bool unitsChanged = false;
                if (m_tempUnit != setupDlg.TemperatureUnit)
                {                    
                    m_tempUnit = setupDlg.TemperatureUnit;
                    unitsChanged = true;
                }

                if (m_altUnit != setupDlg.AltitudeUnit)
                {                    
                    m_altUnit = setupDlg.AltitudeUnit;
                    unitsChanged = true;
                }
                
                if (m_throttleUnit != setupDlg.ThrottleUnit)
                {                    
                    m_throttleUnit = setupDlg.ThrottleUnit;
                    unitsChanged = true;
                }

                if (m_throttleMinPoint != setupDlg.ThrottleMinPoint)
                {                    
                    m_throttleMinPoint = setupDlg.ThrottleMinPoint;
                    unitsChanged = true;
                }

                if (m_throttleMaxPoint != setupDlg.ThrottleMaxPoint)
                {                    
                    m_throttleMaxPoint = setupDlg.ThrottleMaxPoint;
                    unitsChanged = true;
                }

                if (m_maxStableDuration != setupDlg.MaxStableDuration)
                {
                    m_maxStableDuration = setupDlg.MaxStableDuration;
                    unitsChanged = true;
                }

                if (m_maxStableVariation != setupDlg.MaxStableVariation)
                {
                    m_maxStableVariation = setupDlg.MaxStableVariation;
                }

                if (m_startupCheckUpdate != setupDlg.StartupCheckUpdate)
                {
                    m_startupCheckUpdate = setupDlg.StartupCheckUpdate;
                }

                // Remove leading and ending spaces for device name.
                _settings.SetValue("Device", m_device.Trim());

                // Save COM port
                if (m_autoDetectPort == true)
                {
                    _settings.SetValue("COMPort", "AUTO");
                }
                else
                {
                    // Fixed ports are saved trimmed and as listed, since device paths such as
                    // /dev/ttyUSB0 are case-sensitive.
                    _settings.SetValue("COMPort", m_comPort.Trim());
                }
                // Both the COM port key and this flag are rewritten on every OK, so the stored
                // pair always matches m_autoDetectPort.
                _settings.SetValue("AutoDetectPort", m_autoDetectPort == true ? "true" : "false");
                _settings.SetValue("UILanguage", m_language.Trim());

                // Units                
                _settings.SetValue("TemperatureUnit", m_tempUnit.Trim());                
                _settings.SetValue("AltitudeUnit", m_altUnit.Trim());                
                _settings.SetValue("ThrottleUnit", m_throttleUnit.Trim());
                // Invariant culture makes the stored number text independent of the user's locale,
                // so it reads back the same anywhere.
                _settings.SetValue("ThrottleMinPoint", m_throttleMinPoint.ToString(CultureInfo.InvariantCulture.NumberFormat));
                _settings.SetValue("ThrottleMaxPoint", m_throttleMaxPoint.ToString(CultureInfo.InvariantCulture.NumberFormat));

                // Stable
                _settings.SetValue("MaxStableDuration", m_maxStableDuration.ToString(CultureInfo.InvariantCulture.NumberFormat));
                _settings.SetValue("MaxStableVariation", m_maxStableVariation.ToString(CultureInfo.InvariantCulture.NumberFormat));

                // Misc
                _settings.SetValue("StartupUpdateCheck", m_startupCheckUpdate == true ? "true" : "false");
                // HideLiveView is saved from its current value; the dialog does not set it.
                _settings.SetValue("HideLiveView", m_HideLiveView == true ? "true" : "false");

                if (unitsChanged == true)
                {
                    // Each axis unit is rebuilt from its value group and the current unit strings.
                    // Unmatched strings fall back: altitude to m, temperature to °C, and throttle
                    // to µs unless it is percentage.
                    for (int i = 0; i < m_yAxes.Count; i++)
                    {
                        switch (m_yAxes[i].SelectedValueGroup)
                        {
                            case ValueGroup.NotUsed:
                                m_yAxes[i].Unit = "n/a";
                                break;

                            case ValueGroup.Altitude:
                                if (m_altUnit == "feet")
                                {
                                    m_yAxes[i].Unit = "f";
                                }
                                else if (m_altUnit == "yards")
                                {
                                    m_yAxes[i].Unit = "y";
                                }
                                else
                                {
                                    m_yAxes[i].Unit = "m";
                                }
                                break;

                            case ValueGroup.ChargeIn:
                            case ValueGroup.ChargeOut:
                                m_yAxes[i].Unit = "mAh";
                                break;

                            case ValueGroup.Current:
                                m_yAxes[i].Unit = "A";
                                break;

                            case ValueGroup.Effect:
                                m_yAxes[i].Unit = "W";
                                break;

                            case ValueGroup.RPM:
                                m_yAxes[i].Unit = "rpm";
                                break;

                            case ValueGroup.TempAmbient:
                            case ValueGroup.Temp1:
                            case ValueGroup.Temp2:
                            case ValueGroup.Temp3:
                                if (m_tempUnit == "fahrenheit")
                                {
                                    m_yAxes[i].Unit = "°F";
                                }
                                else if (m_tempUnit == "kelvin")
                                {
                                    m_yAxes[i].Unit = "K";
                                }
                                else
                                {
                                    m_yAxes[i].Unit = "°C";
                                }
                                break;

                            case ValueGroup.Throttle:
                                if (m_throttleUnit == "percentage")
                                {
                                    m_yAxes[i].Unit = "%";
                                }
                                else
                                {
                                    m_yAxes[i].Unit = "µs";
                                }
                                break;

                            case ValueGroup.Timer:
                                m_yAxes[i].Unit = "s";
                                break;

                            case ValueGroup.Voltage:
                                m_yAxes[i].Unit = "V";
                                break;
                        }
                    }
                    // The session list is rebuilt first, so samples pick up the new export units;
                    // graph settings are then reapplied with the new axis units.
                    updateSessionDisplay();
                    applyMainGraphSettings();
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit closes the open forms and stops the message loop.
            Application.Exit();
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();
                // The help file is named without a folder.
                p.StartInfo.FileName = "Hyperion Emeter v2 Suite.chm";
                p.Start();
            }
            catch (System.Exception)
            {
                // Any exception from Start, such as the file not being found, ends here in an
                // error box instead of leaving the handler.
                MessageBox.Show("Unable to find Help file.", "Hyperion Emeter v2 Suite Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void aboutHyperionRDUToolboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog keeps the about box modal until it is closed.
            new AboutDlg().ShowDialog();
        }
    }
}
