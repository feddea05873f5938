/*
 * Rebuilds the main graph's title and zoom trackbar for the selected logging session, and handles
 * the log list's context menu, toolbar, update check, export and crosshair. After each zoom, the
 * trackbar is set to the visible share of the X range. In statistics mode the title is redrawn as
 * a table of minimum, maximum and average per used Y axis, computed over only the visible window,
 * while drawTitle gives the same table over the whole session. Every path finds the session by
 * matching m_loggingSessions IDs against the toolbar combo's SelectedValue. The windowed helpers
 * turn X bounds into indexes through the pane's first curve and use them directly as Samples
 * indexes, so their figures match only while that curve's points line up one to one with the
 * session's samples. The row handlers reach samples by ListView index, and those that change
 * sessions then rebuild the graph and reapply its settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using ZedGraph;

using Hyperion.IO.Serial.RDU;
using Hyperion.UI.Graphing;
using Hyperion.UI.Units;
using Hyperion.Updates;
using System.Diagnostics;


namespace Hyperion.Apps.EmeterV2Suite
{
	public partial class EmeterV2SuiteDlg : Form
	{
		#region UI Helpers
		/// <summary>
		/// Runs after each ZedGraph zoom: it measures the full X extent by briefly auto-scaling the
		/// axis, restores the user's window, sets the trackbar to the window's share and rebuilds
		/// the title from the window's samples.
		/// </summary>
		private void zgcMainGraph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
		{
			// Get the current min and max values
			double oldMin = zgcMainGraph.GraphPane.XAxis.Scale.Min;
			// Saved first, because the auto-scaling below overwrites Min and Max.
			double oldMax = zgcMainGraph.GraphPane.XAxis.Scale.Max;
			
			// Set XAxis to automatic (This is required before you get a proper graphic scale in procent
			if (zgcMainGraph.GraphPane.XAxis.Scale.IsDate)
			{
				// On a date axis both ends follow the data; otherwise the start is pinned at 0, so
				// the full range is measured from the session's start.
				zgcMainGraph.GraphPane.XAxis.Scale.MinAuto = true;
				zgcMainGraph.GraphPane.XAxis.Scale.MaxAuto = true;
			}
			else
			{
				zgcMainGraph.GraphPane.XAxis.Scale.Min = 0;
				zgcMainGraph.GraphPane.XAxis.Scale.MaxAuto = true;
			}
			// AxisChange makes ZedGraph compute the auto-scaled limits now, so the subtraction
			// below reads the full extent and not the zoomed one.
			zgcMainGraph.AxisChange();

			// Calculate the full range of the axis
			double fullRange = zgcMainGraph.GraphPane.XAxis.Scale.Max - zgcMainGraph.GraphPane.XAxis.Scale.Min;

			// Set XAxis Manually
			zgcMainGraph.GraphPane.XAxis.Scale.MaxAuto = false;
			// Restores the zoom the user chose, overwriting the auto-scaled extent used to compute
			// fullRange.
			zgcMainGraph.GraphPane.XAxis.Scale.Min = oldMin;
			zgcMainGraph.GraphPane.XAxis.Scale.Max = oldMax;
			zgcMainGraph.AxisChange();

			// Update the trackbar to reflect the procentrange
			double MyProcent = Math.Round((oldMax - oldMin) / fullRange * 100);
			// fullRange is the full auto-scaled X span, so this is the visible share of the whole
			// session in percent; e.g. a 30 s window over 120 s gives 25. It is clamped because
			// assigning a TrackBar value outside Minimum..Maximum throws.
			if (tbGraphScale.Minimum > (Int32)MyProcent)
				tbGraphScale.Value = tbGraphScale.Minimum;
			else
				if (tbGraphScale.Maximum < (Int32)MyProcent)
					tbGraphScale.Value = tbGraphScale.Maximum;
				else
					tbGraphScale.Value = (Int32)MyProcent;

			// In statistics mode the title becomes a fixed-width table in a monospaced font, so
			// the padded columns line up under the header.
			if (m_showMinMaxAvg)
			{
				string strText;

				// Names over 24 characters are cut to 21 plus three dots, so a 30-character name
				// becomes its first 21 characters and '...', keeping the header 24 wide like
				// padded short names.
				if (tbSessionName.Text.Trim().Length > 24)
				{
					strText = tbSessionName.Text.Trim().Substring(0, 21) + "..." + LocalizedStrings.Graphing_Title_MinMaxAvg + Environment.NewLine;
				}
				else
				{
					strText = tbSessionName.Text.Trim().PadRight(24) + LocalizedStrings.Graphing_Title_MinMaxAvg + Environment.NewLine;
				}

				// Do the title div
				zgcMainGraph.GraphPane.Title.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
				zgcMainGraph.GraphPane.Title.FontSpec.Family = "Lucida Console";
				zgcMainGraph.GraphPane.Title.FontSpec.Size = 10f;
				zgcMainGraph.GraphPane.Title.FontSpec.IsBold = false;
				
				NumberFormatInfo nfi = new NumberFormatInfo();
				nfi.NumberGroupSeparator = "";
				nfi.NumberDecimalDigits = 2;
				nfi.CurrencyDecimalDigits = 2;
				
				// The loop visits m_yAxes indexes 0 through 7, so the array must hold at least
				// eight entries.
				int cnt = 0;
				// Find the right column

				for(cnt=0; cnt <= 7; cnt++)
				{

						// Every used axis except ChargeOut gets one row: name and colon padded to
						// 24, then min, max and average each left-padded to 8; the unbraced if
						// covers only this statement.
						if ((m_yAxes[cnt].SelectedValueGroup != ValueGroup.NotUsed) & (m_yAxes[cnt].SelectedValueGroup != ValueGroup.ChargeOut))
					strText = strText + (m_yAxes[cnt].AxisName.ToString()+":").PadRight(24) + FindColumMinRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max).PadLeft(8) + "   " + FindColumMaxRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max).PadLeft(8) + "   "+ FindColumAvgRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max).PadLeft(8) + Environment.NewLine;

					// ChargeOut gets the same three figures, plus the charge drawn per minute over
					// the window when the session's sample rate is known.
					if (m_yAxes[cnt].SelectedValueGroup == ValueGroup.ChargeOut)
					{
						// The first point at or right of the window's start and one past the last
						// point at or left of its end, taken from the first curve in the pane.
						Int32 mMinPoint = GetMinPointByMinX( zgcMainGraph.GraphPane.XAxis.Scale.Min);
						Int32 mMaxPoint = GetMaxPointByMaxX( zgcMainGraph.GraphPane.XAxis.Scale.Max);
						// Charge used in the window is the max minus the min reading, parsed back
						// from the formatted strings, e.g. 1200 and 900 give 300.
						double mMahDiff = Convert.ToInt32(FindColumMaxRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max)) - Convert.ToInt32(FindColumMinRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max));
						Decimal windowSeconds = 0;
						// No newline is added here; the rate or a bare newline completes the row
						// below.
						strText = strText + (m_yAxes[cnt].AxisName.ToString()+":").PadRight(24) + FindColumMinRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max).PadLeft(8) + "   " + FindColumMaxRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max).PadLeft(8) + "   "+ FindColumAvgRange(m_yAxes[cnt].SelectedValueGroup, zgcMainGraph.GraphPane.XAxis.Scale.Min, zgcMainGraph.GraphPane.XAxis.Scale.Max).PadLeft(8);
						// Looks up the selected session only for its sample rate; the break after
						// the switch stops at the first matching ID.
						for (int SesCnt=0;SesCnt<m_loggingSessions.Count;SesCnt++)
						{
							if (m_loggingSessions[SesCnt].ID == (int)tscbSessions.ComboBox.SelectedValue)
							{
								switch (m_loggingSessions[SesCnt].SampleRate)
								{   
									
									case SampleRate.FourHz:
										// Points divided by samples per second gives seconds, e.g.
										// 10 points at 4 Hz give 2.5 s.
										windowSeconds = (Decimal)(mMaxPoint-mMinPoint)/4 ;
										break;
									case SampleRate.TwoHz:
										windowSeconds = (Decimal)(mMaxPoint-mMinPoint)/2 ;
										break;
								}
								break;
							}
						}
						// For rates other than four and two Hz, or windows with no points,
						// windowSeconds stays 0 and the line ends without a rate, so the division below
						// is never by zero.
						if (windowSeconds != 0)
						{
							// A new NumberFormatInfo starts from invariant settings, so the rate
							// prints alike in any UI culture; Decimal.Round to 0 rounds halves to
							// even, e.g. 150.5 gives 150.
							NumberFormatInfo nfi1 = new NumberFormatInfo();
							nfi1.NumberGroupSeparator = "";
							nfi1.NumberDecimalDigits = 0;
							nfi1.CurrencyDecimalDigits = 0;
							// Dividing by windowSeconds/60 turns seconds into minutes; e.g. 300 mAh over
							// 120 s gives 300 / 2 = 150 mAh/minute.
							strText = strText + "   (" + Convert.ToString(Decimal.Round((Decimal)mMahDiff/(windowSeconds/60),0),nfi1) + " mah/minute)" + Environment.NewLine;
						}
						else { strText = strText + Environment.NewLine; }
					}
				}

				// The whole table, rows separated by Environment.NewLine, becomes the pane title.
				zgcMainGraph.GraphPane.Title.Text = strText;
			}
			else
			{
				// Do the title div
				zgcMainGraph.GraphPane.Title.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
				// Outside statistics mode the title is only the trimmed session name, in large
				// bold type, replacing the small monospaced font of the other branch.
				zgcMainGraph.GraphPane.Title.FontSpec.Family = "Arial";
				zgcMainGraph.GraphPane.Title.FontSpec.Size = 18f;
				zgcMainGraph.GraphPane.Title.FontSpec.IsBold = true;
				zgcMainGraph.GraphPane.Title.Text = this.tbSessionName.Text.Trim();
			}
		}

		#region UI Events
		/// <summary>
		/// The toolbar button reuses the File menu handler, passing its sender and arguments on
		/// unchanged.
		/// </summary>
		private void tsbSave_Click(object sender, EventArgs e)
		{
			this.saveToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Same forwarding for Open as for Save.
		/// </summary>
		private void tsbOpen_Click(object sender, EventArgs e)
		{
			this.openToolStripMenuItem_Click(sender, e);
		}

		private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The check runs under the name EmeterV2Suite against this assembly's version, and its
			// result arrives through UpdateCheckComplete.
			UpdateManager userChecker = new UpdateManager("EmeterV2Suite", Assembly.GetExecutingAssembly().GetName().Version);
			// Subscribed before CheckForNewVersion starts, so the result reaches the handler.
			userChecker.UpdateCheckComplete += new UpdateCheckCompleteEventHandler(userChecker_UpdateCheckComplete);
			userChecker.CheckForNewVersion();
		}

		/// <summary>
		/// Handles a check the user asked for, so unlike the automatic handler it also reports when
		/// no update exists.
		/// </summary>
		private void userChecker_UpdateCheckComplete(object sender, UpdateCheckCompletedEventArgs e)
		{
			// The UI culture is set from m_language before reading LocalizedStrings, so the
			// messages use the chosen language on whatever thread raises the event.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(m_language);
			if (e.UpdateAvailable)
			{
				if (MessageBox.Show(LocalizedStrings.Autoupdate_LatestVersion + " " + ((UpdateManager)sender).LatestVersion.ToString() + "\n" +
													LocalizedStrings.Autoupdate_YourCurrentVersion + " " + ((UpdateManager)sender).CurrentVersion.ToString() + "\n" +
													LocalizedStrings.Autoupdate_UpdateSite + " " + ((UpdateManager)sender).UpdateURL + "\n\n" +
													LocalizedStrings.Autoupdate_OpenUpdateSite,
													LocalizedStrings.Autoupdate_UpdateAvailable,
													MessageBoxButtons.OKCancel,
													MessageBoxIcon.Information) == DialogResult.OK)
				{
					// OK opens UpdateURL through Process.Start, which hands it to the shell's
					// default handler.
					System.Diagnostics.Process.Start(((UpdateManager)sender).UpdateURL);
				}
			}
			else
			{
				MessageBox.Show(LocalizedStrings.Autoupdate_YouAreRunningLatestVersion,
												LocalizedStrings.Autoupdate_YouAreUpToDate);
			}
		}

		/// <summary>
		/// Handles the automatic check: it shows the same prompt when an update exists and stays
		/// silent otherwise.
		/// </summary>
		private void autoChecker_UpdateCheckComplete(object sender, UpdateCheckCompletedEventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(m_language);
			if (e.UpdateAvailable)
			{
				if (MessageBox.Show(LocalizedStrings.Autoupdate_LatestVersion + " " + ((UpdateManager)sender).LatestVersion.ToString() + "\n" +
													LocalizedStrings.Autoupdate_YourCurrentVersion + " " + ((UpdateManager)sender).CurrentVersion.ToString() + "\n" +
													LocalizedStrings.Autoupdate_UpdateSite + " " + ((UpdateManager)sender).UpdateURL + "\n\n" +
													LocalizedStrings.Autoupdate_OpenUpdateSite,
													LocalizedStrings.Autoupdate_UpdateAvailable,
													 MessageBoxButtons.OKCancel,
													 MessageBoxIcon.Information) == DialogResult.OK)
				{
					System.Diagnostics.Process.Start(((UpdateManager)sender).UpdateURL);
				}
			}
		}

		/// <summary>
		/// Copies the samples of the selected log rows into a new stored session named after the
		/// source plus ' (copy)'.
		/// </summary>
		private void createNewSessionBasedOnSelectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (lvLog.SelectedItems.Count > 0)
			{
				// Defaults to 0, so when no ID matches the combo selection the first session is
				// used.
				Int32 sessionIndex = 0;
				for (int i = 0; i < m_loggingSessions.Count; i++)
				{
					if (m_loggingSessions[i].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
					{
						sessionIndex = i;
						break;
					}
				}

				// The new session gets ID 0 and the prop currently chosen in the toolbar combo.
				LoggingSession session = new LoggingSession(0, m_loggingSessions[sessionIndex].SessionName + " (copy)", (Prop)this.toolStripComboProp.SelectedItem);
				foreach (ListViewItem item in lvLog.SelectedItems)
				{
					// Rows map to Samples by ListView index, and each sample goes through Clone
					// rather than being shared with the source session.
					session.AddSample((DataSample)m_loggingSessions[sessionIndex].Samples[item.Index].Clone());
				}
				// After storing, the graph is rebuilt and its settings reapplied, in that order.
				this.AddStoredSession(session);
				this.updateMainGraph();
				this.applyMainGraphSettings();

			}
		}

		/// <summary>
		/// Removes the selected rows and their samples from the selected session, then redraws the
		/// graph.
		/// </summary>
		private void deleteSamplesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (lvLog.SelectedItems.Count > 0)
			{
				Int32 sessionIndex = 0;
				for (int i = 0; i < m_loggingSessions.Count; i++)
				{
					if (m_loggingSessions[i].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
					{
						sessionIndex = i;
						break;
					}
				}

				lvLog.BeginUpdate();
				// Removing samples by ListView index relies on the list and Samples staying in
				// step: each item.Remove() shifts the later indexes in both by one. The index is
				// looked up in the list, since Mono leaves item.Index stale inside BeginUpdate.
				foreach (ListViewItem item in lvLog.SelectedItems)
				{
					m_loggingSessions[sessionIndex].Samples.RemoveAt(lvLog.Items.IndexOf(item));
					item.Remove();
				}
				// Sets the flag drawTitle reads to enable the save button.
				m_loggingSessions[sessionIndex].isDirty = true;

				// EndUpdate comes before the redraw, so the list repaints once for all removals.
				lvLog.EndUpdate();
				this.updateMainGraph();
				this.applyMainGraphSettings();
			}
		}

		/// <summary>
		/// Shows the average climb rate between the first and last selected rows, as altitude
		/// change over timer change, in the unit named by m_altUnit.
		/// </summary>
		private void calculateClimbRateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (lvLog.SelectedItems.Count > 0)
			{
				Int32 sessionIndex = 0;
				for (int i = 0; i < m_loggingSessions.Count; i++)
				{
					if (m_loggingSessions[i].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
					{
						sessionIndex = i;
						break;
					}
				}
				double startTimer = 0; double endTimer = 0;
				int startAlt = 0; int endAlt = 0;
				bool startTimerFound = false;

				// The first item seen sets the start; every item overwrites the end, so the last
				// one seen remains.
				foreach (ListViewItem item in lvLog.SelectedItems)
				{
					if (!startTimerFound)
					{
						startTimer = m_loggingSessions[sessionIndex].Samples[item.Index].Timer;
						startAlt = m_loggingSessions[sessionIndex].Samples[item.Index].Altitude;
						startTimerFound = true;
					}

					endTimer = m_loggingSessions[sessionIndex].Samples[item.Index].Timer;
					endAlt = m_loggingSessions[sessionIndex].Samples[item.Index].Altitude;
				}
				
				
				double ClimbRate = 0 ;
				// A single row, or rows with equal timers, give zero elapsed time and the warning
				// below instead of a division.
				if (( endTimer - startTimer) > 0)
				{
					if ( m_altUnit =="meters" )
					{
						// The altitude difference is int but the timer difference is double, so
						// the division is floating-point; e.g. 50 m over 25 s gives 2.00 m/s.
						ClimbRate = (endAlt - startAlt) / (endTimer - startTimer);
						MessageBox.Show("The average climbrate during the selected period was:\n\n"+ ClimbRate.ToString("N") + " m/s", "Climbrate during selection");
					}
					else
					{
 						if ( m_altUnit =="feet" )
						{
							// Altitudes are used as meters, as the meters branch shows, so the
							// difference is converted before dividing by the elapsed seconds.
							ClimbRate = (Conversion.MetersToFeet(Convert.ToSingle(endAlt - startAlt))) / (endTimer - startTimer);
							MessageBox.Show("The average climbrate during the selected period was:\n\n"+ ClimbRate.ToString("N") + " feet/s", "Climbrate during selection");
						} else
						{
							// Any other m_altUnit value computes nothing and shows no message.
							if ( m_altUnit =="yards" )
							{
								ClimbRate = (Conversion.MetersToYards(Convert.ToSingle(endAlt - startAlt))) / (endTimer - startTimer);
								MessageBox.Show("The average climbrate during the selected period was:\n\n"+ ClimbRate.ToString("N") + " yards/s", "Climbrate during selection");
							}
						}
					}

				}
				else
				{
					MessageBox.Show("You need to select more samples to calculate the climbrate", "Not enough samples selected");
				}
			
			}
		}

		/// <summary>
		/// Selecting each item fires the list's selection events once per row.
		/// </summary>
		private void selectallToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Select all the samples
			foreach (ListViewItem item in lvLog.Items)
			{
				item.Selected = true;
			}
		}

		// Main Menu items
		private void configureRDUToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Serial features are disabled while the modal dialog is open with m_rdu and
			// re-enabled after it closes.
			ConfigureRDUDlg mConfig = new ConfigureRDUDlg();
			mConfig.RDU = m_rdu;

			this.DisableSerialFeatures();

			mConfig.ShowDialog();

			this.EnableSerialFeatures();
		}

		private void exportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Nothing happens without a selected session; the combo value is cast to int to match
			// session IDs.
			if (tscbSessions.ComboBox.SelectedValue != null)
			{

				for (int i = 0; i < m_loggingSessions.Count; i++)
				{
					if (m_loggingSessions[i].ID == (int)tscbSessions.ComboBox.SelectedValue)
					{
						// Ask user for the session's export format
						ExportSessionDlg eDlg = new ExportSessionDlg();
						// Cancelling either dialog breaks out of the search loop, which ends the
						// export.
						if (eDlg.ShowDialog() != DialogResult.OK) break;

						// Prompt user for file name
						SaveFileDialog saveFileDialog1 = new SaveFileDialog();
						saveFileDialog1.Filter = "Comma separated files CSV (*.csv)|*.csv|Emeter 2 Log files (*.log)|*.log|All files (*.*)|*.*";
						saveFileDialog1.FilterIndex = 0;
						// The suggested name is the session name plus the format's default
						// extension, e.g. a session Flight gives Flight.csv.
						saveFileDialog1.FileName = m_loggingSessions[i].SessionName + "." + eDlg.SelectedFormat.DefaultExtension;
						saveFileDialog1.AddExtension = true;
						saveFileDialog1.DefaultExt = eDlg.SelectedFormat.DefaultExtension;
						if (saveFileDialog1.ShowDialog() != DialogResult.OK) break;



						// ExportSessionToFile reports success as a bool, and the result goes only
						// to the status bar.
						if (m_loggingSessions[i].ExportSessionToFile(saveFileDialog1.FileName, eDlg.SelectedFormat))
						{
							tsslMainStatus.Text = m_loggingSessions[i].SessionName + " exported as " + eDlg.SelectedFormat.Presentation;
						}
						else
						{
							tsslMainStatus.Text = "Error exporting " + m_loggingSessions[i].SessionName + " as " + eDlg.SelectedFormat.Presentation;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the RDU menu item: serial features are off while the modal dialog is open.
		/// </summary>
		private void llblConfigureRDU_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ConfigureRDUDlg mConfig = new ConfigureRDUDlg();
			mConfig.RDU = m_rdu;

			this.DisableSerialFeatures();
			mConfig.ShowDialog();

			this.EnableSerialFeatures();
		}

		/// <summary>
		/// Clearing GraphObjList removes any earlier crosshair, and every other GraphObj in the
		/// pane, before the new pair is added.
		/// </summary>
		private void drawGraphWithCrossHair()
		{
			zgcMainGraph.GraphPane.GraphObjList.Clear();

			if (this._CrosshairCursor)
			{
				zgcMainGraph.GraphPane.GraphObjList.Add(GenXhairCursor("Y"));
				zgcMainGraph.GraphPane.GraphObjList.Add(GenXhairCursor("X"));
			}

			// Refresh repaints at once, so the lines follow the mouse.
			zgcMainGraph.Refresh();
		}

		/// <summary>
		/// Builds one black line across the whole pane at the mouse position, in pane fractions
		/// from 0 to 1; "Y" gives the horizontal line and any other value the vertical one.
		/// </summary>
		private LineObj GenXhairCursor(string _XorY)
		{
			LineObj _LineObj = null;

			if (_XorY == "Y")
			{
				// Mouse pixel divided by control height gives the fraction, e.g. y 150 on a
				// 600-pixel control gives 0.25, treating the pane as filling the control.
				double _pos = (1/Convert.ToDouble(zgcMainGraph.Height)) * this._MousePoint.Y;
				_LineObj = new LineObj(Color.Black,  0,  _pos, 1,  _pos);
			}
			else
			{
				double _pos = (1 / Convert.ToDouble(zgcMainGraph.Width)) * this._MousePoint.X;
				_LineObj = new LineObj(Color.Black,  _pos, 0, _pos, 1);
			}
			_LineObj.Location.CoordinateFrame = CoordType.PaneFraction;

			return _LineObj;
		}

		/// <summary>
		/// Stores the mouse point for the crosshair and, while the crosshair is on, redraws it and
		/// fills the hover label with the axis values under the pointer.
		/// </summary>
		private bool zgcMainGraph_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
		{
			this._MousePoint = e.Location;
			if (this._CrosshairCursor)
			{
				drawGraphWithCrossHair();
				double x, x2;
				double[] y, y2;
				GraphPane pane = zgcMainGraph.GraphPane;
				// ReverseTransform turns the pixel into one X value and an array of values for
				// each Y and Y2 axis, in axis-list order.
				pane.ReverseTransform(new PointF(e.X, e.Y), out x, out x2, out y, out y2);
				// A time axis holds fractional days, so it is shown as a time of day.
				String text = pane.XAxis.Title.Text + ": " + (pane.XAxis.Scale.IsDate ? XDate.ToString(x, pane.XAxis.Scale.Format) : x.ToString("0.00"));
				// Only visible axes are listed, each with two decimals.
				for (int i = 0; i < y.Length; i++)
				{
					if (pane.YAxisList[i].IsVisible)
					{
						text += Environment.NewLine + pane.YAxisList[i].Title.Text + ": " + y[i].ToString("0.00");
					}
				}
				for (int i = 0; i < y2.Length; i++)
				{
					if (pane.Y2AxisList[i].IsVisible)
					{
						text += Environment.NewLine + pane.Y2AxisList[i].Title.Text + ": " + y2[i].ToString("0.00");
					}
				}
				lbHoverOver.Text = text;
				// The label grows with its text, so it is put back inside the page's right edge.
				tpGraph_SizeChanged(tpGraph, EventArgs.Empty);
			}
			// A plain left drag is ZedGraph's zoom, whose rubber band calls gdi32, which Mono lacks;
			// true skips that drawing and the zoom is still made on mouse up. Otherwise false lets
			// ZedGraph go on with its own mouse handling.
			return e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None;
		}

		/// <summary>
		/// Updates the save button and the title for the selected session; in statistics mode the
		/// figures cover all samples, not the zoom window.
		/// </summary>
		private void drawTitle()
		{
			if (m_showMinMaxAvg)
			{

				// Stays -1 when no session matches, which disables save; there is no break, so
				// with duplicate IDs the last match is used.
				int mSessionPTR = -1;
				for (int i = 0; i < m_loggingSessions.Count; i++)
				{
					if (m_loggingSessions[i].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
					{
						mSessionPTR = i;
					}
				}

				if (mSessionPTR != -1)
				{
					if (m_loggingSessions[mSessionPTR].isDirty)
					{
						tsbSave.Enabled = true;
					}
					else
					{
						tsbSave.Enabled = false;
					}
				}
				else
				{
					tsbSave.Enabled = false;
				}


				string strText;

				if (tbSessionName.Text.Trim().Length > 24)
				{
					strText = tbSessionName.Text.Trim().Substring(0, 21) + "..." + LocalizedStrings.Graphing_Title_MinMaxAvg + Environment.NewLine;
				}
				else
				{
					strText = tbSessionName.Text.Trim().PadRight(24) + LocalizedStrings.Graphing_Title_MinMaxAvg + Environment.NewLine;
				}

				// Do the title div
				zgcMainGraph.GraphPane.Title.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
				zgcMainGraph.GraphPane.Title.FontSpec.Family = "Lucida Console";
				zgcMainGraph.GraphPane.Title.FontSpec.Size = 10f;
				zgcMainGraph.GraphPane.Title.FontSpec.IsBold = false;
				
				NumberFormatInfo nfi = new NumberFormatInfo();
				nfi.NumberGroupSeparator = "";
				nfi.NumberDecimalDigits = 2;
				nfi.CurrencyDecimalDigits = 2;
				
				int cnt = 0;
				// Find the right column

				for(cnt=0; cnt <= 7; cnt++)
				{

					// ChargeOut is listed here like the other axes, without the per-minute rate
					// the zoom handler adds.
					if (m_yAxes[cnt].SelectedValueGroup != ValueGroup.NotUsed)
					strText = strText + (m_yAxes[cnt].AxisName.ToString()+":").PadRight(24) + FindColumMin(m_yAxes[cnt].SelectedValueGroup).PadLeft(8) + "   " + FindColumMax(m_yAxes[cnt].SelectedValueGroup).PadLeft(8) + "   "+ FindColumAvg(m_yAxes[cnt].SelectedValueGroup).PadLeft(8) + Environment.NewLine;

				}

				zgcMainGraph.GraphPane.Title.Text = strText;
			}
			else
			{
				// Do the title div
				zgcMainGraph.GraphPane.Title.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
				zgcMainGraph.GraphPane.Title.FontSpec.Family = "Arial";
				zgcMainGraph.GraphPane.Title.FontSpec.Size = 18f;
				zgcMainGraph.GraphPane.Title.FontSpec.IsBold = true;
				zgcMainGraph.GraphPane.Title.Text = this.tbSessionName.Text.Trim();
			}
		}

		/// <summary>
		/// Returns the index of the first point in CurveList[0] whose X is at or past minX, or 0
		/// when none qualifies, and never checks the last point; e.g. X 0,1,2,3 and minX 1.5 give
		/// 2.
		/// </summary>
		private Int32 GetMinPointByMinX(double minX)
		{
			for (int p = 0; p <= zgcMainGraph.GraphPane.CurveList[0].Points.Count - 2; p++)
			{
				if (minX <= zgcMainGraph.GraphPane.CurveList[0].Points[p].X)
				{
					return p;
				}
			}
			return 0;
		}
		/// <summary>
		/// Walks back from the last point and returns one past the last X at or before maxX, an
		/// exclusive end; e.g. X 0,1,2,3 and maxX 2.5 give 3, and 0 when every X is past maxX.
		/// </summary>
		private Int32 GetMaxPointByMaxX(double maxX)
		{
			for (int p = zgcMainGraph.GraphPane.CurveList[0].Points.Count - 1; p >= 0; p--)
			{
				if (maxX >= zgcMainGraph.GraphPane.CurveList[0].Points[p].X)
				{
					return p + 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the smallest column value over all samples of the selected session as text;
		/// whole numbers print plain, but if any value has a fraction the result gets two decimals,
		/// e.g. 3.5 prints 3.50.
		/// </summary>
		private string FindColumMin(ValueGroup columnID)
		{
			if (m_loggingSessions.Count == 0)
			{
				return "0";
			}
			// A session without samples leaves this start value, so "1000000" is returned.
			double retMin = 1000000;
			bool isDigits = true;

			for (Int32 loggingCounter = 0; loggingCounter < m_loggingSessions.Count; loggingCounter++)
			{
				if (m_loggingSessions[loggingCounter].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
				{
					// Step through all the samples in this session
					for (Int32 loader = 0; loader <= m_loggingSessions[loggingCounter].Samples.Count - 1; loader++)
					{
						// Get a sample
						DataSample s = m_loggingSessions[loggingCounter].Samples[loader];
						// Fetch the specific column value for sample
						double colValue = getColumnValue(s, columnID);

						// test if current value is decimal
						if (Convert.ToInt32(colValue) != colValue)
						{
							if (isDigits) { isDigits = false; }
						}

						if (colValue < retMin)
						{
							retMin = colValue;
						}
					}
					// Returns at the first session with the selected ID; "0" comes back only when
					// none matches or the list is empty.
					if (isDigits) { return retMin.ToString(); }
					else { return retMin.ToString("####0.00"); }
				}
			}
			return "0";
		}

		/// <summary>
		/// Same minimum, limited to samples from GetMinPointByMinX up to but not including
		/// GetMaxPointByMaxX, with the first curve's indexes used as Samples indexes.
		/// </summary>
		private string FindColumMinRange(ValueGroup columnID, double minX, double maxX)
		{
			if (m_loggingSessions.Count == 0)
			{
				return "0";
			}
			double retMin = 1000000;
			bool isDigits = true;

			for (Int32 loggingCounter = 0; loggingCounter < m_loggingSessions.Count; loggingCounter++)
			{
				if (m_loggingSessions[loggingCounter].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
				{
					// When the end index is not past the start, the loop is skipped and "1000000"
					// is returned.
					int mMinPoint = GetMinPointByMinX( minX);
					int mMaxPoint = GetMaxPointByMaxX( maxX);
					// Step through all the samples in this session
					for (Int32 loader = mMinPoint; loader <= mMaxPoint-1; loader++)
					{
						// Get a sample
						DataSample s = m_loggingSessions[loggingCounter].Samples[loader];
						// Fetch the specific column value for sample
						double colValue = getColumnValue(s, columnID);

						// test if current value is decimal
						if (Convert.ToInt32(colValue) != colValue)
						{
							if (isDigits) { isDigits = false; }
						}

						if (colValue < retMin)
						{
							retMin = colValue;
						}
					}
					if (isDigits) { return retMin.ToString(); }
					else { return retMin.ToString("####0.00"); }
				}
			}
			return "0";
		}

		/// <summary>
		/// Mirror of FindColumMin for the largest value; a session without samples returns
		/// "-1000000".
		/// </summary>
		private string FindColumMax(ValueGroup columnID)
		{
			if (m_loggingSessions.Count == 0)
			{
				return "0";
			}
			// The maximum starts below any reading, as the minimum starts above any.
			double retMax = -1000000;
			bool isDigits = true;

			for (Int32 loggingCounter = 0; loggingCounter < m_loggingSessions.Count; loggingCounter++)
			{
				if (m_loggingSessions[loggingCounter].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
				{
					// Step through all the samples in this session
					for (Int32 loader = 0; loader <= m_loggingSessions[loggingCounter].Samples.Count - 1; loader++)
					{
						// Get a sample
						DataSample s = m_loggingSessions[loggingCounter].Samples[loader];
						// Fetch the specific column value for sample
						double colValue = getColumnValue(s, columnID);

						// test if current value is decimal
						if (Convert.ToInt32(colValue) != colValue)
						{
							if (isDigits) { isDigits = false; }
						}


						if (colValue > retMax)
						{
							retMax = colValue;
						}
					}
					if (isDigits) { return retMax.ToString(); }
					else { return retMax.ToString("####0.00"); }
				}
			}
			return "0";
		}

		/// <summary>
		/// Windowed maximum over the same half-open index range as FindColumMinRange.
		/// </summary>
		private string FindColumMaxRange(ValueGroup columnID, double minX, double maxX)
		{
			if (m_loggingSessions.Count == 0)
			{
				return "0";
			}
			double retMax = -1000000;
			bool isDigits = true;

			for (Int32 loggingCounter = 0; loggingCounter < m_loggingSessions.Count; loggingCounter++)
			{
				if (m_loggingSessions[loggingCounter].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
				{

					int mMinPoint = GetMinPointByMinX( minX);
					int mMaxPoint = GetMaxPointByMaxX( maxX);
					// Step through all the samples in this session
					for (Int32 loader = mMinPoint; loader <= mMaxPoint-1; loader++)
					{
						// Get a sample
						DataSample s = m_loggingSessions[loggingCounter].Samples[loader];
						// Fetch the specific column value for sample
						double colValue = getColumnValue(s, columnID);

						// test if current value is decimal
						if (Convert.ToInt32(colValue) != colValue)
						{
							if (isDigits) { isDigits = false; }
						}


						if (colValue > retMax)
						{
							retMax = colValue;
						}
					}
					if (isDigits) { return retMax.ToString(); }
					else { return retMax.ToString("####0.00"); }
				}
			}
			return "0";
		}

		/// <summary>
		/// Maps a value group to one sample field; Effect is current times voltage, e.g. 10 A at 12
		/// V gives 120, and unlisted groups such as NotUsed give 0.
		/// </summary>
		private double getColumnValue(DataSample data, ValueGroup columnID)
		{
			double retValue = 0;
			switch (columnID)
			{
				case ValueGroup.Current:
					retValue = data.Current;
					break;
				case ValueGroup.Voltage:
					retValue = data.Voltage;
					break;
				case ValueGroup.Altitude:
					retValue = data.Altitude;
					break;
				case ValueGroup.ChargeIn:
					retValue = data.ChargeIn;
					break;
				case ValueGroup.ChargeOut:
					retValue = data.ChargeOut;
					break;
				case ValueGroup.RPM:
					retValue = data.RPM;
					break;
				case ValueGroup.Temp1:
					retValue = data.Temp1;
					break;
				case ValueGroup.Temp2:
					retValue = data.Temp2;
					break;
				case ValueGroup.Temp3:
					retValue = data.Temp3;
					break;
				case ValueGroup.TempAmbient:
					retValue = data.TempAmbient;
					break;
				case ValueGroup.Effect:
					retValue = data.Current * data.Voltage;
					break;
				case ValueGroup.Efficiency:
					retValue = data.Efficiency;
					break;
				case ValueGroup.Thrust:
					retValue = data.Thrust;
					break;
			}

			return retValue;
		}

		/// <summary>
		/// Returns the mean over all samples of the selected session; for whole-number columns
		/// Convert.ToInt32 rounds halves to even, so values 1 and 2 average 1.5 and print 2.
		/// </summary>
		private string FindColumAvg(ValueGroup columnID)
		{
			if (m_loggingSessions.Count == 0)
			{
				return "0";
			}
			double retAvg = 0;
			bool isDigits = true;

			for (Int32 loggingCounter = 0; loggingCounter < m_loggingSessions.Count; loggingCounter++)
			{
				if (m_loggingSessions[loggingCounter].ID == (Int32)tscbSessions.ComboBox.SelectedValue)
				{
					// Step through all the samples in this session
					for (Int32 loader = 0; loader <= m_loggingSessions[loggingCounter].Samples.Count - 1; loader++)
					{
						// Get a sample
						DataSample s = m_loggingSessions[loggingCounter].Samples[loader];
						// Fetch the specific column value for sample
						double colValue = getColumnValue(s, columnID);

						// test if current value is decimal
						if (Convert.ToInt32(colValue) != colValue)
						{
							if (isDigits) { isDigits = false; }
						}

						retAvg = retAvg + colValue;
					}
					// An empty session keeps isDigits true, so it takes this branch and returns
					// "0" through the zero-count check.
					if (isDigits) { if (m_loggingSessions[loggingCounter].Samples.Count == 0) { return Convert.ToString(0); } else { return Convert.ToString(Convert.ToInt32(retAvg / m_loggingSessions[loggingCounter].Samples.Count)); } }
					else { return (retAvg / m_loggingSessions[loggingCounter].Samples.Count).ToString("####0.00"); }
				}
			}
			return "0";
		}

		#endregion
		#endregion
	}
}
