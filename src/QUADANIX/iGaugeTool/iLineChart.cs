/*
 * Plots a rolling history of tag values as lines on a LiveCharts Cartesian chart hosted in
 * WinForms, one line per Collection entry. Setting Driver hooks ConstructionCompleted. The handler
 * parses Collection into infoDataLineChart entries, rebuilds the axes and adds a first point to
 * each line. It then attaches value-change handlers. Each entry's AllValue list is the same object
 * given to its LineSeries, and indexSeries links the entry to that series. SampleQuantity caps how
 * many points and time labels each entry keeps.
 */
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.WinForms;
using System.Collections.Generic;
using System.Windows.Media;
using System;
using System.Linq;
using QUADANIX.Chart;
using QUADANIX.ToolExtensions.Data;
using System.ComponentModel;
using QUADANIX.ToolExtensions.ExtensionMethods;
using System.Drawing.Design;
using QUADANIX.ToolExtensions.TagCollection;

namespace QUADANIX.iGaugeTool
{
    public class iLineChart : LiveCharts.WinForms.CartesianChart
    {
		iDriver driver;
		/// <summary>
		/// Caps the number of points kept per line; the default is 100.
		/// </summary>
		int _samplequantity = 100;
		private System.ComponentModel.IContainer components = null;
	
				public iLineChart()
				{
					InitializeComponent();

					Size = new System.Drawing.Size(649, 296);
				}

		[Category("QUADANIX Settings")]
		[Description("Select driver object.")]
        public iDriver Driver
		{
			get => driver;
			// The old driver is unhooked first, so ConstructionCompleted from one driver only
			// triggers the rebuild.
			set
			{
				if (driver != null)
					driver.ConstructionCompleted -= Driver_ConstructionCompleted;

				driver = value;

				if (driver != null)
					driver.ConstructionCompleted += Driver_ConstructionCompleted;
			}
		}

		[Category("QUADANIX Settings"), Description("Choice Color for AxisX,AxisY")]
		public System.Drawing.Color ColorAxisXY
		{
			get;
			set;
		}

		[Category("QUADANIX Settings"), Description("Choice Color for AxisX,AxisY")]
		public System.Drawing.Color BackGroundColor
		{
			get
			{
				return this.BackColor;

			}
			set
			{
				this.BackColor = value;
			}
		}

		/// <summary>
		/// Read on each append. The trim removes only one point per append, so after lowering the
		/// cap from 100 to 50 a full list stays at 100 points.
		/// </summary>
		[Category("QUADANIX Settings"), Description("Choice quantity Value display in ")]
		public int SampleQuantity
		{
			get => _samplequantity;

			set
			{
				_samplequantity = value;

			}

		}
		

