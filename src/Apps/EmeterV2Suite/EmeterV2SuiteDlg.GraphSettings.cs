using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hyperion.Apps.EmeterV2Suite
{
	public partial class EmeterV2SuiteDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the main graph from m_xAxis and the eight m_yAxes entries. Entries 0 to 3 go to
		/// the left Y axes at the same index, and entries 4 to 7 go to the Y2 axes at index minus
		/// 4. With any other count, only the X axis is set and all curves are removed.
		/// </summary>
		private void applyMainGraphSettings()
		{
			// A zoom is undone first, so the scales set below are the ones that stay.
			if (zgcMainGraph.GraphPane.ZoomStack.Count > 0)
			{
				// PopAll restores the scale from before the first zoom and empties the stack.
				zgcMainGraph.GraphPane.ZoomStack.PopAll(zgcMainGraph.GraphPane);
			}

			if (m_xAxis != null)
			{
				zgcMainGraph.GraphPane.XAxis.Title.Text = m_xAxis.AxisName + " (" + m_xAxis.Unit + ")";
				if (m_xAxis.SelectedValueGroup == Hyperion.UI.Graphing.ValueGroup.Timer)
				{
					zgcMainGraph.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;
					// A Date axis reads the X values as ZedGraph date values, and the labels show
					// hours down to hundredths of a second.
					zgcMainGraph.GraphPane.XAxis.Scale.Format = "HH:mm:ss.ff";
				}
				else
				{
					zgcMainGraph.GraphPane.XAxis.Type = ZedGraph.AxisType.Linear;
					zgcMainGraph.GraphPane.XAxis.Scale.Format = "F2";
				}
				zgcMainGraph.GraphPane.XAxis.MajorGrid.DashOn = 1f;
				zgcMainGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
				zgcMainGraph.GraphPane.XAxis.MajorGrid.PenWidth = 1f;
				zgcMainGraph.GraphPane.XAxis.MajorGrid.Color = Color.LightGray;

				zgcMainGraph.GraphPane.YAxis.MajorGrid.DashOff = 1f;
				zgcMainGraph.GraphPane.YAxis.MajorGrid.IsVisible = true;
				zgcMainGraph.GraphPane.YAxis.MajorGrid.PenWidth = 1f;
				zgcMainGraph.GraphPane.YAxis.MajorGrid.Color = Color.LightGray;
			}
			// Both lists are cleared together, and every curve below is appended to both, so
			// m_curves[Count - 1] is always the curve just added.
			zgcMainGraph.GraphPane.CurveList.Clear();
			m_curves.Clear();

			if (m_yAxes != null && m_yAxes.Count==8)
			{
				if (zgcMainGraph.GraphPane.YAxisList.Count < 4)
				{
					// Runs up to i = 4 inclusive, so the list ends with five axes: starting from
					// one axis, i goes from 1 to 4 and four are added. i only counts, and Count -
					// 1 addresses the axis just added.
					for (int i = zgcMainGraph.GraphPane.YAxisList.Count;i<=4;i++)
					{
						zgcMainGraph.GraphPane.AddYAxis("untitled");
						zgcMainGraph.GraphPane.YAxisList[zgcMainGraph.GraphPane.YAxisList.Count - 1].IsVisible = false;
						zgcMainGraph.GraphPane.YAxisList[zgcMainGraph.GraphPane.YAxisList.Count - 1].Scale.FontSpec.Size = 10;
						zgcMainGraph.GraphPane.YAxisList[zgcMainGraph.GraphPane.YAxisList.Count - 1].Title.FontSpec.Size = 12;

					}
				}
				// No curve uses an axis from index 4 on, so those axes stay hidden. This also
				// hides the fifth axis added above.
				if (zgcMainGraph.GraphPane.YAxisList.Count > 4)
				{
					for (int j = 4; j < zgcMainGraph.GraphPane.YAxisList.Count; j++)
					{
						zgcMainGraph.GraphPane.YAxisList[j].IsVisible = false;
					}
				}

				// Entry 0 is checked only for null, not for NotUsed, and its axis is never hidden
				// here, so its curve is added whatever value group it holds.
				if (m_yAxes[0] != null)
				{
					zgcMainGraph.GraphPane.YAxisList[0].Title.Text = m_yAxes[0].AxisName + " (" + m_yAxes[0].Unit + ")";
					zgcMainGraph.GraphPane.YAxisList[0].Color = m_yAxes[0].Color;
					zgcMainGraph.GraphPane.YAxisList[0].Scale.MinAuto = m_yAxes[0].AutoScale;
					zgcMainGraph.GraphPane.YAxisList[0].Scale.MaxAuto = m_yAxes[0].AutoScale;
					if (!m_yAxes[0].AutoScale)
					{
						zgcMainGraph.GraphPane.YAxisList[0].Scale.Min = m_yAxes[0].ScaleMin;
						zgcMainGraph.GraphPane.YAxisList[0].Scale.Max = m_yAxes[0].ScaleMax;
					}
					if (m_yAxes[0].SelectedValueGroup == Hyperion.UI.Graphing.ValueGroup.Timer)
					{
						zgcMainGraph.GraphPane.YAxisList[0].Type = ZedGraph.AxisType.Date;
						zgcMainGraph.GraphPane.YAxisList[0].Scale.Format = "HH:mm:ss.ff";
					}
					else
					{
						zgcMainGraph.GraphPane.YAxisList[0].Type = ZedGraph.AxisType.Linear;
						zgcMainGraph.GraphPane.YAxisList[0].Scale.Format = "f2";
					}
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[0].AxisName, m_points[0], m_yAxes[0].Color, m_yAxes[0].Symbol));
					m_curves[m_curves.Count - 1].YAxisIndex = 0;
					m_curves[m_curves.Count - 1].IsY2Axis = false;
				}

				// A null or unused entry hides its axis and adds no curve. Once any entry is
				// skipped, positions in m_curves no longer match axis indexes.
				if ((m_yAxes[1] != null) && (m_yAxes[1].SelectedValueGroup!=Hyperion.UI.Graphing.ValueGroup.NotUsed))
				{
					zgcMainGraph.GraphPane.YAxisList[1].Title.Text = m_yAxes[1].AxisName + " (" + m_yAxes[1].Unit + ")";
					zgcMainGraph.GraphPane.YAxisList[1].IsVisible = true;
					zgcMainGraph.GraphPane.YAxisList[1].Color = m_yAxes[1].Color;
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[1].AxisName, m_points[1], m_yAxes[1].Color, m_yAxes[1].Symbol));
					// YAxisIndex picks the axis in YAxisList, and IsY2Axis false keeps the curve
					// on the left list.
					m_curves[m_curves.Count - 1].YAxisIndex = 1;
					m_curves[m_curves.Count - 1].IsY2Axis = false;
					zgcMainGraph.GraphPane.YAxisList[1].Scale.MinAuto = m_yAxes[1].AutoScale;
					zgcMainGraph.GraphPane.YAxisList[1].Scale.MaxAuto = m_yAxes[1].AutoScale;
					if (!m_yAxes[1].AutoScale)
					{
						zgcMainGraph.GraphPane.YAxisList[1].Scale.Min = m_yAxes[1].ScaleMin;
						zgcMainGraph.GraphPane.YAxisList[1].Scale.Max = m_yAxes[1].ScaleMax;
					}
				}
				else
				{
					zgcMainGraph.GraphPane.YAxisList[1].Title.Text = "untitled";
					zgcMainGraph.GraphPane.YAxisList[1].IsVisible = false;
				}

				if ((m_yAxes[2] != null) && (m_yAxes[2].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed))
				{
					zgcMainGraph.GraphPane.YAxisList[2].Title.Text = m_yAxes[2].AxisName + " (" + m_yAxes[2].Unit + ")";
					zgcMainGraph.GraphPane.YAxisList[2].IsVisible = true;
					zgcMainGraph.GraphPane.YAxisList[2].Color = m_yAxes[2].Color;
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[2].AxisName, m_points[2], m_yAxes[2].Color, m_yAxes[2].Symbol));
					m_curves[m_curves.Count - 1].YAxisIndex = 2;
					m_curves[m_curves.Count - 1].IsY2Axis = false;
					zgcMainGraph.GraphPane.YAxisList[2].Scale.MinAuto = m_yAxes[2].AutoScale;
					zgcMainGraph.GraphPane.YAxisList[2].Scale.MaxAuto = m_yAxes[2].AutoScale;
					if (!m_yAxes[2].AutoScale)
					{
						zgcMainGraph.GraphPane.YAxisList[2].Scale.Min = m_yAxes[2].ScaleMin;
						zgcMainGraph.GraphPane.YAxisList[2].Scale.Max = m_yAxes[2].ScaleMax;
					}
				}
				else
				{
					zgcMainGraph.GraphPane.YAxisList[2].Title.Text = "untitled";
					zgcMainGraph.GraphPane.YAxisList[2].IsVisible = false;
				}

				if ((m_yAxes[3] != null) && (m_yAxes[3].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed))
				{
					zgcMainGraph.GraphPane.YAxisList[3].Title.Text = m_yAxes[3].AxisName + " (" + m_yAxes[3].Unit + ")";
					zgcMainGraph.GraphPane.YAxisList[3].IsVisible = true;
					zgcMainGraph.GraphPane.YAxisList[3].Color = m_yAxes[3].Color;
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[3].AxisName, m_points[3], m_yAxes[3].Color, m_yAxes[3].Symbol));
					m_curves[m_curves.Count - 1].YAxisIndex = 3;
					m_curves[m_curves.Count - 1].IsY2Axis = false;
					zgcMainGraph.GraphPane.YAxisList[3].Scale.MinAuto = m_yAxes[3].AutoScale;
					zgcMainGraph.GraphPane.YAxisList[3].Scale.MaxAuto = m_yAxes[3].AutoScale;
					if (!m_yAxes[3].AutoScale)
					{
						zgcMainGraph.GraphPane.YAxisList[3].Scale.Min = m_yAxes[3].ScaleMin;
						zgcMainGraph.GraphPane.YAxisList[3].Scale.Max = m_yAxes[3].ScaleMax;
					}
				}
				else
				{
					zgcMainGraph.GraphPane.YAxisList[3].Title.Text = "untitled";
					zgcMainGraph.GraphPane.YAxisList[3].IsVisible = false;
				}

