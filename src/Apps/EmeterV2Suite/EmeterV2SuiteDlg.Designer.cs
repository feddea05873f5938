namespace Hyperion.Apps.EmeterV2Suite
{
	partial class EmeterV2SuiteDlg
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmeterV2SuiteDlg));
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.filesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.downloadRDULoggingSessionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configureRDUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearLiveValuuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.setupNewModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bETAPropeditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.bETAResample10SecondsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bETANormalizeVoltageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bETATestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bETALCDConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutHyperionRDUToolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.MainStatus = new System.Windows.Forms.StatusStrip();
			this.tsslMainStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslConnectionIcon = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslConnectionStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslSelectedComPort = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsddPortSelection = new System.Windows.Forms.ToolStripDropDownButton();
			this.tcPrimaryFunctions = new System.Windows.Forms.TabControl();
			this.tpLiveView = new System.Windows.Forms.TabPage();
			this.lbRPM_Big = new System.Windows.Forms.Label();
			this.gbMaxStableAmps = new System.Windows.Forms.GroupBox();
			this.lblMaxStableAmps = new System.Windows.Forms.Label();
			this.gbMaxStableWatts = new System.Windows.Forms.GroupBox();
			this.lblMaxStableWatts = new System.Windows.Forms.Label();
			this.gbMaxStableVolts = new System.Windows.Forms.GroupBox();
			this.lblMaxStableVolts = new System.Windows.Forms.Label();
			this.gbPeakAmps = new System.Windows.Forms.GroupBox();
			this.lblPeakAmps = new System.Windows.Forms.Label();
			this.gbPeakWatts = new System.Windows.Forms.GroupBox();
			this.lblPeakWatts = new System.Windows.Forms.Label();
			this.lblWatts = new System.Windows.Forms.Label();
			this.gbDetails = new System.Windows.Forms.GroupBox();
			this.lblTemp3Max = new System.Windows.Forms.Label();
			this.lblTemp3 = new System.Windows.Forms.Label();
			this.lblTemp2Max = new System.Windows.Forms.Label();
			this.lblTemp2 = new System.Windows.Forms.Label();
			this.lblTemp1Max = new System.Windows.Forms.Label();
			this.lblTemp1 = new System.Windows.Forms.Label();
			this.lblTempAmbient = new System.Windows.Forms.Label();
			this.lblThrottlePW = new System.Windows.Forms.Label();
			this.lblRPMMax = new System.Windows.Forms.Label();
			this.lblMaxStableRPM = new System.Windows.Forms.Label();
			this.lblAltitudeMax = new System.Windows.Forms.Label();
			this.lblAltitude = new System.Windows.Forms.Label();
			this.lblAmpsMax = new System.Windows.Forms.Label();
			this.lblVoltsMax = new System.Windows.Forms.Label();
			this.lblVoltsMin = new System.Windows.Forms.Label();
			this.lblTimer = new System.Windows.Forms.Label();
			this.lblmAhOut = new System.Windows.Forms.Label();
			this.lblmAhIn = new System.Windows.Forms.Label();
			this.lblTemp3MaxCaption = new System.Windows.Forms.Label();
			this.lblTempAmbientCaption = new System.Windows.Forms.Label();
			this.lblAmpsMaxCaption = new System.Windows.Forms.Label();
			this.lblTemp3Caption = new System.Windows.Forms.Label();
			this.lblThrottlePWCaption = new System.Windows.Forms.Label();
			this.lblVoltsMaxCaption = new System.Windows.Forms.Label();
			this.lblTemp2MaxCaption = new System.Windows.Forms.Label();
			this.lblRPMMaxCaption = new System.Windows.Forms.Label();
			this.lblVoltsMinCaption = new System.Windows.Forms.Label();
			this.lblTemp2Caption = new System.Windows.Forms.Label();
			this.lblRPMCaption = new System.Windows.Forms.Label();
			this.lblTimerCaption = new System.Windows.Forms.Label();
			this.lblTemp1MaxCaption = new System.Windows.Forms.Label();
			this.lblAltitudeMaxCaption = new System.Windows.Forms.Label();
			this.lblmAhOutCaption = new System.Windows.Forms.Label();
			this.lblTemp1Caption = new System.Windows.Forms.Label();
			this.lblAltitudeCaption = new System.Windows.Forms.Label();
			this.lblmAhInCaption = new System.Windows.Forms.Label();
			this.gbControl = new System.Windows.Forms.GroupBox();
			this.llblConfigureRDU = new System.Windows.Forms.LinkLabel();
			this.btnStartLogging = new System.Windows.Forms.Button();
			this.btnStopLogging = new System.Windows.Forms.Button();
			this.gbPeakVolts = new System.Windows.Forms.GroupBox();
			this.lblPeakVolts = new System.Windows.Forms.Label();
			this.lblAmps = new System.Windows.Forms.Label();
			this.lblVolts = new System.Windows.Forms.Label();
			this.tpGraph = new System.Windows.Forms.TabPage();
			this.lbHoverOver = new System.Windows.Forms.Label();
			this.lblXAxisScale = new System.Windows.Forms.Label();
			this.tbGraphScale = new System.Windows.Forms.TrackBar();
			this.btnGraphSettings = new System.Windows.Forms.Button();
			this.zgcMainGraph = new ZedGraph.ZedGraphControl();
			this.tpTableView = new System.Windows.Forms.TabPage();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.txtActual_GearRatio = new System.Windows.Forms.NumericUpDown();
			this.txtActual_Magnet_Count = new System.Windows.Forms.NumericUpDown();
			this.txtRecorder_Gear_Ratio = new System.Windows.Forms.NumericUpDown();
			this.txtRecorder_Magnet_Count = new System.Windows.Forms.NumericUpDown();
			this.cmdRecalculate = new System.Windows.Forms.Button();
			this.lblActualGearRatio = new System.Windows.Forms.Label();
			this.lblActualMagnetCount = new System.Windows.Forms.Label();
			this.lblRecGearRatio = new System.Windows.Forms.Label();
			this.lblRecMagnetCount = new System.Windows.Forms.Label();
			this.lvLog = new System.Windows.Forms.ListView();
			this.chPotential = new System.Windows.Forms.ColumnHeader();
			this.chCurrent = new System.Windows.Forms.ColumnHeader();
			this.chmAhIn = new System.Windows.Forms.ColumnHeader();
			this.chmAhOut = new System.Windows.Forms.ColumnHeader();
			this.chRPM = new System.Windows.Forms.ColumnHeader();
			this.chTimer = new System.Windows.Forms.ColumnHeader();
			this.chAltitude = new System.Windows.Forms.ColumnHeader();
			this.chThrottlePW = new System.Windows.Forms.ColumnHeader();
			this.chTempAmbient = new System.Windows.Forms.ColumnHeader();
			this.chTemp1 = new System.Windows.Forms.ColumnHeader();
			this.chTemp2 = new System.Windows.Forms.ColumnHeader();
			this.chTemp3 = new System.Windows.Forms.ColumnHeader();
			this.tpSessionDetail = new System.Windows.Forms.TabPage();
			this.tbSessionName = new System.Windows.Forms.TextBox();
			this.lblSessionName = new System.Windows.Forms.Label();
			this.tbSessionComment = new System.Windows.Forms.TextBox();
			this.lblSessionComment = new System.Windows.Forms.Label();
			this.gbSessionDetails = new System.Windows.Forms.GroupBox();
			this.lbSessionDetail = new System.Windows.Forms.Label();
			this.lbTag_Header = new System.Windows.Forms.Label();
			this.lbTag_Information = new System.Windows.Forms.Label();
			this.TableViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.createNewSessionBasedOnSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteSamplesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.calculateClimbRateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.cutToBeginningOfFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutToEndOfFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resampleTimeToStartFromZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnCloseAllSessions = new System.Windows.Forms.ToolStripButton();
			this.tscbSessions = new System.Windows.Forms.ToolStripComboBox();
			this.tslblSelectedSession = new System.Windows.Forms.ToolStripLabel();
			this.tsbTag = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.lbTagged = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripComboProp = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.convertFromFahrenheitToCelciusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.convertFromKelvinToCelciusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.convertFromFeetToMetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.convertFromYardsToMetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenu.SuspendLayout();
			this.MainStatus.SuspendLayout();
			this.tcPrimaryFunctions.SuspendLayout();
			this.tpLiveView.SuspendLayout();
			this.gbMaxStableAmps.SuspendLayout();
			this.gbMaxStableWatts.SuspendLayout();
			this.gbMaxStableVolts.SuspendLayout();
			this.gbPeakAmps.SuspendLayout();
			this.gbPeakWatts.SuspendLayout();
			this.gbDetails.SuspendLayout();
			this.gbControl.SuspendLayout();
			this.gbPeakVolts.SuspendLayout();
			this.tpGraph.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbGraphScale)).BeginInit();
			this.tpTableView.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtActual_GearRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtActual_Magnet_Count)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRecorder_Gear_Ratio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRecorder_Magnet_Count)).BeginInit();
			this.tpSessionDetail.SuspendLayout();
			this.gbSessionDetails.SuspendLayout();
			this.TableViewContextMenu.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filesToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.Name = "MainMenu";
			// 
			// filesToolStripMenuItem
			// 
			this.filesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveasToolStripMenuItem,
            this.toolStripMenuItem4,
            this.downloadRDULoggingSessionsToolStripMenuItem,
            this.toolStripMenuItem8,
            this.exportToolStripMenuItem,
            this.toolStripMenuItem3,
            this.exitToolStripMenuItem});
			this.filesToolStripMenuItem.Name = "filesToolStripMenuItem";
			resources.ApplyResources(this.filesToolStripMenuItem, "filesToolStripMenuItem");
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.folder;
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.disk;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveasToolStripMenuItem
			// 
			this.saveasToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.disk;
			this.saveasToolStripMenuItem.Name = "saveasToolStripMenuItem";
			resources.ApplyResources(this.saveasToolStripMenuItem, "saveasToolStripMenuItem");
			this.saveasToolStripMenuItem.Click += new System.EventHandler(this.saveasToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			// 
			// downloadRDULoggingSessionsToolStripMenuItem
			// 
			this.downloadRDULoggingSessionsToolStripMenuItem.Name = "downloadRDULoggingSessionsToolStripMenuItem";
			resources.ApplyResources(this.downloadRDULoggingSessionsToolStripMenuItem, "downloadRDULoggingSessionsToolStripMenuItem");
			this.downloadRDULoggingSessionsToolStripMenuItem.Click += new System.EventHandler(this.downloadRDULoggingSessionsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.page_white_copy;
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			// 
			// hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem
			// 
			this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem.Name = "hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem";
			resources.ApplyResources(this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem, "hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem");
			this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem.Click += new System.EventHandler(this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupToolStripMenuItem,
            this.configureRDUToolStripMenuItem,
            this.clearLiveValuuesToolStripMenuItem,
            this.toolStripMenuItem10,
            this.setupNewModelToolStripMenuItem,
            this.bETAPropeditorToolStripMenuItem,
            this.toolStripMenuItem11,
            this.bETAResample10SecondsToolStripMenuItem,
            this.bETANormalizeVoltageToolStripMenuItem,
            this.bETATestToolStripMenuItem,
            this.bETALCDConfigurationToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
			// 
			// setupToolStripMenuItem
			// 
			this.setupToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.wrench;
			this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
			resources.ApplyResources(this.setupToolStripMenuItem, "setupToolStripMenuItem");
			this.setupToolStripMenuItem.Click += new System.EventHandler(this.setupToolStripMenuItem_Click);
			// 
			// configureRDUToolStripMenuItem
			// 
			this.configureRDUToolStripMenuItem.Name = "configureRDUToolStripMenuItem";
			resources.ApplyResources(this.configureRDUToolStripMenuItem, "configureRDUToolStripMenuItem");
			this.configureRDUToolStripMenuItem.Click += new System.EventHandler(this.configureRDUToolStripMenuItem_Click);
			// 
			// clearLiveValuuesToolStripMenuItem
			// 
			this.clearLiveValuuesToolStripMenuItem.Name = "clearLiveValuuesToolStripMenuItem";
			resources.ApplyResources(this.clearLiveValuuesToolStripMenuItem, "clearLiveValuuesToolStripMenuItem");
			this.clearLiveValuuesToolStripMenuItem.Click += new System.EventHandler(this.clearLiveValuuesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
			// 
			// setupNewModelToolStripMenuItem
			// 
			this.setupNewModelToolStripMenuItem.Name = "setupNewModelToolStripMenuItem";
			resources.ApplyResources(this.setupNewModelToolStripMenuItem, "setupNewModelToolStripMenuItem");
			this.setupNewModelToolStripMenuItem.Click += new System.EventHandler(this.setupNewModelToolStripMenuItem_Click);
			// 
			// bETAPropeditorToolStripMenuItem
			// 
			this.bETAPropeditorToolStripMenuItem.Name = "bETAPropeditorToolStripMenuItem";
			resources.ApplyResources(this.bETAPropeditorToolStripMenuItem, "bETAPropeditorToolStripMenuItem");
			this.bETAPropeditorToolStripMenuItem.Click += new System.EventHandler(this.bETAPropeditorToolStripMenuItem_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
			// 
			// bETAResample10SecondsToolStripMenuItem
			// 
			this.bETAResample10SecondsToolStripMenuItem.Name = "bETAResample10SecondsToolStripMenuItem";
			resources.ApplyResources(this.bETAResample10SecondsToolStripMenuItem, "bETAResample10SecondsToolStripMenuItem");
			this.bETAResample10SecondsToolStripMenuItem.Click += new System.EventHandler(this.bETAResample10SecondsToolStripMenuItem_Click);
			// 
			// bETANormalizeVoltageToolStripMenuItem
			// 
			this.bETANormalizeVoltageToolStripMenuItem.Name = "bETANormalizeVoltageToolStripMenuItem";
			resources.ApplyResources(this.bETANormalizeVoltageToolStripMenuItem, "bETANormalizeVoltageToolStripMenuItem");
			this.bETANormalizeVoltageToolStripMenuItem.Click += new System.EventHandler(this.bETANormalizeVoltageToolStripMenuItem_Click);
			// 
			// bETATestToolStripMenuItem
			// 
			this.bETATestToolStripMenuItem.Name = "bETATestToolStripMenuItem";
			resources.ApplyResources(this.bETATestToolStripMenuItem, "bETATestToolStripMenuItem");
			this.bETATestToolStripMenuItem.Click += new System.EventHandler(this.bETATestToolStripMenuItem_Click);
			// 
			// bETALCDConfigurationToolStripMenuItem
			// 
			this.bETALCDConfigurationToolStripMenuItem.Name = "bETALCDConfigurationToolStripMenuItem";
			resources.ApplyResources(this.bETALCDConfigurationToolStripMenuItem, "bETALCDConfigurationToolStripMenuItem");
			this.bETALCDConfigurationToolStripMenuItem.Click += new System.EventHandler(this.bETALCDConfigurationToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.toolStripMenuItem1,
            this.checkForUpdateToolStripMenuItem,
            this.toolStripMenuItem5,
            this.aboutHyperionRDUToolboxToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			// 
			// manualToolStripMenuItem
			// 
			this.manualToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.help;
			this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
			resources.ApplyResources(this.manualToolStripMenuItem, "manualToolStripMenuItem");
			this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// checkForUpdateToolStripMenuItem
			// 
			this.checkForUpdateToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.arrow_refresh_small;
			this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
			resources.ApplyResources(this.checkForUpdateToolStripMenuItem, "checkForUpdateToolStripMenuItem");
			this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			// 
			// aboutHyperionRDUToolboxToolStripMenuItem
			// 
			this.aboutHyperionRDUToolboxToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.information;
			this.aboutHyperionRDUToolboxToolStripMenuItem.Name = "aboutHyperionRDUToolboxToolStripMenuItem";
			resources.ApplyResources(this.aboutHyperionRDUToolboxToolStripMenuItem, "aboutHyperionRDUToolboxToolStripMenuItem");
			this.aboutHyperionRDUToolboxToolStripMenuItem.Click += new System.EventHandler(this.aboutHyperionRDUToolboxToolStripMenuItem_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
			// 
			// MainStatus
			// 
			this.MainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslMainStatus,
            this.tsslConnectionIcon,
            this.tsslConnectionStatus,
            this.tsslSelectedComPort,
            this.tsddPortSelection});
			resources.ApplyResources(this.MainStatus, "MainStatus");
			this.MainStatus.Name = "MainStatus";
			this.MainStatus.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MainStatus_ItemClicked);
			// 
			// tsslMainStatus
			// 
			this.tsslMainStatus.Name = "tsslMainStatus";
			resources.ApplyResources(this.tsslMainStatus, "tsslMainStatus");
			this.tsslMainStatus.Spring = true;
			// 
			// tsslConnectionIcon
			// 
			this.tsslConnectionIcon.BackgroundImage = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.red_dot_2;
			this.tsslConnectionIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsslConnectionIcon.Name = "tsslConnectionIcon";
			this.tsslConnectionIcon.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
			resources.ApplyResources(this.tsslConnectionIcon, "tsslConnectionIcon");
			// 
			// tsslConnectionStatus
			// 
			this.tsslConnectionStatus.Name = "tsslConnectionStatus";
			this.tsslConnectionStatus.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			resources.ApplyResources(this.tsslConnectionStatus, "tsslConnectionStatus");
			// 
			// tsslSelectedComPort
			// 
			this.tsslSelectedComPort.Name = "tsslSelectedComPort";
			this.tsslSelectedComPort.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			resources.ApplyResources(this.tsslSelectedComPort, "tsslSelectedComPort");
			// 
			// tsddPortSelection
			// 
			this.tsddPortSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tsddPortSelection, "tsddPortSelection");
			this.tsddPortSelection.Name = "tsddPortSelection";
			this.tsddPortSelection.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddPortSelection_DropDownItemClicked);
			// 
			// tcPrimaryFunctions
			// 
			resources.ApplyResources(this.tcPrimaryFunctions, "tcPrimaryFunctions");
			this.tcPrimaryFunctions.Controls.Add(this.tpLiveView);
			this.tcPrimaryFunctions.Controls.Add(this.tpGraph);
			this.tcPrimaryFunctions.Controls.Add(this.tpTableView);
			this.tcPrimaryFunctions.Controls.Add(this.tpSessionDetail);
			this.tcPrimaryFunctions.Name = "tcPrimaryFunctions";
			this.tcPrimaryFunctions.SelectedIndex = 0;
			// 
			// tpLiveView
			// 
			this.tpLiveView.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tpLiveView.Controls.Add(this.lbRPM_Big);
			this.tpLiveView.Controls.Add(this.gbMaxStableAmps);
			this.tpLiveView.Controls.Add(this.gbMaxStableWatts);
			this.tpLiveView.Controls.Add(this.gbMaxStableVolts);
			this.tpLiveView.Controls.Add(this.gbPeakAmps);
			this.tpLiveView.Controls.Add(this.gbPeakWatts);
			this.tpLiveView.Controls.Add(this.lblWatts);
			this.tpLiveView.Controls.Add(this.gbDetails);
			this.tpLiveView.Controls.Add(this.gbControl);
			this.tpLiveView.Controls.Add(this.gbPeakVolts);
			this.tpLiveView.Controls.Add(this.lblAmps);
			this.tpLiveView.Controls.Add(this.lblVolts);
			resources.ApplyResources(this.tpLiveView, "tpLiveView");
			this.tpLiveView.Name = "tpLiveView";
			this.tpLiveView.UseVisualStyleBackColor = true;
			this.tpLiveView.SizeChanged += new System.EventHandler(this.tpLiveView_SizeChanged);
			// 
			// lbRPM_Big
			// 
			resources.ApplyResources(this.lbRPM_Big, "lbRPM_Big");
			this.lbRPM_Big.ForeColor = System.Drawing.Color.Red;
			this.lbRPM_Big.Name = "lbRPM_Big";
			// 
			// gbMaxStableAmps
			// 
			this.gbMaxStableAmps.Controls.Add(this.lblMaxStableAmps);
			resources.ApplyResources(this.gbMaxStableAmps, "gbMaxStableAmps");
			this.gbMaxStableAmps.Name = "gbMaxStableAmps";
			this.gbMaxStableAmps.TabStop = false;
			// 
			// lblMaxStableAmps
			// 
			resources.ApplyResources(this.lblMaxStableAmps, "lblMaxStableAmps");
			this.lblMaxStableAmps.BackColor = System.Drawing.Color.Transparent;
			this.lblMaxStableAmps.ForeColor = System.Drawing.Color.Maroon;
			this.lblMaxStableAmps.Name = "lblMaxStableAmps";
			// 
			// gbMaxStableWatts
			// 
			this.gbMaxStableWatts.Controls.Add(this.lblMaxStableWatts);
			resources.ApplyResources(this.gbMaxStableWatts, "gbMaxStableWatts");
			this.gbMaxStableWatts.Name = "gbMaxStableWatts";
			this.gbMaxStableWatts.TabStop = false;
			// 
			// lblMaxStableWatts
			// 
			resources.ApplyResources(this.lblMaxStableWatts, "lblMaxStableWatts");
			this.lblMaxStableWatts.BackColor = System.Drawing.Color.Transparent;
			this.lblMaxStableWatts.ForeColor = System.Drawing.Color.Navy;
			this.lblMaxStableWatts.Name = "lblMaxStableWatts";
			// 
			// gbMaxStableVolts
			// 
			this.gbMaxStableVolts.Controls.Add(this.lblMaxStableVolts);
			resources.ApplyResources(this.gbMaxStableVolts, "gbMaxStableVolts");
			this.gbMaxStableVolts.Name = "gbMaxStableVolts";
			this.gbMaxStableVolts.TabStop = false;
			// 
			// lblMaxStableVolts
			// 
			resources.ApplyResources(this.lblMaxStableVolts, "lblMaxStableVolts");
			this.lblMaxStableVolts.BackColor = System.Drawing.Color.Transparent;
			this.lblMaxStableVolts.ForeColor = System.Drawing.Color.Green;
			this.lblMaxStableVolts.Name = "lblMaxStableVolts";
			// 
			// gbPeakAmps
			// 
			this.gbPeakAmps.Controls.Add(this.lblPeakAmps);
			resources.ApplyResources(this.gbPeakAmps, "gbPeakAmps");
			this.gbPeakAmps.Name = "gbPeakAmps";
			this.gbPeakAmps.TabStop = false;
			// 
			// lblPeakAmps
			// 
			resources.ApplyResources(this.lblPeakAmps, "lblPeakAmps");
			this.lblPeakAmps.BackColor = System.Drawing.Color.Transparent;
			this.lblPeakAmps.ForeColor = System.Drawing.Color.Maroon;
			this.lblPeakAmps.Name = "lblPeakAmps";
			// 
			// gbPeakWatts
			// 
			this.gbPeakWatts.Controls.Add(this.lblPeakWatts);
			resources.ApplyResources(this.gbPeakWatts, "gbPeakWatts");
			this.gbPeakWatts.Name = "gbPeakWatts";
			this.gbPeakWatts.TabStop = false;
			// 
			// lblPeakWatts
			// 
			resources.ApplyResources(this.lblPeakWatts, "lblPeakWatts");
			this.lblPeakWatts.BackColor = System.Drawing.Color.Transparent;
			this.lblPeakWatts.ForeColor = System.Drawing.Color.Navy;
			this.lblPeakWatts.Name = "lblPeakWatts";
			// 
			// lblWatts
			// 
			resources.ApplyResources(this.lblWatts, "lblWatts");
			this.lblWatts.ForeColor = System.Drawing.Color.Blue;
			this.lblWatts.Name = "lblWatts";
			// 
			// gbDetails
			// 
			this.gbDetails.Controls.Add(this.lblTemp3Max);
			this.gbDetails.Controls.Add(this.lblTemp3);
			this.gbDetails.Controls.Add(this.lblTemp2Max);
			this.gbDetails.Controls.Add(this.lblTemp2);
			this.gbDetails.Controls.Add(this.lblTemp1Max);
			this.gbDetails.Controls.Add(this.lblTemp1);
			this.gbDetails.Controls.Add(this.lblTempAmbient);
			this.gbDetails.Controls.Add(this.lblThrottlePW);
			this.gbDetails.Controls.Add(this.lblRPMMax);
			this.gbDetails.Controls.Add(this.lblMaxStableRPM);
			this.gbDetails.Controls.Add(this.lblAltitudeMax);
			this.gbDetails.Controls.Add(this.lblAltitude);
			this.gbDetails.Controls.Add(this.lblAmpsMax);
			this.gbDetails.Controls.Add(this.lblVoltsMax);
			this.gbDetails.Controls.Add(this.lblVoltsMin);
			this.gbDetails.Controls.Add(this.lblTimer);
			this.gbDetails.Controls.Add(this.lblmAhOut);
			this.gbDetails.Controls.Add(this.lblmAhIn);
			this.gbDetails.Controls.Add(this.lblTemp3MaxCaption);
			this.gbDetails.Controls.Add(this.lblTempAmbientCaption);
			this.gbDetails.Controls.Add(this.lblAmpsMaxCaption);
			this.gbDetails.Controls.Add(this.lblTemp3Caption);
			this.gbDetails.Controls.Add(this.lblThrottlePWCaption);
			this.gbDetails.Controls.Add(this.lblVoltsMaxCaption);
			this.gbDetails.Controls.Add(this.lblTemp2MaxCaption);
			this.gbDetails.Controls.Add(this.lblRPMMaxCaption);
			this.gbDetails.Controls.Add(this.lblVoltsMinCaption);
			this.gbDetails.Controls.Add(this.lblTemp2Caption);
			this.gbDetails.Controls.Add(this.lblRPMCaption);
			this.gbDetails.Controls.Add(this.lblTimerCaption);
			this.gbDetails.Controls.Add(this.lblTemp1MaxCaption);
			this.gbDetails.Controls.Add(this.lblAltitudeMaxCaption);
			this.gbDetails.Controls.Add(this.lblmAhOutCaption);
			this.gbDetails.Controls.Add(this.lblTemp1Caption);
			this.gbDetails.Controls.Add(this.lblAltitudeCaption);
			this.gbDetails.Controls.Add(this.lblmAhInCaption);
			resources.ApplyResources(this.gbDetails, "gbDetails");
			this.gbDetails.Name = "gbDetails";
			this.gbDetails.TabStop = false;
			// 
			// lblTemp3Max
			// 
			resources.ApplyResources(this.lblTemp3Max, "lblTemp3Max");
			this.lblTemp3Max.Name = "lblTemp3Max";
			// 
			// lblTemp3
			// 
			resources.ApplyResources(this.lblTemp3, "lblTemp3");
			this.lblTemp3.Name = "lblTemp3";
			// 
			// lblTemp2Max
			// 
			resources.ApplyResources(this.lblTemp2Max, "lblTemp2Max");
			this.lblTemp2Max.Name = "lblTemp2Max";
			// 
			// lblTemp2
			// 
			resources.ApplyResources(this.lblTemp2, "lblTemp2");
			this.lblTemp2.Name = "lblTemp2";
			// 
			// lblTemp1Max
			// 
			resources.ApplyResources(this.lblTemp1Max, "lblTemp1Max");
			this.lblTemp1Max.Name = "lblTemp1Max";
			// 
			// lblTemp1
			// 
			resources.ApplyResources(this.lblTemp1, "lblTemp1");
			this.lblTemp1.Name = "lblTemp1";
			// 
			// lblTempAmbient
			// 
			resources.ApplyResources(this.lblTempAmbient, "lblTempAmbient");
			this.lblTempAmbient.Name = "lblTempAmbient";
			// 
			// lblThrottlePW
			// 
			resources.ApplyResources(this.lblThrottlePW, "lblThrottlePW");
			this.lblThrottlePW.Name = "lblThrottlePW";
			// 
			// lblRPMMax
			// 
			resources.ApplyResources(this.lblRPMMax, "lblRPMMax");
			this.lblRPMMax.Name = "lblRPMMax";
			// 
			// lblMaxStableRPM
			// 
			resources.ApplyResources(this.lblMaxStableRPM, "lblMaxStableRPM");
			this.lblMaxStableRPM.Name = "lblMaxStableRPM";
			// 
			// lblAltitudeMax
			// 
			resources.ApplyResources(this.lblAltitudeMax, "lblAltitudeMax");
			this.lblAltitudeMax.Name = "lblAltitudeMax";
			// 
			// lblAltitude
			// 
			resources.ApplyResources(this.lblAltitude, "lblAltitude");
			this.lblAltitude.Name = "lblAltitude";
			// 
			// lblAmpsMax
			// 
			resources.ApplyResources(this.lblAmpsMax, "lblAmpsMax");
			this.lblAmpsMax.Name = "lblAmpsMax";
			// 
			// lblVoltsMax
			// 
			resources.ApplyResources(this.lblVoltsMax, "lblVoltsMax");
			this.lblVoltsMax.Name = "lblVoltsMax";
			// 
			// lblVoltsMin
			// 
			resources.ApplyResources(this.lblVoltsMin, "lblVoltsMin");
			this.lblVoltsMin.Name = "lblVoltsMin";
			// 
			// lblTimer
			// 
			resources.ApplyResources(this.lblTimer, "lblTimer");
			this.lblTimer.Name = "lblTimer";
			// 
			// lblmAhOut
			// 
			resources.ApplyResources(this.lblmAhOut, "lblmAhOut");
			this.lblmAhOut.Name = "lblmAhOut";
			// 
			// lblmAhIn
			// 
			resources.ApplyResources(this.lblmAhIn, "lblmAhIn");
			this.lblmAhIn.Name = "lblmAhIn";
			// 
			// lblTemp3MaxCaption
			// 
			resources.ApplyResources(this.lblTemp3MaxCaption, "lblTemp3MaxCaption");
			this.lblTemp3MaxCaption.Name = "lblTemp3MaxCaption";
			// 
			// lblTempAmbientCaption
			// 
			resources.ApplyResources(this.lblTempAmbientCaption, "lblTempAmbientCaption");
			this.lblTempAmbientCaption.Name = "lblTempAmbientCaption";
			// 
			// lblAmpsMaxCaption
			// 
			resources.ApplyResources(this.lblAmpsMaxCaption, "lblAmpsMaxCaption");
			this.lblAmpsMaxCaption.Name = "lblAmpsMaxCaption";
			// 
			// lblTemp3Caption
			// 
			resources.ApplyResources(this.lblTemp3Caption, "lblTemp3Caption");
			this.lblTemp3Caption.Name = "lblTemp3Caption";
			// 
			// lblThrottlePWCaption
			// 
			resources.ApplyResources(this.lblThrottlePWCaption, "lblThrottlePWCaption");
			this.lblThrottlePWCaption.Name = "lblThrottlePWCaption";
			// 
			// lblVoltsMaxCaption
			// 
			resources.ApplyResources(this.lblVoltsMaxCaption, "lblVoltsMaxCaption");
			this.lblVoltsMaxCaption.Name = "lblVoltsMaxCaption";
			// 
			// lblTemp2MaxCaption
			// 
			resources.ApplyResources(this.lblTemp2MaxCaption, "lblTemp2MaxCaption");
			this.lblTemp2MaxCaption.Name = "lblTemp2MaxCaption";
			// 
			// lblRPMMaxCaption
			// 
			resources.ApplyResources(this.lblRPMMaxCaption, "lblRPMMaxCaption");
			this.lblRPMMaxCaption.Name = "lblRPMMaxCaption";
			// 
			// lblVoltsMinCaption
			// 
			resources.ApplyResources(this.lblVoltsMinCaption, "lblVoltsMinCaption");
			this.lblVoltsMinCaption.Name = "lblVoltsMinCaption";
			// 
			// lblTemp2Caption
			// 
			resources.ApplyResources(this.lblTemp2Caption, "lblTemp2Caption");
			this.lblTemp2Caption.Name = "lblTemp2Caption";
			// 
			// lblRPMCaption
			// 
			resources.ApplyResources(this.lblRPMCaption, "lblRPMCaption");
			this.lblRPMCaption.Name = "lblRPMCaption";
			// 
			// lblTimerCaption
			// 
			resources.ApplyResources(this.lblTimerCaption, "lblTimerCaption");
			this.lblTimerCaption.Name = "lblTimerCaption";
			// 
			// lblTemp1MaxCaption
			// 
			resources.ApplyResources(this.lblTemp1MaxCaption, "lblTemp1MaxCaption");
			this.lblTemp1MaxCaption.Name = "lblTemp1MaxCaption";
			// 
			// lblAltitudeMaxCaption
			// 
			resources.ApplyResources(this.lblAltitudeMaxCaption, "lblAltitudeMaxCaption");
			this.lblAltitudeMaxCaption.Name = "lblAltitudeMaxCaption";
			// 
			// lblmAhOutCaption
			// 
			resources.ApplyResources(this.lblmAhOutCaption, "lblmAhOutCaption");
			this.lblmAhOutCaption.Name = "lblmAhOutCaption";
			// 
			// lblTemp1Caption
			// 
			resources.ApplyResources(this.lblTemp1Caption, "lblTemp1Caption");
			this.lblTemp1Caption.Name = "lblTemp1Caption";
			// 
			// lblAltitudeCaption
			// 
			resources.ApplyResources(this.lblAltitudeCaption, "lblAltitudeCaption");
			this.lblAltitudeCaption.Name = "lblAltitudeCaption";
			// 
			// lblmAhInCaption
			// 
			resources.ApplyResources(this.lblmAhInCaption, "lblmAhInCaption");
			this.lblmAhInCaption.Name = "lblmAhInCaption";
			// 
			// gbControl
			// 
			this.gbControl.Controls.Add(this.llblConfigureRDU);
			this.gbControl.Controls.Add(this.btnStartLogging);
			this.gbControl.Controls.Add(this.btnStopLogging);
			resources.ApplyResources(this.gbControl, "gbControl");
			this.gbControl.Name = "gbControl";
			this.gbControl.TabStop = false;
			// 
			// llblConfigureRDU
			// 
			resources.ApplyResources(this.llblConfigureRDU, "llblConfigureRDU");
			this.llblConfigureRDU.Name = "llblConfigureRDU";
			this.llblConfigureRDU.TabStop = true;
			this.llblConfigureRDU.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblConfigureRDU_LinkClicked);
			// 
			// btnStartLogging
			// 
			resources.ApplyResources(this.btnStartLogging, "btnStartLogging");
			this.btnStartLogging.Name = "btnStartLogging";
			this.btnStartLogging.UseVisualStyleBackColor = true;
			this.btnStartLogging.Click += new System.EventHandler(this.btnStartLogging_Click);
			// 
			// btnStopLogging
			// 
			resources.ApplyResources(this.btnStopLogging, "btnStopLogging");
			this.btnStopLogging.Name = "btnStopLogging";
			this.btnStopLogging.UseVisualStyleBackColor = true;
			this.btnStopLogging.Click += new System.EventHandler(this.btnStopLogging_Click);
			// 
			// gbPeakVolts
			// 
			this.gbPeakVolts.Controls.Add(this.lblPeakVolts);
			resources.ApplyResources(this.gbPeakVolts, "gbPeakVolts");
			this.gbPeakVolts.Name = "gbPeakVolts";
			this.gbPeakVolts.TabStop = false;
			// 
			// lblPeakVolts
			// 
			resources.ApplyResources(this.lblPeakVolts, "lblPeakVolts");
			this.lblPeakVolts.BackColor = System.Drawing.Color.Transparent;
			this.lblPeakVolts.ForeColor = System.Drawing.Color.Green;
			this.lblPeakVolts.Name = "lblPeakVolts";
			// 
			// lblAmps
			// 
			resources.ApplyResources(this.lblAmps, "lblAmps");
			this.lblAmps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblAmps.Name = "lblAmps";
			// 
			// lblVolts
			// 
			resources.ApplyResources(this.lblVolts, "lblVolts");
			this.lblVolts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lblVolts.Name = "lblVolts";
			// 
			// tpGraph
			// 
			this.tpGraph.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tpGraph.Controls.Add(this.lbHoverOver);
			this.tpGraph.Controls.Add(this.lblXAxisScale);
			this.tpGraph.Controls.Add(this.tbGraphScale);
			this.tpGraph.Controls.Add(this.btnGraphSettings);
			this.tpGraph.Controls.Add(this.zgcMainGraph);
			resources.ApplyResources(this.tpGraph, "tpGraph");
			this.tpGraph.Name = "tpGraph";
			this.tpGraph.Tag = "GRAPH";
			this.tpGraph.UseVisualStyleBackColor = true;
			this.tpGraph.SizeChanged += new System.EventHandler(this.tpGraph_SizeChanged);
			// 
			// lbHoverOver
			// 
			resources.ApplyResources(this.lbHoverOver, "lbHoverOver");
			this.lbHoverOver.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lbHoverOver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbHoverOver.Name = "lbHoverOver";
			// Mono's text renderer drops the last line of a bordered auto-sized label.
			this.lbHoverOver.UseCompatibleTextRendering = true;
			// 
			// lblXAxisScale
			// 
			resources.ApplyResources(this.lblXAxisScale, "lblXAxisScale");
			this.lblXAxisScale.Name = "lblXAxisScale";
			// 
			// tbGraphScale
			// 
			resources.ApplyResources(this.tbGraphScale, "tbGraphScale");
			this.tbGraphScale.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tbGraphScale.Maximum = 101;
			this.tbGraphScale.Minimum = 2;
			this.tbGraphScale.Name = "tbGraphScale";
			this.tbGraphScale.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbGraphScale.Value = 101;
			this.tbGraphScale.Scroll += new System.EventHandler(this.tbGraphScale_Scroll);
			// 
			// btnGraphSettings
			// 
			resources.ApplyResources(this.btnGraphSettings, "btnGraphSettings");
			this.btnGraphSettings.Name = "btnGraphSettings";
			this.btnGraphSettings.UseVisualStyleBackColor = true;
			this.btnGraphSettings.Click += new System.EventHandler(this.btnGraphSettings_Click);
			// 
			// zgcMainGraph
			// 
			resources.ApplyResources(this.zgcMainGraph, "zgcMainGraph");
			this.zgcMainGraph.Name = "zgcMainGraph";
			this.zgcMainGraph.ScrollGrace = 0;
			this.zgcMainGraph.ScrollMaxX = 0;
			this.zgcMainGraph.ScrollMaxY = 0;
			this.zgcMainGraph.ScrollMaxY2 = 0;
			this.zgcMainGraph.ScrollMinX = 0;
			this.zgcMainGraph.ScrollMinY = 0;
			this.zgcMainGraph.ScrollMinY2 = 0;
			this.zgcMainGraph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.MyContextMenuBuilder);
			this.zgcMainGraph.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zgcMainGraph_ZoomEvent);
			this.zgcMainGraph.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zgcMainGraph_MouseMoveEvent);
			// 
			// tpTableView
			// 
			resources.ApplyResources(this.tpTableView, "tpTableView");
			this.tpTableView.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tpTableView.Controls.Add(this.GroupBox2);
			this.tpTableView.Controls.Add(this.lvLog);
			this.tpTableView.Name = "tpTableView";
			this.tpTableView.UseVisualStyleBackColor = true;
			// 
			// GroupBox2
			// 
			resources.ApplyResources(this.GroupBox2, "GroupBox2");
			this.GroupBox2.Controls.Add(this.txtActual_GearRatio);
			this.GroupBox2.Controls.Add(this.txtActual_Magnet_Count);
			this.GroupBox2.Controls.Add(this.txtRecorder_Gear_Ratio);
			this.GroupBox2.Controls.Add(this.txtRecorder_Magnet_Count);
			this.GroupBox2.Controls.Add(this.cmdRecalculate);
			this.GroupBox2.Controls.Add(this.lblActualGearRatio);
			this.GroupBox2.Controls.Add(this.lblActualMagnetCount);
			this.GroupBox2.Controls.Add(this.lblRecGearRatio);
			this.GroupBox2.Controls.Add(this.lblRecMagnetCount);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.TabStop = false;
			// 
			// txtActual_GearRatio
			// 
			this.txtActual_GearRatio.DecimalPlaces = 2;
			this.txtActual_GearRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.txtActual_GearRatio, "txtActual_GearRatio");
			this.txtActual_GearRatio.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.txtActual_GearRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtActual_GearRatio.Name = "txtActual_GearRatio";
			this.txtActual_GearRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtActual_GearRatio.ValueChanged += new System.EventHandler(this.txtActual_GearRatio_ValueChanged);
			// 
			// txtActual_Magnet_Count
			// 
			this.txtActual_Magnet_Count.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
			resources.ApplyResources(this.txtActual_Magnet_Count, "txtActual_Magnet_Count");
			this.txtActual_Magnet_Count.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.txtActual_Magnet_Count.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.txtActual_Magnet_Count.Name = "txtActual_Magnet_Count";
			this.txtActual_Magnet_Count.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.txtActual_Magnet_Count.ValueChanged += new System.EventHandler(this.txtActual_Magnet_Count_ValueChanged);
			// 
			// txtRecorder_Gear_Ratio
			// 
			this.txtRecorder_Gear_Ratio.DecimalPlaces = 2;
			this.txtRecorder_Gear_Ratio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.txtRecorder_Gear_Ratio, "txtRecorder_Gear_Ratio");
			this.txtRecorder_Gear_Ratio.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.txtRecorder_Gear_Ratio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtRecorder_Gear_Ratio.Name = "txtRecorder_Gear_Ratio";
			this.txtRecorder_Gear_Ratio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtRecorder_Gear_Ratio.ValueChanged += new System.EventHandler(this.txtRecorder_Gear_Ratio_ValueChanged);
			// 
			// txtRecorder_Magnet_Count
			// 
			this.txtRecorder_Magnet_Count.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
			resources.ApplyResources(this.txtRecorder_Magnet_Count, "txtRecorder_Magnet_Count");
			this.txtRecorder_Magnet_Count.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.txtRecorder_Magnet_Count.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.txtRecorder_Magnet_Count.Name = "txtRecorder_Magnet_Count";
			this.txtRecorder_Magnet_Count.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.txtRecorder_Magnet_Count.ValueChanged += new System.EventHandler(this.txtRecorder_Magnet_Count_ValueChanged);
			// 
			// cmdRecalculate
			// 
			resources.ApplyResources(this.cmdRecalculate, "cmdRecalculate");
			this.cmdRecalculate.Name = "cmdRecalculate";
			this.cmdRecalculate.UseVisualStyleBackColor = true;
			this.cmdRecalculate.Click += new System.EventHandler(this.cmdRecalculate_Click);
			// 
			// lblActualGearRatio
			// 
			resources.ApplyResources(this.lblActualGearRatio, "lblActualGearRatio");
			this.lblActualGearRatio.Name = "lblActualGearRatio";
			// 
			// lblActualMagnetCount
			// 
			resources.ApplyResources(this.lblActualMagnetCount, "lblActualMagnetCount");
			this.lblActualMagnetCount.Name = "lblActualMagnetCount";
			// 
			// lblRecGearRatio
			// 
			resources.ApplyResources(this.lblRecGearRatio, "lblRecGearRatio");
			this.lblRecGearRatio.Name = "lblRecGearRatio";
			// 
			// lblRecMagnetCount
			// 
			resources.ApplyResources(this.lblRecMagnetCount, "lblRecMagnetCount");
			this.lblRecMagnetCount.Name = "lblRecMagnetCount";
			// 
			// lvLog
			// 
			resources.ApplyResources(this.lvLog, "lvLog");
			this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPotential,
            this.chCurrent,
            this.chmAhIn,
            this.chmAhOut,
            this.chRPM,
            this.chTimer,
            this.chAltitude,
            this.chThrottlePW,
            this.chTempAmbient,
            this.chTemp1,
            this.chTemp2,
            this.chTemp3});
			this.lvLog.FullRowSelect = true;
			this.lvLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvLog.Name = "lvLog";
			this.lvLog.UseCompatibleStateImageBehavior = false;
			this.lvLog.View = System.Windows.Forms.View.Details;
			this.lvLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvLog_MouseUp);
			// 
			// chPotential
			// 
			resources.ApplyResources(this.chPotential, "chPotential");
			// 
			// chCurrent
			// 
			resources.ApplyResources(this.chCurrent, "chCurrent");
			// 
			// chmAhIn
			// 
			resources.ApplyResources(this.chmAhIn, "chmAhIn");
			// 
			// chmAhOut
			// 
			resources.ApplyResources(this.chmAhOut, "chmAhOut");
			// 
			// chRPM
			// 
			resources.ApplyResources(this.chRPM, "chRPM");
			// 
			// chTimer
			// 
			resources.ApplyResources(this.chTimer, "chTimer");
			// 
			// chAltitude
			// 
			resources.ApplyResources(this.chAltitude, "chAltitude");
			// 
			// chThrottlePW
			// 
			resources.ApplyResources(this.chThrottlePW, "chThrottlePW");
			// 
			// chTempAmbient
			// 
			resources.ApplyResources(this.chTempAmbient, "chTempAmbient");
			// 
			// chTemp1
			// 
			resources.ApplyResources(this.chTemp1, "chTemp1");
			// 
			// chTemp2
			// 
			resources.ApplyResources(this.chTemp2, "chTemp2");
			// 
			// chTemp3
			// 
			resources.ApplyResources(this.chTemp3, "chTemp3");
			// 
			// tpSessionDetail
			// 
			this.tpSessionDetail.Controls.Add(this.tbSessionName);
			this.tpSessionDetail.Controls.Add(this.lblSessionName);
			this.tpSessionDetail.Controls.Add(this.tbSessionComment);
			this.tpSessionDetail.Controls.Add(this.lblSessionComment);
			this.tpSessionDetail.Controls.Add(this.gbSessionDetails);
			resources.ApplyResources(this.tpSessionDetail, "tpSessionDetail");
			this.tpSessionDetail.Name = "tpSessionDetail";
			this.tpSessionDetail.UseVisualStyleBackColor = true;
			// 
			// tbSessionName
			// 
			resources.ApplyResources(this.tbSessionName, "tbSessionName");
			this.tbSessionName.Name = "tbSessionName";
			this.tbSessionName.TextChanged += new System.EventHandler(this.tbSessionName_TextChanged);
			// 
			// lblSessionName
			// 
			resources.ApplyResources(this.lblSessionName, "lblSessionName");
			this.lblSessionName.Name = "lblSessionName";
			// 
			// tbSessionComment
			// 
			resources.ApplyResources(this.tbSessionComment, "tbSessionComment");
			this.tbSessionComment.Name = "tbSessionComment";
			this.tbSessionComment.TextChanged += new System.EventHandler(this.tbSessionComment_TextChanged);
			// 
			// lblSessionComment
			// 
			resources.ApplyResources(this.lblSessionComment, "lblSessionComment");
			this.lblSessionComment.Name = "lblSessionComment";
			// 
			// gbSessionDetails
			// 
			resources.ApplyResources(this.gbSessionDetails, "gbSessionDetails");
			this.gbSessionDetails.Controls.Add(this.lbSessionDetail);
			this.gbSessionDetails.Controls.Add(this.lbTag_Header);
			this.gbSessionDetails.Controls.Add(this.lbTag_Information);
			this.gbSessionDetails.Name = "gbSessionDetails";
			this.gbSessionDetails.TabStop = false;
			// 
			// lbSessionDetail
			// 
			resources.ApplyResources(this.lbSessionDetail, "lbSessionDetail");
			this.lbSessionDetail.Name = "lbSessionDetail";
			// 
			// lbTag_Header
			// 
			resources.ApplyResources(this.lbTag_Header, "lbTag_Header");
			this.lbTag_Header.Name = "lbTag_Header";
			// 
			// lbTag_Information
			// 
			resources.ApplyResources(this.lbTag_Information, "lbTag_Information");
			this.lbTag_Information.Name = "lbTag_Information";
			// 
			// TableViewContextMenu
			// 
			this.TableViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewSessionBasedOnSelectionToolStripMenuItem,
            this.toolStripMenuItem6,
            this.deleteSamplesToolStripMenuItem,
            this.toolStripMenuItem7,
            this.calculateClimbRateToolStripMenuItem,
            this.selectallToolStripMenuItem,
            this.toolStripMenuItem2,
            this.cutToBeginningOfFileToolStripMenuItem,
            this.cutToEndOfFileToolStripMenuItem,
            this.resampleTimeToStartFromZeroToolStripMenuItem});
			this.TableViewContextMenu.Name = "TableViewContextMenu";
			resources.ApplyResources(this.TableViewContextMenu, "TableViewContextMenu");
			// 
			// createNewSessionBasedOnSelectionToolStripMenuItem
			// 
			this.createNewSessionBasedOnSelectionToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.page_white_copy;
			this.createNewSessionBasedOnSelectionToolStripMenuItem.Name = "createNewSessionBasedOnSelectionToolStripMenuItem";
			resources.ApplyResources(this.createNewSessionBasedOnSelectionToolStripMenuItem, "createNewSessionBasedOnSelectionToolStripMenuItem");
			this.createNewSessionBasedOnSelectionToolStripMenuItem.Click += new System.EventHandler(this.createNewSessionBasedOnSelectionToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			// 
			// deleteSamplesToolStripMenuItem
			// 
			this.deleteSamplesToolStripMenuItem.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.table_row_delete;
			this.deleteSamplesToolStripMenuItem.Name = "deleteSamplesToolStripMenuItem";
			resources.ApplyResources(this.deleteSamplesToolStripMenuItem, "deleteSamplesToolStripMenuItem");
			this.deleteSamplesToolStripMenuItem.Click += new System.EventHandler(this.deleteSamplesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			// 
			// calculateClimbRateToolStripMenuItem
			// 
			this.calculateClimbRateToolStripMenuItem.Name = "calculateClimbRateToolStripMenuItem";
			resources.ApplyResources(this.calculateClimbRateToolStripMenuItem, "calculateClimbRateToolStripMenuItem");
			this.calculateClimbRateToolStripMenuItem.Click += new System.EventHandler(this.calculateClimbRateToolStripMenuItem_Click);
			// 
			// selectallToolStripMenuItem
			// 
			this.selectallToolStripMenuItem.Name = "selectallToolStripMenuItem";
			resources.ApplyResources(this.selectallToolStripMenuItem, "selectallToolStripMenuItem");
			this.selectallToolStripMenuItem.Click += new System.EventHandler(this.selectallToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// cutToBeginningOfFileToolStripMenuItem
			// 
			this.cutToBeginningOfFileToolStripMenuItem.Name = "cutToBeginningOfFileToolStripMenuItem";
			resources.ApplyResources(this.cutToBeginningOfFileToolStripMenuItem, "cutToBeginningOfFileToolStripMenuItem");
			this.cutToBeginningOfFileToolStripMenuItem.Click += new System.EventHandler(this.cutToBeginningOfFileToolStripMenuItem_Click);
			// 
			// cutToEndOfFileToolStripMenuItem
			// 
			this.cutToEndOfFileToolStripMenuItem.Name = "cutToEndOfFileToolStripMenuItem";
			resources.ApplyResources(this.cutToEndOfFileToolStripMenuItem, "cutToEndOfFileToolStripMenuItem");
			this.cutToEndOfFileToolStripMenuItem.Click += new System.EventHandler(this.cutToEndOfFileToolStripMenuItem_Click);
			// 
			// resampleTimeToStartFromZeroToolStripMenuItem
			// 
			this.resampleTimeToStartFromZeroToolStripMenuItem.Name = "resampleTimeToStartFromZeroToolStripMenuItem";
			resources.ApplyResources(this.resampleTimeToStartFromZeroToolStripMenuItem, "resampleTimeToStartFromZeroToolStripMenuItem");
			this.resampleTimeToStartFromZeroToolStripMenuItem.Click += new System.EventHandler(this.resampleTimeToStartFromZeroToolStripMenuItem_Click);
			// 
			// testToolStripMenuItem
			// 
			this.testToolStripMenuItem.Name = "testToolStripMenuItem";
			resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbOpen,
            this.toolStripSeparator1,
            this.tsbtnCloseAllSessions,
            this.tscbSessions,
            this.tslblSelectedSession,
            this.tsbTag,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.lbTagged,
            this.toolStripSeparator4,
            this.toolStripComboProp});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// tsbSave
			// 
			this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSave.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.disk;
			resources.ApplyResources(this.tsbSave, "tsbSave");
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
			// 
			// tsbOpen
			// 
			this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbOpen.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.folder;
			resources.ApplyResources(this.tsbOpen, "tsbOpen");
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tsbtnCloseAllSessions
			// 
			this.tsbtnCloseAllSessions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbtnCloseAllSessions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnCloseAllSessions, "tsbtnCloseAllSessions");
			this.tsbtnCloseAllSessions.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.cross;
			this.tsbtnCloseAllSessions.Name = "tsbtnCloseAllSessions";
			this.tsbtnCloseAllSessions.Click += new System.EventHandler(this.tsbtnCloseAllSessions_Click);
			// 
			// tscbSessions
			// 
			this.tscbSessions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tscbSessions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.tscbSessions, "tscbSessions");
			this.tscbSessions.Name = "tscbSessions";
			this.tscbSessions.Click += new System.EventHandler(this.tscbSessions_Click);
			// 
			// tslblSelectedSession
			// 
			this.tslblSelectedSession.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tslblSelectedSession.Name = "tslblSelectedSession";
			resources.ApplyResources(this.tslblSelectedSession, "tslblSelectedSession");
			// 
			// tsbTag
			// 
			this.tsbTag.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbTag.Image = global::Hyperion.Apps.EmeterV2Suite.Properties.Resources.tag_blue;
			resources.ApplyResources(this.tsbTag, "tsbTag");
			this.tsbTag.Name = "tsbTag";
			this.tsbTag.Click += new System.EventHandler(this.tsbTag_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			// 
			// lbTagged
			// 
			this.lbTagged.Name = "lbTagged";
			resources.ApplyResources(this.lbTagged, "lbTagged");
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// toolStripComboProp
			// 
			this.toolStripComboProp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			resources.ApplyResources(this.toolStripComboProp, "toolStripComboProp");
			this.toolStripComboProp.Name = "toolStripComboProp";
			this.toolStripComboProp.Sorted = true;
			this.toolStripComboProp.SelectedIndexChanged += new System.EventHandler(this.toolStripComboProp_SelectedIndexChanged);
			this.toolStripComboProp.Click += new System.EventHandler(this.toolStripComboProp_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// convertFromFahrenheitToCelciusToolStripMenuItem
			// 
			this.convertFromFahrenheitToCelciusToolStripMenuItem.Name = "convertFromFahrenheitToCelciusToolStripMenuItem";
			resources.ApplyResources(this.convertFromFahrenheitToCelciusToolStripMenuItem, "convertFromFahrenheitToCelciusToolStripMenuItem");
			this.convertFromFahrenheitToCelciusToolStripMenuItem.Click += new System.EventHandler(this.convertFromFahrenheitToCelciusToolStripMenuItem_Click);
			// 
			// convertFromKelvinToCelciusToolStripMenuItem
			// 
			this.convertFromKelvinToCelciusToolStripMenuItem.Name = "convertFromKelvinToCelciusToolStripMenuItem";
			resources.ApplyResources(this.convertFromKelvinToCelciusToolStripMenuItem, "convertFromKelvinToCelciusToolStripMenuItem");
			this.convertFromKelvinToCelciusToolStripMenuItem.Click += new System.EventHandler(this.convertFromKelvinToCelciusToolStripMenuItem_Click);
			// 
			// convertFromFeetToMetersToolStripMenuItem
			// 
			this.convertFromFeetToMetersToolStripMenuItem.Name = "convertFromFeetToMetersToolStripMenuItem";
			resources.ApplyResources(this.convertFromFeetToMetersToolStripMenuItem, "convertFromFeetToMetersToolStripMenuItem");
			this.convertFromFeetToMetersToolStripMenuItem.Click += new System.EventHandler(this.convertFromFeetToMetersToolStripMenuItem_Click);
			// 
			// convertFromYardsToMetersToolStripMenuItem
			// 
			this.convertFromYardsToMetersToolStripMenuItem.Name = "convertFromYardsToMetersToolStripMenuItem";
			resources.ApplyResources(this.convertFromYardsToMetersToolStripMenuItem, "convertFromYardsToMetersToolStripMenuItem");
			this.convertFromYardsToMetersToolStripMenuItem.Click += new System.EventHandler(this.convertFromYardsToMetersToolStripMenuItem_Click);
			// 
			// EmeterV2SuiteDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.MainStatus);
			this.Controls.Add(this.tcPrimaryFunctions);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.MainMenu);
			this.MainMenuStrip = this.MainMenu;
			this.Name = "EmeterV2SuiteDlg";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EmeterV2SuiteDlg_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RDUToolbox_FormClosed);
			this.Load += new System.EventHandler(this.RDUToolbox_Load);
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.MainStatus.ResumeLayout(false);
			this.MainStatus.PerformLayout();
			this.tcPrimaryFunctions.ResumeLayout(false);
			this.tpLiveView.ResumeLayout(false);
			this.gbMaxStableAmps.ResumeLayout(false);
			this.gbMaxStableWatts.ResumeLayout(false);
			this.gbMaxStableVolts.ResumeLayout(false);
			this.gbPeakAmps.ResumeLayout(false);
			this.gbPeakWatts.ResumeLayout(false);
			this.gbDetails.ResumeLayout(false);
			this.gbControl.ResumeLayout(false);
			this.gbPeakVolts.ResumeLayout(false);
			this.tpGraph.ResumeLayout(false);
			this.tpGraph.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbGraphScale)).EndInit();
			this.tpTableView.ResumeLayout(false);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtActual_GearRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtActual_Magnet_Count)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRecorder_Gear_Ratio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRecorder_Magnet_Count)).EndInit();
			this.tpSessionDetail.ResumeLayout(false);
			this.tpSessionDetail.PerformLayout();
			this.gbSessionDetails.ResumeLayout(false);
			this.gbSessionDetails.PerformLayout();
			this.TableViewContextMenu.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
