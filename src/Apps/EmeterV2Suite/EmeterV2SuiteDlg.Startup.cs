using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Hyperion.Apps.EmeterV2Suite.Properties;

using ZedGraph;
using Hyperion.Updates;
using Hyperion.UI.Graphing;
using Hyperion.IO.Serial.RDU;

namespace Hyperion.Apps.EmeterV2Suite {
    public partial class EmeterV2SuiteDlg : System.Windows.Forms.Form {

        #region Registry settings
        /// <summary>
        /// Settings store for every preference read below; initGraph also reads the graph layout
        /// from it.
        /// </summary>
        private myRegistry.Settings _settings = new myRegistry.Settings();

        /// <summary>
        /// First-run defaults, written only when "Device" is missing. ActualGearRatio and
        /// ActualPoleCount are not written here; their readers supply fallbacks.
        /// </summary>
        private void initRegistrySettings() {
            _settings.SetValue("Device", "rdu");
            _settings.SetValue("COMPort", "COM1");
            _settings.SetValue("AutoDetectPort", "true");
            _settings.SetValue("UILanguage", "en-US");
            _settings.SetValue("TemperatureUnit", "celcius");
            _settings.SetValue("AltitudeUnit", "meters");
            _settings.SetValue("ThrottleUnit", "pulsewidth");
            _settings.SetValue("ThrottleMinPoint", "1000");
            _settings.SetValue("ThrottleMaxPoint", "2000");
            _settings.SetValue("MaxStableDuration", "5.0");
            _settings.SetValue("MaxStableVariation", "2.5");
            _settings.SetValue("StartupUpdateCheck", "true");
            _settings.SetValue("HideLiveView", "true");
            _settings.SetValue("WindowSizeHeight", "812");
            _settings.SetValue("WindowSizeWidth", "1344");
            _settings.SetValue("RecorderGearRatio", "10");
            _settings.SetValue("RecorderPoleCount", "10");
            _settings.SetValue("CrosshairCursor", "true");
            _settings.SetValue("WindowSizeHeight", "600");
            _settings.SetValue("WindowSizeWidth", "800");
        }

        /// <summary>
        /// Fills the prop combo from Props.txt, resolved against the current working directory.
        /// With no file the combo stays empty and no index is selected.
        /// </summary>
        private void loadProps() {
            if (System.IO.File.Exists("Props.txt")) {
                // Placeholder at index 0, so SelectedIndex = 0 below means no prop.
                Prop defaultProp = new Prop(0, 0, 0, 0);
                defaultProp.Name = "- No prop selected";
                this.toolStripComboProp.Items.Add(defaultProp);

                System.IO.StreamReader inFile = System.IO.File.OpenText("Props.txt");
                while (inFile.Peek() != -1) {
                    string inString = inFile.ReadLine();
                    string[] result = inString.Split(',');

                    // Only 5-field lines are used; any other field count is skipped, as is the
                    // header row whose first field is "Name". For example, "X,1,2,3,4" gives
                    // Prop(3, 4, 1, 2) named "X".
                    if (result.Length == 5 && result[0].TrimEnd(' ') != "Name") {
                        System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
                        // A fixed "." separator makes the file parse the same under any regional
                        // setting. A malformed number throws FormatException, which the
                        // constructor does not catch around loadProps.
                        provider.NumberDecimalSeparator = ".";

                        Prop prop = new Prop(
                            float.Parse(result[3], provider),
                            float.Parse(result[4], provider),
                            float.Parse(result[1], provider),
                            float.Parse(result[2], provider));
                        // Only trailing spaces are trimmed from the name. Spaces around the
                        // numbers are accepted by float.Parse.
                        prop.Name = result[0].TrimEnd(' ');

                        this.toolStripComboProp.Items.Add(prop);
                    }
                }

                inFile.Close();
                // The placeholder is always present when the file exists, so index 0 is valid.
                this.toolStripComboProp.SelectedIndex = 0;
            }
        }
        #endregion

