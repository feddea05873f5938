/*
 * Takes the samples the data unit sends over the serial connection and shows them in the dialog,
 * and runs the session download from the unit. Live samples fill the readout labels, the running
 * peaks, the "maximum stable" values, the sample list and the main graph. Logged samples are only
 * added to the newest session and to the sample list. Every method that touches controls checks
 * InvokeRequired and re-calls itself on the UI thread. The download loop sends a hello, then
 * downloads one session, and repeats. It waits on an AutoResetEvent that the hello, sample and
 * session-complete handlers signal. Shared state is m_loggingSessions, whose last entry receives
 * incoming samples, and m_SessionCounter, which supplies session IDs.
 */
using Hyperion.IO.Serial.RDU;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

namespace Hyperion.Apps.EmeterV2Suite
{
    public partial class EmeterV2SuiteDlg : Form
    {
        /// <summary>
        /// Delegate types that match the signatures of the marshalled methods, so a call made on a
        /// worker thread can be re-queued onto the UI thread through Invoke or BeginInvoke.
        /// </summary>
        private delegate void UpdateLiveInterfaceCallback(DataSample data);
        private delegate void ToggleSerialFeaturesCallback();
        private delegate void AddSessionCallback(string name);
        private delegate void AddStoredSessionCallback(LoggingSession session);
        private delegate void UpdateConnectionStatusCallback(bool connected, string comment);

