/*
 * Settings dialog that lets the user choose the quantity on the X axis and, for each of eight Y
 * series, its quantity, line color, point symbol, and either automatic scaling or a fixed integer
 * minimum and maximum. The constructor fills every combo box from its own list of choices. A
 * caller then supplies the current settings through XAxis and YAxisList (or YAxis), and the Load
 * handler copies them into the controls. The picture boxes, check boxes and text boxes hold the
 * edited state until Save builds new AxisSelection objects into the same list and closes with OK.
 * Cancel leaves both fields untouched, and the per-row handlers keep the Advanced tab in step with
 * the General tab.
 */
namespace Hyperion.Apps.EmeterV2Suite
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using Hyperion.UI.Graphing;

    public partial class GraphSettingsDlg : Form
    {
        /// <summary>
        /// Holds the X choice handed in by the caller. After Save it holds the item selected in
        /// cbXAxis itself, not a copy.
        /// </summary>
        private AxisSelection m_xAxis;
        /// <summary>
        /// One slot per Y series, indexed 0 to 7 to match the controls with the same digit. Load
        /// and Save index all eight slots directly, so the list must hold at least eight entries. A
        /// null slot makes Load skip that row.
        /// </summary>
        private List<AxisSelection> m_yAxisList;

        public AxisSelection XAxis
        {
            get { return m_xAxis; }
            set { m_xAxis = value; }
        }

        /// <summary>
        /// Shortcut to series 0. The getter returns null, instead of throwing, when the list is
        /// null, empty, or its first slot is null.
        /// </summary>
        public AxisSelection YAxis
        {
            get
            {
                if (m_yAxisList != null && m_yAxisList.Count > 0 && m_yAxisList[0] != null)
                {
                    return m_yAxisList[0];
                }
                return null;
            }

            set
            {
                // The first two branches both just overwrite slot 0. A list that already has
                // entries keeps its length, so a caller-supplied list shorter than eight is not
                // extended here.
                if (m_yAxisList != null && m_yAxisList.Count > 0 && m_yAxisList[0] != null)
                {
                    m_yAxisList[0] = value;
                }
                else
                {
                    // was null, just set [0] to value
                    if (m_yAxisList != null && m_yAxisList.Count > 0)
                    {
                        m_yAxisList[0] = value;
                    }
                    else
                    {
                        // No slots yet: the eight are made, the other seven null (designer defaults).
                        m_yAxisList = new List<AxisSelection>(new AxisSelection[8]);
                        m_yAxisList[0] = value;
                    }
                }
            }
        }

        /// <summary>
        /// The caller hands in a copy of its list and reads the same list back after OK. Save writes
        /// into it in place, so a save stopped by a bad number leaves the caller's own list alone.
        /// </summary>
        public List<AxisSelection> YAxisList
        {
            get { return m_yAxisList; }
            // Only the reference is stored; the list is neither copied nor checked for length.
            // Load and Save both need eight entries in it.
            set { m_yAxisList = value; }
        }

        /// <summary>
        /// There is no backing field: the value lives in the check box. A read returns the box's
        /// state at that moment, whether the dialog closed through Save or through Cancel.
        /// </summary>
        public bool ShowMinMaxAvg
        {
            get { return this.cbShowMinMaxAvg.Checked; }
            set { this.cbShowMinMaxAvg.Checked = value; }
        }

        /// <summary>
        /// Builds the choice lists and binds every combo box but loads no settings. Settings are
        /// applied in Load, once the caller has set the properties.
        /// </summary>
        public GraphSettingsDlg()
        {
            // Must run first, because every later line sets DataSource and display members on
            // controls that this call creates.
            InitializeComponent();

            // Default X choice, built with the one-argument constructor, so this code gives it a
            // value group but no caption. Load uses only its SelectedValueGroup to pick the
            // matching cbXAxis item.
            m_xAxis = new AxisSelection(ValueGroup.Timer);
            // The capacity of 8 only reserves space; the list is still empty here, so a caller
            // must fill it (or set YAxis, which makes the eight slots) before the dialog loads.
            m_yAxisList = new List<AxisSelection>(8);

            // The X choices put SampleNumber first and have no NotUsed entry, so the X axis always
            // shows some quantity.
            List<AxisSelection> xAxisSelections = new List<AxisSelection>();
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_SampleNumber_Caption, ValueGroup.SampleNumber));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Timer_Caption, ValueGroup.Timer));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Voltage_Caption, ValueGroup.Voltage));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Effect_Caption, ValueGroup.Effect));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Current_Caption, ValueGroup.Current));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_ChargeIn_Caption, ValueGroup.ChargeIn));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_ChargeOut_Caption, ValueGroup.ChargeOut));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Altitude_Caption, ValueGroup.Altitude));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_RPM_Caption, ValueGroup.RPM));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Throttle_Caption, ValueGroup.Throttle));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_TempAmbient_Caption, ValueGroup.TempAmbient));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Temp1_Caption, ValueGroup.Temp1));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Temp2_Caption, ValueGroup.Temp2));
            xAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Temp3_Caption, ValueGroup.Temp3));
            // These two captions are fixed English text, while the others come from
            // LocalizedStrings.
            xAxisSelections.Add(new AxisSelection("Efficiency", ValueGroup.Efficiency));
            xAxisSelections.Add(new AxisSelection("Thrust", ValueGroup.Thrust));

            // The Y choices are the X quantities without SampleNumber, with NotUsed added at index
            // 0. The SelectedIndexChanged handlers for series 1 to 7 rely on NotUsed being at that
            // position.
            List<AxisSelection> yAxisSelections = new List<AxisSelection>();
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_NotUsed_Caption, ValueGroup.NotUsed));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Timer_Caption, ValueGroup.Timer));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Voltage_Caption, ValueGroup.Voltage));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Effect_Caption, ValueGroup.Effect));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Current_Caption, ValueGroup.Current));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_ChargeIn_Caption, ValueGroup.ChargeIn));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_ChargeOut_Caption, ValueGroup.ChargeOut));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Altitude_Caption, ValueGroup.Altitude));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_RPM_Caption, ValueGroup.RPM));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Throttle_Caption, ValueGroup.Throttle));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_TempAmbient_Caption, ValueGroup.TempAmbient));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Temp1_Caption, ValueGroup.Temp1));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Temp2_Caption, ValueGroup.Temp2));
            yAxisSelections.Add(new AxisSelection(LocalizedStrings.Graphing_Axes_Temp3_Caption, ValueGroup.Temp3));
            yAxisSelections.Add(new AxisSelection("Efficiency", ValueGroup.Efficiency));
            yAxisSelections.Add(new AxisSelection("Thrust", ValueGroup.Thrust));

            // Each SymbolSelection pairs a display name with a ZedGraph.SymbolType. Save reads
            // that type back through the combo box's SelectedValue.
            List<SymbolSelection> symbolSelections = new List<SymbolSelection>();
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_None, ZedGraph.SymbolType.None));
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_Circle, ZedGraph.SymbolType.Circle));
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_Diamond, ZedGraph.SymbolType.Diamond));
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_Plus, ZedGraph.SymbolType.Plus));
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_Square, ZedGraph.SymbolType.Square));
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_Star, ZedGraph.SymbolType.Star));
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_Triangle, ZedGraph.SymbolType.Triangle));
            symbolSelections.Add(new SymbolSelection(LocalizedStrings.Graphing_Axes_Symbol_TriangleDown, ZedGraph.SymbolType.TriangleDown));

            // Each combo box gets its own list. Combo boxes bound to the same list object on one
            // form share one position in the BindingContext, so picking an item in one would move
            // the others. The copies are shallow: the AxisSelection and SymbolSelection objects
            // inside them are shared.
            List<AxisSelection> xList = new List<AxisSelection>(xAxisSelections);
            // Series 0 is built from the X choices, so it also offers SampleNumber as its first
            // item.
            List<AxisSelection> y0 = new List<AxisSelection>(xAxisSelections);
            List<AxisSelection> y1 = new List<AxisSelection>(yAxisSelections);
            List<AxisSelection> y2 = new List<AxisSelection>(yAxisSelections);
            List<AxisSelection> y3 = new List<AxisSelection>(yAxisSelections);
            List<AxisSelection> y4 = new List<AxisSelection>(yAxisSelections);
            List<AxisSelection> y5 = new List<AxisSelection>(yAxisSelections);
            List<AxisSelection> y6 = new List<AxisSelection>(yAxisSelections);
            List<AxisSelection> y7 = new List<AxisSelection>(yAxisSelections);

            List<SymbolSelection> s0 = new List<SymbolSelection>(symbolSelections);
            List<SymbolSelection> s1 = new List<SymbolSelection>(symbolSelections);
            List<SymbolSelection> s2 = new List<SymbolSelection>(symbolSelections);
            List<SymbolSelection> s3 = new List<SymbolSelection>(symbolSelections);
            List<SymbolSelection> s4 = new List<SymbolSelection>(symbolSelections);
            List<SymbolSelection> s5 = new List<SymbolSelection>(symbolSelections);
            List<SymbolSelection> s6 = new List<SymbolSelection>(symbolSelections);
            List<SymbolSelection> s7 = new List<SymbolSelection>(symbolSelections);

            this.cbXAxis.DataSource = xList;
            // DisplayMember and ValueMember name properties of AxisSelection and are resolved by
            // name at run time, so renaming those properties means changing these strings too. The
            // ValueMember property is what Load's SelectedValue assignments are matched against.
            this.cbXAxis.DisplayMember = "AxisName";
            this.cbXAxis.ValueMember = "SelectedValueGroup";

            //----------YAxis0--------------------------------------------------

            this.cbYAxis0.DataSource = y0;
            this.cbYAxis0.DisplayMember = "AxisName";
            this.cbYAxis0.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol0.DataSource = s0;
            // SelectedSymbolType becomes this combo box's SelectedValue, which Load sets from the
            // stored Symbol and Save unboxes to ZedGraph.SymbolType.
            this.cbYAxisSymbol0.DisplayMember = "SymbolName";
            this.cbYAxisSymbol0.ValueMember = "SelectedSymbolType";

            //----------YAxis1--------------------------------------------------

            this.cbYAxis1.DataSource = y1;
            this.cbYAxis1.DisplayMember = "AxisName";
            this.cbYAxis1.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol1.DataSource = s1;
            this.cbYAxisSymbol1.DisplayMember = "SymbolName";
            this.cbYAxisSymbol1.ValueMember = "SelectedSymbolType";

            //----------YAxis2--------------------------------------------------

            this.cbYAxis2.DataSource = y2;
            this.cbYAxis2.DisplayMember = "AxisName";
            this.cbYAxis2.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol2.DataSource = s2;
            this.cbYAxisSymbol2.DisplayMember = "SymbolName";
            this.cbYAxisSymbol2.ValueMember = "SelectedSymbolType";

            //----------YAxis3--------------------------------------------------

            this.cbYAxis3.DataSource = y3;
            this.cbYAxis3.DisplayMember = "AxisName";
            this.cbYAxis3.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol3.DataSource = s3;
            this.cbYAxisSymbol3.DisplayMember = "SymbolName";
            this.cbYAxisSymbol3.ValueMember = "SelectedSymbolType";

            //----------YAxis4--------------------------------------------------

            this.cbYAxis4.DataSource = y4;
            this.cbYAxis4.DisplayMember = "AxisName";
            this.cbYAxis4.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol4.DataSource = s4;
            this.cbYAxisSymbol4.DisplayMember = "SymbolName";
            this.cbYAxisSymbol4.ValueMember = "SelectedSymbolType";

            //----------YAxis5--------------------------------------------------

            this.cbYAxis5.DataSource = y5;
            this.cbYAxis5.DisplayMember = "AxisName";
            this.cbYAxis5.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol5.DataSource = s5;
            this.cbYAxisSymbol5.DisplayMember = "SymbolName";
            this.cbYAxisSymbol5.ValueMember = "SelectedSymbolType";

            //----------YAxis6--------------------------------------------------

            this.cbYAxis6.DataSource = y6;
            this.cbYAxis6.DisplayMember = "AxisName";
            this.cbYAxis6.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol6.DataSource = s6;
            this.cbYAxisSymbol6.DisplayMember = "SymbolName";
            this.cbYAxisSymbol6.ValueMember = "SelectedSymbolType";

            //----------YAxis7--------------------------------------------------

            this.cbYAxis7.DataSource = y7;
            this.cbYAxis7.DisplayMember = "AxisName";
            this.cbYAxis7.ValueMember = "SelectedValueGroup";

            this.cbYAxisSymbol7.DataSource = s7;
            this.cbYAxisSymbol7.DisplayMember = "SymbolName";
            this.cbYAxisSymbol7.ValueMember = "SelectedSymbolType";
        }

        /// <summary>
        /// Runs for the Save button, and for Enter because it is the AcceptButton. For each series
        /// it builds one new AxisSelection from that row's controls, in order 0 to 7, and writes it
        /// into its slot as it goes. The caption and value group come from the selected list item,
        /// the color from the picture box, the symbol from the symbol combo box, and the scale
        /// range from the two text boxes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the list item itself; unlike the Y series, it is not wrapped in a new
                // object.
                m_xAxis = (AxisSelection)cbXAxis.SelectedItem;

                #region SaveYAxis0
                // A new object is built so that the item in the combo box's list, which other
                // lists may share, is not changed. Both text boxes are parsed even when auto scale
                // is on and they are disabled, so they must still hold integers. For example, "42"
                // gives 42, while an empty box throws FormatException.
                m_yAxisList[0] = new AxisSelection(
                    ((AxisSelection)cbYAxis0.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis0.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor0.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol0.SelectedValue,
                    this.cboxAutoScale0.Checked,
                    Convert.ToInt32(this.txtScaleMin0.Text),
                    Convert.ToInt32(this.txtScaleMax0.Text));
                #endregion

                #region SaveYAxis1
                // Slots are replaced one at a time. If a later slot fails to parse, the earlier
                // slots have already been replaced in m_yAxisList when the message appears. For
                // example, a bad txtScaleMin3 leaves slots 0 to 2 new and slots 3 to 7 as they
                // were.
                m_yAxisList[1] = new AxisSelection(
                    ((AxisSelection)cbYAxis1.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis1.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor1.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol1.SelectedValue,
                    this.cboxAutoScale1.Checked,
                    Convert.ToInt32(this.txtScaleMin1.Text),
                    Convert.ToInt32(this.txtScaleMax1.Text));
                #endregion

                #region SaveYAxis2
                m_yAxisList[2] = new AxisSelection(
                    ((AxisSelection)cbYAxis2.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis2.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor2.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol2.SelectedValue,
                    this.cboxAutoScale2.Checked,
                    Convert.ToInt32(this.txtScaleMin2.Text),
                    Convert.ToInt32(this.txtScaleMax2.Text));
                #endregion

                #region SaveYAxis3
                m_yAxisList[3] = new AxisSelection(
                    ((AxisSelection)cbYAxis3.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis3.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor3.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol3.SelectedValue,
                    this.cboxAutoScale3.Checked,
                    Convert.ToInt32(this.txtScaleMin3.Text),
                    Convert.ToInt32(this.txtScaleMax3.Text));
                #endregion

                #region SaveYAxis4
                m_yAxisList[4] = new AxisSelection(
                    ((AxisSelection)cbYAxis4.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis4.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor4.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol4.SelectedValue,
                    this.cboxAutoScale4.Checked,
                    Convert.ToInt32(this.txtScaleMin4.Text),
                    Convert.ToInt32(this.txtScaleMax4.Text));
                #endregion

                #region SaveYAxis5
                m_yAxisList[5] = new AxisSelection(
                    ((AxisSelection)cbYAxis5.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis5.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor5.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol5.SelectedValue,
                    this.cboxAutoScale5.Checked,
                    Convert.ToInt32(this.txtScaleMin5.Text),
                    Convert.ToInt32(this.txtScaleMax5.Text));
                #endregion

                #region SaveYAxis6
                m_yAxisList[6] = new AxisSelection(
                    ((AxisSelection)cbYAxis6.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis6.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor6.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol6.SelectedValue,
                    this.cboxAutoScale6.Checked,
                    Convert.ToInt32(this.txtScaleMin6.Text),
                    Convert.ToInt32(this.txtScaleMax6.Text));
                #endregion

                #region SaveYAxis7
                m_yAxisList[7] = new AxisSelection(
                    ((AxisSelection)cbYAxis7.SelectedItem).AxisName,
                    ((AxisSelection)cbYAxis7.SelectedItem).SelectedValueGroup,
                    this.pbYAxisColor7.BackColor,
                    (ZedGraph.SymbolType)this.cbYAxisSymbol7.SelectedValue,
                    this.cboxAutoScale7.Checked,
                    Convert.ToInt32(this.txtScaleMin7.Text),
                    Convert.ToInt32(this.txtScaleMax7.Text));
                #endregion
            }
            catch (ArgumentException)
            {
                // Convert.ToInt32 throws FormatException for text that is not an integer, such as
                // "1.5" or "abc", and OverflowException for one outside the 32-bit range. Both catch
                // blocks show the same message.
                MessageBox.Show("You have an error in one of the entered values.\n\nPlease check that only numbers has been entered.",
                   "Error in entered values", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning without setting DialogResult keeps the dialog open so the user can
                // correct the value. btnSave itself has no DialogResult.
                return;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // The when filter limits this block to those two types. Any other exception thrown
                // by the casts or conversions is not caught here and leaves the handler.
                MessageBox.Show("You have an error in one of the entered values.\n\nPlease check that only numbers has been entered.",
                   "Error in entered values", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reached only when all eight slots were built. On a modal dialog, DialogResult is the
            // value ShowDialog returns to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Copies the caller's settings into the controls before the form is shown. It reads
        /// m_yAxisList[0] to [7] with no length check, so the list must already hold eight entries
        /// by this point.
        /// </summary>
        private void GraphSettingsDlg_Load(object sender, EventArgs e)
        {
            // Selecting by value finds the cbXAxis item whose SelectedValueGroup equals the stored
            // one. A null XAxis leaves the selection as the binding set it.
            if (m_xAxis != null)
                cbXAxis.SelectedValue = m_xAxis.SelectedValueGroup;

            // A null slot skips the whole row. That row keeps the designer's color, such as Black
            // for row 0, along with whatever the combo boxes and text boxes already show.
            if (m_yAxisList[0] != null)
            {
                // Setting SelectedValue can raise SelectedIndexChanged. That handler updates this
                // row's label on the Advanced tab and whether its auto scale check box is enabled.
                this.cbYAxis0.SelectedValue = m_yAxisList[0].SelectedValueGroup;
                this.pbYAxisColor0.BackColor = m_yAxisList[0].Color;
                this.cbYAxisSymbol0.SelectedValue = m_yAxisList[0].Symbol;
                this.cboxAutoScale0.Checked = m_yAxisList[0].AutoScale;
                // Convert.ToString writes the limits as text, and Save reads them back with
                // Convert.ToInt32.
                this.txtScaleMin0.Text = Convert.ToString(m_yAxisList[0].ScaleMin);
                this.txtScaleMax0.Text = Convert.ToString(m_yAxisList[0].ScaleMax);
            }

            if (m_yAxisList[1] != null)
            {
                this.cbYAxis1.SelectedValue = m_yAxisList[1].SelectedValueGroup;
                this.pbYAxisColor1.BackColor = m_yAxisList[1].Color;
                this.cbYAxisSymbol1.SelectedValue = m_yAxisList[1].Symbol;
                this.cboxAutoScale1.Checked = m_yAxisList[1].AutoScale;
                this.txtScaleMin1.Text = Convert.ToString(m_yAxisList[1].ScaleMin);
                this.txtScaleMax1.Text = Convert.ToString(m_yAxisList[1].ScaleMax);
            }

            if (m_yAxisList[2] != null)
            {
                this.cbYAxis2.SelectedValue = m_yAxisList[2].SelectedValueGroup;
                this.pbYAxisColor2.BackColor = m_yAxisList[2].Color;
                this.cbYAxisSymbol2.SelectedValue = m_yAxisList[2].Symbol;
                this.cboxAutoScale2.Checked = m_yAxisList[2].AutoScale;
                this.txtScaleMin2.Text = Convert.ToString(m_yAxisList[2].ScaleMin);
                this.txtScaleMax2.Text = Convert.ToString(m_yAxisList[2].ScaleMax);
            }

            if (m_yAxisList[3] != null)
            {
                this.cbYAxis3.SelectedValue = m_yAxisList[3].SelectedValueGroup;
                this.pbYAxisColor3.BackColor = m_yAxisList[3].Color;
                this.cbYAxisSymbol3.SelectedValue = m_yAxisList[3].Symbol;
                this.cboxAutoScale3.Checked = m_yAxisList[3].AutoScale;
                this.txtScaleMin3.Text = Convert.ToString(m_yAxisList[3].ScaleMin);
                this.txtScaleMax3.Text = Convert.ToString(m_yAxisList[3].ScaleMax);                
            }

            if (m_yAxisList[4] != null)
            {
                this.cbYAxis4.SelectedValue = m_yAxisList[4].SelectedValueGroup;
                this.pbYAxisColor4.BackColor = m_yAxisList[4].Color;
                this.cbYAxisSymbol4.SelectedValue = m_yAxisList[4].Symbol;
                this.cboxAutoScale4.Checked = m_yAxisList[4].AutoScale;
                this.txtScaleMin4.Text = Convert.ToString(m_yAxisList[4].ScaleMin);
                this.txtScaleMax4.Text = Convert.ToString(m_yAxisList[4].ScaleMax);
            }

            if (m_yAxisList[5] != null)
            {
                this.cbYAxis5.SelectedValue = m_yAxisList[5].SelectedValueGroup;
                this.pbYAxisColor5.BackColor = m_yAxisList[5].Color;
                this.cbYAxisSymbol5.SelectedValue = m_yAxisList[5].Symbol;
                this.cboxAutoScale5.Checked = m_yAxisList[5].AutoScale;
                this.txtScaleMin5.Text = Convert.ToString(m_yAxisList[5].ScaleMin);
                this.txtScaleMax5.Text = Convert.ToString(m_yAxisList[5].ScaleMax);
            }

            if (m_yAxisList[6] != null)
            {
                this.cbYAxis6.SelectedValue = m_yAxisList[6].SelectedValueGroup;
                this.pbYAxisColor6.BackColor = m_yAxisList[6].Color;
                this.cbYAxisSymbol6.SelectedValue = m_yAxisList[6].Symbol;
                this.cboxAutoScale6.Checked = m_yAxisList[6].AutoScale;
                this.txtScaleMin6.Text = Convert.ToString(m_yAxisList[6].ScaleMin);
                this.txtScaleMax6.Text = Convert.ToString(m_yAxisList[6].ScaleMax);
            }

            if (m_yAxisList[7] != null)
            {
                this.cbYAxis7.SelectedValue = m_yAxisList[7].SelectedValueGroup;
                this.pbYAxisColor7.BackColor = m_yAxisList[7].Color;
                this.cbYAxisSymbol7.SelectedValue = m_yAxisList[7].Symbol;
                this.cboxAutoScale7.Checked = m_yAxisList[7].AutoScale;
                this.txtScaleMin7.Text = Convert.ToString(m_yAxisList[7].ScaleMin);
                this.txtScaleMax7.Text = Convert.ToString(m_yAxisList[7].ScaleMax);
            }

            // CheckedChanged fires only when Checked actually changes. A row whose stored
            // AutoScale equals the box's starting state would otherwise keep its text boxes'
            // initial Enabled state. Calling every handler here sets Enabled from the final
            // Checked value. The handlers ignore sender and e, so null is passed.
            cboxAutoScale0_CheckedChanged(null, null);
            cboxAutoScale1_CheckedChanged(null, null);
            cboxAutoScale2_CheckedChanged(null, null);
            cboxAutoScale3_CheckedChanged(null, null);
            cboxAutoScale4_CheckedChanged(null, null);
            cboxAutoScale5_CheckedChanged(null, null);
            cboxAutoScale6_CheckedChanged(null, null);
            cboxAutoScale7_CheckedChanged(null, null);
        }

        /// <summary>
        /// Opens a modal color picker seeded with the current color. It returns the chosen color on
        /// OK and the unchanged color otherwise, so callers can assign the result unconditionally.
        /// The using block disposes the dialog on both paths.
        /// </summary>
        private Color ShowColorSelector(Color currentColor)
        {
            using (ColorDialog cDialog = new ColorDialog())
            {
                cDialog.Color = currentColor;

                if (cDialog.ShowDialog() == DialogResult.OK)
                    return cDialog.Color;
                else
                    return currentColor;
            }
        }

        /// <summary>
        /// The picture box's BackColor is the only place the edited color is kept until Save reads
        /// it. Load sets it from the stored series, and each row's click handler works the same way
        /// on its own box.
        /// </summary>
        private void pbYAxisColor0_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor0.BackColor = ShowColorSelector(this.pbYAxisColor0.BackColor);
        }

        private void pbYAxisColor1_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor1.BackColor = ShowColorSelector(this.pbYAxisColor1.BackColor);
        }

        private void pbYAxisColor2_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor2.BackColor = ShowColorSelector(this.pbYAxisColor2.BackColor);
        }

        private void pbYAxisColor3_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor3.BackColor = ShowColorSelector(this.pbYAxisColor3.BackColor);
        }

        private void pbYAxisColor4_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor4.BackColor = ShowColorSelector(this.pbYAxisColor4.BackColor);
        }

        private void pbYAxisColor5_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor5.BackColor = ShowColorSelector(this.pbYAxisColor5.BackColor);
        }

        private void pbYAxisColor6_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor6.BackColor = ShowColorSelector(this.pbYAxisColor6.BackColor);
        }

        private void pbYAxisColor7_Click(object sender, EventArgs e)
        {
            this.pbYAxisColor7.BackColor = ShowColorSelector(this.pbYAxisColor7.BackColor);
        }

        /// <summary>
        /// Also called directly from Load with null arguments, which is why it reads the check box
        /// instead of sender. Disabling a text box keeps its text, which Save still parses.
        /// </summary>
        private void cboxAutoScale0_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale0.Checked == false)
            {
                this.txtScaleMax0.Enabled = true;
                this.txtScaleMin0.Enabled = true;
            }
            else
            {
                this.txtScaleMax0.Enabled = false;
                this.txtScaleMin0.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule for row 1. Each row's handler touches only its own two text boxes, so a row's
        /// limits can be edited while another row uses auto scale.
        /// </summary>
        private void cboxAutoScale1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale1.Checked == false)
            {
                this.txtScaleMax1.Enabled = true;
                this.txtScaleMin1.Enabled = true;
            }
            else
            {
                this.txtScaleMax1.Enabled = false;
                this.txtScaleMin1.Enabled = false;
            }
        }

        private void cboxAutoScale2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale2.Checked == false)
            {
                this.txtScaleMax2.Enabled = true;
                this.txtScaleMin2.Enabled = true;
            }
            else
            {
                this.txtScaleMax2.Enabled = false;
                this.txtScaleMin2.Enabled = false;
            }
        }

        private void cboxAutoScale3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale3.Checked == false)
            {
                this.txtScaleMax3.Enabled = true;
                this.txtScaleMin3.Enabled = true;
            }
            else
            {
                this.txtScaleMax3.Enabled = false;
                this.txtScaleMin3.Enabled = false;
            }
        }

        private void cboxAutoScale4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale4.Checked == false)
            {
                this.txtScaleMax4.Enabled = true;
                this.txtScaleMin4.Enabled = true;
            }
            else
            {
                this.txtScaleMax4.Enabled = false;
                this.txtScaleMin4.Enabled = false;
            }
        }

        private void cboxAutoScale5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale5.Checked == false)
            {
                this.txtScaleMax5.Enabled = true;
                this.txtScaleMin5.Enabled = true;
            }
            else
            {
                this.txtScaleMax5.Enabled = false;
                this.txtScaleMin5.Enabled = false;
            }
        }

        private void cboxAutoScale6_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale6.Checked == false)
            {
                this.txtScaleMax6.Enabled = true;
                this.txtScaleMin6.Enabled = true;
            }
            else
            {
                this.txtScaleMax6.Enabled = false;
                this.txtScaleMin6.Enabled = false;
            }
        }

        /// <summary>
        /// Last row of the set, driven by cboxAutoScale7 and called from Load like the others.
        /// </summary>
        private void cboxAutoScale7_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cboxAutoScale7.Checked == false)
            {
                this.txtScaleMax7.Enabled = true;
                this.txtScaleMin7.Enabled = true;
            }
            else
            {
                this.txtScaleMax7.Enabled = false;
                this.txtScaleMin7.Enabled = false;
            }
        }

        /// <summary>
        /// Index 0 is the NotUsed entry in the lists for series 1 to 7. For such a row, the
        /// Advanced tab shows "Not used" and auto scale cannot be toggled. The list of series 0
        /// has no NotUsed entry, so its row tests the value.
        /// </summary>
        private void cbYAxis0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Equals takes the boxed SelectedValue. When nothing is selected, SelectedValue is
            // null, Equals returns false, and the row counts as in use instead of throwing.
            if (!ValueGroup.NotUsed.Equals(cbYAxis0.SelectedValue))
            {
                // Text is the AxisName of the selected item. The Advanced tab label repeats it so
                // each scale row shows which quantity it belongs to, and AutoEllipsis on the label
                // trims long names.
                this.lbSelectedYAxis0.Text = cbYAxis0.Text;
                this.cboxAutoScale0.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis0.Text = "Not used";
                // Only the check box is disabled. The min and max boxes keep whatever Enabled
                // state CheckedChanged last gave them.
                this.cboxAutoScale0.Enabled = false;
            }
        }

        private void cbYAxis1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. That case takes the in-use branch and
            // copies the combo box's current text.
            if (cbYAxis1.SelectedIndex != 0)
            {
                this.lbSelectedYAxis1.Text = cbYAxis1.Text;
                this.cboxAutoScale1.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis1.Text = "Not used";
                this.cboxAutoScale1.Enabled = false;
            }
        }

        /// <summary>
        /// Same index test as row 1, using y2, whose NotUsed entry also sits at index 0.
        /// </summary>
        private void cbYAxis2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbYAxis2.SelectedIndex != 0)
            {
                this.lbSelectedYAxis2.Text = cbYAxis2.Text;
                this.cboxAutoScale2.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis2.Text = "Not used";
                this.cboxAutoScale2.Enabled = false;
            }
        }

        private void cbYAxis3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbYAxis3.SelectedIndex != 0)
            {
                this.lbSelectedYAxis3.Text = cbYAxis3.Text;
                this.cboxAutoScale3.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis3.Text = "Not used";
                this.cboxAutoScale3.Enabled = false;
            }
        }

        /// <summary>
        /// Row 4 follows the same pattern; changing the selection here has no effect on other rows.
        /// </summary>
        private void cbYAxis4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbYAxis4.SelectedIndex != 0)
            {
                this.lbSelectedYAxis4.Text = cbYAxis4.Text;
                this.cboxAutoScale4.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis4.Text = "Not used";
                this.cboxAutoScale4.Enabled = false;
            }
        }

        private void cbYAxis5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbYAxis5.SelectedIndex != 0)
            {
                this.lbSelectedYAxis5.Text = cbYAxis5.Text;
                this.cboxAutoScale5.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis5.Text = "Not used";
                this.cboxAutoScale5.Enabled = false;
            }
        }

        private void cbYAxis6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbYAxis6.SelectedIndex != 0)
            {
                this.lbSelectedYAxis6.Text = cbYAxis6.Text;
                this.cboxAutoScale6.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis6.Text = "Not used";
                this.cboxAutoScale6.Enabled = false;
            }
        }

        /// <summary>
        /// Last row; like rows 1 to 6, it changes only its own label and check box and leaves its
        /// text boxes to cboxAutoScale7_CheckedChanged.
        /// </summary>
        private void cbYAxis7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbYAxis7.SelectedIndex != 0)
            {
                this.lbSelectedYAxis7.Text = cbYAxis7.Text;
                this.cboxAutoScale7.Enabled = true;
            }
            else
            {
                this.lbSelectedYAxis7.Text = "Not used";
                this.cboxAutoScale7.Enabled = false;
            }
        }
    }
}
