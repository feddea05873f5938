/*
 * Runs a settings dialog over device, serial port, language, unit, throttle calibration, stability
 * tolerance and update-check options. The constructor fills each combo box from a fixed or
 * discovered list and selects the entry that matches the value passed in, falling back to the
 * first entry. It also pushes the numeric arguments into the up-down controls, falling back to a
 * range limit when a value is out of range. Save copies every control value into private fields,
 * which the read-only properties expose, and closes with OK. Until Save runs, only the numeric
 * values and the startup-check flag hold the constructor's arguments; the string properties are
 * null and AutoDetectPort is false.
 */
using Hyperion.UI.Configuration;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Reflection;
using Hyperion.Updates;


namespace Hyperion.Apps.EmeterV2Suite
{
    public partial class SetupDlg : Form
    {
        /// <summary>
        /// Each list is bound as a combo box DataSource, so the combo's Items are these identifier
        /// objects and its ValueMember names the property that Save reads back through
        /// SelectedValue.
        /// </summary>
        private List<DeviceIdentifier> m_devices = new List<DeviceIdentifier>();
        private List<SerialPortIdentifier> m_comPorts = new List<SerialPortIdentifier>();
        private List<LocalizationIdentifier> m_languages = new List<LocalizationIdentifier>();
        private List<UnitIdentifier> m_tempUnits = new List<UnitIdentifier>();
        private List<UnitIdentifier> m_altUnits = new List<UnitIdentifier>();
        private List<UnitIdentifier> m_throttleUnits = new List<UnitIdentifier>();

        /// <summary>
        /// These hold the values reported to the caller; btnSave_Click overwrites all of them from
        /// the controls.
        /// </summary>
        private string m_selectedDevice;
        private string m_selectedComPort;
        private bool m_autoDetectPort;
        private string m_selectedLanguage;
        private string m_selectedTempUnit;
        private string m_selectedAltitudeUnit;
        private string m_selectedThrottleUnit;
        private int m_selectedThrottleMinPoint;
        private int m_selectedThrottleMaxPoint;
        private float m_selectedMaxStableDuration;
        private float m_selectedMaxStableVariation;
        private bool m_startupCheckUpdate;

        /// <summary>
        /// The getters only return the captured fields and never read the controls, so they reflect
        /// the last Save or the constructor arguments.
        /// </summary>
        public int ThrottleMaxPoint
        {
            get { return m_selectedThrottleMaxPoint; }
        }

        public int ThrottleMinPoint
        {
            get { return m_selectedThrottleMinPoint; }
        }

        public string ThrottleUnit
        {
            get { return m_selectedThrottleUnit; }
        }

        public string AltitudeUnit
        {
            get { return m_selectedAltitudeUnit; }
        }

        public string TemperatureUnit
        {
            get { return m_selectedTempUnit; }
        }

        public string Language
        {
            get { return m_selectedLanguage; }
        }

        public float MaxStableDuration
        {
            get { return m_selectedMaxStableDuration; }
        }

        public float MaxStableVariation
        {
            get { return m_selectedMaxStableVariation; }
        }

        public string Device
        {
            get { return m_selectedDevice; }
        }

        public string COMPort
        {
            get { return m_selectedComPort; }
        }

        public bool AutoDetectPort
        {
            get { return m_autoDetectPort; }
        }

        public bool StartupCheckUpdate
        {
            get { return m_startupCheckUpdate; }
        }