        /// <summary>
        /// Refreshes every live readout from one sample. It first bounces itself onto the UI thread
        /// without blocking. It then reads the newest logging session to judge stability, so the
        /// sample should already be in that session when the stable values are meant to include it.
        /// </summary>
        private void UpdateLiveInterface(DataSample data)
        {
            if (this.lblVolts.InvokeRequired)
            {
                // this is worker thread
                EmeterV2SuiteDlg.UpdateLiveInterfaceCallback d = new EmeterV2SuiteDlg.UpdateLiveInterfaceCallback(UpdateLiveInterface);
                // BeginInvoke queues the update without waiting for it, so the worker never holds
                // the port's lock while the UI thread waits for that lock in Close; the queued
                // updates still run in arrival order.
                this.BeginInvoke(d, new object[] { data });
                return;
            }
            // update live interface
            lblVolts.Text = data.Voltage.ToString("0.00")+ " V";
            lblAmps.Text = data.Current.ToString("0.00") + " A";
            lblWatts.Text = (data.Voltage * data.Current).ToString("0.0") + " W";
            lbRPM_Big.Text = data.RPM.ToString() + " RPM";
            // A stored peak of zero counts as "not set yet", so the first sample after a reset
            // always seeds the peak. After that a peak only rises, and an equal value leaves the
            // label as it is.
            if (data.Voltage > m_livePeakVoltage || m_livePeakVoltage == 0f)
            {
                m_livePeakVoltage = data.Voltage;
                lblPeakVolts.Text = m_livePeakVoltage.ToString("0.00") + " V";
            }
            if ((data.Voltage * data.Current) > m_livePeakEffect || m_livePeakEffect == 0)
            {
                m_livePeakEffect = data.Voltage * data.Current;
                lblPeakWatts.Text = m_livePeakEffect.ToString("0.0") + " W";
            }
            if (data.Current > m_livePeakCurrent || m_livePeakCurrent == 0f)
            {
                m_livePeakCurrent = data.Current;
                lblPeakAmps.Text = m_livePeakCurrent.ToString("0.00") + " A";
            }
            // Converts the stability window from seconds into a sample count at the current live
            // rate. For example, 10 s at FourHz gives 40 samples and 10 s at EighthHz gives
            // Math.Round(1.25) = 1. Math.Round rounds halves to even, so 4 s at EighthHz gives
            // Round(0.5) = 0. An unlisted rate also leaves the count at 0.
            int nSamples = 0;
            switch (m_liveSampleRate)
            {
                case SampleRate.FourHz:
                    nSamples = (int)Math.Round(m_maxStableDuration * 4f);
                    break;
                case SampleRate.TwoHz:
                    nSamples = (int)Math.Round(m_maxStableDuration * 2f);
                    break;
                case SampleRate.OneHz:
                    nSamples = (int)Math.Round(m_maxStableDuration * 1f);
                    break;
                case SampleRate.HalfHz:
                    nSamples = (int)Math.Round(m_maxStableDuration / 2f);
                    break;
                case SampleRate.QuarterHz:
                    nSamples = (int)Math.Round(m_maxStableDuration / 4f);
                    break;
                case SampleRate.EighthHz:
                    nSamples = (int)Math.Round(m_maxStableDuration / 8f);
                    break;
            }
            // Stability is only judged once the newest session holds strictly more samples than
            // the window. With 40 samples and a 40-sample window, nothing is evaluated yet.
            if (m_loggingSessions.Count > 0 && m_loggingSessions[m_loggingSessions.Count - 1].Samples.Count > nSamples)
            {
                // The -1 start values and the "< 0" tests make the first sample in the window seed
                // each minimum and maximum. The totals are summed for the window means.
                float minVoltage = -1, maxVoltage = -1, totalVoltage = 0, minRPM = -1, maxRPM = -1, totalRPM = 0, minEffect = -1, maxEffect = -1, totalEffect = 0, minCurrent = -1, maxCurrent = -1, totalCurrent = 0;
                // Walks the last nSamples samples of the newest session. With 45 samples and a
                // window of 40, that is indices 5 through 44.
                for (int i = m_loggingSessions[m_loggingSessions.Count - 1].Samples.Count - nSamples; i < m_loggingSessions[m_loggingSessions.Count - 1].Samples.Count; i++)
                {
                    // record for voltage
                    if (m_loggingSessions[m_loggingSessions.Count-1].Samples[i].Voltage < minVoltage || minVoltage < 0)
                        minVoltage = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage;
                    if (m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage > maxVoltage || maxVoltage < 0)
                        maxVoltage = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage;
                    totalVoltage += m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage;
                    // rpm
                    if (m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].RPM < minRPM || minRPM < 0)
                        minRPM = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].RPM;
                    if (m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].RPM > maxRPM || maxRPM < 0)
                        maxRPM = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].RPM;
                    totalRPM += m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].RPM;
                    // effect
                    if (m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage * m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current < minEffect || minEffect < 0)
                        minEffect = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage * m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current;
                    if (m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage * m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current > maxEffect || maxEffect < 0)
                        maxEffect = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage * m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current;
                    totalEffect += m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Voltage * m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current;
                    // current
                    if (m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current < minCurrent || minCurrent < 0)
                        minCurrent = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current;
                    if (m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current > maxCurrent || maxCurrent < 0)
                        maxCurrent = m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current;
                    totalCurrent += m_loggingSessions[m_loggingSessions.Count - 1].Samples[i].Current;
                }
                // compare maximum stable with current record
                if ((maxVoltage - minVoltage) < (totalVoltage / nSamples) * (m_maxStableVariation * 2 / 100) && (totalVoltage / nSamples) > m_liveStableVoltage)
                {
                    // Reached only when the window's spread (max minus min) is strictly below the
                    // mean times m_maxStableVariation*2/100, and the mean also beats the stored
                    // stable value. For example, a variation of 5.0 and a 12 V mean allow a spread
                    // under 1.2 V. The stored stable values therefore only ever rise. The same
                    // test is repeated for RPM, watts and amps.
                    m_liveStableVoltage = totalVoltage / nSamples;
                    lblMaxStableVolts.Text = m_liveStableVoltage.ToString("0.00") + " V";
                }
                if ((maxRPM - minRPM) < (totalRPM / nSamples) * (m_maxStableVariation * 2 / 100) && (totalRPM / nSamples) > m_liveStableRPM)
                {
                    m_liveStableRPM = totalRPM / nSamples;
                    lblMaxStableRPM.Text = m_liveStableRPM.ToString("0") + " RPM";
                }
                if ((maxEffect - minEffect) < (totalEffect / nSamples) * (m_maxStableVariation * 2 / 100) && (totalEffect / nSamples) > m_liveStableEffect)
                {
                    m_liveStableEffect = totalEffect / nSamples;
                    lblMaxStableWatts.Text = m_liveStableEffect.ToString("0.0") + " W";
                }
                if ((maxCurrent - minCurrent) < (totalCurrent / nSamples) * (m_maxStableVariation * 2 / 100) && (totalCurrent / nSamples) > m_liveStableCurrent)
                {
                    m_liveStableCurrent = totalCurrent / nSamples;
                    lblMaxStableAmps.Text = m_liveStableCurrent.ToString("0.00") + " A";
                }
            }
            // The rest of the readouts come straight from the unit's own counters and maxima in
            // the sample, not from values this dialog tracks.
            lblmAhIn.Text = data.ChargeIn.ToString();
            lblmAhOut.Text = data.ChargeOut.ToString();
            // Only the Hours, Minutes and Seconds components are shown, so whole days drop out.
            // For example, 90000 s (25 h) displays as 01:00:00.
            TimeSpan ts = TimeSpan.FromSeconds(data.Timer);
            lblTimer.Text = ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
            lblVoltsMin.Text = data.VoltageMin.ToString("0.00") + " V";
            lblVoltsMax.Text = data.VoltageMax.ToString("0.00") + " V";
            lblAmpsMax.Text = data.CurrentMax.ToString("0.00") + " A";
            // The unit strings are compared exactly. Any other value matches no branch and leaves
            // the altitude labels showing their previous text.
            if (m_altUnit == "meters")
            {
                lblAltitude.Text = data.Altitude.ToString("0") + " m";
                lblAltitudeMax.Text = data.AltitudeMax.ToString("0") + " m";
            }
            else if (m_altUnit == "feet")
            {
                lblAltitude.Text = Hyperion.UI.Units.Conversion.MetersToFeet(data.Altitude).ToString("0.0") + " f";
                lblAltitudeMax.Text = Hyperion.UI.Units.Conversion.MetersToFeet(data.AltitudeMax).ToString("0.0") + " f";
            }
            else if (m_altUnit == "yards")
            {
                lblAltitude.Text = Hyperion.UI.Units.Conversion.MetersToYards(data.Altitude).ToString("0.0") + " y";
                lblAltitudeMax.Text = Hyperion.UI.Units.Conversion.MetersToYards(data.AltitudeMax).ToString("0.0") + " y";
            }
            lblRPMMax.Text = data.RPMMax.ToString();
            if (m_throttleUnit == "pulsewidth")
            {
                lblThrottlePW.Text = data.ThrottlePW.ToString() + " µs";
            }
            else if (m_throttleUnit == "percentage")
            {
                // Maps the pulse width linearly between the configured end points. With min 1000
                // and max 2000, a width of 1500 gives 50 %. The result is not clamped, so 2100
                // shows 110 %. Equal end points make this a float division by zero, which yields
                // Infinity or NaN rather than an exception.
                float throttlePercentage = ((float)data.ThrottlePW - (float)m_throttleMinPoint) / ((float)m_throttleMaxPoint - (float)m_throttleMinPoint) * 100f;
                lblThrottlePW.Text = throttlePercentage.ToString() + " %";
            }
            // As with altitude, an unrecognised temperature unit string leaves all seven
            // temperature labels unchanged.
            if (m_tempUnit == "celcius")
            {
                lblTempAmbient.Text = data.TempAmbient.ToString("0.0") + " °C";
                lblTemp1.Text = data.Temp1.ToString("0.0") + " °C";
                lblTemp1Max.Text = data.Temp1Max.ToString("0.0") + " °C";
                lblTemp2.Text = data.Temp2.ToString("0.0") + " °C";
                lblTemp2Max.Text = data.Temp2Max.ToString("0.0") + " °C";
                lblTemp3.Text = data.Temp3.ToString("0.0") + " °C";
                lblTemp3Max.Text = data.Temp3Max.ToString("0.0") + " °C";
            }
            else if (m_tempUnit == "fahrenheit")
            {
                lblTempAmbient.Text = Hyperion.UI.Units.Conversion.CelciusToFahrenheit(data.TempAmbient).ToString("0.0") + " °F";
                lblTemp1.Text = Hyperion.UI.Units.Conversion.CelciusToFahrenheit(data.Temp1).ToString("0.0") + " °F";
                lblTemp1Max.Text = Hyperion.UI.Units.Conversion.CelciusToFahrenheit(data.Temp1Max).ToString("0.0") + " °F";
                lblTemp2.Text = Hyperion.UI.Units.Conversion.CelciusToFahrenheit(data.Temp2).ToString("0.0") + " °F";
                lblTemp2Max.Text = Hyperion.UI.Units.Conversion.CelciusToFahrenheit(data.Temp2Max).ToString("0.0") + " °F";
                lblTemp3.Text = Hyperion.UI.Units.Conversion.CelciusToFahrenheit(data.Temp3).ToString("0.0") + " °F";
                lblTemp3Max.Text = Hyperion.UI.Units.Conversion.CelciusToFahrenheit(data.Temp3Max).ToString("0.0") + " °F";
            }
            else if (m_tempUnit == "kelvin")
            {
                lblTempAmbient.Text = Hyperion.UI.Units.Conversion.CelciusToKelvin(data.TempAmbient).ToString("0.0") + " K";
                lblTemp1.Text = Hyperion.UI.Units.Conversion.CelciusToKelvin(data.Temp1).ToString("0.0") + " K";
                lblTemp1Max.Text = Hyperion.UI.Units.Conversion.CelciusToKelvin(data.Temp1Max).ToString("0.0") + " K";
                lblTemp2.Text = Hyperion.UI.Units.Conversion.CelciusToKelvin(data.Temp2).ToString("0.0") + " K";
                lblTemp2Max.Text = Hyperion.UI.Units.Conversion.CelciusToKelvin(data.Temp2Max).ToString("0.0") + " K";
                lblTemp3.Text = Hyperion.UI.Units.Conversion.CelciusToKelvin(data.Temp3).ToString("0.0") + " K";
                lblTemp3Max.Text = Hyperion.UI.Units.Conversion.CelciusToKelvin(data.Temp3Max).ToString("0.0") + " K";
            }
            // update sample datagrid
            switch (m_tempUnit)
            {
                case "celcius":
                    data.TemperatureExportUnit = Hyperion.UI.Units.Temperatures.Celcius;
                    break;
                case "fahrenheit":
                    data.TemperatureExportUnit = Hyperion.UI.Units.Temperatures.Fahrenheit;
                    break;
                case "kelvin":
                    data.TemperatureExportUnit = Hyperion.UI.Units.Temperatures.Kelvin;
                    break;
            }
            // Sets the export units on the sample from the same settings strings the labels use.
            // An unrecognised string leaves the sample's existing unit in place.
            switch (m_altUnit)
            {
                case "meters":
                    data.LengthExportUnit = Hyperion.UI.Units.Lengths.Meters;
                    break;
                case "feet":
                    data.LengthExportUnit = Hyperion.UI.Units.Lengths.Feet;
                    break;
                case "yards":
                    data.LengthExportUnit = Hyperion.UI.Units.Lengths.Yards;
                    break;
            }
            // One list row per sample, with columns in the order listed here. The timer is rounded
            // to whole seconds before formatting. For example, 3725.6 s becomes 3726 s, which is
            // shown as 01:02:06.
            string[] values = new string[12] { 
                      data.Voltage.ToString(),
                      data.Current.ToString(),
                      data.ChargeIn.ToString(),
                      data.ChargeOut.ToString(),
                      data.RPM.ToString(),
                      string.Format("{0}", new TimeSpan(0,0,(int)Math.Round(data.Timer))),
                      data.Altitude.ToString(),
                      data.ThrottlePW.ToString(),
                      data.TempAmbient.ToString(),
                      data.Temp1.ToString(),
                      data.Temp2.ToString(),
                      data.Temp3.ToString()
                  };
            ListViewItem lvi = new ListViewItem(values);
            lvLog.Items.Add(lvi);
            // Scrolls the list so the newest row stays in view.
            lvLog.EnsureVisible(lvLog.Items.Count - 1);
            // update graph data
            updateMainGraph();
            // The graph is rebuilt after every live sample, after the labels and list row are
            // done.
            applyMainGraphSettings();
        }

        /// <summary>
        /// The lighter counterpart for downloaded samples. It reuses the live callback delegate
        /// type because the signature matches, and it only sets export units and appends a list
        /// row. It does not touch labels, peaks, stable values or the graph.
        /// </summary>
        private void UpdateLoggedInterface(DataSample data)
        {
            if (this.lvLog.InvokeRequired)
            {
                // this is worker thread
                EmeterV2SuiteDlg.UpdateLiveInterfaceCallback d = new EmeterV2SuiteDlg.UpdateLiveInterfaceCallback(UpdateLoggedInterface);
                // Invoke waits until the row has been added. This holds the caller's thread for
                // each sample, so rows appear in the same order as the samples arrive.
                this.Invoke(d, new object[] { data });
                return;
            }
            switch (m_tempUnit)
            {
                case "celcius":
                    data.TemperatureExportUnit = Hyperion.UI.Units.Temperatures.Celcius;
                    break;
                case "fahrenheit":
                    data.TemperatureExportUnit = Hyperion.UI.Units.Temperatures.Fahrenheit;
                    break;
                case "kelvin":
                    data.TemperatureExportUnit = Hyperion.UI.Units.Temperatures.Kelvin;
                    break;
            }
            switch (m_altUnit)
            {
                case "meters":
                    data.LengthExportUnit = Hyperion.UI.Units.Lengths.Meters;
                    break;
                case "feet":
                    data.LengthExportUnit = Hyperion.UI.Units.Lengths.Feet;
                    break;
                case "yards":
                    data.LengthExportUnit = Hyperion.UI.Units.Lengths.Yards;
                    break;
            }
            // The same twelve columns and the same timer formatting as the live row, so downloaded
            // and live samples line up in the same list.
            string[] values = new string[12] { 
                      data.Voltage.ToString(),
                      data.Current.ToString(),
                      data.ChargeIn.ToString(),
                      data.ChargeOut.ToString(),
                      data.RPM.ToString(),
                      string.Format("{0}", new TimeSpan(0,0,(int)Math.Round(data.Timer))),
                      data.Altitude.ToString(),
                      data.ThrottlePW.ToString(),
                      data.TempAmbient.ToString(),
                      data.Temp1.ToString(),
                      data.Temp2.ToString(),
                      data.Temp3.ToString()
                  };
            ListViewItem lvi = new ListViewItem(values);
            lvLog.Items.Add(lvi);
        }

        /// <summary>
        /// Thread safe method to enable all the features that depend on the serial connection to a data unit.
        /// </summary>
        private void EnableSerialFeatures()
        {
            // The button's InvokeRequired stands in for the whole form. The method re-calls itself
            // synchronously on the UI thread when needed.
            if (this.btnStartLogging.InvokeRequired)
            {
                EmeterV2SuiteDlg.ToggleSerialFeaturesCallback d = new EmeterV2SuiteDlg.ToggleSerialFeaturesCallback(EnableSerialFeatures);
                this.Invoke(d, new object[] { });
                return;
            }
            btnStartLogging.Enabled = true;
            configureRDUToolStripMenuItem.Enabled = true;
            // The session selector and the "close all" button are only enabled when at least one
            // session exists. An empty selector stays disabled.
            if (tscbSessions.ComboBox.Items.Count > 0)
            {
                tscbSessions.ComboBox.Enabled = true;
                tsbtnCloseAllSessions.Enabled = true;
            }
        }

        /// <summary>
        /// Thread safe method to disable all the features that depend on the serial connection to a data unit.
        /// </summary>
        private void DisableSerialFeatures()
        {
            if (this.btnStartLogging.InvokeRequired)
            {
                EmeterV2SuiteDlg.ToggleSerialFeaturesCallback d = new EmeterV2SuiteDlg.ToggleSerialFeaturesCallback(DisableSerialFeatures);
                this.Invoke(d, new object[] { });
                return;
            }
            // Disabling is unconditional, unlike enabling, so the session controls go off even if
            // sessions exist.
            tscbSessions.ComboBox.Enabled = false;
            tsbtnCloseAllSessions.Enabled = false;
            btnStartLogging.Enabled = false;
            configureRDUToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Adds a new session object to the local sessions storeage and corresponding databindings
        /// </summary>
        private void AddSession(string sessionName)
        {
            if (this.InvokeRequired)
            {
                EmeterV2SuiteDlg.AddSessionCallback t = new EmeterV2SuiteDlg.AddSessionCallback(AddSession);
                this.Invoke(t, new object[] { sessionName });
                return;
            }
            // The new session gets the current counter as its ID and the currently selected prop.
            // The same ID and name go into the data table, which the session selector is bound to
            // through SelectedValue. The sample list is cleared, because it shows only the session
            // being filled.
            m_loggingSessions.Add(new LoggingSession(m_SessionCounter, sessionName, (Prop)toolStripComboProp.SelectedItem));
            m_dtLoggingSessions.Rows.Add(new object[] { m_SessionCounter, sessionName });
            lvLog.Items.Clear();
            // reveal session if hidden
            if (_hiddenSessionDetail != null)
            {
                // The session-detail tab goes back at index 3 when the live-view tab is present,
                // and at index 2 when the live view is hidden too. This keeps its position
                // relative to the other tabs.
                if (_hiddenLiveView == null)
                {
                    tcPrimaryFunctions.TabPages.Insert(3, _hiddenSessionDetail);
                    _hiddenSessionDetail = null;
                }
                else
                {
                    tcPrimaryFunctions.TabPages.Insert(2, _hiddenSessionDetail);
                    _hiddenSessionDetail = null;
                }
            }
            // enable gui components if currently disabled
            tscbSessions.ComboBox.Enabled = true;
            tsbtnCloseAllSessions.Enabled = true;
            tscbSessions.ComboBox.Refresh();
            // Selecting by the counter value picks the row just added, because the counter has not
            // been incremented yet.
            tscbSessions.ComboBox.SelectedValue = m_SessionCounter;
            tbSessionName.Text = sessionName;
            // redraw graph
            updateMainGraph();
            // Incrementing last keeps each session's ID equal to the counter value at the moment
            // it was added, and gives the next session a new ID.
            m_SessionCounter++;
        }

        /// <summary>
        /// Adds a new session object to the local sessions storeage and corresponding databindings
        /// </summary>
        private void AddStoredSession(LoggingSession session)
        {
            // The same steps as AddSession, but for a session that already holds its samples. Its
            // ID is replaced by the counter so it cannot clash with existing IDs. It does not set
            // the name text box or redraw the graph.
            if (this.InvokeRequired)
            {
                EmeterV2SuiteDlg.AddStoredSessionCallback t = new EmeterV2SuiteDlg.AddStoredSessionCallback(AddStoredSession);
                this.Invoke(t, new object[] { session });
                return;
            }
            // get new session ID
            session.ID = m_SessionCounter;
            // Appending to the end makes this the newest session, so later incoming samples would
            // also go into it.
            m_loggingSessions.Add(session);
            m_dtLoggingSessions.Rows.Add(new object[] { m_SessionCounter, session.SessionName });
            lvLog.Items.Clear();
            // reveal session if hidden
            if (_hiddenSessionDetail != null)
            {
                if (_hiddenLiveView == null)
                {
                    tcPrimaryFunctions.TabPages.Insert(3, _hiddenSessionDetail);
                    _hiddenSessionDetail = null;
                }
                else
                {
                    tcPrimaryFunctions.TabPages.Insert(2, _hiddenSessionDetail);
                    _hiddenSessionDetail = null;
                }
            }
            // enable gui components if currently disabled
            tscbSessions.ComboBox.Enabled = true;
            tsbtnCloseAllSessions.Enabled = true;
            tscbSessions.ComboBox.Refresh();
            tscbSessions.ComboBox.SelectedValue = m_SessionCounter;
            m_SessionCounter++;
        }

        private void StartAutoDetectPort()
        {
            try
            {
                tsslMainStatus.Text = "Searching for Data Unit...";
                // Any open connection is closed first, so the search can probe ports without the
                // current connection holding one.
                if (m_rdu != null)
                    m_rdu.Close();
                // assign event targets
                // Port List Search
                Connection.ComPortFound += new ComPortFoundEventHandler(Connection_ComPortFound);

                // open port list search thread and run
                Thread portSearchThread = new Thread(new ThreadStart(Connection.AutodetectCOMPort));
                // The search runs on its own thread. Results come back through the static
                // ComPortFound event, so the handler runs on that search thread, not the UI
                // thread.
                portSearchThread.Start();
            }
            catch (Exception ee)
            {
                // Only errors raised while setting up the search reach this handler. Exceptions
                // thrown inside the search thread are not caught here.
                MessageBox.Show("Search for Data Unit error: " + ee.Message + ee.StackTrace);
            }
        }

        /// <summary>
        /// Downloads sessions one at a time until the unit reports none left or stops answering. A
        /// hello with a 1000 ms reply timeout checks for more, then each session is fetched on a
        /// worker thread into a newly added session. The unit's memory is cleared only if at least
        /// one session was downloaded.
        /// </summary>
        private void DownloadAllRDULogSessions()
        {
            tsslMainStatus.Text = "Downloading Data unit sessions...";
            int nSessionsDownloaded = 0;
            m_downloadRDUSessionsComplete = false;
            // A fresh event for each download run. The hello, sample-complete and session-complete
            // handlers all Set it, and a successful wait resets it automatically.
            m_downloadLoggedSamplesSync = new System.Threading.AutoResetEvent(false);
            while (!m_downloadRDUSessionsComplete)
            {
                // send hello and wait for response to check for further sessions
                m_downloadLoggedSamplesSync.Reset();
                // The hello handler is attached only for the length of one hello exchange, so
                // hello replies outside the download do not touch the flag or the event.
                m_rdu.HelloReceived += new HelloReceivedEventHandler(m_rdu_HelloReceived);
                m_rdu.Hello();
                // If no reply arrives within 1000 ms, the loop ends. Otherwise
                // m_sessionsAvailable, set by the handler, decides whether to continue. A reply
                // code the handler does not recognise leaves the flag as it was before.
                int waitReply = System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { m_downloadLoggedSamplesSync }, 1000);
                m_rdu.HelloReceived -= new HelloReceivedEventHandler(m_rdu_HelloReceived);
                if (waitReply == System.Threading.WaitHandle.WaitTimeout)
                {
                    m_downloadRDUSessionsComplete = true;
                }
                else if (!m_sessionsAvailable)
                    m_downloadRDUSessionsComplete = true;
                // check for hello result
                if (!m_downloadRDUSessionsComplete)
                {
                    // download next session
                    m_downloadLoggedSamplesSync.Reset();
                    // These handlers are attached before the download thread starts, so the first
                    // record cannot arrive unobserved.
                    m_rdu.LoggedSampleReceived += new LoggedSampleReceivedEventHandler(m_rdu_LoggedSampleReceived);
                    m_rdu.LoggedSessionComplete += new EventHandler(m_rdu_LoggedSessionComplete);
                    Thread downloadThread = new Thread(new ThreadStart(m_rdu.DownloadLogSession));
                    // The name uses the counter plus one while AddSession uses the plain counter
                    // as the ID. For example, counter 0 gives ID 0 named "Logged session 1".
                    string sessionName = "Logged session " + (m_SessionCounter + 1).ToString();
                    AddSession(sessionName);
                    DisableSerialFeatures();
                    downloadThread.Start();
                    // A unit that sends no record within 1000 ms ends the download; once a record
                    // has come, the connection signals session complete 500 ms after the last one.
                    int waitSession = System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { m_downloadLoggedSamplesSync }, 1000);
                    // If the first wait times out with no samples in the new session, the unit had
                    // nothing to send and the loop ends. If it times out after samples arrived,
                    // the method waits without a limit for the completion signal.
                    if (waitSession == System.Threading.WaitHandle.WaitTimeout && m_loggingSessions[m_loggingSessions.Count - 1].Samples.Count == 0)
                        m_downloadRDUSessionsComplete = true;
                    else if (waitSession == System.Threading.WaitHandle.WaitTimeout)
                        System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { m_downloadLoggedSamplesSync });
                    // Removing with new delegate instances works because delegates compare equal
                    // by target and method. This keeps the handlers from piling up across
                    // iterations.
                    m_rdu.LoggedSampleReceived -= new LoggedSampleReceivedEventHandler(m_rdu_LoggedSampleReceived);
                    m_rdu.LoggedSessionComplete -= new EventHandler(m_rdu_LoggedSessionComplete);
                    if (!m_downloadRDUSessionsComplete)
                        nSessionsDownloaded++;
                }
            }
            // Only iterations that did not end the loop are counted, so this is the number of
            // sessions actually fetched.
            if (nSessionsDownloaded > 0)
            {
                m_rdu.ClearMemory();
                tsslMainStatus.Text = "Download complete";
                MessageBox.Show("All " + nSessionsDownloaded.ToString() + " sessions from the Data unit has been downloaded and the Data unit memory cleared. Please remember to save each session for later analyses.", "Download complete", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                tsslMainStatus.Text = "Download aborted";
                MessageBox.Show("There are no sessions on the Data unit to download", "Download failed", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            EnableSerialFeatures();
        }

        void m_rdu_LoggedSessionComplete(object sender, EventArgs e)
        {
            // Releases the wait in the download loop once the connection reports that the session
            // has ended.
            m_downloadLoggedSamplesSync.Set();
        }

        void m_rdu_LoggedSampleReceived(object sender, LoggedSampleReceivedEventArgs e)
        {
            // Each record is parsed into a sample. If parsing fails, the raw bytes are shown in
            // hex (for example, byte 10 as "0x0A ") with the exception text as the caption, and
            // the record is dropped.
            DataSample sample = null;
            try
            {
                sample = new DataSample(e.SampleData);
            }
            catch (IncorrectPacketLengthException ex)
            {
                // All three catch blocks do the same thing. MessageBox.Show blocks the thread that
                // raised the event until the box is closed.
                string packetStr = "";
                for (int i = 0; i < e.SampleData.Length; i++)
                    packetStr += "0x" + e.SampleData[i].ToString("X2") + " ";
                MessageBox.Show(packetStr, ex.ToString());
            }
            catch (ChecksumErrorException ex)
            {
                string packetStr = "";
                for (int i = 0; i < e.SampleData.Length; i++)
                    packetStr += "0x" + e.SampleData[i].ToString("X2") + " ";
                MessageBox.Show(packetStr, ex.ToString());
            }
            catch (Exception ex)
            {
                string packetStr = "";
                for (int i = 0; i < e.SampleData.Length; i++)
                    packetStr += "0x" + e.SampleData[i].ToString("X2") + " ";
                MessageBox.Show(packetStr, ex.ToString());
            }

            // A null sample means parsing failed and the error was already shown, so nothing is
            // stored.
            if (sample == null)
                return;
            // Samples always go to the newest session. With no sessions, the sample is still shown
            // in the list but is not stored anywhere.
            if (m_loggingSessions.Count > 0)
                m_loggingSessions[m_loggingSessions.Count - 1].AddSample(sample);
            UpdateLoggedInterface(sample);
        }

        void m_rdu_HelloReceived(object sender, HelloReceivedEventArgs e)
        {
            // Two reply codes mean more sessions and two mean none. Any other code leaves
            // m_sessionsAvailable unchanged.
            if (e.Reply == 0xFC || e.Reply == 0xFE)
                m_sessionsAvailable = true;
            else if (e.Reply == 0xFD || e.Reply == 0xFA)
                m_sessionsAvailable = false;
            // The event is set for every reply, including unrecognised ones, so the hello wait
            // never times out once any reply arrives.
            m_downloadLoggedSamplesSync.Set();
        }

        private void SelectComPort(string port)
        {
            // Nothing is reconnected when the same port is selected again. The settings below are
            // still written on every call.
            if (m_comPort != port)
            {
                m_comPort = port;
                if (m_rdu != null)
                {
                    // port change code
                    m_rdu.ChangeComPort(m_comPort);
                    UpdateConnectionStatusInterface(false, "Connecting...");
                    Thread portConnectionThread = new Thread(new ThreadStart(m_rdu.GetFirmwareVersion));
                    portConnectionThread.Start();
                }
                else
                {
                    // The connection and its version and live-sample handlers are created only
                    // once. Later port changes reuse the same connection through ChangeComPort, so
                    // the handlers are not attached twice.
                    m_rdu = new Connection(m_comPort);
                    m_rdu.VersionReceived += new VersionReceivedEventHandler(m_rdu_VersionReceived);
                    m_rdu.LiveSampleReceived += new LiveSampleReceivedEventHandler(m_rdu_LiveSampleReceived);
                    UpdateConnectionStatusInterface(false, "Connecting...");
                    // The firmware-version request runs on its own thread, so the UI stays
                    // responsive while the port is probed. The status shows "Connecting..." until
                    // the request's reply is handled elsewhere.
                    Thread portConnectionThread = new Thread(new ThreadStart(m_rdu.GetFirmwareVersion));
                    portConnectionThread.Start();
                }
            }
            // save selected com port to assembly settings; the name is kept as listed, since
            // device paths such as /dev/ttyUSB0 are case-sensitive
            if (m_autoDetectPort)
                _settings.SetValue("COMPort", "AUTO");
            else
                _settings.SetValue("COMPort", m_comPort.Trim());
            // In auto-detect mode the stored port is "AUTO" instead of the detected name, so the
            // next start searches again. The mode flag is always saved alongside it.
            _settings.SetValue("AutoDetectPort", (m_autoDetectPort ? "true" : "false"));
        }
    }
}