//Set up Y2 axis;

				if (zgcMainGraph.GraphPane.Y2AxisList.Count < 4)
				{
					// Same padding as for the left axes: the list ends with five Y2 axes, and the
					// fifth is hidden below.
					for (int i = zgcMainGraph.GraphPane.Y2AxisList.Count; i <= 4; i++)
					{
						zgcMainGraph.GraphPane.AddY2Axis("untitled");
						zgcMainGraph.GraphPane.Y2AxisList[zgcMainGraph.GraphPane.Y2AxisList.Count - 1].IsVisible = false;
						zgcMainGraph.GraphPane.Y2AxisList[zgcMainGraph.GraphPane.Y2AxisList.Count - 1].Scale.FontSpec.Size = 10;
						zgcMainGraph.GraphPane.Y2AxisList[zgcMainGraph.GraphPane.Y2AxisList.Count - 1].Title.FontSpec.Size = 12;

					}
				}

				if (zgcMainGraph.GraphPane.Y2AxisList.Count > 4)
				{
					for (int i = 4; i < zgcMainGraph.GraphPane.Y2AxisList.Count; i++)
					{
						zgcMainGraph.GraphPane.Y2AxisList[i].IsVisible = false;
					}
				}

				if ((m_yAxes[4] != null) && (m_yAxes[4].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed))
				{
					// GraphPane.Y2Axis is the first entry of Y2AxisList, so entry 4 sets up
					// Y2AxisList[0] under both names.
					zgcMainGraph.GraphPane.Y2Axis.Title.Text = m_yAxes[4].AxisName + " (" + m_yAxes[4].Unit + ")";
					zgcMainGraph.GraphPane.Y2Axis.IsVisible = true;
					zgcMainGraph.GraphPane.Y2AxisList[0].Color = m_yAxes[4].Color;
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[4].AxisName, m_points[4], m_yAxes[4].Color, m_yAxes[4].Symbol));
					m_curves[m_curves.Count - 1].YAxisIndex = 0;
					// IsY2Axis true makes YAxisIndex 0 refer to Y2AxisList, not YAxisList.
					m_curves[m_curves.Count - 1].IsY2Axis = true;
					zgcMainGraph.GraphPane.Y2AxisList[0].Scale.MinAuto = m_yAxes[4].AutoScale;
					zgcMainGraph.GraphPane.Y2AxisList[0].Scale.MaxAuto = m_yAxes[4].AutoScale;
					if (!m_yAxes[4].AutoScale)
					{
						zgcMainGraph.GraphPane.Y2AxisList[0].Scale.Min = m_yAxes[4].ScaleMin;
						zgcMainGraph.GraphPane.Y2AxisList[0].Scale.Max = m_yAxes[4].ScaleMax;
					}
				}
				else
				{
					zgcMainGraph.GraphPane.Y2Axis.Title.Text = "untitled";
					zgcMainGraph.GraphPane.Y2Axis.IsVisible = false;
				}


				if ((m_yAxes[5] != null) && (m_yAxes[5].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed))
				{
					zgcMainGraph.GraphPane.Y2AxisList[1].Title.Text = m_yAxes[5].AxisName + " (" + m_yAxes[5].Unit + ")";
					zgcMainGraph.GraphPane.Y2AxisList[1].IsVisible = true;
					zgcMainGraph.GraphPane.Y2AxisList[1].Color = m_yAxes[5].Color;
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[5].AxisName, m_points[5], m_yAxes[5].Color, m_yAxes[5].Symbol));
					m_curves[m_curves.Count - 1].YAxisIndex = 1;
					m_curves[m_curves.Count - 1].IsY2Axis = true;
					zgcMainGraph.GraphPane.Y2AxisList[1].Scale.MinAuto = m_yAxes[5].AutoScale;
					zgcMainGraph.GraphPane.Y2AxisList[1].Scale.MaxAuto = m_yAxes[5].AutoScale;
					if (!m_yAxes[5].AutoScale)
					{
						zgcMainGraph.GraphPane.Y2AxisList[1].Scale.Min = m_yAxes[5].ScaleMin;
						zgcMainGraph.GraphPane.Y2AxisList[1].Scale.Max = m_yAxes[5].ScaleMax;
					}
				}
				else
				{
					zgcMainGraph.GraphPane.Y2AxisList[1].Title.Text = "untitled";
					zgcMainGraph.GraphPane.Y2AxisList[1].IsVisible = false;
				}

				if ((m_yAxes[6] != null) && (m_yAxes[6].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed))
				{
					zgcMainGraph.GraphPane.Y2AxisList[2].Title.Text = m_yAxes[6].AxisName + " (" + m_yAxes[6].Unit + ")";
					zgcMainGraph.GraphPane.Y2AxisList[2].IsVisible = true;
					zgcMainGraph.GraphPane.Y2AxisList[2].Color = m_yAxes[6].Color;
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[6].AxisName, m_points[6], m_yAxes[6].Color, m_yAxes[6].Symbol));
					m_curves[m_curves.Count - 1].YAxisIndex = 2;
					m_curves[m_curves.Count - 1].IsY2Axis = true;
					zgcMainGraph.GraphPane.Y2AxisList[2].Scale.MinAuto = m_yAxes[6].AutoScale;
					zgcMainGraph.GraphPane.Y2AxisList[2].Scale.MaxAuto = m_yAxes[6].AutoScale;
					if (!m_yAxes[6].AutoScale)
					{
						zgcMainGraph.GraphPane.Y2AxisList[2].Scale.Min = m_yAxes[6].ScaleMin;
						zgcMainGraph.GraphPane.Y2AxisList[2].Scale.Max = m_yAxes[6].ScaleMax;
					}
				}
				else
				{
					zgcMainGraph.GraphPane.Y2AxisList[2].Title.Text = "untitled";
					zgcMainGraph.GraphPane.Y2AxisList[2].IsVisible = false;
				}

				if ((m_yAxes[7] != null) && (m_yAxes[7].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed))
				{
					zgcMainGraph.GraphPane.Y2AxisList[3].Title.Text = m_yAxes[7].AxisName + " (" + m_yAxes[7].Unit + ")";
					zgcMainGraph.GraphPane.Y2AxisList[3].IsVisible = true;
					zgcMainGraph.GraphPane.Y2AxisList[3].Color = m_yAxes[7].Color;
					m_curves.Add(zgcMainGraph.GraphPane.AddCurve(m_yAxes[7].AxisName, m_points[7], m_yAxes[7].Color, m_yAxes[7].Symbol));
					m_curves[m_curves.Count - 1].YAxisIndex = 3;
					m_curves[m_curves.Count - 1].IsY2Axis = true;
					zgcMainGraph.GraphPane.Y2AxisList[3].Scale.MinAuto = m_yAxes[7].AutoScale;
					zgcMainGraph.GraphPane.Y2AxisList[3].Scale.MaxAuto = m_yAxes[7].AutoScale;
					if (!m_yAxes[7].AutoScale)
					{
						zgcMainGraph.GraphPane.Y2AxisList[3].Scale.Min = m_yAxes[7].ScaleMin;
						zgcMainGraph.GraphPane.Y2AxisList[3].Scale.Max = m_yAxes[7].ScaleMax;
					}
				}
				else
				{
					zgcMainGraph.GraphPane.Y2AxisList[3].Title.Text = "untitled";
					zgcMainGraph.GraphPane.Y2AxisList[3].IsVisible = false;
				}
			}

			// AxisChange works out the auto-scaled ranges. The loops below read Scale.Min and
			// Scale.Max, so they must run after it.
			zgcMainGraph.AxisChange();
			zgcMainGraph.Refresh();

			//save new minimum and maximum for all axes with autoscale enabled
			for (int i = 0; i < 4; i++)
			{
				if ((m_yAxes[i] != null)
					&& (m_yAxes[i].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed) 
					&& (m_yAxes[i].AutoScale)
					)
				{
					// Convert.ToInt32 rounds to the nearest whole number, with halves going to
					// even: an auto maximum of 12.6 is stored as 13, and 2.5 as 2. A scale beyond
					// the int range throws OverflowException.
					m_yAxes[i].ScaleMin = Convert.ToInt32(zgcMainGraph.GraphPane.YAxisList[i].Scale.Min);
					m_yAxes[i].ScaleMax = Convert.ToInt32(zgcMainGraph.GraphPane.YAxisList[i].Scale.Max);
				}
			}

			for (int i = 0; i < 4; i++)
			{
				// Entry i + 4 belongs to Y2AxisList[i].
				if ((m_yAxes[i+4] != null)
					&& (m_yAxes[i+4].SelectedValueGroup != Hyperion.UI.Graphing.ValueGroup.NotUsed)
					&& (m_yAxes[i + 4].AutoScale)
					)
				{
					m_yAxes[i+4].ScaleMin = Convert.ToInt32(zgcMainGraph.GraphPane.Y2AxisList[i].Scale.Min);
					m_yAxes[i+4].ScaleMax = Convert.ToInt32(zgcMainGraph.GraphPane.Y2AxisList[i].Scale.Max);
				}
			}
			drawTitle();
		}

		private void btnGraphSettings_Click(object sender, EventArgs e)
		{
			GraphSettingsDlg gsd = new GraphSettingsDlg();
			gsd.XAxis=m_xAxis;
			// A copy, so that a save stopped by a bad number and then cancelled leaves the axes alone.
			gsd.YAxisList=new System.Collections.Generic.List<Hyperion.UI.Graphing.AxisSelection>(m_yAxes);
			gsd.ShowMinMaxAvg = m_showMinMaxAvg;

			if (gsd.ShowDialog() == DialogResult.OK)
			{
				// The dialog's list replaces m_yAxes, and the Unit values are set again below.
				m_xAxis = gsd.XAxis ;
				m_yAxes = gsd.YAxisList ;
				m_showMinMaxAvg = gsd.ShowMinMaxAvg;

				// Axes are saved under positional names, xAxis0 and then yAxis0 upward, so an
				// entry's list index decides its name. Unit is not among the saved fields.
				Hyperion.UI.Graphing.GraphConfiguration config = new Hyperion.UI.Graphing.GraphConfiguration();
				config.XAxes = new Hyperion.UI.Graphing.GraphAxisConfCollection();

				Hyperion.UI.Graphing.GraphAxisConf xAxis0 = new Hyperion.UI.Graphing.GraphAxisConf();

				xAxis0.Name = "xAxis0";
				xAxis0.ValueGroup = m_xAxis.SelectedValueGroup;
				xAxis0.Color = m_xAxis.Color;
				xAxis0.Symbol = m_xAxis.Symbol;
				xAxis0.AutoScale = m_xAxis.AutoScale;
				xAxis0.ScaleMin = m_xAxis.ScaleMin;
				xAxis0.ScaleMax = m_xAxis.ScaleMax;
				config.XAxes.Add(xAxis0);

				config.YAxes = new Hyperion.UI.Graphing.GraphAxisConfCollection();
				for (int i=0;i<m_yAxes.Count;i++)
				{
					Hyperion.UI.Graphing.GraphAxisConf yAxisn = new Hyperion.UI.Graphing.GraphAxisConf();
					yAxisn.Name = "yAxis" + i.ToString();
					yAxisn.ValueGroup = m_yAxes[i].SelectedValueGroup;
					yAxisn.Color = m_yAxes[i].Color;
					yAxisn.Symbol = m_yAxes[i].Symbol;
					yAxisn.AutoScale = m_yAxes[i].AutoScale;
					yAxisn.ScaleMin = m_yAxes[i].ScaleMin;
					yAxisn.ScaleMax = m_yAxes[i].ScaleMax;
					config.YAxes.Add(yAxisn);
				}

				Hyperion.UI.Graphing.AnnotationConf showminmaxavg= new Hyperion.UI.Graphing.AnnotationConf();
				showminmaxavg.Name = "ShowMinMaxAvg";
				// Stored as the lowercase text true or false.
				showminmaxavg.Value = m_showMinMaxAvg ? "true" : "false";
				config.ShowMinMaxAvg=showminmaxavg;

				_settings.WriteGraphConf(config);

				// Units are derived from the value group and the unit settings on every save, and
				// a group not listed keeps the unit it had. The setting comparisons are exact and
				// case-sensitive, so anything unrecognised falls back to metres, Celsius or
				// microseconds.
				for (int i = 0; i < m_yAxes.Count;i++)
				{
					switch (m_yAxes[i].SelectedValueGroup)
					{
							
						case Hyperion.UI.Graphing.ValueGroup.NotUsed:
							m_yAxes[i].Unit = "n/a";
							break;

						case Hyperion.UI.Graphing.ValueGroup.Altitude:
							if (m_altUnit == "feet")
							{
								m_yAxes[i].Unit = "f";
							}
							else if (m_altUnit == "yards")
							{
								m_yAxes[i].Unit = "y";
							}
							else
							{
								m_yAxes[i].Unit = "m";
							}
							break;

						case Hyperion.UI.Graphing.ValueGroup.ChargeIn:
						case Hyperion.UI.Graphing.ValueGroup.ChargeOut:
							m_yAxes[i].Unit = "mAh";
							break;

						case Hyperion.UI.Graphing.ValueGroup.Current:
							m_yAxes[i].Unit = "A";
							break;

						case Hyperion.UI.Graphing.ValueGroup.Effect:
							m_yAxes[i].Unit = "W";
							break;

						case Hyperion.UI.Graphing.ValueGroup.RPM:
							m_yAxes[i].Unit = "rpm";
							break;

						case Hyperion.UI.Graphing.ValueGroup.TempAmbient:
						case Hyperion.UI.Graphing.ValueGroup.Temp1:
						case Hyperion.UI.Graphing.ValueGroup.Temp2:
						case Hyperion.UI.Graphing.ValueGroup.Temp3:
							if (m_tempUnit == "fahrenheit")
							{
								m_yAxes[i].Unit = "°F";
							}
							else if (m_tempUnit == "kelvin")
							{
								m_yAxes[i].Unit = "K";
							}
							else
							{
								m_yAxes[i].Unit = "°C";
							}
							break;

						case Hyperion.UI.Graphing.ValueGroup.Throttle:
							if (m_throttleUnit == "percentage")
							{
								m_yAxes[i].Unit = "%";
							}
							else
							{
								m_yAxes[i].Unit = "µs";
							}
							break;

						case Hyperion.UI.Graphing.ValueGroup.Timer:
							m_yAxes[i].Unit = "s";
							break;

						case Hyperion.UI.Graphing.ValueGroup.Voltage:
							m_yAxes[i].Unit = "V";
							break;
					}
				}


				updateMainGraph();

				// Runs after the units are set because the axis titles are built from them.
				applyMainGraphSettings();
			}
		}

		/// <summary>
		/// Sets the X maximum to tbGraphScale.Value/102 of the full auto range, measured from Min.
		/// With Min 0, an auto Max of 200 and a value of 51, Max becomes 0 + 200 / 102 × 51 = 100.
		/// At 101 the auto maximum is kept as it is.
		/// </summary>
		private void tbGraphScale_Scroll(object sender, EventArgs e)
		{
			// Auto-scaled first, so UpperRange is the full-data maximum and not the result of an
			// earlier scroll.
			zgcMainGraph.GraphPane.XAxis.Scale.MaxAuto = true;
			zgcMainGraph.AxisChange();

			double UpperRange=zgcMainGraph.GraphPane.XAxis.Scale.Max;

			if (tbGraphScale.Value == 101)
			{
				zgcMainGraph.GraphPane.XAxis.Scale.MaxAuto = true;
			}
			else
			{
				zgcMainGraph.GraphPane.XAxis.Scale.Max = (zgcMainGraph.GraphPane.XAxis.Scale.Min + ((UpperRange - zgcMainGraph.GraphPane.XAxis.Scale.Min) / 102d * tbGraphScale.Value));
			}
			// Run again so the ticks and labels fit the new fixed maximum.
			zgcMainGraph.AxisChange();
			zgcMainGraph.Refresh();
		}

	}
}