        public SetupDlg(string deviceName, string comPort, 
            bool autoport, 
            string language, 
            string tempUnit, 
            string altitudeUnit,
            string throttleUnit,
            int throttleMin,
            int throttleMax,
            float maxStableDuration,
            float maxStableVariation,
            bool startupCheckUpdate)
        {
            InitializeComponent();

            // Only one device entry exists, and the cast in the matching loop below relies on
            // every bound item being a DeviceIdentifier.
            m_devices.Add(new DeviceIdentifier("rduv2","Remote Data Unit for Emeter II"));
            this.cbDevice.DataSource = m_devices;
            this.cbDevice.DisplayMember = "Presentation";
            this.cbDevice.ValueMember = "Name";

            if (this.cbDevice.Items.Count > 0)
            {
                // The first entry is the default; the loop keeps the last exact match, so an
                // unknown or null device name leaves index 0 selected.
                this.cbDevice.SelectedIndex = 0;

                for (int i = 0; i < this.cbDevice.Items.Count; i++)
                {
                    if (((DeviceIdentifier)this.cbDevice.Items[i]).Name == deviceName)
                    {
                        this.cbDevice.SelectedIndex = i;
                    }
                }
            }

            //Leave there for now, should be in use in near future when other remote device will be available
            this.cbDevice.Enabled = false;

            //Get list of installed COM ports
            string[] ports = SerialPort.GetPortNames();

            // When no serial ports are found, a placeholder with value "NONE" keeps the combo
            // non-empty, so Save still gets a SelectedValue.
            if (ports != null && ports.Length > 0)
            {
                for (int i = 0; i < ports.Length; i++)
                {
                    m_comPorts.Add(new SerialPortIdentifier(ports[i], "Com Port (" + ports[i] + ")"));
                }
            }
            else
            {
                m_comPorts.Add(new SerialPortIdentifier("NONE", "None installed"));
            }

            this.cbComPort.DataSource = m_comPorts;
            this.cbComPort.DisplayMember = "Presentation";
            this.cbComPort.ValueMember = "COMPort";

            if (this.cbComPort.Items.Count > 0)
            {
                this.cbComPort.SelectedIndex = 0;

                for (int i = 0; i < this.cbComPort.Items.Count; i++)
                {
                    // Both sides are trimmed and upper-cased, so " com3" selects the "COM3" entry;
                    // a null comPort skips matching and leaves the first port selected.
                    if (comPort != null
                        && ((SerialPortIdentifier)this.cbComPort.Items[i]).COMPort.Trim().ToUpper() == comPort.Trim().ToUpper())
                    {
                        this.cbComPort.SelectedIndex = i;
                    }
                }
            }

            // The checkbox and the port combo start in opposite enabled states; later toggles are
            // kept in step by cbAutoDetectPort_CheckedChanged.
            if (autoport)
            {
                this.cbAutoDetectPort.Checked = true;
                this.cbComPort.Enabled = false;
            }
            else
            {
                this.cbAutoDetectPort.Checked = false;
                this.cbComPort.Enabled = true;
            }

            //Languages
            m_languages.Add(new LocalizationIdentifier("en-US","English"));

            this.cbLanguage.DataSource = m_languages;
            this.cbLanguage.DisplayMember = "Presentation";
            this.cbLanguage.ValueMember = "Locale";

            if (this.cbLanguage.Items.Count > 0)
            {
                this.cbLanguage.SelectedIndex = 0;

                for (int i = 0; i < this.cbLanguage.Items.Count; i++)
                {
                    // The locale is compared exactly and case-sensitively, so anything other than
                    // "en-US" falls back to the first entry.
                    if (((LocalizationIdentifier)this.cbLanguage.Items[i]).Locale == language)
                    {
                        this.cbLanguage.SelectedIndex = i;
                    }
                }
            }

            //Temperature Units
            m_tempUnits.Add(new UnitIdentifier("celcius", "Celcius"));
            m_tempUnits.Add(new UnitIdentifier("fahrenheit", "Fahrenheit"));
            m_tempUnits.Add(new UnitIdentifier("kelvin", "Kelvin"));

            this.cbTempUnit.DataSource = m_tempUnits;
            this.cbTempUnit.DisplayMember = "Presentation";
            this.cbTempUnit.ValueMember = "Unit";

            if (this.cbTempUnit.Items.Count > 0)
            {
                this.cbTempUnit.SelectedIndex = 0;

                for (int i = 0; i < this.cbTempUnit.Items.Count; i++)
                {
                    // The unit key must match exactly: "fahrenheit" selects index 1, while
                    // "Fahrenheit" is not found and leaves "celcius" at index 0.
                    if (((UnitIdentifier)this.cbTempUnit.Items[i]).Unit == tempUnit)
                    {
                        this.cbTempUnit.SelectedIndex = i;
                    }
                }
            }

            //Altitude Units
            m_altUnits.Add(new UnitIdentifier("meters", "Meters"));
            m_altUnits.Add(new UnitIdentifier("feet", "Feet"));
            m_altUnits.Add(new UnitIdentifier("yards", "Yards"));

            this.cbAltitudeUnit.DataSource = m_altUnits;
            this.cbAltitudeUnit.DisplayMember = "Presentation";
            this.cbAltitudeUnit.ValueMember = "Unit";

            if (this.cbAltitudeUnit.Items.Count > 0)
            {
                this.cbAltitudeUnit.SelectedIndex = 0;

                for (int i = 0; i < this.cbAltitudeUnit.Items.Count; i++)
                {
                    if (((UnitIdentifier)this.cbAltitudeUnit.Items[i]).Unit == altitudeUnit)
                    {
                        this.cbAltitudeUnit.SelectedIndex = i;
                    }
                }
            }

            //Throttle Units
            m_throttleUnits.Add(new UnitIdentifier("pulsewidth", "Pulse width (in microseconds)"));
            m_throttleUnits.Add(new UnitIdentifier("percentage", "Percentage (0-100% using calibration below)"));

            this.cbThrottleUnit.DataSource = m_throttleUnits;
            this.cbThrottleUnit.DisplayMember = "Presentation";
            this.cbThrottleUnit.ValueMember = "Unit";

            if (this.cbThrottleUnit.Items.Count > 0)
            {
                this.cbThrottleUnit.SelectedIndex = 0;

                for (int i = 0; i < this.cbThrottleUnit.Items.Count; i++)
                {
                    if (((UnitIdentifier)this.cbThrottleUnit.Items[i]).Unit == throttleUnit)
                    {
                        this.cbThrottleUnit.SelectedIndex = i;
                    }
                }
            }

            // The field keeps the raw argument even when the control clamps it, so
            // ThrottleMinPoint can report a value outside 800–2200 until Save replaces it with the
            // control's value.
            m_selectedThrottleMinPoint = throttleMin;

            try
            {
                // The designer range is 800 to 2200; for example 500 throws
                // ArgumentOutOfRangeException and the control shows 800.
                nudThrottleMinPoint.Value = throttleMin;
            }
            catch (ArgumentOutOfRangeException)
            {
                nudThrottleMinPoint.Value = nudThrottleMinPoint.Minimum;
            }
            

            m_selectedThrottleMaxPoint = throttleMax;
            try
            {
                nudThrottleMaxPoint.Value = throttleMax;
            }
            catch (ArgumentOutOfRangeException)
            {
                // The max point falls back to the Maximum of 2200 for any out-of-range value, so
                // both 2500 and 500 end up as 2200.
                nudThrottleMaxPoint.Value = nudThrottleMaxPoint.Maximum;
            }

            m_selectedMaxStableDuration = maxStableDuration;
            try
            {
                // The float is converted to decimal for the control, whose range is 0.1 to 60 with
                // one decimal place; a value such as 90 falls back to 0.1.
                nudStableDuration.Value = (decimal)maxStableDuration;
            }
            catch (ArgumentOutOfRangeException)
            {
                nudStableDuration.Value = nudStableDuration.Minimum;
            }

            m_selectedMaxStableVariation = maxStableVariation;
            try
            {
                // The variation control accepts 0.1 to 25, and an out-of-range value falls back to
                // 0.1 just as the duration does.
                nudStableVariation.Value = (decimal)maxStableVariation;
            }
            catch (ArgumentOutOfRangeException)
            {
                nudStableVariation.Value = nudStableVariation.Minimum;
            }

            // Shows the version of the assembly that contains this dialog, which is the same
            // version the update check sends.
            this.lblCurrentSoftwareVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            m_startupCheckUpdate = startupCheckUpdate;
            cbCheckForUpdateAtStartup.Checked = m_startupCheckUpdate;
        }

