/*
 * Loads log files into logging sessions and turns the selected session into graph points. The open
 * menu handler reads each chosen file according to the dialog's filter. EagleTree and Castle ICE
 * files are first split into numbered temp files, and each temp file becomes a session. Other
 * files load as Hyperion logs and may pick up model data from a matching .tag file. After each
 * file, the first session may be auto-selected and updateMainGraph rebuilds m_points through
 * pointListBuilder, which maps each sample of the selected session onto eight series using the
 * current X and Y axis choices.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ZedGraph;

using Hyperion.IO.Serial.RDU;
using Hyperion.Model;
using Hyperion.UI.Graphing;

namespace Hyperion.Apps.EmeterV2Suite {
	public partial class EmeterV2SuiteDlg : Form
	    {

        /// <summary>
        /// To open and load Log/FDR data files into the suite
        /// </summary>
        private void openToolStripMenuItem_Click( object sender, EventArgs e )
        {
	    OpenFileDialog openFileDialog = new OpenFileDialog();

	    openFileDialog.Filter		= LocalizedStrings.FileLoad_Filter;
	    openFileDialog.FilterIndex	= 0;
	    // Several files can be chosen; each is loaded in turn by the loop below, and the graph is
	    // redrawn after every one.
	    openFileDialog.Multiselect	= true;

	    // Only the tag text is cleared here; lbTagged keeps its old value until CheckTagFile runs
	    // for a Hyperion file.
	    lbTag_Information.Text		= "";

	    if( DialogResult.OK == openFileDialog.ShowDialog() ) {
		for( int i = 0; i < openFileDialog.FileNames.Length; i++ ) {
		    LoggingSession newLoggingSession = null;
		    try {
			// FilterIndex is read after the dialog closes, so it holds the filter the user picked.
			// 2 selects EagleTree and 3 selects Castle ICE; any other value falls through to the
			// Hyperion branch.
			if( openFileDialog.FilterIndex == 2 ) {
			    // The splitter's return value sets how many temp files are read. For a count of 3,
			    // the files numbered 0, 1 and 2 are loaded; a count of 0 adds no session for that
			    // file.
			    for( int _sessionCount = EagleTree_FileSplitter( openFileDialog.FileNames[i] ), _sessionID = 0; _sessionID < _sessionCount; _sessionID++ ) {
				// The temp path is rebuilt from the same index, and the prop comes from whatever
				// the prop combo currently shows.
				newLoggingSession = new LoggingSession( System.IO.Path.GetTempPath() + "\\EagleTreeTmp-" + _sessionID + ".txt", DataSample.FileFormat.EagleTree, ( Prop )toolStripComboProp.SelectedItem );
				newLoggingSession.InterpolateTimestamps();
				//This part adds support for FDR files (charge out is not logged to the log files, and needs to be revized manually
				newLoggingSession.FDR_FixChargeOut();

				AddStoredSession( newLoggingSession );

				// These static DataSample fields are reset after each split session, so the next
				// session read does not continue from this one's values. The Hyperion branch does
				// not reset them.
				DataSample.mahUsed		= 0;
				DataSample.rowCount		= 0;
				DataSample.totalSeconds	= 0;
			    }
			} else if( openFileDialog.FilterIndex == 3 ) {
			    for( int _sessionCount = CC_Ice_FileSplitter( openFileDialog.FileNames[i] ), _sessionID = 0; _sessionID < _sessionCount; _sessionID++ ) {
				newLoggingSession = new LoggingSession( System.IO.Path.GetTempPath() + "\\CC_IceTmp-" + _sessionID + ".txt", DataSample.FileFormat.CastleICE, ( Prop )toolStripComboProp.SelectedItem );
				newLoggingSession.InterpolateTimestamps();

				AddStoredSession( newLoggingSession );

				DataSample.mahUsed		= 0;
				DataSample.rowCount		= 0;
				DataSample.totalSeconds	= 0;
			    }
			} else {
			    // Hyperion files always load with the first prop entry, because the combo is reset
			    // before SelectedItem is read on the next line.
			    toolStripComboProp.SelectedIndex = 0;
			    newLoggingSession = new LoggingSession( openFileDialog.FileNames[i], DataSample.FileFormat.Hyperion, ( Prop )toolStripComboProp.SelectedItem );
			    newLoggingSession.InterpolateTimestamps();

			    AddStoredSession( newLoggingSession );

			    //Check if the file has a *.tag file.
			    CheckTagFile( newLoggingSession );
			}

			// If it's the first sessions that are added, then automatically select it in the combo box
			if( tscbSessions.Items.Count == 1 ) {
			    // The selection handler is called directly with the inner ComboBox as sender. This
			    // check runs once per chosen file, after all of that file's sessions were added,
			    // so it fires only when exactly one item is present at that point.
			    cbSessions_SelectedIndexChanged( tscbSessions.ComboBox, e );
			}

			// Update main graphs with values
			updateMainGraph();
			// The graph is rebuilt before its settings are reapplied, once for every file.
			applyMainGraphSettings();
		    } catch( IncorrectFileFormatException ) {
			MessageBox.Show( "Fileformat is unknown, please selected another file: " + openFileDialog.FileNames[i], "Unknown fileformat" );
			// A break stops the remaining selected files from loading, but sessions added from
			// earlier files stay in place.
			break;
		    } catch( IncorrectPacketLengthException ) {
			MessageBox.Show( "Fileformat is unknown, please selected another file: " + openFileDialog.FileNames[i], "Unknown fileformat" );
			break;
		    } catch( Exception theException ) {
			// Any other failure also ends the loop after showing the exception message.
			MessageBox.Show( "Unknown error occured: " + theException.Message );
			break;
		    }
		}
	    }
        }

        /// <summary>
        /// Fills the tag labels and the magnet count and gear ratio inputs from a .tag model file
        /// stored next to a .log file. The labels are cleared when the filename is null or no tag
        /// file exists.
        /// </summary>
        private void CheckTagFile( LoggingSession session )
        {
    	    if( session.Filename != null ) {
	    	// FDR files return here without touching the labels; this check lower-cases the name
	    	// first.
	    	if( session.Filename.ToLower().IndexOf( ".fdr" ) >= 0 ) {return;}
				
		// This test is case-sensitive and matches ".log" anywhere in the name, so "a.LOG" returns
		// here while "a.log.bak" continues.
		if( session.Filename.IndexOf( ".log" ) == -1) { return; }

		// The tag sits beside the log, with the extension changed to ".tag".
		if( File.Exists( Path.ChangeExtension( session.Filename, ".tag" ) ) ) {
		    ModelHandler modelHandler	= new ModelHandler();
		    // ChangeExtension replaces only the last extension, so "run.log" becomes "run.tag".
		    ModelItem modelitem		= modelHandler.LoadModelFile( Path.ChangeExtension( session.Filename, ".tag" ) );

		    lbTag_Information.Text	= 	modelitem.modelName + Environment.NewLine + 
						modelitem.modelDescription + Environment.NewLine + 
						"Pole count: " + modelitem.poleCount + Environment.NewLine + 
						"Gear ratio: " + modelitem.gearRatio;

		    // Writing these values updates the controls as if the user had typed the pole count
		    // and gear ratio.
		    txtActual_Magnet_Count.Value	= modelitem.poleCount;
		    txtActual_GearRatio.Value		= modelitem.gearRatio;
		    lbTagged.Text			= modelitem.modelName;
		} else {
		    //Clear the text in the tag info
		    lbTag_Information.Text	= "";
		    lbTagged.Text		= "";
		}
	    }			
	    else
	    {
	    	    //Clear the text in the tag info
		    lbTag_Information.Text	= "";
		    lbTagged.Text		= "";
	    }
        }


        /// <summary>
        /// Loads the given files as Hyperion logs, each name trimmed first. Unlike the menu
        /// handler, it keeps the current prop item and does not interpolate timestamps or check for
        /// tag files.
        /// </summary>
        public void OpenFiles( string[] fileNames )
        {
            if( fileNames.Length > 0 ) {
                for( int i = 0; i < fileNames.Length; i++ ) {
                    try {
                        LoggingSession newLoggingSession = new LoggingSession( fileNames[i].Trim(), DataSample.FileFormat.Hyperion, ( Prop )toolStripComboProp.SelectedItem );
                        AddStoredSession( newLoggingSession );

                        // As in the open handler, the first session is shown in the table.
                        if( tscbSessions.Items.Count == 1 ) {
                            cbSessions_SelectedIndexChanged( tscbSessions.ComboBox, EventArgs.Empty );
                        }

                        // Update main graphs with values
                        updateMainGraph();
                        applyMainGraphSettings();

                    } catch( IncorrectFileFormatException ) {
                        // Only a wrong file format is skipped so the next name is tried; any other
                        // exception leaves this method and reaches the caller.
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the main graph properties
        /// </summary>
        private void initializeMainGraph()
        {
            // Sets the pane border and fixed font sizes for the legend and all axes.
            zgcMainGraph.GraphPane.Border.Color 			= Color.FromKnownColor( KnownColor.ControlDark );

            // With scaling off, the sizes below stay fixed in points instead of following the pane
            // size.
            zgcMainGraph.GraphPane.IsFontsScaled 		= false;
            zgcMainGraph.GraphPane.Legend.FontSpec.Size 	= 10;

            zgcMainGraph.GraphPane.XAxis.Scale.FontSpec.Size 	= 10;
            zgcMainGraph.GraphPane.XAxis.Title.FontSpec.Size 	= 12;

            // Only the Y and Y2 axes that exist at call time get these sizes; axes added later
            // keep their defaults.
            for( int i = 0; i < zgcMainGraph.GraphPane.YAxisList.Count; i++ ) {
                zgcMainGraph.GraphPane.YAxisList[i].Scale.FontSpec.Size 	= 10;
                zgcMainGraph.GraphPane.YAxisList[i].Title.FontSpec.Size 	= 12;
            }

            for( int i = 0; i < zgcMainGraph.GraphPane.Y2AxisList.Count; i++ ) {
                zgcMainGraph.GraphPane.Y2AxisList[i].Scale.FontSpec.Size 	= 10;
                zgcMainGraph.GraphPane.Y2AxisList[i].Title.FontSpec.Size 	= 12;
            }
        }

        /// <summary>
        /// Creates a list of points for the graph the hold the points with a given session id
        /// </summary>
        private IPointList[] pointListBuilder( int sessionID )
        {
            // The eight slots are allocated only when a session matches the ID. If none matches,
            // every entry of the returned array is null. If several sessions share the ID, the
            // last one's points replace the earlier ones.
            PointPairList[] pointList = new PointPairList[8];

            for( int i = 0; i < m_loggingSessions.Count; i++ ) {
                if( m_loggingSessions[i].ID == sessionID ) {
                    for( int seriesIndex = 0; seriesIndex < 8; seriesIndex++ ) {
                        pointList[seriesIndex] = new PointPairList();
                    }

                    for( int sampleIndex = 0; sampleIndex < m_loggingSessions[i].Samples.Count; sampleIndex++ ) {
                        DataSample loggedSampleAtIndex	= m_loggingSessions[i].Samples[sampleIndex];

                        for( int seriesIndex = 0; seriesIndex < 8; seriesIndex++ ) {
                            // Sample number is the fallback X value for any value group that the
                            // switch below does not list.
                            double xValue	= sampleIndex;

                            switch( m_xAxis.SelectedValueGroup ) {
                                case ValueGroup.Timer:
                                    // Timer is divided by 86400, the number of seconds in a day,
                                    // so a Timer of 43200 becomes 0.5.
                                    xValue	= ( loggedSampleAtIndex.Timer / 86400.0 );
                                    break;
                                case ValueGroup.SampleNumber:
                                    xValue	= sampleIndex;
                                    break;
                                case ValueGroup.Current:
                                    xValue	= loggedSampleAtIndex.Current;
                                    break;
                                case ValueGroup.Voltage:
                                    xValue	= loggedSampleAtIndex.Voltage;
                                    break;
                                case ValueGroup.Effect:
                                    // Effect is the product of voltage and current in double, so
                                    // 12 V and 10 A gives 120.
                                    xValue	= ( double )loggedSampleAtIndex.Voltage * ( double )loggedSampleAtIndex.Current;
                                    break;
                                case ValueGroup.TempAmbient:
                                    xValue	= loggedSampleAtIndex.TempAmbient;
                                    break;
                                case ValueGroup.Altitude:
                                    xValue	= loggedSampleAtIndex.Altitude;
                                    break;
                                case ValueGroup.ChargeIn:
                                    xValue	= loggedSampleAtIndex.ChargeIn;
                                    break;
                                case ValueGroup.ChargeOut:
                                    xValue	= loggedSampleAtIndex.ChargeOut;
                                    break;
                                case ValueGroup.RPM:
                                    xValue	= loggedSampleAtIndex.RPM;
                                    break;
                                case ValueGroup.Throttle:
                                    xValue	= loggedSampleAtIndex.ThrottlePW;
                                    break;
                                case ValueGroup.Temp1:
                                    xValue	= loggedSampleAtIndex.Temp1;
                                    break;
                                case ValueGroup.Temp2:
                                    xValue	= loggedSampleAtIndex.Temp2;
                                    break;
                                case ValueGroup.Temp3:
                                    xValue	= loggedSampleAtIndex.Temp3;
                                    break;
                                case ValueGroup.Efficiency:
                                    xValue	= loggedSampleAtIndex.Efficiency;
                                    break;
                                case ValueGroup.Thrust:
                                    xValue	= loggedSampleAtIndex.Thrust;
                                    break;
                            }

                            // m_yAxes needs at least eight entries. If a series' value group is
                            // not listed below, no point is added for it, so that series can have
                            // fewer points than the session has samples.
                            switch( m_yAxes[seriesIndex].SelectedValueGroup ) {
                                case ValueGroup.Timer:
                                    pointList[seriesIndex].Add( xValue, ( loggedSampleAtIndex.Timer / 86400.0 ) );
                                    break;
                                case ValueGroup.SampleNumber:
                                    pointList[seriesIndex].Add( xValue, sampleIndex );
                                    break;
                                case ValueGroup.Current:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Current );
                                    break;
                                case ValueGroup.Voltage:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Voltage );
                                    break;
                                case ValueGroup.Effect:
                                    pointList[seriesIndex].Add( xValue, ( double )loggedSampleAtIndex.Voltage * ( double )loggedSampleAtIndex.Current );
                                    break;
                                case ValueGroup.TempAmbient:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.TempAmbient );
                                    break;
                                case ValueGroup.Altitude:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Altitude );
                                    break;
                                case ValueGroup.ChargeIn:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.ChargeIn );
                                    break;
                                case ValueGroup.ChargeOut:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.ChargeOut );
                                    break;
                                case ValueGroup.RPM:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.RPM );
                                    break;
                                case ValueGroup.Throttle:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.ThrottlePW );
                                    break;
                                case ValueGroup.Temp1:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Temp1 );
                                    break;
                                case ValueGroup.Temp2:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Temp2 );
                                    break;
                                case ValueGroup.Temp3:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Temp3 );
                                    break;
                                case ValueGroup.Thrust:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Thrust );
                                    break;
                                case ValueGroup.Efficiency:
                                    pointList[seriesIndex].Add( xValue, loggedSampleAtIndex.Efficiency );
                                    break;
                            }
                        }
                    }
                }
            }

            // The PointPairList array is returned as IPointList[] through array covariance.
            return pointList;
        }

        /// <summary>
        /// Updates the main graph with current main graph settings
        /// </summary>
        private void updateMainGraph()
        {
            // The title is drawn even when no session is selected.
            drawTitle();

            // First verify that there is at least one session selected

            if( tscbSessions.ComboBox.SelectedValue != null ) {
                // SelectedValue must be a boxed int for this cast to work. With nothing selected,
                // m_points keeps the lists from the last build.
                m_points = pointListBuilder( ( int )( tscbSessions.ComboBox.SelectedValue ) );
            }

            // AxisChange recalculates the axis ranges from the current data, and Refresh then
            // repaints the control with those ranges.
            zgcMainGraph.AxisChange();
            zgcMainGraph.Refresh();
        }
    }
}
