/*
 * Loads a device's settings over a serial connection, lets the user edit them, and writes them
 * back or upgrades the firmware. Assigning RDU opens the connection and asks for the firmware
 * version on a worker thread. The version handler then asks for the configuration, and the
 * configuration handler builds a Configuration and hands it to the UI thread to fill the controls.
 * Each of these handlers detaches itself on its first call, so one reply is used per request.
 * Apply copies the controls into the stored configuration, gives its bytes to the connection and
 * starts the write on another thread. A firmware upgrade attaches progress, completed and failed
 * handlers, which update the bar through UI-thread invokes and are detached when the upgrade ends.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Hyperion.IO.Serial.RDU;

namespace Hyperion.Apps.EmeterV2Suite
{
  /// <summary>
  /// Device settings dialog: shows the configuration read from the device, writes it back on
  /// Apply and upgrades the firmware from a file.
  /// </summary>
  public class ConfigureRDUDlg : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label lblStartMode;
    private System.Windows.Forms.ComboBox cboStartMode;
    private System.Windows.Forms.Label lblTrigger;
    private System.Windows.Forms.NumericUpDown numTrigger;
    private System.Windows.Forms.Label lblStartDelay;
    private System.Windows.Forms.NumericUpDown numStartDelay;
    private System.Windows.Forms.Label lblRecordTime;
    private System.Windows.Forms.NumericUpDown numRecordTime;
    private System.Windows.Forms.Label lblSampleRate;
    private System.Windows.Forms.ComboBox cboSampleRate;
    private System.Windows.Forms.Label lblMagnets;
    private System.Windows.Forms.NumericUpDown numMagnets;
    private System.Windows.Forms.Label lblGearRatio;
    private System.Windows.Forms.NumericUpDown numGearRatio;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label lblFirmwareVersion;
    private System.Windows.Forms.Label lblFirmwareStatus;
    private System.Windows.Forms.ProgressBar pbFirmware;
    private System.Windows.Forms.Button cmdFirmware;
    private System.Windows.Forms.Button cmdApply;
    private System.Windows.Forms.Button cmdCancel;
    /// <summary>
    /// Null until a configuration reply arrives; Apply edits this object, so values the dialog has
    /// no control for keep what was read.
    /// </summary>
    private Configuration m_rduConfiguration;
    private Connection m_rdu;
    /// <summary>
    /// Firmware version from the device reply, 0 until one arrives; it decides how many
    /// configuration bytes are kept and is passed to every Configuration built here.
    /// </summary>
    private int m_version;

    // The combo's item order; the index of a rate here is its index in cboSampleRate.
    private static readonly SampleRate[] m_sampleRates = new SampleRate[] { SampleRate.FourHz, SampleRate.TwoHz, SampleRate.OneHz, SampleRate.HalfHz, SampleRate.QuarterHz, SampleRate.EighthHz };

    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lblStartMode = new System.Windows.Forms.Label();
      this.cboStartMode = new System.Windows.Forms.ComboBox();
      this.lblTrigger = new System.Windows.Forms.Label();
      this.numTrigger = new System.Windows.Forms.NumericUpDown();
      this.lblStartDelay = new System.Windows.Forms.Label();
      this.numStartDelay = new System.Windows.Forms.NumericUpDown();
      this.lblRecordTime = new System.Windows.Forms.Label();
      this.numRecordTime = new System.Windows.Forms.NumericUpDown();
      this.lblSampleRate = new System.Windows.Forms.Label();
      this.cboSampleRate = new System.Windows.Forms.ComboBox();
      this.lblMagnets = new System.Windows.Forms.Label();
      this.numMagnets = new System.Windows.Forms.NumericUpDown();
      this.lblGearRatio = new System.Windows.Forms.Label();
      this.numGearRatio = new System.Windows.Forms.NumericUpDown();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.lblFirmwareVersion = new System.Windows.Forms.Label();
      this.lblFirmwareStatus = new System.Windows.Forms.Label();
      this.pbFirmware = new System.Windows.Forms.ProgressBar();
      this.cmdFirmware = new System.Windows.Forms.Button();
      this.cmdApply = new System.Windows.Forms.Button();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numTrigger)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numStartDelay)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numRecordTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numMagnets)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numGearRatio)).BeginInit();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.lblStartMode);
      this.groupBox1.Controls.Add(this.cboStartMode);
      this.groupBox1.Controls.Add(this.lblTrigger);
      this.groupBox1.Controls.Add(this.numTrigger);
      this.groupBox1.Controls.Add(this.lblStartDelay);
      this.groupBox1.Controls.Add(this.numStartDelay);
      this.groupBox1.Controls.Add(this.lblRecordTime);
      this.groupBox1.Controls.Add(this.numRecordTime);
      this.groupBox1.Controls.Add(this.lblSampleRate);
      this.groupBox1.Controls.Add(this.cboSampleRate);
      this.groupBox1.Controls.Add(this.lblMagnets);
      this.groupBox1.Controls.Add(this.numMagnets);
      this.groupBox1.Controls.Add(this.lblGearRatio);
      this.groupBox1.Controls.Add(this.numGearRatio);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(512, 276);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Settings";
      // 
      // lblStartMode
      // 
      this.lblStartMode.Location = new System.Drawing.Point(9, 20);
      this.lblStartMode.Name = "lblStartMode";
      this.lblStartMode.Size = new System.Drawing.Size(265, 30);
      this.lblStartMode.TabIndex = 0;
      this.lblStartMode.Text = LocalizedStrings.Config_Description_StartMode;
      this.lblStartMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cboStartMode
      // 
      this.cboStartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboStartMode.FormattingEnabled = true;
      this.cboStartMode.Location = new System.Drawing.Point(280, 25);
      this.cboStartMode.Name = "cboStartMode";
      this.cboStartMode.Size = new System.Drawing.Size(220, 21);
      this.cboStartMode.TabIndex = 1;
      // 
      // lblTrigger
      // 
      this.lblTrigger.Location = new System.Drawing.Point(9, 56);
      this.lblTrigger.Name = "lblTrigger";
      this.lblTrigger.Size = new System.Drawing.Size(265, 30);
      this.lblTrigger.TabIndex = 2;
      this.lblTrigger.Text = LocalizedStrings.Config_Description_Trigger;
      this.lblTrigger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numTrigger
      // 
      this.numTrigger.Location = new System.Drawing.Point(280, 61);
      this.numTrigger.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.numTrigger.Name = "numTrigger";
      this.numTrigger.Size = new System.Drawing.Size(220, 20);
      this.numTrigger.TabIndex = 3;
      // 
      // lblStartDelay
      // 
      this.lblStartDelay.Location = new System.Drawing.Point(9, 92);
      this.lblStartDelay.Name = "lblStartDelay";
      this.lblStartDelay.Size = new System.Drawing.Size(265, 30);
      this.lblStartDelay.TabIndex = 4;
      this.lblStartDelay.Text = LocalizedStrings.Config_Description_StartDelay;
      this.lblStartDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numStartDelay
      // 
      this.numStartDelay.Location = new System.Drawing.Point(280, 97);
      this.numStartDelay.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.numStartDelay.Name = "numStartDelay";
      this.numStartDelay.Size = new System.Drawing.Size(220, 20);
      this.numStartDelay.TabIndex = 5;
      // 
      // lblRecordTime
      // 
      this.lblRecordTime.Location = new System.Drawing.Point(9, 128);
      this.lblRecordTime.Name = "lblRecordTime";
      this.lblRecordTime.Size = new System.Drawing.Size(265, 30);
      this.lblRecordTime.TabIndex = 6;
      this.lblRecordTime.Text = LocalizedStrings.Config_Description_RecordingLength;
      this.lblRecordTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numRecordTime
      // 
      this.numRecordTime.Location = new System.Drawing.Point(280, 133);
      this.numRecordTime.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.numRecordTime.Name = "numRecordTime";
      this.numRecordTime.Size = new System.Drawing.Size(220, 20);
      this.numRecordTime.TabIndex = 7;
      // 
      // lblSampleRate
      // 
      this.lblSampleRate.Location = new System.Drawing.Point(9, 164);
      this.lblSampleRate.Name = "lblSampleRate";
      this.lblSampleRate.Size = new System.Drawing.Size(265, 30);
      this.lblSampleRate.TabIndex = 8;
      this.lblSampleRate.Text = LocalizedStrings.Config_Description_SampleRate;
      this.lblSampleRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cboSampleRate
      // 
      this.cboSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboSampleRate.FormattingEnabled = true;
      this.cboSampleRate.Location = new System.Drawing.Point(280, 169);
      this.cboSampleRate.Name = "cboSampleRate";
      this.cboSampleRate.Size = new System.Drawing.Size(220, 21);
      this.cboSampleRate.TabIndex = 9;
      // 
      // lblMagnets
      // 
      this.lblMagnets.Location = new System.Drawing.Point(9, 200);
      this.lblMagnets.Name = "lblMagnets";
      this.lblMagnets.Size = new System.Drawing.Size(265, 30);
      this.lblMagnets.TabIndex = 10;
      this.lblMagnets.Text = LocalizedStrings.Config_Description_MotorMagnets;
      this.lblMagnets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numMagnets
      // 
      this.numMagnets.Increment = new decimal(new int[] { 2, 0, 0, 0 });
      this.numMagnets.Location = new System.Drawing.Point(280, 205);
      this.numMagnets.Maximum = new decimal(new int[] { 510, 0, 0, 0 });
      this.numMagnets.Name = "numMagnets";
      this.numMagnets.Size = new System.Drawing.Size(220, 20);
      this.numMagnets.TabIndex = 11;
      // 
      // lblGearRatio
      // 
      this.lblGearRatio.Location = new System.Drawing.Point(9, 236);
      this.lblGearRatio.Name = "lblGearRatio";
      this.lblGearRatio.Size = new System.Drawing.Size(265, 30);
      this.lblGearRatio.TabIndex = 12;
      this.lblGearRatio.Text = LocalizedStrings.Config_Description_GearRatio;
      this.lblGearRatio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numGearRatio
      // 
      this.numGearRatio.DecimalPlaces = 1;
      this.numGearRatio.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      this.numGearRatio.Location = new System.Drawing.Point(280, 241);
      this.numGearRatio.Maximum = new decimal(new int[] { 255, 0, 0, 65536 });
      this.numGearRatio.Name = "numGearRatio";
      this.numGearRatio.Size = new System.Drawing.Size(220, 20);
      this.numGearRatio.TabIndex = 13;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.lblFirmwareVersion);
      this.groupBox2.Controls.Add(this.cmdFirmware);
      this.groupBox2.Controls.Add(this.lblFirmwareStatus);
      this.groupBox2.Controls.Add(this.pbFirmware);
      this.groupBox2.Location = new System.Drawing.Point(12, 296);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(512, 100);
      this.groupBox2.TabIndex = 1;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Firmware";
      // 
      // lblFirmwareVersion
      // 
      this.lblFirmwareVersion.Location = new System.Drawing.Point(9, 19);
      this.lblFirmwareVersion.Name = "lblFirmwareVersion";
      this.lblFirmwareVersion.Size = new System.Drawing.Size(396, 23);
      this.lblFirmwareVersion.TabIndex = 0;
      this.lblFirmwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cmdFirmware
      // 
      this.cmdFirmware.Location = new System.Drawing.Point(411, 19);
      this.cmdFirmware.Name = "cmdFirmware";
      this.cmdFirmware.Size = new System.Drawing.Size(90, 23);
      this.cmdFirmware.TabIndex = 1;
      this.cmdFirmware.Text = "Upgrade...";
      this.cmdFirmware.UseVisualStyleBackColor = true;
      this.cmdFirmware.Click += new System.EventHandler(this.cmdFirmware_Click);
      // 
      // lblFirmwareStatus
      // 
      this.lblFirmwareStatus.Location = new System.Drawing.Point(9, 45);
      this.lblFirmwareStatus.Name = "lblFirmwareStatus";
      this.lblFirmwareStatus.Size = new System.Drawing.Size(492, 20);
      this.lblFirmwareStatus.TabIndex = 2;
      this.lblFirmwareStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pbFirmware
      // 
      this.pbFirmware.Location = new System.Drawing.Point(9, 68);
      this.pbFirmware.Name = "pbFirmware";
      this.pbFirmware.Size = new System.Drawing.Size(492, 18);
      this.pbFirmware.TabIndex = 3;
      // 
      // cmdApply
      // 
      this.cmdApply.Location = new System.Drawing.Point(449, 406);
      this.cmdApply.Name = "cmdApply";
      this.cmdApply.Size = new System.Drawing.Size(75, 23);
      this.cmdApply.TabIndex = 2;
      this.cmdApply.Text = "Apply";
      this.cmdApply.UseVisualStyleBackColor = true;
      this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
      // 
      // cmdCancel
      // 
      this.cmdCancel.Location = new System.Drawing.Point(368, 406);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(75, 23);
      this.cmdCancel.TabIndex = 3;
      this.cmdCancel.Text = "Cancel";
      this.cmdCancel.UseVisualStyleBackColor = true;
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
      // 
      // ConfigureRDUDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(536, 441);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.cmdApply);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Name = "ConfigureRDUDlg";
      this.Text = "Device settings";
      this.groupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numTrigger)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numStartDelay)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numRecordTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numMagnets)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numGearRatio)).EndInit();
      this.groupBox2.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion

    /// <summary>
    /// These delegates let each UI method re-invoke itself on the UI thread with the same argument.
    /// </summary>
    private delegate void UpdateConfigurationInterfaceCallback(Configuration conf);
    private delegate void FirmwareProgressCallback(int progress);
    private delegate void FirmwareFinishedCallback(string message);

    /// <summary>
    /// Reply data arrives on the serial receive thread, so this re-invokes itself on the UI
    /// thread before touching the controls.
    /// </summary>
    private void UpdateConfigurationInterface(Configuration conf)
    {
      if (cboStartMode.InvokeRequired)
      {
        this.Invoke(new UpdateConfigurationInterfaceCallback(UpdateConfigurationInterface), new object[]{conf});
      }
      else
      {
        // The version is held in hundredths: 211 / 100f formatted "0.00" shows "2.11".
        lblFirmwareVersion.Text = LocalizedStrings.Config_Firmware_Version + " " + (conf.Version / 100f).ToString("0.00");
        // The start mode byte is used directly as the list index (the order set in the
        // constructor); a value above 2 makes SelectedIndex throw.
        cboStartMode.SelectedIndex = (int)conf.StartMode;
        // The control ranges cover every value one or two bytes can hold.
        numTrigger.Value = conf.TriggerCurrent;
        numStartDelay.Value = conf.StartDelay;
        numRecordTime.Value = conf.RecordTime;
        // A rate that is not in the list (-1) leaves the combo empty.
        cboSampleRate.SelectedIndex = Array.IndexOf(m_sampleRates, conf.SampleRate);
        // The control steps by 2 up to 510, but a value read from the device is shown as it is.
        numMagnets.Value = conf.Magnets;
        // The float becomes a decimal for a control with one decimal place and a maximum of 25.5
        // (255 at scale 1); a value outside the control's range makes the setter throw.
        numGearRatio.Value = (decimal)conf.GearRatio;
      }
    }

    /// <summary>
    /// Assigning a connection starts a device read at once: first the firmware version, which
    /// decides the configuration's length, then the configuration.
    /// </summary>
    public Connection RDU
    {
      // There is no getter; each assignment attaches another version handler and starts a new
      // read.
      set 
      { 
        m_rdu = value;
        ReadConfig();
      }
    }

    // reads the firmware version, then the configuration, from the device on background threads
    private void ReadConfig()
    {
      // When Open fails, nothing is requested and the controls keep the defaults set in the
      // constructor.
      if ((m_rdu != null) && m_rdu.Open())
      {
        m_rdu.VersionReceived += new VersionReceivedEventHandler(m_rdu_VersionReceived);
        // The request runs off the UI thread; the answer comes back through VersionReceived, which
        // is attached just before it.
        System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(m_rdu.GetFirmwareVersion));
        t.Start();
      }
    }

    private void m_rdu_VersionReceived(object sender, VersionReceivedEventArgs e)
    {
      // Detaching first means only the first version reply leads to a configuration read.
      m_rdu.VersionReceived -= new VersionReceivedEventHandler(m_rdu_VersionReceived);
      // The connection's own package length is set from the same reply by the main window's
      // handler, which was attached first and so has run already.
      m_version = e.Version;
      m_rdu.ConfigurationReceived += new ConfigurationReceivedEventHandler(m_rdu_ConfigurationReceived);
      // Started on its own thread so the request is not written from inside the receive handler.
      System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(m_rdu.ReadConfig));
      t.Start();
    }

    private void m_rdu_ConfigurationReceived(object sender, ConfigurationReceivedEventArgs e)
    {
      // Detached on the first reply, for the same reason as the version handler.
      m_rdu.ConfigurationReceived -= new ConfigurationReceivedEventHandler(m_rdu_ConfigurationReceived);
      // The event always carries 11 bytes; the 10-byte form (below version 211, version 0 aside,
      // as Configuration reads it) drops the last one.
      byte[] data = e.ConfigurationData;
      // Example: version 210 keeps the first 10 bytes, while 211 or 0 keeps all 11.
      if (m_version < 211 && m_version != 0)
      {
        data = new byte[10];
        Array.Copy(e.ConfigurationData, data, 10);
      }
      m_rduConfiguration = new Configuration(m_version, data);
      // This runs on the receive thread, so UpdateConfigurationInterface takes its Invoke branch.
      UpdateConfigurationInterface(m_rduConfiguration);
    }

    public ConfigureRDUDlg()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      //
      // add items to the combo boxes; the start mode index is the StartMode value
      //
      cboStartMode.Items.Add(LocalizedStrings.Config_StartMode_Manual);
      cboStartMode.Items.Add(LocalizedStrings.Config_StartMode_Amperage);
      cboStartMode.Items.Add(LocalizedStrings.Config_StartMode_Time);
      // The rate items are added in the same order as m_sampleRates, because an index in one is
      // used as an index in the other in both directions.
      cboSampleRate.Items.Add(LocalizedStrings.Config_SampleRate_4);
      cboSampleRate.Items.Add(LocalizedStrings.Config_SampleRate_8);
      cboSampleRate.Items.Add(LocalizedStrings.Config_SampleRate_16);
      cboSampleRate.Items.Add(LocalizedStrings.Config_SampleRate_32);
      cboSampleRate.Items.Add(LocalizedStrings.Config_SampleRate_64);
      cboSampleRate.Items.Add(LocalizedStrings.Config_SampleRate_128);
      // Until the device answers, the controls show the defaults of a new configuration.
      UpdateConfigurationInterface(new Configuration(0));
      // Clears the "0.00" version text that the default configuration has just produced.
      lblFirmwareVersion.Text = "";
    }

    private void WriteConfiguration()
    {
      // load configuration object and send it to the RDU
      if ((m_rdu != null) && m_rdu.Open())
      {
        if (m_rduConfiguration == null)
        {
          // With no reply yet, a fresh configuration for m_version is created, so only the control
          // values shape what is sent.
          m_rduConfiguration = new Configuration(m_version);
        }
        // The list index is cast back to StartMode, the reverse of the read.
        m_rduConfiguration.StartMode = (StartMode)cboStartMode.SelectedIndex;
        // These controls hold whole numbers; the cast to int drops any fraction.
        m_rduConfiguration.TriggerCurrent = (int)numTrigger.Value;
        m_rduConfiguration.StartDelay = (int)numStartDelay.Value;
        m_rduConfiguration.RecordTime = (int)numRecordTime.Value;
        // An empty sample rate combo keeps the rate that was read.
        if (cboSampleRate.SelectedIndex >= 0)
        {
          m_rduConfiguration.SampleRate = m_sampleRates[cboSampleRate.SelectedIndex];
        }
        m_rduConfiguration.Magnets = (int)numMagnets.Value;
        m_rduConfiguration.GearRatio = (float)numGearRatio.Value;
        // The bytes are stored on the connection first, because WriteConfig takes no arguments and
        // sends what it holds.
        m_rdu.RDUConfiguration = m_rduConfiguration.GetConfigurationData();
        System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(m_rdu.WriteConfig));
        t.Start();
      }
      else
      {
        MessageBox.Show(LocalizedStrings.Config_Connection_MissingMessage, LocalizedStrings.Config_Connection_MissingTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmdFirmware_Click(object sender, System.EventArgs e)
    {
      if ((m_rdu != null) && m_rdu.Open())
      {
        OpenFileDialog openFileDialog1 = new OpenFileDialog();
        openFileDialog1.Filter = LocalizedStrings.Config_Firmware_FileFilter;
        // Cancelling the file dialog leaves the status, the bar and the event handlers unchanged.
        if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
        lblFirmwareStatus.Text = LocalizedStrings.Config_Firmware_Loaded + " " + System.IO.Path.GetFileName(openFileDialog1.FileName);
        pbFirmware.Value = 0;
        // Attached before the upgrade starts: the connection raises FirmwareUpdateFailed without
        // checking for a handler.
        m_rdu.FirmwareUpdateProgressChanged += new FirmwareUpdateProgressEventHandler(m_rdu_FirmwareUpdateProgressChanged);
        m_rdu.FirmwareUpdateCompleted += new FirmwareUpdateCompletedEventHandler(m_rdu_FirmwareUpdateCompleted);
        m_rdu.FirmwareUpdateFailed += new FirmwareUpdateFailedEventHandler(m_rdu_FirmwareUpdateFailed);
        // The upgrade is started from the UI thread; its progress and its end are reported only
        // through the three events attached above.
        m_rdu.UpgradeFirmware(openFileDialog1.FileName);
      }
      else
      {
        MessageBox.Show(LocalizedStrings.Config_Connection_MissingMessage, LocalizedStrings.Config_Connection_MissingTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void m_rdu_FirmwareUpdateProgressChanged(object sender, FirmwareUpdateProgressEventArgs e)
    {
      UpdateFirmwareProgress(e.Progress);
    }

    private void m_rdu_FirmwareUpdateCompleted(object sender, EventArgs e)
    {
      FirmwareFinished(LocalizedStrings.Config_Firmware_Completed);
    }

    private void m_rdu_FirmwareUpdateFailed(object sender, EventArgs e)
    {
      FirmwareFinished(LocalizedStrings.Config_Firmware_Failed);
    }

    // Progress arrives on the connection's package threads; re-invoked on the UI thread.
    private void UpdateFirmwareProgress(int progress)
    {
      if (pbFirmware.InvokeRequired)
      {
        this.Invoke(new FirmwareProgressCallback(UpdateFirmwareProgress), new object[]{progress});
      }
      else
      {
        // The bar keeps its default 0–100 range, so a progress value outside it makes this
        // assignment throw.
        pbFirmware.Value = progress;
        lblFirmwareStatus.Text = LocalizedStrings.Config_Firmware_UpgradeStatus_1 + progress.ToString() + LocalizedStrings.Config_Firmware_UpgradeStatus_2;
      }
    }

    private void FirmwareFinished(string message)
    {
      if (pbFirmware.InvokeRequired)
      {
        this.Invoke(new FirmwareFinishedCallback(FirmwareFinished), new object[]{message});
      }
      else
      {
        // These detach the handlers that cmdFirmware_Click attached, so a later upgrade starts
        // with only the handlers it attaches itself.
        m_rdu.FirmwareUpdateProgressChanged -= new FirmwareUpdateProgressEventHandler(m_rdu_FirmwareUpdateProgressChanged);
        m_rdu.FirmwareUpdateCompleted -= new FirmwareUpdateCompletedEventHandler(m_rdu_FirmwareUpdateCompleted);
        m_rdu.FirmwareUpdateFailed -= new FirmwareUpdateFailedEventHandler(m_rdu_FirmwareUpdateFailed);
        lblFirmwareStatus.Text = message;
        // Invoke waits for this call, so the thread that reported the end is blocked until the
        // message box is closed.
        MessageBox.Show(message);
      }
    }

    private void cmdApply_Click(object sender, System.EventArgs e)
    {
      WriteConfiguration();
      // The form closes right after the write thread starts; the write carries on on that thread.
      Close();
    }

    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
      // Closing without a write discards every change made in the controls.
      Close();
    }
  }
}
