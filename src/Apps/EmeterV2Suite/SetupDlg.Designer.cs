namespace Hyperion.Apps.EmeterV2Suite
{
    partial class SetupDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tcSetup;
        private System.Windows.Forms.TabPage tpPresentation;
        private System.Windows.Forms.TabPage tpDevices;
        private System.Windows.Forms.ComboBox cbComPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblAltitudeUnit;
        private System.Windows.Forms.Label lblTempUnit;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cbAltitudeUnit;
        private System.Windows.Forms.ComboBox cbTempUnit;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.CheckBox cbAutoDetectPort;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.ComboBox cbDevice;
        private System.Windows.Forms.Label lblThrottleCalibration;
        private System.Windows.Forms.NumericUpDown nudThrottleMaxPoint;
        private System.Windows.Forms.NumericUpDown nudThrottleMinPoint;
        private System.Windows.Forms.Label lblThrottleUnit;
        private System.Windows.Forms.ComboBox cbThrottleUnit;
        private System.Windows.Forms.Label lblThrottleMaxPoint;
        private System.Windows.Forms.Label lblThrottleMinPoint;
        private System.Windows.Forms.Label lblUnitsHeader;
        private System.Windows.Forms.Label lblInterfaceHeader;
        private System.Windows.Forms.NumericUpDown nudStableVariation;
        private System.Windows.Forms.NumericUpDown nudStableDuration;
        private System.Windows.Forms.Label lblStableVariation;
        private System.Windows.Forms.Label lblStableDuration;
        private System.Windows.Forms.Label lblTolerancesHeader;
        private System.Windows.Forms.TabPage tpSoftwareUpdate;
        private System.Windows.Forms.GroupBox gbCurrentVersion;
        private System.Windows.Forms.Label lblCurrentSoftwareVersion;
        private System.Windows.Forms.GroupBox gbCheckUpdate;
        private System.Windows.Forms.Button btnCheckNow;
        private System.Windows.Forms.CheckBox cbCheckForUpdateAtStartup;
        private System.Windows.Forms.Label lblUpdateDescription;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDlg));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcSetup = new System.Windows.Forms.TabControl();
            this.tpPresentation = new System.Windows.Forms.TabPage();
            this.lblTolerancesHeader = new System.Windows.Forms.Label();
            this.lblUnitsHeader = new System.Windows.Forms.Label();
            this.lblInterfaceHeader = new System.Windows.Forms.Label();
            this.nudStableVariation = new System.Windows.Forms.NumericUpDown();
            this.nudStableDuration = new System.Windows.Forms.NumericUpDown();
            this.lblStableVariation = new System.Windows.Forms.Label();
            this.lblStableDuration = new System.Windows.Forms.Label();
            this.lblThrottleMaxPoint = new System.Windows.Forms.Label();
            this.lblThrottleMinPoint = new System.Windows.Forms.Label();
            this.lblThrottleUnit = new System.Windows.Forms.Label();
            this.cbThrottleUnit = new System.Windows.Forms.ComboBox();
            this.nudThrottleMaxPoint = new System.Windows.Forms.NumericUpDown();
            this.nudThrottleMinPoint = new System.Windows.Forms.NumericUpDown();
            this.lblThrottleCalibration = new System.Windows.Forms.Label();
            this.lblAltitudeUnit = new System.Windows.Forms.Label();
            this.lblTempUnit = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cbAltitudeUnit = new System.Windows.Forms.ComboBox();
            this.cbTempUnit = new System.Windows.Forms.ComboBox();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.tpDevices = new System.Windows.Forms.TabPage();
            this.cbAutoDetectPort = new System.Windows.Forms.CheckBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.cbDevice = new System.Windows.Forms.ComboBox();
            this.cbComPort = new System.Windows.Forms.ComboBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.tpSoftwareUpdate = new System.Windows.Forms.TabPage();
            this.gbCheckUpdate = new System.Windows.Forms.GroupBox();
            this.lblUpdateDescription = new System.Windows.Forms.Label();
            this.btnCheckNow = new System.Windows.Forms.Button();
            this.cbCheckForUpdateAtStartup = new System.Windows.Forms.CheckBox();
            this.gbCurrentVersion = new System.Windows.Forms.GroupBox();
            this.lblCurrentSoftwareVersion = new System.Windows.Forms.Label();
            this.tcSetup.SuspendLayout();
            this.tpPresentation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStableVariation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStableDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThrottleMaxPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThrottleMinPoint)).BeginInit();
            this.tpDevices.SuspendLayout();
            this.tpSoftwareUpdate.SuspendLayout();
            this.gbCheckUpdate.SuspendLayout();
            this.gbCurrentVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tcSetup
            // 
            this.tcSetup.AccessibleDescription = null;
            this.tcSetup.AccessibleName = null;
            resources.ApplyResources(this.tcSetup, "tcSetup");
            this.tcSetup.BackgroundImage = null;
            this.tcSetup.Controls.Add(this.tpPresentation);
            this.tcSetup.Controls.Add(this.tpDevices);
            this.tcSetup.Controls.Add(this.tpSoftwareUpdate);
            this.tcSetup.Font = null;
            this.tcSetup.Name = "tcSetup";
            this.tcSetup.SelectedIndex = 0;
            // 
            // tpPresentation
            // 
            this.tpPresentation.AccessibleDescription = null;
            this.tpPresentation.AccessibleName = null;
            resources.ApplyResources(this.tpPresentation, "tpPresentation");
            this.tpPresentation.BackgroundImage = null;
            this.tpPresentation.Controls.Add(this.lblTolerancesHeader);
            this.tpPresentation.Controls.Add(this.lblUnitsHeader);
            this.tpPresentation.Controls.Add(this.lblInterfaceHeader);
            this.tpPresentation.Controls.Add(this.nudStableVariation);
            this.tpPresentation.Controls.Add(this.nudStableDuration);
            this.tpPresentation.Controls.Add(this.lblStableVariation);
            this.tpPresentation.Controls.Add(this.lblStableDuration);
            this.tpPresentation.Controls.Add(this.lblThrottleMaxPoint);
            this.tpPresentation.Controls.Add(this.lblThrottleMinPoint);
            this.tpPresentation.Controls.Add(this.lblThrottleUnit);
            this.tpPresentation.Controls.Add(this.cbThrottleUnit);
            this.tpPresentation.Controls.Add(this.nudThrottleMaxPoint);
            this.tpPresentation.Controls.Add(this.nudThrottleMinPoint);
            this.tpPresentation.Controls.Add(this.lblThrottleCalibration);
            this.tpPresentation.Controls.Add(this.lblAltitudeUnit);
            this.tpPresentation.Controls.Add(this.lblTempUnit);
            this.tpPresentation.Controls.Add(this.lblLanguage);
            this.tpPresentation.Controls.Add(this.cbAltitudeUnit);
            this.tpPresentation.Controls.Add(this.cbTempUnit);
            this.tpPresentation.Controls.Add(this.cbLanguage);
            this.tpPresentation.Font = null;
            this.tpPresentation.Name = "tpPresentation";
            this.tpPresentation.UseVisualStyleBackColor = true;
            // 
            // lblTolerancesHeader
            // 
            this.lblTolerancesHeader.AccessibleDescription = null;
            this.lblTolerancesHeader.AccessibleName = null;
            resources.ApplyResources(this.lblTolerancesHeader, "lblTolerancesHeader");
            this.lblTolerancesHeader.Name = "lblTolerancesHeader";
            // 
            // lblUnitsHeader
            // 
            this.lblUnitsHeader.AccessibleDescription = null;
            this.lblUnitsHeader.AccessibleName = null;
            resources.ApplyResources(this.lblUnitsHeader, "lblUnitsHeader");
            this.lblUnitsHeader.Name = "lblUnitsHeader";
            // 
            // lblInterfaceHeader
            // 
            this.lblInterfaceHeader.AccessibleDescription = null;
            this.lblInterfaceHeader.AccessibleName = null;
            resources.ApplyResources(this.lblInterfaceHeader, "lblInterfaceHeader");
            this.lblInterfaceHeader.Name = "lblInterfaceHeader";
            // 
            // nudStableVariation
            // 
            this.nudStableVariation.AccessibleDescription = null;
            this.nudStableVariation.AccessibleName = null;
            resources.ApplyResources(this.nudStableVariation, "nudStableVariation");
            this.nudStableVariation.DecimalPlaces = 1;
            this.nudStableVariation.Font = null;
            this.nudStableVariation.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudStableVariation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStableVariation.Name = "nudStableVariation";
            this.nudStableVariation.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            // 
            // nudStableDuration
            // 
            this.nudStableDuration.AccessibleDescription = null;
            this.nudStableDuration.AccessibleName = null;
            resources.ApplyResources(this.nudStableDuration, "nudStableDuration");
            this.nudStableDuration.DecimalPlaces = 1;
            this.nudStableDuration.Font = null;
            this.nudStableDuration.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStableDuration.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudStableDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStableDuration.Name = "nudStableDuration";
            this.nudStableDuration.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblStableVariation
            // 
            this.lblStableVariation.AccessibleDescription = null;
            this.lblStableVariation.AccessibleName = null;
            resources.ApplyResources(this.lblStableVariation, "lblStableVariation");
            this.lblStableVariation.Font = null;
            this.lblStableVariation.Name = "lblStableVariation";
            // 
            // lblStableDuration
            // 
            this.lblStableDuration.AccessibleDescription = null;
            this.lblStableDuration.AccessibleName = null;
            resources.ApplyResources(this.lblStableDuration, "lblStableDuration");
            this.lblStableDuration.Font = null;
            this.lblStableDuration.Name = "lblStableDuration";
            // 
            // lblThrottleMaxPoint
            // 
            this.lblThrottleMaxPoint.AccessibleDescription = null;
            this.lblThrottleMaxPoint.AccessibleName = null;
            resources.ApplyResources(this.lblThrottleMaxPoint, "lblThrottleMaxPoint");
            this.lblThrottleMaxPoint.Font = null;
            this.lblThrottleMaxPoint.Name = "lblThrottleMaxPoint";
            // 
            // lblThrottleMinPoint
            // 
            this.lblThrottleMinPoint.AccessibleDescription = null;
            this.lblThrottleMinPoint.AccessibleName = null;
            resources.ApplyResources(this.lblThrottleMinPoint, "lblThrottleMinPoint");
            this.lblThrottleMinPoint.Font = null;
            this.lblThrottleMinPoint.Name = "lblThrottleMinPoint";
            // 
            // lblThrottleUnit
            // 
            this.lblThrottleUnit.AccessibleDescription = null;
            this.lblThrottleUnit.AccessibleName = null;
            resources.ApplyResources(this.lblThrottleUnit, "lblThrottleUnit");
            this.lblThrottleUnit.Font = null;
            this.lblThrottleUnit.Name = "lblThrottleUnit";
            // 
            // cbThrottleUnit
            // 
            this.cbThrottleUnit.AccessibleDescription = null;
            this.cbThrottleUnit.AccessibleName = null;
            resources.ApplyResources(this.cbThrottleUnit, "cbThrottleUnit");
            this.cbThrottleUnit.BackgroundImage = null;
            this.cbThrottleUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThrottleUnit.Font = null;
            this.cbThrottleUnit.FormattingEnabled = true;
            this.cbThrottleUnit.Name = "cbThrottleUnit";
            // 
            // nudThrottleMaxPoint
            // 
            this.nudThrottleMaxPoint.AccessibleDescription = null;
            this.nudThrottleMaxPoint.AccessibleName = null;
            resources.ApplyResources(this.nudThrottleMaxPoint, "nudThrottleMaxPoint");
            this.nudThrottleMaxPoint.Font = null;
            this.nudThrottleMaxPoint.Maximum = new decimal(new int[] {
            2200,
            0,
            0,
            0});
            this.nudThrottleMaxPoint.Minimum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.nudThrottleMaxPoint.Name = "nudThrottleMaxPoint";
            this.nudThrottleMaxPoint.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // nudThrottleMinPoint
            // 
            this.nudThrottleMinPoint.AccessibleDescription = null;
            this.nudThrottleMinPoint.AccessibleName = null;
            resources.ApplyResources(this.nudThrottleMinPoint, "nudThrottleMinPoint");
            this.nudThrottleMinPoint.Font = null;
            this.nudThrottleMinPoint.Maximum = new decimal(new int[] {
            2200,
            0,
            0,
            0});
            this.nudThrottleMinPoint.Minimum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.nudThrottleMinPoint.Name = "nudThrottleMinPoint";
            this.nudThrottleMinPoint.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblThrottleCalibration
            // 
            this.lblThrottleCalibration.AccessibleDescription = null;
            this.lblThrottleCalibration.AccessibleName = null;
            resources.ApplyResources(this.lblThrottleCalibration, "lblThrottleCalibration");
            this.lblThrottleCalibration.Font = null;
            this.lblThrottleCalibration.Name = "lblThrottleCalibration";
            // 
            // lblAltitudeUnit
            // 
            this.lblAltitudeUnit.AccessibleDescription = null;
            this.lblAltitudeUnit.AccessibleName = null;
            resources.ApplyResources(this.lblAltitudeUnit, "lblAltitudeUnit");
            this.lblAltitudeUnit.Font = null;
            this.lblAltitudeUnit.Name = "lblAltitudeUnit";
            // 
            // lblTempUnit
            // 
            this.lblTempUnit.AccessibleDescription = null;
            this.lblTempUnit.AccessibleName = null;
            resources.ApplyResources(this.lblTempUnit, "lblTempUnit");
            this.lblTempUnit.Font = null;
            this.lblTempUnit.Name = "lblTempUnit";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AccessibleDescription = null;
            this.lblLanguage.AccessibleName = null;
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Font = null;
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cbAltitudeUnit
            // 
            this.cbAltitudeUnit.AccessibleDescription = null;
            this.cbAltitudeUnit.AccessibleName = null;
            resources.ApplyResources(this.cbAltitudeUnit, "cbAltitudeUnit");
            this.cbAltitudeUnit.BackgroundImage = null;
            this.cbAltitudeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAltitudeUnit.Font = null;
            this.cbAltitudeUnit.FormattingEnabled = true;
            this.cbAltitudeUnit.Items.AddRange(new object[] {
            resources.GetString("cbAltitudeUnit.Items"),
            resources.GetString("cbAltitudeUnit.Items1"),
            resources.GetString("cbAltitudeUnit.Items2")});
            this.cbAltitudeUnit.Name = "cbAltitudeUnit";
            // 
            // cbTempUnit
            // 
            this.cbTempUnit.AccessibleDescription = null;
            this.cbTempUnit.AccessibleName = null;
            resources.ApplyResources(this.cbTempUnit, "cbTempUnit");
            this.cbTempUnit.BackgroundImage = null;
            this.cbTempUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTempUnit.Font = null;
            this.cbTempUnit.FormattingEnabled = true;
            this.cbTempUnit.Name = "cbTempUnit";
            // 
            // cbLanguage
            // 
            this.cbLanguage.AccessibleDescription = null;
            this.cbLanguage.AccessibleName = null;
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.BackgroundImage = null;
            this.cbLanguage.DisplayMember = "English";
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.Font = null;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Name = "cbLanguage";
            // 
            // tpDevices
            // 
            this.tpDevices.AccessibleDescription = null;
            this.tpDevices.AccessibleName = null;
            resources.ApplyResources(this.tpDevices, "tpDevices");
            this.tpDevices.BackgroundImage = null;
            this.tpDevices.Controls.Add(this.cbAutoDetectPort);
            this.tpDevices.Controls.Add(this.lblDevice);
            this.tpDevices.Controls.Add(this.cbDevice);
            this.tpDevices.Controls.Add(this.cbComPort);
            this.tpDevices.Controls.Add(this.lblPort);
            this.tpDevices.Font = null;
            this.tpDevices.Name = "tpDevices";
            this.tpDevices.UseVisualStyleBackColor = true;
            // 
            // cbAutoDetectPort
            // 
            this.cbAutoDetectPort.AccessibleDescription = null;
            this.cbAutoDetectPort.AccessibleName = null;
            resources.ApplyResources(this.cbAutoDetectPort, "cbAutoDetectPort");
            this.cbAutoDetectPort.BackgroundImage = null;
            this.cbAutoDetectPort.Font = null;
            this.cbAutoDetectPort.Name = "cbAutoDetectPort";
            this.cbAutoDetectPort.UseVisualStyleBackColor = true;
            this.cbAutoDetectPort.CheckedChanged += new System.EventHandler(this.cbAutoDetectPort_CheckedChanged);
            // 
            // lblDevice
            // 
            this.lblDevice.AccessibleDescription = null;
            this.lblDevice.AccessibleName = null;
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.Font = null;
            this.lblDevice.Name = "lblDevice";
            // 
            // cbDevice
            // 
            this.cbDevice.AccessibleDescription = null;
            this.cbDevice.AccessibleName = null;
            resources.ApplyResources(this.cbDevice, "cbDevice");
            this.cbDevice.BackgroundImage = null;
            this.cbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDevice.Font = null;
            this.cbDevice.FormattingEnabled = true;
            this.cbDevice.Name = "cbDevice";
            // 
            // cbComPort
            // 
            this.cbComPort.AccessibleDescription = null;
            this.cbComPort.AccessibleName = null;
            resources.ApplyResources(this.cbComPort, "cbComPort");
            this.cbComPort.BackgroundImage = null;
            this.cbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComPort.Font = null;
            this.cbComPort.FormattingEnabled = true;
            this.cbComPort.Name = "cbComPort";
            // 
            // lblPort
            // 
            this.lblPort.AccessibleDescription = null;
            this.lblPort.AccessibleName = null;
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Font = null;
            this.lblPort.Name = "lblPort";
            // 
            // tpSoftwareUpdate
            // 
            this.tpSoftwareUpdate.AccessibleDescription = null;
            this.tpSoftwareUpdate.AccessibleName = null;
            resources.ApplyResources(this.tpSoftwareUpdate, "tpSoftwareUpdate");
            this.tpSoftwareUpdate.BackgroundImage = null;
            this.tpSoftwareUpdate.Controls.Add(this.gbCheckUpdate);
            this.tpSoftwareUpdate.Controls.Add(this.gbCurrentVersion);
            this.tpSoftwareUpdate.Font = null;
            this.tpSoftwareUpdate.Name = "tpSoftwareUpdate";
            this.tpSoftwareUpdate.UseVisualStyleBackColor = true;
            // 
            // gbCheckUpdate
            // 
            this.gbCheckUpdate.AccessibleDescription = null;
            this.gbCheckUpdate.AccessibleName = null;
            resources.ApplyResources(this.gbCheckUpdate, "gbCheckUpdate");
            this.gbCheckUpdate.BackgroundImage = null;
            this.gbCheckUpdate.Controls.Add(this.lblUpdateDescription);
            this.gbCheckUpdate.Controls.Add(this.btnCheckNow);
            this.gbCheckUpdate.Controls.Add(this.cbCheckForUpdateAtStartup);
            this.gbCheckUpdate.Font = null;
            this.gbCheckUpdate.Name = "gbCheckUpdate";
            this.gbCheckUpdate.TabStop = false;
            // 
            // lblUpdateDescription
            // 
            this.lblUpdateDescription.AccessibleDescription = null;
            this.lblUpdateDescription.AccessibleName = null;
            resources.ApplyResources(this.lblUpdateDescription, "lblUpdateDescription");
            this.lblUpdateDescription.Font = null;
            this.lblUpdateDescription.Name = "lblUpdateDescription";
            // 
            // btnCheckNow
            // 
            this.btnCheckNow.AccessibleDescription = null;
            this.btnCheckNow.AccessibleName = null;
            resources.ApplyResources(this.btnCheckNow, "btnCheckNow");
            this.btnCheckNow.BackgroundImage = null;
            this.btnCheckNow.Font = null;
            this.btnCheckNow.Name = "btnCheckNow";
            this.btnCheckNow.UseVisualStyleBackColor = true;
            this.btnCheckNow.Click += new System.EventHandler(this.btnCheckNow_Click);
            // 
            // cbCheckForUpdateAtStartup
            // 
            this.cbCheckForUpdateAtStartup.AccessibleDescription = null;
            this.cbCheckForUpdateAtStartup.AccessibleName = null;
            resources.ApplyResources(this.cbCheckForUpdateAtStartup, "cbCheckForUpdateAtStartup");
            this.cbCheckForUpdateAtStartup.BackgroundImage = null;
            this.cbCheckForUpdateAtStartup.Font = null;
            this.cbCheckForUpdateAtStartup.Name = "cbCheckForUpdateAtStartup";
            this.cbCheckForUpdateAtStartup.UseVisualStyleBackColor = true;
            // 
            // gbCurrentVersion
            // 
            this.gbCurrentVersion.AccessibleDescription = null;
            this.gbCurrentVersion.AccessibleName = null;
            resources.ApplyResources(this.gbCurrentVersion, "gbCurrentVersion");
            this.gbCurrentVersion.BackgroundImage = null;
            this.gbCurrentVersion.Controls.Add(this.lblCurrentSoftwareVersion);
            this.gbCurrentVersion.Font = null;
            this.gbCurrentVersion.Name = "gbCurrentVersion";
            this.gbCurrentVersion.TabStop = false;
            // 
            // lblCurrentSoftwareVersion
            // 
            this.lblCurrentSoftwareVersion.AccessibleDescription = null;
            this.lblCurrentSoftwareVersion.AccessibleName = null;
            resources.ApplyResources(this.lblCurrentSoftwareVersion, "lblCurrentSoftwareVersion");
            this.lblCurrentSoftwareVersion.ForeColor = System.Drawing.Color.Green;
            this.lblCurrentSoftwareVersion.Name = "lblCurrentSoftwareVersion";
            // 
            // SetupDlg
            // 
            this.AcceptButton = this.btnSave;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tcSetup);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupDlg";
            this.ShowInTaskbar = false;
            this.tcSetup.ResumeLayout(false);
            this.tpPresentation.ResumeLayout(false);
            this.tpPresentation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStableVariation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStableDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThrottleMaxPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThrottleMinPoint)).EndInit();
            this.tpDevices.ResumeLayout(false);
            this.tpDevices.PerformLayout();
            this.tpSoftwareUpdate.ResumeLayout(false);
            this.gbCheckUpdate.ResumeLayout(false);
            this.gbCheckUpdate.PerformLayout();
            this.gbCurrentVersion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
