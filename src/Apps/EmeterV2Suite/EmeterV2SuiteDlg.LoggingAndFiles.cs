/*
 * Lays out the live-view tab in proportion to its size, runs the logging, config-read and stop
 * commands against m_rdu on separate threads, handles form load and close, downloads and saves
 * logging sessions, and splits multi-session text logs into temp files. A live run resets the peak
 * and stable trackers and their labels, clears lvLog, adds a session through AddSession, disables
 * the serial features and then starts m_rdu.StartLive; the stop handler runs StopLive and enables
 * them again. Save and Save As find the session in m_loggingSessions whose ID matches the value
 * selected in tscbSessions. Each splitter reads the input line by line, opens a new temp file at
 * every session marker and returns how many files it created.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Xml.XPath;

using Hyperion.myRegistry;
using Hyperion.IO.Serial;
using Hyperion.Apps;
using Hyperion.IO.Serial.RDU;

namespace Hyperion.Apps.EmeterV2Suite
{
   public partial class EmeterV2SuiteDlg : System.Windows.Forms.Form
   {
      #region tpLiveView_SizeChanged and tpGraph_SizeChanged
      /* *******************************************************************
      ******************************************************************** */
      void tpLiveView_SizeChanged(object sender, System.EventArgs e)
      //===============================================================
      {
         // The client height less lblOffset is split into three bands whose fractions add up to
         // about 0.8425, and gbControl takes whatever is left. With a client height of 700, 628 is
         // available: row 1 = round(628*0.335616) = 211, row 2 = round(98.93) = 99, and details =
         // round(219.37) = 219.
         int lblOffset = 72;
         // arrange main labels
         int LabelRow1Height = (int)Math.Round((((TabPage)(sender)).ClientRectangle.Height - (1 * lblOffset)) * 0.335616);
         int LabelRow2Height = (int)Math.Round((((TabPage)(sender)).ClientRectangle.Height - (1 * lblOffset)) * 0.157534);
         int gbDetailsHeight = (int)Math.Round((((TabPage)(sender)).ClientRectangle.Height - (1 * lblOffset)) * 0.349315);

         // The three columns sit at x = 6, 12 + W and 18 + 2W, so the width less 24 px of margins
         // and gutters is shared three ways. A client width of 924 gives 900 / 3.0 = 300.
         int LabelWidth = (int)Math.Round((((TabPage)(sender)).ClientRectangle.Width - 24) / 3.0);
         // Group main labels
         float designVolts = (float)(LabelRow1Height / 1.32414);
         float designWatts = (float)(LabelWidth / 6.03704);
         // The size stays at 25 unless both candidates lie strictly between 1 and 300. This guards
         // against zero or negative layout sizes, such as those seen when the tab is very small.
         float minFontHeight = 25f;
         if (1.0 < designVolts && designVolts < 300.0 && 1.0 < designWatts && designWatts < 300.0)
            minFontHeight = Math.Min(designVolts, designWatts);

         // Group the small status labels
         float designPeak = (float)((LabelRow2Height - 10) / 2.4);
         float designStats = (float)((LabelWidth - 10) / 10.2);
         // The same fallback rule applies here: 25 is kept unless both stat candidates are
         // strictly inside (1, 300).
         float minStatsFontHeight = 25f;
         if (1.0 < designPeak && designPeak < 300.0 && 1.0 < designStats && designStats < 300.0)
            minStatsFontHeight = Math.Min(designPeak, designStats);

         // Top Area
         //----- lblVolts -----
         lblVolts.Location = new Point(6, 0);
         // The three reading labels take only the upper half of row 1, and the lower half is left
         // for lbRPM_Big.
         lblVolts.Size = new System.Drawing.Size(LabelWidth, (LabelRow1Height / 2));

         //----- lblWatts -----
         lblWatts.Location = new Point(12 + LabelWidth, 0);
         lblWatts.Size = new System.Drawing.Size(LabelWidth, (LabelRow1Height / 2));

         //----- lbRPM_Big -----
		   lbRPM_Big.Location = new Point( 12, LabelRow1Height / 2);
		   lbRPM_Big.Size = new Size( 3 * LabelWidth, ( LabelRow1Height / 2 ));

         //----- lblAmps -----
         lblAmps.Location = new Point(18 + (LabelWidth * 2), 0);
         lblAmps.Size = new System.Drawing.Size(LabelWidth, (LabelRow1Height / 2));

         // Middle Stats
         //----- gbPeakVolts -----
         gbPeakVolts.Location = new Point(6, LabelRow1Height);
         gbPeakVolts.Size = new System.Drawing.Size(LabelWidth, LabelRow2Height);

         //----- gbPeakWatts -----
         gbPeakWatts.Location = new Point(12 + LabelWidth, LabelRow1Height);
         gbPeakWatts.Size = new System.Drawing.Size(LabelWidth, LabelRow2Height);

         //----- gbPeakAmps -----
         gbPeakAmps.Location = new Point(18 + (LabelWidth * 2), LabelRow1Height);
         gbPeakAmps.Size = new System.Drawing.Size(LabelWidth, LabelRow2Height);

         //----- gbMaxStableVolts -----
         gbMaxStableVolts.Location = new Point(6, LabelRow1Height + LabelRow2Height + 6);
         gbMaxStableVolts.Size = new System.Drawing.Size(LabelWidth, LabelRow2Height);

         //----- gbMaxStableWatts -----
         gbMaxStableWatts.Location = new Point(12 + LabelWidth, LabelRow1Height + LabelRow2Height + 6);
         gbMaxStableWatts.Size = new System.Drawing.Size(LabelWidth, LabelRow2Height);

         //----- gbMaxStableAmps -----
         gbMaxStableAmps.Location = new Point(18 + LabelWidth * 2, LabelRow1Height + LabelRow2Height + 6);
         gbMaxStableAmps.Size = new System.Drawing.Size(LabelWidth, LabelRow2Height);

         // Bottom stats Block
         //----- gbDetails -----
         gbDetails.Location = new Point(6, LabelRow1Height + 2 * LabelRow2Height + 12);
         gbDetails.Size = new System.Drawing.Size(((TabPage)(sender)).ClientRectangle.Width - 12, gbDetailsHeight);

         //----- gbControl -----
         gbControl.Location = new Point(6, LabelRow1Height + 2 * LabelRow2Height + gbDetails.Size.Height + 18);
         gbControl.Size = new System.Drawing.Size(((TabPage)(sender)).ClientRectangle.Width - 12,
            (((TabPage)(sender)).ClientRectangle.Height - (LabelRow1Height + 2 * LabelRow2Height + gbDetails.Size.Height + 24)));

         //----- lblmAhInCaption -----
         lblmAhInCaption.Location = new Point(6, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 0.0));
         // Captions take 60% of the column width less 12 and values take 40%. With W = 300 that is
         // round(172.8) = 173 and round(115.2) = 115.
         lblmAhInCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblmAhOutCaption -----
         lblmAhOutCaption.Location = new Point(6, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 1.0));
         lblmAhOutCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTimerCaption -----
         lblTimerCaption.Location = new Point(6, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 2.0));
         lblTimerCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblVoltsMinCaption -----
         lblVoltsMinCaption.Location = new Point(6, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 3.0));
         lblVoltsMinCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblVoltsMaxCaption -----
         lblVoltsMaxCaption.Location = new Point(6, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 4.0));
         lblVoltsMaxCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblAmpsMaxCaption -----
         lblAmpsMaxCaption.Location = new Point(6, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 5.0));
         lblAmpsMaxCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblmAhIn -----
         lblmAhIn.Location = new Point(6 + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 0.0));
         lblmAhIn.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblmAhOut -----
         lblmAhOut.Location = new Point(6 + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 1.0));
         lblmAhOut.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTimer -----
         lblTimer.Location = new Point(6 + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 2.0));
         lblTimer.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblVoltsMin -----
         lblVoltsMin.Location = new Point(6 + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 3.0));
         lblVoltsMin.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblVoltsMax -----
         lblVoltsMax.Location = new Point(6 + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 4.0));
         lblVoltsMax.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblAmpsMax -----
         lblAmpsMax.Location = new Point(6 + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 5.0));
         lblAmpsMax.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));

         //----- lblAltitudeCaption -----
         lblAltitudeCaption.Location = new Point(12 + LabelWidth, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 0.0));
         lblAltitudeCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblAltitudeMaxCaption -----
         lblAltitudeMaxCaption.Location = new Point(12 + LabelWidth, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 1.0));
         lblAltitudeMaxCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblRPMCaption -----
         lblRPMCaption.Location = new Point(12 + LabelWidth, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 2.0));
         lblRPMCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblRPMMaxCaption -----
         lblRPMMaxCaption.Location = new Point(12 + LabelWidth, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 3.0));
         lblRPMMaxCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblThrottlePWCaption -----
         lblThrottlePWCaption.Location = new Point(12 + LabelWidth, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 4.0));
         lblThrottlePWCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTempAmbientCaption -----
         lblTempAmbientCaption.Location = new Point(12 + LabelWidth, 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 5.0));
         lblTempAmbientCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblAltitude -----
         lblAltitude.Location = new Point(12 + LabelWidth + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 0.0));
         lblAltitude.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblAltitudeMax -----
         lblAltitudeMax.Location = new Point(12 + LabelWidth + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 1.0));
         lblAltitudeMax.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblMaxStableRPM -----
         lblMaxStableRPM.Location = new Point(12 + LabelWidth + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 2.0));
         lblMaxStableRPM.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblRPMMax -----
         lblRPMMax.Location = new Point(12 + LabelWidth + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 3.0));
         lblRPMMax.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblThrottlePW -----
         lblThrottlePW.Location = new Point(12 + LabelWidth + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 4.0));
         lblThrottlePW.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTempAmbient -----
         lblTempAmbient.Location = new Point(12 + LabelWidth + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 5.0));
         lblTempAmbient.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));

         //----- lblTemp1Caption -----
         lblTemp1Caption.Location = new Point(18 + (LabelWidth * 2), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 0.0));
         lblTemp1Caption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp1MaxCaption -----
         lblTemp1MaxCaption.Location = new Point(18 + (LabelWidth * 2), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 1.0));
         lblTemp1MaxCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp2Caption -----
         lblTemp2Caption.Location = new Point(18 + (LabelWidth * 2), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 2.0));
         lblTemp2Caption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp2MaxCaption -----
         lblTemp2MaxCaption.Location = new Point(18 + (LabelWidth * 2), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 3.0));
         lblTemp2MaxCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp3Caption -----
         lblTemp3Caption.Location = new Point(18 + (LabelWidth * 2), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 4.0));
         lblTemp3Caption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp3MaxCaption -----
         lblTemp3MaxCaption.Location = new Point(18 + (LabelWidth * 2), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 5.0));
         lblTemp3MaxCaption.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.6), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp1 -----
         lblTemp1.Location = new Point(18 + (LabelWidth * 2) + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 0.0));
         lblTemp1.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp1Max -----
         lblTemp1Max.Location = new Point(18 + (LabelWidth * 2) + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 1.0));
         lblTemp1Max.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp2 -----
         lblTemp2.Location = new Point(18 + (LabelWidth * 2) + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 2.0));
         lblTemp2.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp2Max -----
         lblTemp2Max.Location = new Point(18 + (LabelWidth * 2) + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 3.0));
         lblTemp2Max.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp3 -----
         lblTemp3.Location = new Point(18 + (LabelWidth * 2) + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 4.0));
         lblTemp3.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));
         //----- lblTemp3Max -----
         lblTemp3Max.Location = new Point(18 + (LabelWidth * 2) + (int)Math.Round((LabelWidth - 12) * 0.6), 16 + (int)Math.Round((gbDetails.Height - 24) / 6 * 5.0));
         lblTemp3Max.Size = new System.Drawing.Size((int)Math.Round((LabelWidth - 12) * 0.4), (int)Math.Round((gbDetails.Height - 24) / 6.0));

         // Now set some fonts
         // Top Live Labels, designVolts
         lblVolts.Font = new System.Drawing.Font(lblVolts.Font.FontFamily, minFontHeight * 0.926f,
                                                  lblVolts.Font.Style, lblVolts.Font.Unit,
                                                  lblVolts.Font.GdiCharSet, lblVolts.Font.GdiVerticalFont);
         lblWatts.Font = new System.Drawing.Font(lblWatts.Font.FontFamily, minFontHeight * 0.7f,
                                                  lblWatts.Font.Style, lblWatts.Font.Unit,
                                                  lblWatts.Font.GdiCharSet, lblWatts.Font.GdiVerticalFont);
         lblAmps.Font = new System.Drawing.Font(lblAmps.Font.FontFamily, minFontHeight * 0.926f,
                                                  lblAmps.Font.Style, lblAmps.Font.Unit,
                                                  lblAmps.Font.GdiCharSet, lblAmps.Font.GdiVerticalFont);

		   lbRPM_Big.Font = new System.Drawing.Font( lbRPM_Big.Font.FontFamily, minFontHeight * 0.7f, 
			                                           lbRPM_Big.Font.Style, lbRPM_Big.Font.Unit,
			                                           lbRPM_Big.Font.GdiCharSet, lbRPM_Big.Font.GdiVerticalFont );

         // Stat Labels, designPeak
         lblPeakVolts.Font = new System.Drawing.Font(lblPeakVolts.Font.FontFamily, minStatsFontHeight,
                                                  lblPeakVolts.Font.Style, lblPeakVolts.Font.Unit,
                                                  lblPeakVolts.Font.GdiCharSet, lblPeakVolts.Font.GdiVerticalFont);
         lblPeakWatts.Font = new System.Drawing.Font(lblPeakWatts.Font.FontFamily, minStatsFontHeight,
                                                  lblPeakWatts.Font.Style, lblPeakWatts.Font.Unit,
                                                  lblPeakWatts.Font.GdiCharSet, lblPeakWatts.Font.GdiVerticalFont);
         lblPeakAmps.Font = new System.Drawing.Font(lblPeakAmps.Font.FontFamily, minStatsFontHeight,
                                                  lblPeakAmps.Font.Style, lblPeakAmps.Font.Unit,
                                                  lblPeakAmps.Font.GdiCharSet, lblPeakAmps.Font.GdiVerticalFont);
         // Stat Labels, designStats
         lblMaxStableVolts.Font = new System.Drawing.Font(lblMaxStableVolts.Font.FontFamily, minStatsFontHeight,
                                                  lblMaxStableVolts.Font.Style, lblMaxStableVolts.Font.Unit,
                                                  lblMaxStableVolts.Font.GdiCharSet, lblMaxStableVolts.Font.GdiVerticalFont);
         lblMaxStableWatts.Font = new System.Drawing.Font(lblMaxStableWatts.Font.FontFamily, minStatsFontHeight,
                                                  lblMaxStableWatts.Font.Style, lblMaxStableWatts.Font.Unit,
                                                  lblMaxStableWatts.Font.GdiCharSet, lblMaxStableWatts.Font.GdiVerticalFont);
         lblMaxStableAmps.Font = new System.Drawing.Font(lblMaxStableAmps.Font.FontFamily, minStatsFontHeight,
                                                  lblMaxStableAmps.Font.Style, lblMaxStableAmps.Font.Unit,
                                                  lblMaxStableAmps.Font.GdiCharSet, lblMaxStableAmps.Font.GdiVerticalFont);

      }
      /* *******************************************************************
      ******************************************************************** */
      private void tpGraph_SizeChanged( object sender, System.EventArgs e )
      //===============================================================
      {
         // Keeps lbHoverOver pinned 10 px from the top and right edges of the graph tab whenever
         // the tab resizes.
         lbHoverOver.Location = new Point( ((TabPage)(sender)).ClientRectangle.Width - lbHoverOver.Width - 10, 10 );
      }

      #endregion
      #region btnStartLogging_Click and btnStopLogging_Click
      /* ******************************************************
      *		btnStartLogging_Click
      *
      *	Inputs: the object that triggered the event and the 
      *			event type that was triggered.
      *
      *	This method is used to start live logging from the RDU.
      *
      ****************************************************** */
      private void btnStartLogging_Click(object sender, System.EventArgs e)
      //==================================================
      {
         // Clear the Max values between runs
         if (m_rdu != null)
         {
            // The run's peak and stable maxima and their labels start again from zero, so readings
            // from an earlier run cannot carry over. When m_rdu is null the click does nothing at
            // all.
            m_livePeakVoltage = (float)0.0;
            m_livePeakEffect = (float)0.0;
            m_livePeakCurrent = (float)0.0;
            lblPeakVolts.Text = ((float)0.0).ToString("0.00") + " V";
            lblPeakWatts.Text = ((float)0.0).ToString("0.00") + " W";
            lblPeakAmps.Text = ((float)0.0).ToString("0.00") + " A";

            m_liveStableVoltage = (float)0.0;
            m_liveStableEffect = (float)0.0;
            m_liveStableCurrent = (float)0.0;
            m_liveStableRPM = (float)0;
            lblMaxStableVolts.Text = ((float)0.0).ToString("0.00") + " V";
            lblMaxStableWatts.Text = ((float)0.0).ToString("0.00") + " W";
            lblMaxStableAmps.Text = ((float)0.0).ToString("0.00") + " A";

            // The thread is created here but started only after LivePollDelay is set, so StartLive
            // begins with the new delay. The delay is the integer value of m_liveSampleRate times
            // 62.5, rounded: 8 gives 500, and 3 gives 187.5, which rounds to 188 (round to even).
            Thread th = new Thread(new ThreadStart(m_rdu.StartLive));
            m_rdu.LivePollDelay = (int)Math.Round((int)m_liveSampleRate * 62.5);
            lvLog.Items.Clear();
            // The session is named after m_SessionCounter + 1; a counter of 2 gives "Live session
            // 3".
            string _LoggingSessionName = "Live session " + (m_SessionCounter + 1).ToString();
            AddSession(_LoggingSessionName);
            // Serial features are disabled before the live thread starts. The stop button is
            // enabled only after the start, and btnStopLogging_Click reverses both changes.
            DisableSerialFeatures();
            th.Start();
            btnStopLogging.Enabled = true;
         }
      }
      /* ******************************************************
      *		btnStopLogging_Click
      *
      *	Inputs: the object that triggered the event and the 
      *			event type that was triggered.
      *
      *	This method is used to stop live logging from the RDU.
      *
      ****************************************************** */
      private void btnStopLogging_Click(object sender, System.EventArgs e)
      //==================================================
      {
         if (m_rdu != null)
         {
            // StopLive runs on its own thread so the UI is not blocked. The button and serial
            // features are switched back straight away rather than after that thread finishes.
            Thread th = new Thread(new ThreadStart(m_rdu.StopLive));
            th.Start();
            btnStopLogging.Enabled = false;
            EnableSerialFeatures();
         }
      }
      #endregion

      #region btnReadConfig_Click()
      private void btnReadConfig_Click(object sender, System.EventArgs e)
      {
         if (m_rdu != null)
         {
            // ReadConfig runs on a background thread. Serial features are disabled before it
            // starts, and this handler does not enable them again.
            Thread th = new Thread(new ThreadStart(m_rdu.ReadConfig));
            DisableSerialFeatures();
            th.Start();
         }
      }
      #endregion

      #region RDUToolbox Event Methods
      /* ******************************************************
		*		RDUToolbox_Load
		*
		*	Inputs: the object that triggered the event and the 
		*			event type that was triggered.
		*
		*	This method looks at the AutoDetectPort setting and
		*	takes the according actions.
		*
		*	Emeter version 2 Added retriving form size from registry.
		*	
		*	
		****************************************************** */
      private void RDUToolbox_Load(object sender, System.EventArgs e)
      {
         // The saved window size is used only when both keys are present. int.Parse throws if
         // either stored value is not a whole number.
         if (_settings.GetValue("WindowSizeHeight", null) != null && _settings.GetValue("WindowSizeWidth", null) != null)
         {           
            this.Height = int.Parse(_settings.GetValue("WindowSizeHeight"));
            this.Width = int.Parse(_settings.GetValue("WindowSizeWidth"));
         }
         else
         {
            // With no saved size, the form opens at 70% of the primary screen's working area; a
            // working height of 1080 gives 756.
            this.Height = (int)(Screen.PrimaryScreen.WorkingArea.Height * 0.7);
            this.Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * 0.7);
         }

         // Port auto-detection runs before the open attempt, so any port it selects is already in
         // place when Open is called.
         if (m_autoDetectPort)
         {
            StartAutoDetectPort();
         }

         // The firmware version is requested only when a device object exists and Open reports
         // success.
         if (m_rdu != null && m_rdu.Open()) {
            m_rdu.GetFirmwareVersion();
         }


      }
      /* ******************************************************
       * 	RDUToolbox_FormClosed
       * 
       * 	Inputs: the object that triggered the event and the 
       * 			event type that was triggered.
       * 
       * 	This method closes the open COMPort object if it is
       *   open.
       * 
       * ****************************************************** */
      private void RDUToolbox_FormClosed(object sender, 
		   System.Windows.Forms.FormClosedEventArgs e)
	   {
		// On close, the device is closed only if one was created.
		if( m_rdu != null )
		{
			m_rdu.Close();
		}
	}
      #endregion

      #region downloadRDULoggingSessionsToolStripMenuItem_Click and DownloadAllRDULogSessions
      /* ******************************************************
		*		downloadRDULoggingSessionsToolStripMenuItem_Click
		*
		*	Inputs: the object that triggered the event and the 
		*			event type that was triggered.
		*
		*	This method prompts the user for verification and then
		*	calls DownloadAllRDULogSessions.
		*	
		*	Emeter2 Shows Progress bar
		*	
		****************************************************** */
      private void downloadRDULoggingSessionsToolStripMenuItem_Click(object sender, System.EventArgs e)
     // =========================================================
      {
         // The download starts only after the user confirms with OK, and the prompt warns that the
         // unit's memory will be cleared.
         if (MessageBox.Show("All sessions on the Data unit will be downloaded to the computer and the memory on the Data unit will be cleared." + Environment.NewLine + Environment.NewLine +
				"Proceed with download?",
				"Download sessions from Data unit", 
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button1) == DialogResult.OK)
         {
            // DownloadAllRDULogSessions runs on a new thread so the form stays responsive during
            // the transfer.
            Thread th = new Thread(new ThreadStart(DownloadAllRDULogSessions));
            th.Start();
         }
      }
      /* ******************************************************
		*		saveToolStripMenuItem_Click
		*
		*	Inputs: the object that triggered the event and the 
		*			event type that was triggered.
		*
		*	This method saves the selected session, asking for
		*	a file name if it has not been saved before.
		*	
		****************************************************** */
      private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
      {
         // Nothing is saved when no session is selected. SelectedValue must hold a boxed int for
         // the ID comparison, and the loop handles only the first session that matches.
         if (tscbSessions.ComboBox.SelectedValue != null)
         {
            for (int i = 0; i < m_loggingSessions.Count; i++)
            {
               if (m_loggingSessions[i].ID == (int)tscbSessions.ComboBox.SelectedValue)
               {
						// A session that was saved before is written again through SaveSession
						// with no dialog; one that was never saved goes through a file dialog.
						// isDirty is cleared only when the write succeeds.
						if(m_loggingSessions[i].Saved)
						{
							if(m_loggingSessions[i].SaveSession())
							{
								tsslMainStatus.Text = m_loggingSessions[i].SessionName + " saved";
								m_loggingSessions[i].isDirty = false;
							}
							else
							{
								tsslMainStatus.Text = "Error saving " + m_loggingSessions[i].SessionName;
							}
						}
						else
						{
								// The dialog suggests the session name plus ".log". AddExtension
								// with DefaultExt "log" adds the extension when the user leaves it
								// off.
								SaveFileDialog savesession = new SaveFileDialog();

								savesession.Filter = "Emeter 2 Log files (*.log)|*.log|All files (*.*)|*.*";
								savesession.FilterIndex = 0;
								savesession.FileName = m_loggingSessions[i].SessionName + ".log";
								savesession.AddExtension = true;
								savesession.DefaultExt = "log";
								if( savesession.ShowDialog() == System.Windows.Forms.DialogResult.OK)
								{
									// Cancelling the dialog leaves the status text and the dirty
									// flag unchanged.
									if( m_loggingSessions[i].SaveSessionToFile(savesession.FileName))
									{
										tsslMainStatus.Text = m_loggingSessions[i].SessionName + " saved";
										m_loggingSessions[i].isDirty = false;
									}
									else
									{
										tsslMainStatus.Text = "Error saving " + m_loggingSessions[i].SessionName;
									}
								}
						}
						break;
               }
            }
         }
			// drawTitle runs on every path, including when nothing is selected or the save fails.
			drawTitle();
      }

      /// <summary>
      /// Always shows the file dialog. Unlike the Save handler, it neither clears isDirty nor calls
      /// drawTitle on success.
      /// </summary>
      private void saveasToolStripMenuItem_Click(object sender,System.EventArgs e)
      {
			// This routine forces a dialog even if a default save name has been stored.
         if (tscbSessions.ComboBox.SelectedValue != null)
            {
               for (int i = 0; i < m_loggingSessions.Count; i++)
               {
                  if (m_loggingSessions[i].ID == (int)tscbSessions.ComboBox.SelectedValue)
                  {							
							SaveFileDialog savesession = new SaveFileDialog();

							savesession.Filter = "Emeter 2 Log files (*.log)|*.log|All files (*.*)|*.*";
							savesession.FilterIndex = 0;
							savesession.FileName = m_loggingSessions[i].SessionName + ".log";
							savesession.AddExtension = true;
							savesession.DefaultExt = "log";
							if( savesession.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								// The session is written to the chosen path, and the status bar
								// reports success or failure.
								if( m_loggingSessions[i].SaveSessionToFile(savesession.FileName))
								{
									tsslMainStatus.Text = m_loggingSessions[i].SessionName + " saved";
								}
								else
								{
									tsslMainStatus.Text = "Error saving " + m_loggingSessions[i].SessionName;
								}
							}
							break;
                  }
               }
            }
      }
      #endregion

      #region EagleTree_FileSplitter and CC_Ice_FileSplitter
      /* ******************************************************
      *		EagleTree_FileSplitter
      *
      *	Inputs: A filename containing the full path of a text
      *			file that has an EagleTree log consisting of 
      *			multiple logging sessions.
      *
      *	Returns: The total number of individual text files that
      *			 were created.
      *
      *	This method takes a single EagleTree text log file and 
      *	splits it into multiple files, each containing a single
      *	logging session. The files are stored in the user's
      *	temporary folder.
      *
      ****************************************************** */
      private int EagleTree_FileSplitter(string fileName)
      {
         // Any failure to open the input is swallowed, leaving inFile null so the method returns
         // 0. This result cannot be told apart from a readable file that has no session markers.
         StreamReader inFile = null;
         StreamWriter outFile = null;

         try
         {
            inFile = new StreamReader(fileName);
         }
         catch
         {
         }

         if (inFile == null)
         {
            return 0;
         }

         string inLine;
         int sessionCount = 0;

         // Each line is split on single spaces, so runs of spaces produce empty fields that still
         // count toward Length.
         while ((inLine = inFile.ReadLine()) != null)
         {
            string[] fields = inLine.Split(' ');

				// A line of exactly 31 fields whose second field is "1", or of exactly 13 fields
				// whose tenth field is "1", marks the start of a session. Lines before the first
				// marker are dropped because outFile is still null.
				if (fields.Length == 31 && fields[1] == "1")
            {
               if (outFile != null)
               {
                  outFile.Close();
               }
               // File names use the zero-based count, so the first session goes to
               // EagleTreeTmp-0.txt, and the count is incremented afterwards so the return value
               // equals the number of files created. File.CreateText overwrites any existing file
               // with that name.
               outFile = File.CreateText(Path.GetTempPath() + "\\EagleTreeTmp-" + sessionCount.ToString() + ".txt");
               sessionCount++;
            }
				else if (fields.Length == 13 && fields[9] == "1")
				{
					if (outFile != null)
					{
						outFile.Close();
					}
					outFile = File.CreateText(Path.GetTempPath() + "\\EagleTreeTmp-" + sessionCount.ToString() + ".txt");
					sessionCount++;
				}

            // The write comes after the marker check, so each marker line becomes the first line
            // of its new file.
            if (outFile != null)
            {
               outFile.WriteLine(inLine);
            }
         }

         // The last session's file is still open when the loop ends, so it is closed here to flush
         // its buffered lines.
         if (outFile != null)
         {
            outFile.Close();
         }
         inFile.Close();

         return sessionCount;
      }
      /* ******************************************************
      *		CC_Ice_FileSplitter
      *
      *	Inputs: A filename containing the full path of a text
      *			file that has a CC ICE log consisting of 
      *			multiple logging sessions.
      *
      *	Returns: The total number of individual text files that
      *			 were created.
      *
      *	This method takes a single CC ICE text log file and 
      *	splits it into multiple files, each containing a single
      *	logging session. The files are stored in the user's
      *	temporary folder.
      *
      ****************************************************** */
      private int CC_Ice_FileSplitter(string fileName)
      {
         StreamReader inFile = null;
         StreamWriter outFile = null;

         try
         {
            inFile = new StreamReader(fileName);
         }
         catch
         {
         }

         if (inFile == null)
         {
            return 0;
         }

         string inLine;
         int sessionCount = 0;

         // Works like EagleTree_FileSplitter, except that a session starts at any line containing
         // "# Start Of Session" anywhere in the text (case-sensitive).
         while ((inLine = inFile.ReadLine()) != null)
         {
            if (inLine.IndexOf("# Start Of Session") >= 0)
            {
               if (outFile != null)
               {
                  outFile.Close();
               }
               // Files are named CC_IceTmp-0.txt, CC_IceTmp-1.txt and so on in the temp folder,
               // and earlier files with those names are overwritten.
               outFile = File.CreateText(Path.GetTempPath() + "\\CC_IceTmp-" + sessionCount.ToString() + ".txt");
               sessionCount++;
            }

            if (outFile != null)
            {
               outFile.WriteLine(inLine);
            }
         }

         // The final output file is closed after the loop, and then the input reader is closed.
         if (outFile != null)
         {
            outFile.Close();
         }
         inFile.Close();

         return sessionCount;
      }
      #endregion
   }
}