        /// <summary>
        /// Settings and UI culture must be set before InitializeComponent, because localized
        /// resources load in the current UI culture.
        /// </summary>
        public EmeterV2SuiteDlg() {
            #region Settings initialization
            // "not set" acts as a first-run marker. The defaults are written and then "Device" is
            // read again.
            m_device = _settings.GetValue("Device", "not set");
            if (m_device == "not set") {
                initRegistrySettings();
            }
            m_device = _settings.GetValue("Device");

            m_comPort = _settings.GetValue("COMPort");
            m_autoDetectPort = _settings.GetValue("AutoDetectPort") == "true";
            m_language = _settings.GetValue("UILanguage");
            m_tempUnit = _settings.GetValue("TemperatureUnit");
            m_altUnit = _settings.GetValue("AltitudeUnit");
            m_throttleUnit = _settings.GetValue("ThrottleUnit");
            // The integer values are parsed with the current culture; the float values below use
            // the invariant culture, so "5.0" reads as five everywhere.
            m_throttleMinPoint = int.Parse(_settings.GetValue("ThrottleMinPoint"));
            m_throttleMaxPoint = int.Parse(_settings.GetValue("ThrottleMaxPoint"));
            m_maxStableDuration = float.Parse(_settings.GetValue("MaxStableDuration"), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            m_maxStableVariation = float.Parse(_settings.GetValue("MaxStableVariation"), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            m_startupCheckUpdate = _settings.GetValue("StartupUpdateCheck") == "true";
            m_HideLiveView = _settings.GetValue("HideLiveView") == "true";
            // Starts enabled whatever value is stored.
            _CrosshairCursor = true;

            try {
                // An unknown culture name throws; the system UI culture is then kept.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(m_language);
            } catch (Exception) { /* Leave it as is */}
            #endregion

            // Initialize UI
            InitializeComponent();

            #region Main graph initialization
            initializeMainGraph();
            #endregion

            #region Live view variables initialization
            // A value that fails to parse or that the control rejects stops this block. The
            // remaining controls keep their designer values.
            try {
                // Recorder config
                txtActual_GearRatio.Value = decimal.Parse(_settings.GetValue("ActualGearRatio", "1"), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                txtActual_Magnet_Count.Value = decimal.Parse(_settings.GetValue("ActualPoleCount", "2"), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                txtRecorder_Gear_Ratio.Value = decimal.Parse(_settings.GetValue("RecorderGearRatio", "1"), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                txtRecorder_Magnet_Count.Value = decimal.Parse(_settings.GetValue("RecorderPoleCount", "2"), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            } catch { /* Just raise these with default values */ }

            // Must follow InitializeComponent, since it fills toolStripComboProp.
            loadProps();

            // The size handler is called directly so its size-dependent setup runs once before any
            // real resize.
            tpLiveView_SizeChanged(this.tpLiveView, new EventArgs());

            m_livePeakVoltage = 0;
            m_livePeakEffect = 0;
            m_livePeakCurrent = 0;
            m_liveStableVoltage = 0;
            m_liveStableEffect = 0;
            m_liveStableCurrent = 0;
            m_liveStableRPM = 0;
            m_liveSampleRate = SampleRate.FourHz;
            #endregion
            #region Logging session initialization
            m_loggedSamples = new List<Hyperion.IO.Serial.RDU.DataSample>();
            m_loggingSessions = new List<LoggingSession>();
            // Tab 3 is removed before tab 0. Removing 0 first would shift the session detail tab
            // to index 2. This requires at least four designer tabs.
            _hiddenSessionDetail = this.tcPrimaryFunctions.TabPages[3];
            this.tcPrimaryFunctions.TabPages.RemoveAt(3);
            // The hidden live view is put back at index 0 by UpdateConnectionStatusInterface when
            // a connection is reported.
            if (_hiddenLiveView == null) {
                if (m_HideLiveView) {
                    _hiddenLiveView = this.tcPrimaryFunctions.TabPages[0];
                    this.tcPrimaryFunctions.TabPages.RemoveAt(0);
                }
            }

            // Session list shown in tscbSessions: ID is the value, SessionName the text.
            m_dtLoggingSessions = new System.Data.DataTable("LoggingSessions");
            m_dtLoggingSessions.Columns.Add("ID", typeof(int));
            m_dtLoggingSessions.Columns.Add("SessionName", typeof(string));
            this.tscbSessions.ComboBox.DataSource = m_dtLoggingSessions;
            this.tscbSessions.ComboBox.DisplayMember = "SessionName";
            this.tscbSessions.ComboBox.ValueMember = "ID";
            this.tscbSessions.ComboBox.Enabled = false;
            this.tsbtnCloseAllSessions.Enabled = false;

            // Hooked after DataSource is set, so the handler does not run while the binding is set
            // up.
            this.tscbSessions.ComboBox.SelectedIndexChanged += new System.EventHandler(this.cbSessions_SelectedIndexChanged);
            this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem.Checked = m_HideLiveView;
            #endregion
            #region Graph initialization
            initGraph();
            #endregion

            m_SessionCounter = 0;
            #region Live view start values
            // An empty sample gives the live view its starting values.
            UpdateLiveInterface(new Hyperion.IO.Serial.RDU.DataSample());
            #endregion

            #region Log tab initialization
            this.lvLog.Items.Clear();
            #endregion

            #region Menu initialization
            // Ports
            this.tsddPortSelection.DropDownItems.Add(LocalizedStrings.Program_AutoSelectPort);
            if (m_autoDetectPort) {
                this.tsddPortSelection.DropDownItems[this.tsddPortSelection.DropDownItems.Count - 1].Image = Properties.Resources.green_dot;
                this.tsddPortSelection.Text = LocalizedStrings.Program_AutoSelectPort;
            }

            // Fixed layout: auto-select at 0, update-list at 2, separators at 1 and 3. Port
            // entries start at index 4.
            this.tsddPortSelection.DropDownItems.Add("-");
            this.tsddPortSelection.DropDownItems.Add(LocalizedStrings.Program_UpdatePortList);
            this.tsddPortSelection.DropDownItems.Add("-");

            // The list is read once here. A saved port that is no longer present is simply not
            // marked.
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            if (ports != null && ports.Length > 0) {
                for (int p = 0; p < ports.Length; p++) {
                    this.tsddPortSelection.DropDownItems.Add(ports[p]);
                    // Only with auto-detect off is a specific port marked as selected.
                    if (!m_autoDetectPort && m_comPort == ports[p]) {
                        this.tsddPortSelection.DropDownItems[this.tsddPortSelection.DropDownItems.Count - 1].Image = Properties.Resources.green_dot;
                        this.tsddPortSelection.Text = ports[p];
                    }
                }
            }
            #endregion

            // Auto connect
            if (m_comPort != null && m_comPort.Trim().Length > 0) {
                // This connects to the saved port even when auto-detect is on. Handlers are
                // attached before Hello so that the reply is not missed.
                m_rdu = new Hyperion.IO.Serial.RDU.Connection(m_comPort);
                m_rdu.VersionReceived += new VersionReceivedEventHandler(m_rdu_VersionReceived);
                m_rdu.LiveSampleReceived += new LiveSampleReceivedEventHandler(m_rdu_LiveSampleReceived);
                m_rdu.Hello();
            }

            // Check for updates
            if (m_startupCheckUpdate) {
                // The running assembly's version is what newer releases are compared against.
                UpdateManager autoChecker = new UpdateManager("EmeterV2Suite", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
                autoChecker.UpdateCheckComplete += new UpdateCheckCompleteEventHandler(autoChecker_UpdateCheckComplete);
                autoChecker.CheckForNewVersion();
            }
            // Called with null sender and args, so the handler must not use them.
            mnuEnableCrosshair(null, null);
        }

        #region Graph
        #region Initialize graph
        /// <summary>
        /// Builds axis selections from the stored graph configuration, or from fixed defaults, then
        /// sets units and redraws.
        /// </summary>
        void initGraph() {
            // Get config for axes
            try {
                // Any exception here, including a configuration with fewer than 8 Y axes, falls
                // through to the defaults. The catch rebuilds m_yAxes, so a partly filled list is
                // discarded.
                GraphConfiguration conf = _settings.ReadGraphConf();

                String axisName = "";

                m_xAxis = new AxisSelection(conf.XAxes[0].ValueGroup);
                m_yAxes = new List<AxisSelection>();
                // Always exactly 8 Y axes, matching the 8 slots of m_points.
                for (int i = 0; i < 8; i++) {
                    axisName = "";

                    switch (conf.YAxes[i].ValueGroup) {
                        case ValueGroup.NotUsed:
                            axisName = LocalizedStrings.Graphing_Axes_NotUsed_Caption;
                            break;
                        case ValueGroup.Voltage:
                            axisName = LocalizedStrings.Graphing_Axes_Voltage_Caption;
                            break;
                        case ValueGroup.Current:
                            axisName = LocalizedStrings.Graphing_Axes_Current_Caption;
                            break;
                        case ValueGroup.Timer:
                            axisName = LocalizedStrings.Graphing_Axes_Timer_Caption;
                            break;
                        case ValueGroup.ChargeIn:
                            axisName = LocalizedStrings.Graphing_Axes_ChargeIn_Caption;
                            break;
                        case ValueGroup.ChargeOut:
                            axisName = LocalizedStrings.Graphing_Axes_ChargeOut_Caption;
                            break;
                        case ValueGroup.Effect:
                            axisName = LocalizedStrings.Graphing_Axes_Effect_Caption;
                            break;
                        case ValueGroup.RPM:
                            axisName = LocalizedStrings.Graphing_Axes_RPM_Caption;
                            break;
                        case ValueGroup.Throttle:
                            axisName = LocalizedStrings.Graphing_Axes_Throttle_Caption;
                            break;
                        case ValueGroup.Altitude:
                            axisName = LocalizedStrings.Graphing_Axes_Altitude_Caption;
                            break;
                        case ValueGroup.TempAmbient:
                            axisName = LocalizedStrings.Graphing_Axes_TempAmbient_Caption;
                            break;
                        case ValueGroup.Temp1:
                            axisName = LocalizedStrings.Graphing_Axes_Temp1_Caption;
                            break;
                        case ValueGroup.Temp2:
                            axisName = LocalizedStrings.Graphing_Axes_Temp2_Caption;
                            break;
                        case ValueGroup.Temp3:
                            axisName = LocalizedStrings.Graphing_Axes_Temp3_Caption;
                            break;
                        case ValueGroup.SampleNumber:
                            axisName = LocalizedStrings.Graphing_Axes_SampleNumber_Caption;
                            break;
                        case ValueGroup.Efficiency:
                            axisName = "Efficiency";
                            break;
                        case ValueGroup.Thrust:
                            axisName = "Thrust";
                            break;

                        default:
                            axisName = "";
                            break;
                    }
                    m_yAxes.Add(new AxisSelection(axisName, conf.YAxes[i].ValueGroup, conf.YAxes[i].Color, conf.YAxes[i].Symbol, conf.YAxes[i].AutoScale, Convert.ToInt32(conf.YAxes[i].ScaleMin), Convert.ToInt32(conf.YAxes[i].ScaleMax)));
                }
                // Only the exact string "true" enables min/max/avg; "True" does not.
                if (conf.ShowMinMaxAvg.Value == "true")
                    m_showMinMaxAvg = true;
                else
                    m_showMinMaxAvg = false;
            } catch (Exception) { //File not found or error in config
                // Fallback: timer on X, current on axis 0, voltage on axis 4, the rest unused,
                // each with its own colour.
                m_xAxis = new AxisSelection(LocalizedStrings.Graphing_Axes_Timer_Caption, ValueGroup.Timer);
                m_yAxes = new List<AxisSelection>();
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Current_Caption, ValueGroup.Current, Color.Black, SymbolType.None));
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_NotUsed_Caption, ValueGroup.NotUsed, Color.Red, SymbolType.None));
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_NotUsed_Caption, ValueGroup.NotUsed, Color.Blue, SymbolType.None));
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_NotUsed_Caption, ValueGroup.NotUsed, Color.Green, SymbolType.None));
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Voltage_Caption, ValueGroup.Voltage, Color.Orange, SymbolType.None));
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_NotUsed_Caption, ValueGroup.NotUsed, Color.Purple, SymbolType.None));
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_NotUsed_Caption, ValueGroup.NotUsed, Color.Turquoise, SymbolType.None));
                m_yAxes.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_NotUsed_Caption, ValueGroup.NotUsed, Color.Gray, SymbolType.None));
                m_showMinMaxAvg = true;
            }

            // Units follow the unit settings; any unrecognised setting gives metres, °C or µs.
            // SampleNumber, Efficiency and Thrust have no case and keep whatever Unit they already
            // had.
            for (int i = 0; i < m_yAxes.Count; i++) {
                switch (m_yAxes[i].SelectedValueGroup) {
                    case ValueGroup.NotUsed:
                        m_yAxes[i].Unit = "n/a";
                        break;
                    case ValueGroup.Altitude:
                        if (m_altUnit == "feet")
                            m_yAxes[i].Unit = "f";
                        else if (m_altUnit == "yards")
                            m_yAxes[i].Unit = "y";
                        else
                            m_yAxes[i].Unit = "m";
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
                            m_yAxes[i].Unit = "°F";
                        else if (m_tempUnit == "kelvin")
                            m_yAxes[i].Unit = "K";
                        else
                            m_yAxes[i].Unit = "°C";
                        break;
                    case ValueGroup.Throttle:
                        if (m_throttleUnit == "percentage")
                            m_yAxes[i].Unit = "%";
                        else
                            m_yAxes[i].Unit = "µs";
                        break;
                    case ValueGroup.Timer:
                        m_yAxes[i].Unit = "s";
                        break;
                    case ValueGroup.Voltage:
                        m_yAxes[i].Unit = "V";
                        break;
                }
            }

            m_curves = new List<LineItem>();
            // One point list per Y axis.
            m_points = new PointPairList[8];

            // Apply graph configuration
            applyMainGraphSettings();

            // Settings are applied before the first redraw.
            updateMainGraph();
        }
        #endregion
        #endregion

        void m_rdu_LiveSampleReceived(object sender, LiveSampleReceivedEventArgs e) {

            // Stays null if DataSample rejects the packet; every catch below leaves it null.
            DataSample sample = null;
            try {
                sample = new DataSample(e.SampleData);
            } catch (IncorrectPacketLengthException) {
                string packetStr = "";
                for (int i = 0; i < (e.SampleData.Length); i++) {
                    packetStr += "0x" + e.SampleData[i].ToString("X2") + " ";
                }
            } catch (ChecksumErrorException) {
                string packetStr = "";
                for (int i = 0; i < (e.SampleData.Length); i++) {
                    packetStr += "0x" + e.SampleData[i].ToString("X2") + " ";
                }
            } catch (Exception) {
                string packetStr = "";
                for (int i = 0; i < (e.SampleData.Length); i++) {
                    packetStr += "0x" + e.SampleData[i].ToString("X2") + " ";
                }
            }
            // A packet that failed to parse is dropped.
            if (sample == null)
                return;

            // Store new sample if recording
            if (m_loggingSessions.Count > 0)
                m_loggingSessions[m_loggingSessions.Count - 1].AddSample(sample);

            // Update live view interface
            this.UpdateLiveInterface(sample);

            // to reduce memory usage, force a Garbage Collector cleanup
            GC.Collect();
        }

        /// <summary>
        /// The version arrives in hundredths: 215 is shown as "2.15". Any unit type other than RDU
        /// or MDU is reported as LDU.
        /// </summary>
        void m_rdu_VersionReceived(object sender, VersionReceivedEventArgs e) {
            float firmwareVersion = e.Version / 100f;
            m_rdu.version = e.Version;

            if (Hyperion.IO.Serial.RDU.Connection.unitType == Hyperion.IO.Serial.RDU.Connection.UnitType.RDU) {
                UpdateConnectionStatusInterface(true, "Connected to RDU v." + firmwareVersion.ToString("0.00"));
            } else if (Hyperion.IO.Serial.RDU.Connection.unitType == Hyperion.IO.Serial.RDU.Connection.UnitType.MDU) {
                UpdateConnectionStatusInterface(true, "Connected to MDU v." + firmwareVersion.ToString("0.00"));
            } else {
                UpdateConnectionStatusInterface(true, "Connected to LDU v." + firmwareVersion.ToString("0.00"));
            }

        }

        #region Interface code
        /// <summary>
        /// May be called off the UI thread. In that case BeginInvoke queues the call and returns
        /// before the update is applied.
        /// </summary>
        private void UpdateConnectionStatusInterface(bool connected, string comment) {
            // ensure that you are on the correct thread
            if (MainStatus.InvokeRequired) {
                this.BeginInvoke(new UpdateConnectionStatusCallback(UpdateConnectionStatusInterface), connected, comment);
            } else {
                tsslConnectionStatus.Text = comment;
                if (connected) {
                    tsslMainStatus.Text = "Connected";
                    tsslConnectionIcon.BackgroundImage = Properties.Resources.green_dot_2;
                    // Reinserted at index 0 and cleared, so a second connect does not insert it
                    // again.
                    if (_hiddenLiveView != null) {
                        this.tcPrimaryFunctions.TabPages.Insert(0, this._hiddenLiveView);
                        this._hiddenLiveView = null;
                    }
                } else {
                    tsslConnectionIcon.BackgroundImage = Properties.Resources.red_dot_2;
                    // Hidden on disconnect only when the setting asks for it and the tab is not
                    // already hidden.
                    if (_hiddenLiveView == null) {
                        if (m_HideLiveView) {
                            _hiddenLiveView = this.tcPrimaryFunctions.TabPages[0];
                            this.tcPrimaryFunctions.TabPages.RemoveAt(0);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
