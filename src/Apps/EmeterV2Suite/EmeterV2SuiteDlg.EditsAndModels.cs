/*
 * Provides the handlers that edit the selected logging session in place and manage the main form's
 * related menus, tabs and settings. Most handlers find the session whose ID equals the value
 * selected in tscbSessions, rewrite its samples (RPM rescale, time shift, unit conversion,
 * trimming), update the matching lvLog row text, set isDirty, and then call updateMainGraph and
 * applyMainGraphSettings to redraw. They share m_loggingSessions, lvLog rows that line up index
 * for index with the selected session's samples, the hidden tab pages _hiddenLiveView and
 * _hiddenSessionDetail, and _settings, where preferences persist as strings. Other handlers build
 * the graph context menu, overlay a second session as extra curves, tag a session's log with a
 * model, reset the live readouts, and offer to save changed sessions when the form closes.
 */
namespace Hyperion.Apps.EmeterV2Suite
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Hyperion.IO.Serial.RDU;
    using Hyperion.Model;
    using Hyperion.UI.Graphing;
    using Hyperion.UI.Units;
    using ZedGraph;


    public partial class EmeterV2SuiteDlg : Form
    {

        // Find Aver Value
        private string FindColumAvgRange(Hyperion.UI.Graphing.ValueGroup columnID, double minX, double maxX)
        {
            // Averages one column of the selected session over the samples covering minX to maxX
            // and returns it as text. The result is a whole number when every value in range is
            // integral, otherwise it has two decimals. For example, values 1.5 and 2.0 give 1.75,
            // shown as "1.75".
            int index;
            double vAvg = 0;
            // Starts true and turns false for good at the first value with a fractional part,
            // which switches the output format.
            bool isIntValue = true;

            // With no sessions loaded the result is "0". The final return gives the same when no
            // session matches the selected ID.
            if (this.m_loggingSessions.Count == 0)
                return "0";

            for (index = 0; this.m_loggingSessions.Count > index; index++)
            {
                if (this.m_loggingSessions[index].ID == (int)this.tscbSessions.ComboBox.SelectedValue)
                {
                    // Get MinPoint
                    int minPoint = GetMinPointByMinX(minX);
                    // The loop below treats minPoint as inclusive and maxPoint as exclusive, so
                    // maxPoint - minPoint is the sample count used as the divisor. For example, 10
                    // and 13 average samples 10, 11 and 12 over 3.
                    int maxPoint = GetMaxPointByMaxX(maxX);

                    // Get Column Value
                    for (int i = minPoint; i <= maxPoint - 1; i++)
                    {
                        DataSample sample = this.m_loggingSessions[index].Samples[i];
                        double value = this.getColumnValue(sample, columnID);

                        // Convert.ToInt32 rounds to the nearest integer, so any fractional part
                        // makes the two differ: 2.5 rounds to 2, which is not 2.5. A value outside
                        // the int range makes Convert.ToInt32 throw.
                        if ((Convert.ToInt32(value)) != value)
                        {
                            if (isIntValue)
                                isIntValue = false;
                        }

                        vAvg += value;
                    }   // end of for

                    // In the integral case an empty range returns "0" instead of dividing by zero.
                    // The non-integral branch formats with "####0.00": at least one integer digit,
                    // two decimals and no group separators.
                    if (isIntValue)
                    {
                        if ((maxPoint - minPoint) == 0)
                            return Convert.ToString(0);

                        // Convert.ToInt32 rounds the average to a whole number, ties to even. For
                        // example, values 3, 4 and 6 sum to 13, and 13 over 3 samples is 4.33,
                        // shown as "4".
                        return Convert.ToString(Convert.ToInt32(vAvg / (maxPoint - minPoint)));
                    }
                    else
                        return (vAvg / (maxPoint - minPoint)).ToString("####0.00");

                }   // end of if
            }   // end of for index
            return "0";
        }


        /// <summary>
        /// Rescales the stored RPM of every sample in the selected session as RPM × recorder gear ×
        /// (recorder magnets / 2) / actual gear / (actual magnets / 2). For example, 6000 RPM with
        /// recorder gear 1 and 14 magnets, and actual gear 2 and 12 magnets, gives 6000 × 1 × 7 / 2
        /// / 6 = 3500. Because the stored values are overwritten, each press applies the factor
        /// again to already rescaled values.
        /// </summary>
        private void cmdRecalculate_Click(object sender, System.EventArgs e)
        {
            // All four inputs must be non-zero. The actual gear ratio and actual magnet count are
            // divisors, and any zero leaves the data untouched and shows a message.
            if (this.txtActual_GearRatio.Value != 0m && this.txtActual_Magnet_Count.Value != 0m && this.txtRecorder_Gear_Ratio.Value != 0m && this.txtRecorder_Magnet_Count.Value != 0m)
            {
                // Both magnet counts are halved in the formula, so each must be even. An odd count
                // shows the error and changes nothing.
                if (this.txtRecorder_Magnet_Count.Value % 2m == 0m && this.txtActual_Magnet_Count.Value % 2m == 0m)
                {
                    for (int i = 0; i < this.m_loggingSessions.Count; i++)
                    {
                        if (this.m_loggingSessions[i].ID == (int)this.tscbSessions.ComboBox.SelectedValue)
                        {
                            this.m_loggingSessions[i].isDirty = true;
                            for (int j = 0; j < this.m_loggingSessions[i].Samples.Count; j++)
                            {
                                // The arithmetic is done in decimal and then cast to int, which
                                // truncates toward zero, so 3500.9 becomes 3500.
                                this.m_loggingSessions[i].Samples[j].RPM = (int)((decimal)this.m_loggingSessions[i].Samples[j].RPM * this.txtRecorder_Gear_Ratio.Value * (this.txtRecorder_Magnet_Count.Value / 2m) / this.txtActual_GearRatio.Value / (this.txtActual_Magnet_Count.Value / 2m));
                            }
                        }
                    }
                    // The graph is rebuilt from the changed samples before its settings are
                    // reapplied, the same order every editing handler here uses.
                    this.updateMainGraph();
                    this.applyMainGraphSettings();
                    // The selection handler is called directly rather than through an event, and
                    // it receives null as its EventArgs.
                    this.cbSessions_SelectedIndexChanged(this.tscbSessions.ComboBox, null);
                    // Stored as the ValueChanged handlers store them, with the invariant culture.
                    this.txtRecorder_Magnet_Count_ValueChanged(this.txtRecorder_Magnet_Count, EventArgs.Empty);
                    this.txtRecorder_Gear_Ratio_ValueChanged(this.txtRecorder_Gear_Ratio, EventArgs.Empty);
                }
                else
                {
                    MessageBox.Show("Incorrect magnet count. The magnet count needs to be devidable by 2, and is double the pole count.", LocalizedStrings.Recalculate_CannotComplete, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show(LocalizedStrings.Recalculate_MissingValues, LocalizedStrings.Recalculate_CannotComplete, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The menu item's Checked state is the current setting, and each click flips it. The new
        /// value is saved under "HideLiveView" as the text "true" or "false".
        /// </summary>
        private void hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem.Checked)
            {
                // The menu item acts as a toggle. Turning it off brings back a hidden tab page.
                this.m_HideLiveView = false;
                this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem.Checked = false;
                this._settings.SetValue("HideLiveView", this.m_HideLiveView ? "true" : "false");
                if (this._hiddenLiveView != null)
                {
                    // The page goes back to index 0, the position it is taken from below, and the
                    // field is cleared so that a later hide can store it again.
                    this.tcPrimaryFunctions.TabPages.Insert(0, this._hiddenLiveView);
                    this._hiddenLiveView = null;
                }
            }
            else
            {
                this.m_HideLiveView = true;
                this.hideLiveViewWhenRDUIsNotConnectedToolStripMenuItem.Checked = true;
                this._settings.SetValue("HideLiveView", this.m_HideLiveView ? "true" : "false");
                // The tab is hidden only when none is already stored and the RDU is not open. With
                // the RDU open the setting is still saved, but the tab stays visible.
                if (this._hiddenLiveView == null && !this.m_rdu.IsOpen)
                {
                    // Tab 0 is the page that is removed. It is kept in _hiddenLiveView so that it
                    // can be reinserted later.
                    this._hiddenLiveView = this.tcPrimaryFunctions.TabPages[0];
                    this.tcPrimaryFunctions.TabPages.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Deletes every sample after the last selected row. With 10 samples and rows 2 and 5
        /// selected, index becomes 6 and samples 6 to 9 are removed. The scan stops before the
        /// final row, so selecting only that row removes nothing.
        /// </summary>
        private void cutToEndOfFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int index = -1;
            for (int i = 0; i < this.lvLog.Items.Count - 1; i++)
            {
                if (this.lvLog.Items[i].Selected)
                {
                    index = i + 1;
                }
            }
            if (index >= 0)
            {
                // The loop does not break, so every session whose ID matches is trimmed.
                for (int j = 0; j < this.m_loggingSessions.Count; j++)
                {
                    if (this.m_loggingSessions[j].ID == (int)this.tscbSessions.ComboBox.SelectedValue)
                    {
                        // BeginUpdate suspends list redraws during the many single-row removals
                        // until EndUpdate.
                        this.lvLog.BeginUpdate();
                        // Removal runs from the end backwards, with k - 1 going from Count - 1
                        // down to index, so lower positions are not shifted while the sample and
                        // its row are removed together.
                        for (int k = this.m_loggingSessions[j].Samples.Count; k > index; k--)
                        {
                            this.m_loggingSessions[j].Samples.RemoveAt(k - 1);
                            if (this.lvLog.Items[k - 1] != null)
                            {
                                this.lvLog.Items[k - 1].Remove();
                            }
                        }
                        this.lvLog.EndUpdate();
                        this.m_loggingSessions[j].isDirty = true;
                    }
                }
                this.updateMainGraph();
                this.applyMainGraphSettings();
            }
        }

        /// <summary>
        /// Deletes every sample before the first selected row, so that row becomes the first.
        /// Selecting row 3 removes samples 0, 1 and 2, and nothing changes when no row is selected.
        /// </summary>
        private void cutToBeginningOfFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int index = -1;
            int sessionIndex = 0;
            for (int i = 0; i < this.m_loggingSessions.Count; i++)
            {
                if (this.m_loggingSessions[i].ID == (int)this.tscbSessions.ComboBox.SelectedValue)
                {
                    // sessionIndex stays 0 if no ID matches, so the first session would be trimmed.
                    sessionIndex = i;
                    break;
                }
            }
            for (int j = 0; j < this.lvLog.Items.Count; j++)
            {
                if (this.lvLog.Items[j].Selected)
                {
                    index = j;//we only want one
                    break;
                }
            }
            if (index >= 0)
            {
                this.lvLog.BeginUpdate(); //will make the redraw of itens faster
                // Each RemoveAt(0) shifts the remaining samples down, so removing element 0 index
                // times drops exactly the first index samples. Removing row 0 alongside keeps
                // lvLog aligned with the samples.
                for (int k = 0; k < index; k++)
                {
                    this.m_loggingSessions[sessionIndex].Samples.RemoveAt(0);
                    this.lvLog.Items[0].Remove();//always the first one
                }
                this.lvLog.EndUpdate();
                this.m_loggingSessions[sessionIndex].isDirty = true;
                this.updateMainGraph();
                this.applyMainGraphSettings();
            }
        }


        // Context Menu
        private void MyContextMenuBuilder(ZedGraph.ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
        {
            // Appends two items to the graph's context menu each time it opens: a crosshair toggle
            // whose check mark reflects _CrosshairCursor, and an overlay command.
            ToolStripMenuItem zgMenuItem;
            
            // Crosshair On/Off
            zgMenuItem = new ToolStripMenuItem();
            zgMenuItem.Name = "graphMenuEnableCrosshair";
            // The Tag holds a fixed identifier that stays the same whatever language the Text is
            // translated into.
            zgMenuItem.Tag = "crosshair";	// Untranslatable
            zgMenuItem.Text = LocalizedStrings.Graphing_ContextMenu_EnableCrosshair;
            if (this._CrosshairCursor == true)
            {
                zgMenuItem.Checked = true;
            }
            zgMenuItem.Click += new EventHandler(mnuEnableCrosshair);
            menuStrip.Items.Add(zgMenuItem);

            // Overlay
            zgMenuItem = new ToolStripMenuItem();
            zgMenuItem.Name = "graphmenuOverlay";
            zgMenuItem.Tag = "overlay";	// Untranslatable
            zgMenuItem.Text = LocalizedStrings.Graphing_ContextMenu_Overlay;
            zgMenuItem.Click += new EventHandler(mnuOverlayOtherLog);
            // An overlay needs a second session to compare against, so the item is disabled while
            // fewer than two sessions are listed.
            if (this.tscbSessions.ComboBox.Items.Count < 2)
            {
                zgMenuItem.Enabled = false;
            }
            menuStrip.Items.Add(zgMenuItem);
        }

        /// <summary>
        /// Toggles the crosshair flag and the hover label. Turning it off clears every object in
        /// the pane's GraphObjList, not only crosshair ones, and then recalculates the axes and
        /// repaints.
        /// </summary>
        protected void mnuEnableCrosshair(object sender, EventArgs e)
        {
            if (this._CrosshairCursor == true)
            {
                this._CrosshairCursor = false;
                this.lbHoverOver.Visible = false;
                this.zgcMainGraph.GraphPane.GraphObjList.Clear();
                this.zgcMainGraph.AxisChange();
                this.zgcMainGraph.Refresh();
            }
            else
            {
                this._CrosshairCursor = true;
                this.lbHoverOver.Visible = true;
            }
        }

        /// <summary>
        /// Lets the user pick another session and adds its data as extra curves, one for each axis
        /// slot in use, on the same axes as the main curves.
        /// </summary>
        protected void mnuOverlayOtherLog(object sender, EventArgs e)
        {
            OverlayDlg dlg = new OverlayDlg();
            // The dialog's combo is bound to the same session list as the main one, showing
            // SessionName and using ID as its value.
            dlg.cbSessions.DataSource = this.m_loggingSessions;
            dlg.cbSessions.DisplayMember = "SessionName";
            dlg.cbSessions.ValueMember = "ID";
            // This repeats the menu's enable condition. With fewer than two sessions no dialog is
            // shown, but it is still disposed below.
            if (tscbSessions.ComboBox.Items.Count >= 2)
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The returned array is indexed by axis slot, so newPoints[yAxis] pairs with
                    // m_yAxes[yAxis].
                    IPointList[] newPoints = this.pointListBuilder((int)dlg.cbSessions.SelectedValue);

                    for (int yAxis = 0; yAxis < 8; yAxis++)
                    {
                        // Slots that are null or set to NotUsed get no overlay curve.
                        if (this.m_yAxes[yAxis] != null && m_yAxes[yAxis].SelectedValueGroup != ValueGroup.NotUsed)
                        {
                            CurveItem curve;

                            // Red is only the default, because each slot from 0 to 7 gets its own
                            // color in the switch.
                            System.Drawing.Color col = System.Drawing.Color.Red;
                            switch (yAxis)
                            {
                                case 0: col = System.Drawing.Color.Violet;
                                    break;
                                case 1: col = System.Drawing.Color.Turquoise;
                                    break;
                                case 2: col = System.Drawing.Color.Thistle;
                                    break;
                                case 3: col = System.Drawing.Color.SpringGreen;
                                    break;
                                case 4: col = System.Drawing.Color.SlateBlue;
                                    break;
                                case 5: col = System.Drawing.Color.Sienna;
                                    break;
                                case 6: col = System.Drawing.Color.SandyBrown;
                                    break;
                                case 7: col = System.Drawing.Color.RosyBrown;
                                    break;
                            }
                            curve = this.zgcMainGraph.GraphPane.AddCurve(this.m_yAxes[yAxis].AxisName + "(overlay)", newPoints[yAxis], col, this.m_yAxes[yAxis].Symbol);
                            // Slots 0 to 3 map to Y axes 0 to 3, and slots 4 to 7 map to Y2 axes 0
                            // to 3. For example, slot 6 becomes Y2 axis index 2.
                            if (yAxis > 3)
                            {
                                curve.IsY2Axis = true;
                                curve.YAxisIndex = yAxis - 4;
                            }
                            else
                            {
                                curve.YAxisIndex = yAxis;
                                curve.IsY2Axis = false;
                            }
                        }
                    }
                    // While min/max/avg display is on, the title is replaced by a message instead
                    // of naming both sessions.
                    if (this.m_showMinMaxAvg)
                    {
                        this.zgcMainGraph.GraphPane.Title.Text = LocalizedStrings.Graphing_Overlay_CannotShowValues;
                    }
                    else
                    {
                        this.zgcMainGraph.GraphPane.Title.Text = this.tbSessionName.Text.Trim() + " and " + ((LoggingSession)dlg.cbSessions.SelectedItem).SessionName + " (overlay)";
                    }
                    this.zgcMainGraph.AxisChange();
                    this.zgcMainGraph.Refresh();
                }
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Clears all sessions, their DataTable and the log list, resets the curve list and the
        /// eight point lists, disables the session controls, and redraws the now empty graph.
        /// </summary>
        private void tsbtnCloseAllSessions_Click(object sender, EventArgs e)
        {
            m_loggingSessions.Clear();

            m_dtLoggingSessions.Clear();

            tscbSessions.ComboBox.Refresh();
            tscbSessions.ComboBox.Enabled = false;
            tsbtnCloseAllSessions.Enabled = false;
            lvLog.Items.Clear();
            m_curves = new List<LineItem>();
            // The new array holds eight null entries until point lists are built again.
            m_points = new PointPairList[8];
            applyMainGraphSettings();
            updateMainGraph();

            // The session detail page is removed only once. Its index is 2 while the live view tab
            // is hidden and 3 otherwise, because hiding that tab shifts the later pages down by
            // one.
            if (_hiddenSessionDetail == null)
            {
                if (this._hiddenLiveView != null)
                {
                    _hiddenSessionDetail = tcPrimaryFunctions.TabPages[2];
                    tcPrimaryFunctions.TabPages.RemoveAt(2);
                }
                else
                {
                    _hiddenSessionDetail = tcPrimaryFunctions.TabPages[3];
                    tcPrimaryFunctions.TabPages.RemoveAt(3);
                }
            }
        }

        /// <summary>
        /// Shifts every sample's Timer so that the first sample starts at zero. For example, timers
        /// 125.4 and 126.4 become 0 and 1.0, shown as 00:00:00 and 00:00:01.
        /// </summary>
        private void resampleTimeToStartFromZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            double oldZero = 0;
            int index = -1;
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
                if (m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                // Reading Samples[0] requires the session to hold at least one sample.
                if (m_loggingSessions[index].Samples[0] != null)
                {
                    // The first timer is captured before the loop, because the first iteration
                    // sets sample 0 to zero and later samples must still subtract the original
                    // value.
                    oldZero = m_loggingSessions[index].Samples[0].Timer;
                    lvLog.BeginUpdate();//makes it highly update faster
                    for (int i = 0; i < m_loggingSessions[index].Samples.Count; i++)
                    {
                        m_loggingSessions[index].Samples[i].Timer = m_loggingSessions[index].Samples[i].Timer - oldZero;
                        // Column 5 shows the time as a TimeSpan of whole seconds. Math.Round
                        // rounds ties to even, so 2.5 shows as 00:00:02. This relies on lvLog row
                        // i matching sample i.
                        lvLog.Items[i].SubItems[5].Text = String.Format("{0}", new TimeSpan(0, 0, (Int32)Math.Round(m_loggingSessions[index].Samples[i].Timer)));
                    }
                    lvLog.EndUpdate();
                    m_loggingSessions[index].isDirty = true;
                    updateMainGraph();
                    applyMainGraphSettings();
                }
            }
        }

        /// <summary>
        /// Converts the seven stored temperature fields of every sample from Fahrenheit to Celsius
        /// and refreshes columns 8 to 11 (ambient, Temp1, Temp2, Temp3). Running it twice converts
        /// the values again.
        /// </summary>
        private void convertFromFahrenheitToCelciusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = -1;
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
                if (m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                if (m_loggingSessions[index].Samples[0] != null)
                {
                    lvLog.BeginUpdate();//makes it highly update faster
                    for (int i = 0; i < m_loggingSessions[index].Samples.Count; i++)
                    {
                        m_loggingSessions[index].Samples[i].Temp1SI = Conversion.FahrenheitToCelcius(m_loggingSessions[index].Samples[i].Temp1SI);
                        m_loggingSessions[index].Samples[i].Temp2SI = Conversion.FahrenheitToCelcius(m_loggingSessions[index].Samples[i].Temp2SI);
                        m_loggingSessions[index].Samples[i].Temp3SI = Conversion.FahrenheitToCelcius(m_loggingSessions[index].Samples[i].Temp3SI);
                        m_loggingSessions[index].Samples[i].TempAmbientSI = Conversion.FahrenheitToCelcius(m_loggingSessions[index].Samples[i].TempAmbientSI);
                        m_loggingSessions[index].Samples[i].Temp1MaxSI = Conversion.FahrenheitToCelcius(m_loggingSessions[index].Samples[i].Temp1MaxSI);
                        m_loggingSessions[index].Samples[i].Temp2MaxSI = Conversion.FahrenheitToCelcius(m_loggingSessions[index].Samples[i].Temp2MaxSI);
                        m_loggingSessions[index].Samples[i].Temp3MaxSI = Conversion.FahrenheitToCelcius(m_loggingSessions[index].Samples[i].Temp3MaxSI);
                        // The "F" format gives fixed-point text with the current culture's default
                        // number of decimals.
                        lvLog.Items[i].SubItems[8].Text = m_loggingSessions[index].Samples[i].TempAmbient.ToString("F");
                        lvLog.Items[i].SubItems[9].Text = m_loggingSessions[index].Samples[i].Temp1.ToString("F");
                        lvLog.Items[i].SubItems[10].Text = m_loggingSessions[index].Samples[i].Temp2.ToString("F");
                        lvLog.Items[i].SubItems[11].Text = m_loggingSessions[index].Samples[i].Temp3.ToString("F");
                    }
                    lvLog.EndUpdate();
                    m_loggingSessions[index].isDirty = true;
                    updateMainGraph();
                    applyMainGraphSettings();
                }
            }
        }

        /// <summary>
        /// Does the same as the Fahrenheit handler, but for Kelvin: the seven stored temperature
        /// fields are converted and columns 8 to 11 are refreshed.
        /// </summary>
        private void convertFromKelvinToCelciusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = -1;
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
                if (m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                if (m_loggingSessions[index].Samples[0] != null)
                {
                    lvLog.BeginUpdate();//makes it highly update faster
                    for (int i = 0; i < m_loggingSessions[index].Samples.Count; i++)
                    {
                        m_loggingSessions[index].Samples[i].Temp1SI = Conversion.KelvinToCelcius(m_loggingSessions[index].Samples[i].Temp1SI);
                        m_loggingSessions[index].Samples[i].Temp2SI = Conversion.KelvinToCelcius(m_loggingSessions[index].Samples[i].Temp2SI);
                        m_loggingSessions[index].Samples[i].Temp3SI = Conversion.KelvinToCelcius(m_loggingSessions[index].Samples[i].Temp3SI);
                        m_loggingSessions[index].Samples[i].TempAmbientSI = Conversion.KelvinToCelcius(m_loggingSessions[index].Samples[i].TempAmbientSI);
                        m_loggingSessions[index].Samples[i].Temp1MaxSI = Conversion.KelvinToCelcius(m_loggingSessions[index].Samples[i].Temp1MaxSI);
                        m_loggingSessions[index].Samples[i].Temp2MaxSI = Conversion.KelvinToCelcius(m_loggingSessions[index].Samples[i].Temp2MaxSI);
                        m_loggingSessions[index].Samples[i].Temp3MaxSI = Conversion.KelvinToCelcius(m_loggingSessions[index].Samples[i].Temp3MaxSI);
                        lvLog.Items[i].SubItems[8].Text = m_loggingSessions[index].Samples[i].TempAmbient.ToString("F");
                        lvLog.Items[i].SubItems[9].Text = m_loggingSessions[index].Samples[i].Temp1.ToString("F");
                        lvLog.Items[i].SubItems[10].Text = m_loggingSessions[index].Samples[i].Temp2.ToString("F");
                        lvLog.Items[i].SubItems[11].Text = m_loggingSessions[index].Samples[i].Temp3.ToString("F");
                    }
                    lvLog.EndUpdate();
                    m_loggingSessions[index].isDirty = true;
                    updateMainGraph();
                    applyMainGraphSettings();
                }
            }
        }

        /// <summary>
        /// Converts each sample's AltitudeSI and AltitudeMaxSI from feet to meters. Only column 6
        /// (Altitude) is shown in the list, so the max value changes without a visible row update.
        /// </summary>
        private void convertFromFeetToMetersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = -1;
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
                if (m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                if (m_loggingSessions[index].Samples[0] != null)
                {
                    lvLog.BeginUpdate();//makes it highly update faster
                    for (int i = 0; i < m_loggingSessions[index].Samples.Count; i++)
                    {
                        m_loggingSessions[index].Samples[i].AltitudeSI = Conversion.FeetToMeters(m_loggingSessions[index].Samples[i].AltitudeSI);
                        m_loggingSessions[index].Samples[i].AltitudeMaxSI = Conversion.FeetToMeters(m_loggingSessions[index].Samples[i].AltitudeMaxSI);
                        lvLog.Items[i].SubItems[6].Text = m_loggingSessions[index].Samples[i].Altitude.ToString();
                    }
                    lvLog.EndUpdate();
                    m_loggingSessions[index].isDirty = true;
                    updateMainGraph();
                    applyMainGraphSettings();
                }
            }
        }

        /// <summary>
        /// Does the same as the feet conversion, but converts both altitude fields from yards to
        /// meters and refreshes column 6.
        /// </summary>
        private void convertFromYardsToMetersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = -1;
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
                if (m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                if (m_loggingSessions[index].Samples[0] != null)
                {
                    lvLog.BeginUpdate();//makes it highly update faster
                    for (int i = 0; i < m_loggingSessions[index].Samples.Count; i++)
                    {
                        m_loggingSessions[index].Samples[i].AltitudeSI = Conversion.YardsToMeters(m_loggingSessions[index].Samples[i].AltitudeSI);
                        m_loggingSessions[index].Samples[i].AltitudeMaxSI = Conversion.YardsToMeters(m_loggingSessions[index].Samples[i].AltitudeMaxSI);
                        lvLog.Items[i].SubItems[6].Text = m_loggingSessions[index].Samples[i].Altitude.ToString();
                    }
                    lvLog.EndUpdate();
                    m_loggingSessions[index].isDirty = true;
                    updateMainGraph();
                    applyMainGraphSettings();
                }
            }
        }

        /// <summary>
        /// Opens the model editor modally and disposes it once it closes.
        /// </summary>
        private void setupNewModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ModelEditorDlg modeleditor = new ModelEditorDlg();
            modeleditor.ShowDialog();
            modeleditor.Dispose();
        }

        /// <summary>
        /// After a model is chosen, it is saved as a tag file for the first session matching the
        /// selected ID, and CheckTagFile is run on that session. Cancelling saves nothing.
        /// </summary>
        private void cmdTagFile_Click(object sender, EventArgs e)
        {
            // Select model dlg
            ModelSelectDlg modelselectdlg = new ModelSelectDlg();
            if (modelselectdlg.ShowDialog(this) == DialogResult.OK)
            {
                // Tag the file with the model settings
                ModelHandler handler = new ModelHandler();
                for (int i = 0; i < this.m_loggingSessions.Count; i++)
                {
                    if (this.m_loggingSessions[i].ID == (int)this.tscbSessions.ComboBox.SelectedValue)
                    {
                        // The tag file sits beside the log, with the log file's extension
                        // changed to ".tag".
                        handler.SaveModelAs(modelselectdlg.SelectedModel, System.IO.Path.ChangeExtension(this.m_loggingSessions[i].Filename, ".tag"));
                        CheckTagFile(this.m_loggingSessions[i]);
                        break;
                    }
                }
            }
            modelselectdlg.Dispose();
        }

        /// <summary>
        /// Removes the chosen model through ModelHandler. Cancelling the dialog removes nothing.
        /// </summary>
        private void removeAModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Select model dlg
            ModelSelectDlg modelselectdlg = new ModelSelectDlg();
            if (modelselectdlg.ShowDialog(this) == DialogResult.OK)
            {
                ModelHandler handler = new ModelHandler();
                handler.RemoveModel(modelselectdlg.SelectedModel);
            }
            modelselectdlg.Dispose();
        }

        private void tscbSessions_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The toolbar counterpart of cmdTagFile_Click, with identical steps. Keep the two in step
        /// when changing either.
        /// </summary>
        private void tsbTag_Click(object sender, EventArgs e)
        {
            // Select model dlg
            ModelSelectDlg modelselectdlg = new ModelSelectDlg();
            if (modelselectdlg.ShowDialog(this) == DialogResult.OK)
            {
                // Tag the file with the model settings
                ModelHandler handler = new ModelHandler();
                for (int i = 0; i < this.m_loggingSessions.Count; i++)
                {
                    if (this.m_loggingSessions[i].ID == (int)this.tscbSessions.ComboBox.SelectedValue)
                    {
                        handler.SaveModelAs(modelselectdlg.SelectedModel, System.IO.Path.ChangeExtension(this.m_loggingSessions[i].Filename, ".tag"));
                        CheckTagFile(this.m_loggingSessions[i]);
                        break;
                    }
                }
            }
            modelselectdlg.Dispose();
        }

        private void lvLog_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Holding Ctrl during a right-click appends the separator and the four unit
                // conversion items before the menu opens. A plain right-click strips them, so they
                // appear only while Ctrl is held.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    TableViewContextMenu.Items.Add(toolStripSeparator2);
                    TableViewContextMenu.Items.Add(convertFromFahrenheitToCelciusToolStripMenuItem);
                    TableViewContextMenu.Items.Add(convertFromKelvinToCelciusToolStripMenuItem);
                    TableViewContextMenu.Items.Add(convertFromFeetToMetersToolStripMenuItem);
                    TableViewContextMenu.Items.Add(convertFromYardsToMetersToolStripMenuItem);
                    TableViewContextMenu.Show(lvLog, e.Location, ToolStripDropDownDirection.Default);
                }
                else
                {
                    // The empty catch lets the menu still open even if a removal throws.
                    try
                    {
                        TableViewContextMenu.Items.Remove(convertFromYardsToMetersToolStripMenuItem);
                        TableViewContextMenu.Items.Remove(convertFromFeetToMetersToolStripMenuItem);
                        TableViewContextMenu.Items.Remove(convertFromKelvinToCelciusToolStripMenuItem);
                        TableViewContextMenu.Items.Remove(convertFromFahrenheitToCelciusToolStripMenuItem);
                        TableViewContextMenu.Items.Remove(toolStripSeparator2);
                    }
                    catch (Exception)
                    {
                    }
                    // The menu opens at the mouse position relative to lvLog.
                    TableViewContextMenu.Show(lvLog, e.Location, ToolStripDropDownDirection.Default);
                }
            }
        }

        private void EmeterV2SuiteDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < this.m_loggingSessions.Count; i++)
            {
                // Each changed session gets its own prompt. Yes saves it as File > Save does, asking
                // for a file name if it was never saved. Answering No discards the changes, and
                // closing cannot be cancelled from here.
                if (this.m_loggingSessions[i].isDirty && MessageBox.Show("Session has been changed but has not been saved, save now?", "Unsaved data - " + m_loggingSessions[i].SessionName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The session is made the combo's selected one before the save handler runs
                    // with this event's sender and args.
                    tscbSessions.ComboBox.SelectedValue = this.m_loggingSessions[i].ID;
                    saveToolStripMenuItem_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Shifts every sample's Timer by an offset chosen in a dialog. Index 0 to 14 maps to -60,
        /// -50, -40, -30, -20, -10, -5, 0, 5, 10, 20, 30, 40, 50 and 60 seconds. For example, index
        /// 9 adds 10 s, so 0 becomes 00:00:10. The dialog result is not checked, and an index
        /// outside 0 to 14 leaves the offset at 0 while still marking the session dirty.
        /// </summary>
        private void bETAResample10SecondsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TimeShiftDlg dlg = new TimeShiftDlg();
            dlg.ShowDialog();
            double offsetTime = 0;
            switch (dlg.TimeOffset)
            {
                case 0: offsetTime = -60;
                    break;
                case 1: offsetTime = -50;
                    break;
                case 2: offsetTime = -40;
                    break;
                case 3: offsetTime = -30;
                    break;
                case 4: offsetTime = -20;
                    break;
                case 5: offsetTime = -10;
                    break;
                case 6: offsetTime = -5;
                    break;
                case 7: offsetTime = 0;
                    break;
                case 8: offsetTime = 5;
                    break;
                case 9: offsetTime = 10;
                    break;
                case 10: offsetTime = 20;
                    break;
                case 11: offsetTime = 30;
                    break;
                case 12: offsetTime = 40;
                    break;
                case 13: offsetTime = 50;
                    break;
                case 14: offsetTime = 60;
                    break;
            }
            dlg.Dispose();
            int index = -1;
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
                if (m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                if (m_loggingSessions[index].Samples[0] != null)
                {
                    lvLog.BeginUpdate();//makes it highly update faster
                    for (int i = 0; i < m_loggingSessions[index].Samples.Count; i++)
                    {
                        m_loggingSessions[index].Samples[i].Timer = m_loggingSessions[index].Samples[i].Timer + offsetTime;
                        lvLog.Items[i].SubItems[5].Text = String.Format("{0}", new TimeSpan(0, 0, (Int32)Math.Round(m_loggingSessions[index].Samples[i].Timer)));
                    }
                    lvLog.EndUpdate();
                    m_loggingSessions[index].isDirty = true;
                    updateMainGraph();
                    applyMainGraphSettings();
                }
            }
        }

        /// <summary>
        /// Multiplies every sample's Voltage by 2 and refreshes column 0 with "##,##0.00", so 600
        /// shows as 1,200.00 in cultures that group with commas. Each run doubles the values again.
        /// </summary>
        private void bETANormalizeVoltageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = -1;
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
                if (m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                if (m_loggingSessions[index].Samples[0] != null)
                {
                    lvLog.BeginUpdate();//makes it highly update faster
                    for (int i = 0; i < m_loggingSessions[index].Samples.Count; i++)
                    {
                        m_loggingSessions[index].Samples[i].Voltage = m_loggingSessions[index].Samples[i].Voltage * 2;
                        lvLog.Items[i].SubItems[0].Text = m_loggingSessions[index].Samples[i].Voltage.ToString("##,##0.00");
                    }
                    lvLog.EndUpdate();
                    m_loggingSessions[index].isDirty = true;
                    updateMainGraph();
                    applyMainGraphSettings();
                }
            }
        }

        /// <summary>
        /// Asks the RDU for its firmware version, and the returned value is not used here.
        /// </summary>
        private void testToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_rdu.GetFirmwareVersion();
        }

        /// <summary>
        /// Resets the peak and stable trackers to zero and writes zero text into every live readout
        /// label. The unit suffixes are fixed, such as m and °C.
        /// </summary>
        private void clearLiveValuuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_livePeakVoltage = 0f;
            m_livePeakEffect = 0f;
            m_livePeakCurrent = 0f;

            lblAltitude.Text = "0 m";
            lblAltitudeMax.Text = "0 m";
            lbRPM_Big.Text = "0 RPM";
            lblMaxStableRPM.Text = "0";
            lblRPMMax.Text = "0";
            lblThrottlePW.Text = "0 µs";
            lblTempAmbient.Text = "0 °C";
            lblVoltsMin.Text = "0 V";
            lblVoltsMax.Text = "0 V";
            lblAmpsMax.Text = "0 A";
            lblTimer.Text = "00:00:00";
            lblmAhOut.Text = "0";
            lblmAhIn.Text = "0";
            lblMaxStableRPM.Text = "0";
            m_liveStableRPM = 0;

            lblTemp1.Text = "0";
            lblTemp1Max.Text = "0";
            lblTemp2.Text = "0";
            lblTemp2Max.Text = "0";
            lblTemp3.Text = "0";
            lblTemp3Max.Text = "0";

            // 0f.ToString("0.00") uses the current culture, so it shows "0,00" where a comma is
            // the decimal separator.
            lblPeakVolts.Text = 0f.ToString("0.00") + " V";
            lblVolts.Text = 0f.ToString("0.00") + " V";

            lblPeakWatts.Text = 0f.ToString("0.00") + " W";
            lblWatts.Text = 0f.ToString("0.00") + " W";

            lblPeakAmps.Text = 0f.ToString("0.00") + " A";
            lblAmps.Text = 0f.ToString("0.00") + " A";

            m_liveStableVoltage = 0f;
            m_liveStableEffect = 0f;
            m_liveStableCurrent = 0f;

            lblMaxStableVolts.Text = 0f.ToString("0.00") + " V";
            lblMaxStableWatts.Text = 0f.ToString("0.00") + " W";
            lblMaxStableAmps.Text = 0f.ToString("0.00") + " A";

        }

        /// <summary>
        /// Each of these four handlers saves its value under its own key, written with the
        /// invariant culture so that it reads back the same in any locale. For example, 1.5 is
        /// stored as "1.5", never "1,5".
        /// </summary>
        private void txtRecorder_Gear_Ratio_ValueChanged(object sender, EventArgs e)
        {
            _settings.SetValue("RecorderGearRatio", txtRecorder_Gear_Ratio.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
        }

        private void txtRecorder_Magnet_Count_ValueChanged(object sender, EventArgs e)
        {
            // The recorder's magnet count is stored under the key "RecorderPoleCount".
            _settings.SetValue("RecorderPoleCount", txtRecorder_Magnet_Count.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
        }

        private void txtActual_Magnet_Count_ValueChanged(object sender, EventArgs e)
        {
            // The actual magnet count is stored under the key "ActualPoleCount".
            _settings.SetValue("ActualPoleCount", txtActual_Magnet_Count.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
        }

        private void txtActual_GearRatio_ValueChanged(object sender, EventArgs e)
        {
            _settings.SetValue("ActualGearRatio", txtActual_GearRatio.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
        }

        private void MainStatus_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void toolStripComboProp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the chosen Prop to every session matching the selected ID through SetProp with
        /// true, and then redraws the graph.
        /// </summary>
        private void toolStripComboProp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_loggingSessions != null)
            {
                Prop prop = (Prop)toolStripComboProp.SelectedItem;
                for (int i = 0; i < this.m_loggingSessions.Count; i++)
                {
                    if (this.m_loggingSessions[i].ID == ((int)tscbSessions.ComboBox.SelectedValue))
                    {
                        this.m_loggingSessions[i].SetProp(prop, true);
                    }
                }
                updateMainGraph();
                applyMainGraphSettings();
            }
        }

        /// <summary>
        /// Opens the prop editor modally and disposes it once it closes.
        /// </summary>
        private void bETAPropeditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PropEditor propeditor = new PropEditor();
            propeditor.ShowDialog();
            propeditor.Dispose();
        }

        /// <summary>
        /// Asks the RDU for its firmware version only when an RDU object exists.
        /// </summary>
        private void bETATestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_rdu != null)
                this.m_rdu.GetFirmwareVersion();
        }

        /// <summary>
        /// The dialog receives the form's current RDU object before it is shown modally, and it is
        /// disposed once it closes.
        /// </summary>
        private void bETALCDConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LCDConfigurationDlg dlg = new LCDConfigurationDlg();
            dlg.RDU = this.m_rdu;
            dlg.ShowDialog();
            dlg.Dispose();
        }
    }
}