        /// <summary>
        /// SelectedValue returns the selected item's ValueMember property, for example "COM3" or
        /// "NONE" for the port and "pulsewidth" for the throttle unit.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            m_selectedDevice = this.cbDevice.SelectedValue.ToString();
            m_selectedComPort = this.cbComPort.SelectedValue.ToString();
            m_autoDetectPort = this.cbAutoDetectPort.Checked;
            m_selectedLanguage = this.cbLanguage.SelectedValue.ToString();
            m_selectedTempUnit = this.cbTempUnit.SelectedValue.ToString();
            m_selectedAltitudeUnit = this.cbAltitudeUnit.SelectedValue.ToString();
            m_selectedThrottleUnit = this.cbThrottleUnit.SelectedValue.ToString();

            // The decimal-to-int casts truncate, which is harmless here because the throttle
            // controls have no decimal places; the stability values lose precision only through
            // the float conversion.
            m_selectedThrottleMinPoint = (int)nudThrottleMinPoint.Value;
            m_selectedThrottleMaxPoint = (int)nudThrottleMaxPoint.Value;
            m_selectedMaxStableDuration = (float)nudStableDuration.Value;
            m_selectedMaxStableVariation = (float)nudStableVariation.Value;
            m_startupCheckUpdate = cbCheckForUpdateAtStartup.Checked;
            // Setting DialogResult to OK before Close makes ShowDialog report OK; the Cancel
            // button reports Cancel through its designer setting and never touches the fields.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Keeps the port combo disabled while auto-detection is checked, so the manually chosen
        /// port is kept but cannot be edited.
        /// </summary>
        private void cbAutoDetectPort_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                cbComPort.Enabled = false;
            }
            else
            {
                cbComPort.Enabled = true;
            }
        }

        private void btnCheckNow_Click(object sender, EventArgs e)
        {
            // A new UpdateManager is created on each click with the product name and the running
            // version, and it is subscribed before CheckForNewVersion so the completion event has
            // a handler.
            UpdateManager userChecker = new UpdateManager("EmeterV2Suite", Assembly.GetExecutingAssembly().GetName().Version);
            userChecker.UpdateCheckComplete += new UpdateCheckCompleteEventHandler(userChecker_UpdateCheckComplete);
            userChecker.CheckForNewVersion();
        }

        void userChecker_UpdateCheckComplete(object sender, UpdateCheckCompletedEventArgs e)
        {
            // The sender is the UpdateManager that raised the event, and the message is built from
            // its LatestVersion, CurrentVersion and UpdateURL.
            if (e.UpdateAvailable)
            {
                if (MessageBox.Show("Latest version: " + ((UpdateManager)sender).LatestVersion + 
                    "\nYour current version: " + ((UpdateManager)sender).CurrentVersion +
                    "\nUpdate site: " + ((UpdateManager)sender).UpdateURL +
                    "\n\nOpen website with update?", "Software update available", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Process.Start hands the update URL to the system so its default handler
                    // opens it, but only when the user presses OK.
                    System.Diagnostics.Process.Start(((UpdateManager)sender).UpdateURL);
                }
            }
            else
            {
                // When no update is available, a plain notice is shown and nothing else happens.
                MessageBox.Show("You are curently running the latest version", "You are up to date");
            }
        }
    }
}
