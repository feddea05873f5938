/*
 * Holds the main window's teardown logic and the state it keeps between events. Dispose saves the
 * window size through _settings, strips and disposes the ZedGraph control, then detaches from and
 * shuts down the RDU connection. It next disposes the two spare tab pages, the session combo box
 * and the sessions table, then the designer components, and calls the base form last. The fields
 * below it hold the designer's control references, the connection and its configuration, and the
 * logged samples and sessions. They also hold the graph's axis and curve state, the display and
 * calculation settings, and the live peak and stable readings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using Hyperion.IO.Serial.RDU;
using Hyperion.UI.Graphing;
using ZedGraph;


using System.Reflection;
using Hyperion.myRegistry;

namespace Hyperion.Apps.EmeterV2Suite
{
    public partial class EmeterV2SuiteDlg : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Mono's Application.Exit closes the form, which disposes it, then disposes it again.
            if (IsDisposed) return;
            //Saves Windows Size in the Registry
            _settings.SetValue("WindowSizeHeight", Height.ToString());
            // Height and Width are stored as plain decimal strings, and both are read before any
            // child control or the graph is torn down below.
            _settings.SetValue("WindowSizeWidth", Width.ToString());

            // Clear lists to avoid lingering reference + clear graph flicker
            zgcMainGraph.GraphPane.CurveList.Clear();
            // The curves were removed first, so by the time the Y and Y2 axis lists are emptied no
            // curve on the pane still refers to an axis.
            zgcMainGraph.GraphPane.Y2AxisList.Clear();
            zgcMainGraph.GraphPane.YAxisList.Clear();

            // Dispose graph
            zgcMainGraph.Dispose();


            // m_rdu is set to null once this block has run, so a form that never opened a
            // connection, or a later pass through Dispose, skips the unsubscribe and cleanup.
            if (m_rdu != null)
            {
                // Removing a freshly built delegate still works, because C# matches handlers by
                // target object and method rather than by delegate instance. The handlers are
                // detached before cleanUp runs, so the connection drops its references to this
                // form and raises no more version or live-sample callbacks into it.
                m_rdu.VersionReceived -= new Hyperion.IO.Serial.RDU.VersionReceivedEventHandler(m_rdu_VersionReceived);
                m_rdu.LiveSampleReceived -= new Hyperion.IO.Serial.RDU.LiveSampleReceivedEventHandler(m_rdu_LiveSampleReceived);

                // cleanUp is only reached with both handlers already removed. Clearing the field
                // afterwards stops any later code on this form from using a connection that has
                // been shut down.
                m_rdu.cleanUp();
                m_rdu = null;
            }

            // A TabPage held in one of these fields but not in tcPrimaryFunctions is not a child
            // of the form, so base.Dispose would never reach it. Each page is disposed here, with
            // a null check because either field may be empty.
            if (_hiddenLiveView != null) _hiddenLiveView.Dispose();
            if (_hiddenSessionDetail != null) _hiddenSessionDetail.Dispose();
            // These two are disposed without a null check, so tscbSessions and m_dtLoggingSessions
            // must both exist by the time the form is disposed.
            tscbSessions.Dispose();
            m_dtLoggingSessions.Dispose();

            // Following the designer pattern, the components container is released only when
            // disposing is true. Everything above it runs for either value of the flag.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call comes last. Once it returns, IsDisposed is true, and the guard at the
            // top of this method relies on that when Dispose is entered again.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer code assigns these control fields. Of them, Dispose handles only
        /// zgcMainGraph and tscbSessions directly and leaves the rest to the components container
        /// and the base form.
        /// </summary>
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem filesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.StatusStrip MainStatus;
        private System.Windows.Forms.TabControl tcPrimaryFunctions;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutHyperionRDUToolboxToolStripMenuItem;
        private System.Windows.Forms.TabPage tpLiveView;
        private System.Windows.Forms.TabPage tpTableView;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.Label lblAmps;
        private System.Windows.Forms.Label lblVolts;
        private System.Windows.Forms.ListView lvLog;
        private System.Windows.Forms.ColumnHeader chPotential;
        private System.Windows.Forms.ColumnHeader chCurrent;
        private System.Windows.Forms.ColumnHeader chmAhIn;
        private System.Windows.Forms.ColumnHeader chmAhOut;
        private System.Windows.Forms.ColumnHeader chRPM;
        private System.Windows.Forms.ColumnHeader chTimer;
        private System.Windows.Forms.ColumnHeader chAltitude;
        private System.Windows.Forms.ColumnHeader chThrottlePW;
        private System.Windows.Forms.ColumnHeader chTempAmbient;
        private System.Windows.Forms.ColumnHeader chTemp1;
        private System.Windows.Forms.ColumnHeader chTemp2;
        private System.Windows.Forms.ColumnHeader chTemp3;
        private System.Windows.Forms.GroupBox gbPeakVolts;
        private System.Windows.Forms.Label lblPeakVolts;
        private System.Windows.Forms.GroupBox gbControl;
        private System.Windows.Forms.GroupBox gbDetails;
        private System.Windows.Forms.Label lblWatts;
        private System.Windows.Forms.GroupBox gbPeakAmps;
        private System.Windows.Forms.Label lblPeakAmps;
        private System.Windows.Forms.GroupBox gbPeakWatts;
        private System.Windows.Forms.Label lblPeakWatts;
        private System.Windows.Forms.GroupBox gbMaxStableAmps;
        private System.Windows.Forms.Label lblMaxStableAmps;
        private System.Windows.Forms.GroupBox gbMaxStableWatts;
        private System.Windows.Forms.Label lblMaxStableWatts;
        private System.Windows.Forms.GroupBox gbMaxStableVolts;
        private System.Windows.Forms.Label lblMaxStableVolts;
        private System.Windows.Forms.Button btnStopLogging;
        private System.Windows.Forms.Button btnStartLogging;
        private System.Windows.Forms.Label lblTemp1Caption;
        private System.Windows.Forms.Label lblAltitudeCaption;
        private System.Windows.Forms.Label lblmAhInCaption;
        private System.Windows.Forms.Label lblTemp3MaxCaption;
        private System.Windows.Forms.Label lblTempAmbientCaption;
        private System.Windows.Forms.Label lblAmpsMaxCaption;
        private System.Windows.Forms.Label lblTemp3Caption;
        private System.Windows.Forms.Label lblThrottlePWCaption;
        private System.Windows.Forms.Label lblVoltsMaxCaption;
        private System.Windows.Forms.Label lblTemp2MaxCaption;
        private System.Windows.Forms.Label lblRPMMaxCaption;
        private System.Windows.Forms.Label lblVoltsMinCaption;
        private System.Windows.Forms.Label lblTemp2Caption;
        private System.Windows.Forms.Label lblTimerCaption;
        private System.Windows.Forms.Label lblTemp1MaxCaption;
        private System.Windows.Forms.Label lblAltitudeMaxCaption;
        private System.Windows.Forms.Label lblmAhOutCaption;
        private System.Windows.Forms.Label lblmAhIn;
        private System.Windows.Forms.Label lblTemp3Max;
        private System.Windows.Forms.Label lblTemp3;
        private System.Windows.Forms.Label lblTemp2Max;
        private System.Windows.Forms.Label lblTemp2;
        private System.Windows.Forms.Label lblTemp1Max;
        private System.Windows.Forms.Label lblTemp1;
        private System.Windows.Forms.Label lblTempAmbient;
        private System.Windows.Forms.Label lblThrottlePW;
        private System.Windows.Forms.Label lblRPMMax;
        private System.Windows.Forms.Label lblMaxStableRPM;
        private System.Windows.Forms.Label lblAltitudeMax;
        private System.Windows.Forms.Label lblAltitude;
        private System.Windows.Forms.Label lblAmpsMax;
        private System.Windows.Forms.Label lblVoltsMax;
        private System.Windows.Forms.Label lblVoltsMin;
        private System.Windows.Forms.Label lblTimer;
        private System.Windows.Forms.Label lblmAhOut;
        private System.Windows.Forms.ToolStripStatusLabel tsslMainStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslSelectedComPort;
        private System.Windows.Forms.ToolStripStatusLabel tsslConnectionStatus;
        private System.Windows.Forms.TextBox tbSessionComment;
        private System.Windows.Forms.Label lblSessionName;
        private System.Windows.Forms.Label lblSessionComment;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveasToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem downloadRDULoggingSessionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tsslConnectionIcon;
        private System.Windows.Forms.ToolStripDropDownButton tsddPortSelection;
        private System.Windows.Forms.TextBox tbSessionName;
        private System.Windows.Forms.TabPage tpGraph;
        private System.Windows.Forms.Button btnGraphSettings;
        private System.Windows.Forms.TrackBar tbGraphScale;
        private System.Windows.Forms.GroupBox gbSessionDetails;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ContextMenuStrip TableViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem createNewSessionBasedOnSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem deleteSamplesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem calculateClimbRateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectallToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureRDUToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.LinkLabel llblConfigureRDU;
        private System.Windows.Forms.Label lblXAxisScale;
        /// <summary>
        /// These members are internal rather than private, so other types in the same assembly can
        /// reach them.
        /// </summary>
        internal System.Windows.Forms.Label lbHoverOver;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.Button cmdRecalculate;
        internal System.Windows.Forms.Label lblActualGearRatio;
        internal System.Windows.Forms.Label lblActualMagnetCount;
        internal System.Windows.Forms.Label lblRecGearRatio;
        internal System.Windows.Forms.Label lblRecMagnetCount;
        /// <summary>
        /// tpSessionDetail and tpLiveView are the pages whose visibility the _hiddenSessionDetail
        /// and _hiddenLiveView fields further down are tied to.
        /// </summary>
        private System.Windows.Forms.TabPage tpSessionDetail;
        /// <summary>
        /// This graph control is cleared and disposed by hand in Dispose, before the RDU connection
        /// is shut down.
        /// </summary>
        private ZedGraph.ZedGraphControl zgcMainGraph;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem cutToBeginningOfFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToEndOfFileToolStripMenuItem;
        /// <summary>
        /// These four are NumericUpDown controls, so their values are read as decimals, not as
        /// text.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtActual_GearRatio;
        private System.Windows.Forms.NumericUpDown txtActual_Magnet_Count;
        private System.Windows.Forms.NumericUpDown txtRecorder_Gear_Ratio;
        private System.Windows.Forms.NumericUpDown txtRecorder_Magnet_Count;
        private System.Windows.Forms.ToolStripButton tsbtnCloseAllSessions;
        /// <summary>
        /// This combo box is disposed explicitly in Dispose, on top of whatever the base form does.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tscbSessions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem setupNewModelToolStripMenuItem;
        private System.Windows.Forms.Label lbTag_Information;
        private System.Windows.Forms.Label lbTag_Header;
        private System.Windows.Forms.Label lbSessionDetail;
        private System.Windows.Forms.ToolStripLabel tslblSelectedSession;
        private System.Windows.Forms.ToolStripMenuItem resampleTimeToStartFromZeroToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbTag;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel lbTagged;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem convertFromFahrenheitToCelciusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertFromKelvinToCelciusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertFromFeetToMetersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertFromYardsToMetersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bETAResample10SecondsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bETANormalizeVoltageToolStripMenuItem;
        private System.Windows.Forms.Label lblRPMCaption;
        private System.Windows.Forms.Label lbRPM_Big;
        private System.Windows.Forms.ToolStripMenuItem clearLiveValuuesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripComboBox toolStripComboProp;
        private System.Windows.Forms.ToolStripMenuItem bETAPropeditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bETATestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bETALCDConfigurationToolStripMenuItem;

        #region Members

        // The RDU data structure
        private Configuration m_rduConfiguration;

        // RDU Connection Instance
        private Connection m_rdu;

        // Logged Samples List Used by Chart Module
        private List<DataSample> m_loggedSamples;
        /// <summary>
        /// The logging sessions are kept separately from m_loggedSamples. m_dtLoggingSessions,
        /// declared below, is the only one of the three that Dispose releases.
        /// </summary>
        private List<LoggingSession> m_loggingSessions;

        // Wrapper for axis to make them change values on click events
        // Note these do not have reference to specific axises, but are used
        // to identify which axises should be changed. Using .Tag for this:
        private AxisSelection m_xAxis;
        /// <summary>
        /// Like m_xAxis, each entry here identifies an axis choice through its Tag and does not
        /// hold a ZedGraph axis itself.
        /// </summary>
        private List<AxisSelection> m_yAxes;

        /// <summary>
        /// These curves and point lists sit beside the pane's own CurveList. Dispose empties only
        /// the pane's list and leaves these references as they are.
        /// </summary>
        private List<LineItem> m_curves;
        private IPointList[] m_points;

        /// <summary>
        /// m_showMinMaxAvg is a plain boolean flag held by the form.
        /// </summary>
        private bool m_showMinMaxAvg;

        // Datatable
        private DataTable m_dtLoggingSessions;

        // Download Completion Control
        private AutoResetEvent m_downloadLoggedSamplesSync = new AutoResetEvent(false);
        /// <summary>
        /// This flag pairs with m_downloadLoggedSamplesSync and starts out false. The event handles
        /// the cross-thread wake-up, while this flag holds whether the download has finished.
        /// </summary>
        private bool m_downloadRDUSessionsComplete = false;

        /// <summary>
        /// m_sessionsAvailable starts out false.
        /// </summary>
        private bool m_sessionsAvailable = false;

        // Session ID (for multi session)
        private int m_SessionCounter = 0;

        // Hide Live View and Session Detail(decides if the live View and Session Detail will be Visible or Not)
        private System.Windows.Forms.TabPage _hiddenSessionDetail;
        /// <summary>
        /// A page held in either of these fields is disposed explicitly in Dispose, since once it
        /// is outside the tab control the form's own disposal would not reach it.
        /// </summary>
        private System.Windows.Forms.TabPage _hiddenLiveView;

        // Primary Selections
        private string m_device;

        // Communication
        private string m_comPort;
        /// <summary>
        /// m_autoDetectPort sits beside m_comPort. Both are per-form copies of the communication
        /// settings.
        /// </summary>
        private bool m_autoDetectPort;

        // Display Format
        private string m_language;
        /// <summary>
        /// The unit choices are kept as strings, not as enumerations.
        /// </summary>
        private string m_tempUnit;
        private string m_altUnit;
        private string m_throttleUnit;
        /// <summary>
        /// The throttle end points are whole numbers, unlike the float stability settings below.
        /// </summary>
        private int m_throttleMinPoint;
        private int m_throttleMaxPoint;

        // Calculation Controls
        private float m_maxStableDuration;
        private float m_maxStableVariation;

        // Update Control
        private bool m_startupCheckUpdate;

        //Live Values Max and Stable
        private float m_livePeakVoltage = 0;
        private float m_livePeakEffect = 0;
        private float m_livePeakCurrent = 0;
        private float m_liveStableVoltage = 0;
        private float m_liveStableEffect = 0;
        private float m_liveStableCurrent = 0;
        /// <summary>
        /// RPM has a stable value but no peak field here, unlike voltage, current and effect.
        /// </summary>
        private float m_liveStableRPM = 0;
        /// <summary>
        /// m_HideLiveView is kept as a boolean on the form, apart from the _hiddenLiveView page
        /// reference.
        /// </summary>
        private bool m_HideLiveView;

        /// <summary>
        /// _MousePoint is a System.Drawing.Point, so it is stored as a whole-pixel position.
        /// </summary>
        private Point _MousePoint;
        /// <summary>
        /// _CrosshairCursor is a plain boolean flag held with the mouse position.
        /// </summary>
        private bool _CrosshairCursor;

        /// <summary>
        /// The rate is held as a SampleRate value on the form, alongside the other live-view state.
        /// </summary>
        private SampleRate m_liveSampleRate;

        #endregion
    }
}