		[Category("QUADANIX Settings"), Description("Point collection of chart.")]
		[Editor(typeof(BarChartSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Collection { get; set; } = "";

		List<string> _tagName = new List<string>();

		/// <summary>
		/// Exceptions anywhere in setup are swallowed by the empty catch, leaving the chart as far
		/// as it got.
		/// </summary>
		void Driver_ConstructionCompleted()
  {
      try
      {
                // One local is shared by the rebuild action and every tag handler. Each use
                // assigns it through TryParse before reading it.
                double ExacValue;

                LicenseManagement.Instance.Start();
                if (string.IsNullOrEmpty(Collection))
                    return;
                List<infoDataLineChart> chartPoints = Deserialization();

                if (chartPoints == null)
                    return;


                this.SynchronizedInvokeAction(() =>
           {
               // The marker is not reset for each entry, so an unrecognised TypeLegend reuses the
               // previous entry's marker. For example, entries marked "Square" then "Star" both
               // draw squares.
               Geometry pointGeometry = LiveCharts.Wpf.DefaultGeometries.Circle;
					   System.Windows.Media.Brush foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(ColorAxisXY.A, ColorAxisXY.R, ColorAxisXY.G, ColorAxisXY.B));
               this.AxisX.Clear();
               this.AxisY.Clear();



               this.Series.Clear();

                        AxisX.Add(new Axis { Title = "Time", Foreground = foreground });
                        AxisY.Add(new Axis { Title = "Value", Foreground = foreground });

                        foreach (var item in chartPoints)
               {
									System.Drawing.Color color = item.FillColor;

									System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
									DataTool dataTool = new DataTool(driver, item.TagName);

									switch (item.TypeLegend)
									{

										case "Square":
											pointGeometry = LiveCharts.Wpf.DefaultGeometries.Square;
											break;
										case "Diamond":
											pointGeometry = LiveCharts.Wpf.DefaultGeometries.Diamond;
											break;
										case "Triangle":
											pointGeometry = LiveCharts.Wpf.DefaultGeometries.Triangle;
											break;
										case "Circle":
											pointGeometry = LiveCharts.Wpf.DefaultGeometries.Circle;
											break;
										case "None":
											pointGeometry = LiveCharts.Wpf.DefaultGeometries.None;
											break;
									}

								
											// A tag whose value does not parse gets no line at
											// all; indexSeries keeps the place of each line added.
											if (double.TryParse(dataTool.Value, out ExacValue))
											{
												(item.AllValue).Add(ExacValue);
												item.AllLabel.Add(DateTime.Now.ToString("dd MM yyyy hh:mm:ss"));

												// The oldest value and its label are removed
												// together, which keeps AllValue and AllLabel the
												// same length. With a cap of 100, the 101st value
												// drops the first.
												if ((item.AllValue).Count > this.SampleQuantity)
												{
													item.AllValue.RemoveAt(0);
													item.AllLabel.RemoveAt(0);
												}

												// Series.Count is taken before the add, so it equals
												// the index the new line will have.
												item.indexSeries = Series.Count;
												Series.Add(new LineSeries()
												{
													Title = item.Alias,
													Values = item.AllValue,
													Stroke = brush,
													PointGeometry = pointGeometry,
													PointGeometrySize = 10
												});
											}
                   }

               LegendLocation = LiveCharts.LegendLocation.Right;

				   });




               foreach (var item in chartPoints)
               {
									DataTool dataTool = new DataTool(driver, item.TagName);
									if (!dataTool.IsTag) return;
									// Any change of this tag re-reads every entry, not just the
									// changed one. With three entries, one change adds a point to
									// each of the three lines whose value parses.
									dataTool.Tag.TagValueChanged += (sender, e) => this.SynchronizedInvokeAction(() =>
									{
										foreach (var point in chartPoints)
										{
											DataTool pointDataTool = new DataTool(driver, point.TagName);
											if (double.TryParse(pointDataTool.Value, out ExacValue))
											{
												(point.AllValue).Add(ExacValue);
												point.AllLabel.Add(DateTime.Now.ToString("dd MM yyyy hh:mm:ss"));

												if ((point.AllValue).Count > this.SampleQuantity)
												{
													point.AllValue.RemoveAt(0);
													point.AllLabel.RemoveAt(0);
												}

                                                // The line is found by indexSeries; an entry without
                                                // a line has none to update.
                                                if (point.indexSeries >= 0)
                                                    this.Series[point.indexSeries].Values = point.AllValue;
                                                // The X labels are replaced on each parsed entry in
                                                // turn, so after the loop they come from the last
                                                // entry whose value parsed.
                                                this.AxisX[0].Labels = point.AllLabel.ToArray();

                                            }

                                           }

									
                              }

                           );
           }
			}
      catch
      {
      }
   }


	/// <summary>
	/// Same format as the column chart: "tag&amp;alias&amp;colour&amp;marker" entries split by '|';
	/// malformed entries are skipped and use up no index.
	/// </summary>
	private List<infoDataLineChart> Deserialization()
	{
			// A trailing '|' gives an empty entry, and the field count check below drops it.
			string[] entries = Collection.Split('|');
			int len = entries.Length;
			if (len == 0)
				return null;

			List<infoDataLineChart> chartPoints = new List<infoDataLineChart>();
			for (int i = 0; i < len; i++)
			{
				string[] fields = entries[i].Split('&');

				if (fields.Length != 4)
				{
					continue;
				}


				// Names are added on every call and never cleared, so repeated runs repeat them.
				_tagName.Add(fields[0]);

				// TypeLegend keeps the raw fourth field. The marker switch compares it
				// case-sensitively, so "square" matches nothing.
				chartPoints.Add(new infoDataLineChart()
				{
					TagName = fields[0],
					Alias = fields[1],
					FillColor = System.Drawing.Color.FromName(fields[2]),
					indexTag = chartPoints.Count,
					TypeLegend = fields[3]

				});

			}
			return chartPoints;


	}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Holds per-entry state that outlives one update: parsed settings plus the value and label
    /// history.
    /// </summary>
    public class infoDataLineChart
    {
		public string TagName;
		public System.Drawing.Color FillColor
		{
			get;
			set;
		}
		public string Alias;
        public System.Windows.Media.Brush brush;
		public int indexTag;
		/// <summary>
		/// A value of -1 means no line was added for this entry, because its first value did not
		/// parse.
		/// </summary>
		public int indexSeries = -1;
		public string TypeLegend;
        /// <summary>
        /// This is the object handed to the LineSeries as Values, so appending or removing here
        /// changes the plotted line.
        /// </summary>
        public LiveCharts.ChartValues<double> AllValue = new LiveCharts.ChartValues<double>();

        /// <summary>
        /// Holds one time label per value in AllValue, trimmed in step with it.
        /// </summary>
        public List<string> AllLabel = new List<string>();


    }



}
