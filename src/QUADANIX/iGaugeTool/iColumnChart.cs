/*
 * Shows live tag values as bars on a LiveCharts Cartesian chart hosted in WinForms, one column per
 * Collection entry. The constructor fills the chart with fixed series and axes. The Driver setter
 * hooks the driver's ConstructionCompleted event. When that event fires,
 * Driver_ConstructionCompleted parses Collection with Deserialization into infoData entries. It
 * then rebuilds the axes and series through SynchronizedInvokeAction and attaches a
 * TagValueChanged handler per tag. Each handler rewrites one column. The shared link is
 * infoData.indexTag, which must equal the column's position in Series.
 */
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.WinForms;
using System.Collections.Generic;
using System.Windows.Media;
using System;
using QUADANIX.Chart;
using QUADANIX.ToolExtensions.Data;
using System.ComponentModel;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;

namespace QUADANIX.iGaugeTool
{
    public class iColumnChart : LiveCharts.WinForms.CartesianChart
    {
        iDriver driver;
        List<string> _tagName = new List<string>();
        private System.ComponentModel.IContainer components = null;

        public iColumnChart()
		{
			InitializeComponent();

			// These series and both axes stay in place until Driver_ConstructionCompleted clears
			// Series, AxisX and AxisY on its UI step. That step is reached only if Collection is
			// non-empty and the handler throws nothing first.
			Series = new SeriesCollection
            {
                new ColumnSeries
                {
                    Title = "2015",
                    Values = new ChartValues<double> {10}
                    ,PointGeometry=null
                },
                new ColumnSeries
                {
                    Title = "2016",
                    Values = new ChartValues<double> {20},

                },
                new ColumnSeries
                {
                    Title = "2017",
                    Values = new ChartValues<double> {50},

                },
                new ColumnSeries
                {
                    Title = "2018",
                    Values = new ChartValues<double> {70},

                }
            };


            AxisX.Add(new Axis
            {
                 Title = "Sales Man",
                Labels = new List<string>
                {
                    "Maria",
                    "Susan",
                    "Charles",
                    "Frida"
                }
            });

            AxisY.Add(new Axis
            {
                IsMerged = true,
                Sections = new SectionsCollection
                {
                    new AxisSection
                    {
                        // Draws a dashed green line across the merged Y axis at value 7.
                        Value = 7,
                        Stroke = System.Windows.Media.Brushes.Green,
                        StrokeThickness = 2,
                        StrokeDashArray = new System.Windows.Media.DoubleCollection(new[]{ 5.0d})

                    }
                },
                 Title = "Sold Apps",
               LabelFormatter = value => value.ToString("N")
            });



            LegendLocation = LiveCharts.LegendLocation.Bottom;
			Size=new System.Drawing.Size(300,400);

        }

		[Category("QUADANIX Settings")]
		[Description("Select driver object.")]
		public iDriver Driver
		{
			get => driver;
			// The old driver is unhooked before the new one is stored, so the handler stays
			// attached to one driver only. Assigning the same driver twice gives -= then +=, which
			// leaves one subscription.
			set
			{
				if (driver != null)
					driver.ConstructionCompleted -= Driver_ConstructionCompleted;

				driver = value;

				if (driver != null)
					driver.ConstructionCompleted += Driver_ConstructionCompleted;
			}
		}

		/// <summary>
		/// Edited in the designer through BarChartSettingsEditor. The text is read only by
		/// Deserialization, in the format described there.
		/// </summary>
		[Category("QUADANIX Settings")]
		[Description("Point collection of chart.")]
		[Editor(typeof(BarChartSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Collection { get; set; } = "";


		
		 /// <summary>
		 /// Has no storage of its own: it reads and writes the control's BackColor.
		 /// </summary>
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
		/// Read only in Driver_ConstructionCompleted to build the axis foreground brush. A change
		/// made later shows only when that handler runs again.
		/// </summary>
		[Category("QUADANIX Settings"), Description("Choice Color for AxisX,AxisY")]
        public System.Drawing.Color ColorAxisXY
        {
            get;
            set;
        }

		/// <summary>
		/// Any exception, such as one from licensing, the driver or a tag, is swallowed by the
		/// empty catch. The chart is then left in whatever state it had reached.
		/// </summary>
		void Driver_ConstructionCompleted()
      {
         try
         {
             LicenseManagement.Instance.Start();
			 if (string.IsNullOrEmpty(Collection))
				 return;
            List<infoData> chartPoints = Deserialization();

			if (chartPoints == null)
				return;

			// The rebuild runs as one action, so clearing and re-adding axes and series happen
			// together before any tag handler is attached below.
			this.SynchronizedInvokeAction(() =>
			{
                Series.Clear();
                AxisX.Clear();
                AxisY.Clear();


                //axis
                System.Windows.Media.Brush foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(ColorAxisXY.A, ColorAxisXY.R, ColorAxisXY.G, ColorAxisXY.B));

                AxisY.Add(new Axis
                {
                    IsMerged = true,
                    Sections = new SectionsCollection
                {
                    new AxisSection
                    {
                        Value = 60,
                        Stroke = System.Windows.Media.Brushes.Green,
                        StrokeThickness = 2,
                        StrokeDashArray = new System.Windows.Media.DoubleCollection(new[]{ 5.0d})
                        

                    }
                },
                    Title = "Value",
                    Foreground = foreground
                });

                // The X axis gets an empty title and no labels, so the columns are told apart only
                // by the legend titles from each entry's alias.
                AxisX.Add(new Axis() { Title = "", Foreground = foreground });


                foreach (var item in chartPoints)
				{


					System.Drawing.Color color = item.Color;

					System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
					// DataTool is created with the driver and the entry's tag name, and its Value
					// text is read once for the column's first value.
					DataTool dataTool = new DataTool(driver, item.TagName);
                    // Columns are added in Collection order, one per valid entry, so Series index
                    // n matches the n-th kept entry.
                    // A value that does not parse gives a column at 0 until the tag changes.
                    double.TryParse(dataTool.Value, out double value);
                    Series.Add(new ColumnSeries() { Title = item.Alias, Values = new ChartValues<double> { value }, Fill = brush });

                }

				LegendLocation = LiveCharts.LegendLocation.Bottom;
			});

				// This subscription loop runs after the rebuild call above. Each kept entry
				// attaches its own handler to its tag.
				foreach (var item in chartPoints)
                                  {

                    DataTool dataTool = new DataTool(driver, item.TagName);
                    // The return leaves the whole method, so the first entry whose name is not a
                    // tag stops subscription for itself and every later entry.
                    if (!dataTool.IsTag) return;                    
                       dataTool.Tag.TagValueChanged += (sender, e) => this.SynchronizedInvokeAction(() => 
                       {
                          foreach (var point in chartPoints)
                              {
                                  // A fresh DataTool is built for each point only to get its Tag
                                  // for comparison with the tag that fired. The column written is
                                  // the one belonging to the subscribing entry, item.
                                  if (dataTool.Tag == new DataTool(driver, point.TagName).Tag)
                                  {
                                      // The column is chosen by indexTag, the entry's place
                                      // among the kept entries.
                                      var series = Series[item.indexTag];
                                      // A value that does not parse leaves the column as it is.
                                      if (double.TryParse(dataTool.Value, out double value))
                                          series.Values = new ChartValues<double> {value };
                                  }
                             }

                       });
				}
				
			}
         catch
         {
         }
      }

		
    /// <summary>
    /// Parses Collection as entries split by '|', each "tag&amp;alias&amp;colour&amp;marker";
    /// entries without exactly four parts are skipped and use up no index.
    /// </summary>
    private List<infoData> Deserialization()
	{
			// A trailing '|' yields an empty entry. It has one field, so the length check below
			// drops it.
			string[] entries = Collection.Split('|');
			int len = entries.Length;
			if (len == 0)
				return null;

			List<infoData> chartPoints = new List<infoData>();
			for (int i = 0; i < len; i++)
			{

				string[] fields = entries[i].Split('&');

				// For example, "A&a&Red" has three parts and is skipped, and so is "A&a&Red&x&y"
				// with five. Only exactly four parts make an entry.
				if (fields.Length != 4)
				{
					continue;
				}

				// _tagName keeps growing across calls, because it is never cleared before new
				// names are added.
				_tagName.Add(fields[0]);

				// Example: "A&a&Red&x|B&b&Blue&x" gives indexTag 0 for A and 1 for B.
				chartPoints.Add(new infoData()
				{
					TagName = fields[0],
					Alias = fields[1],

					Color = System.Drawing.Color.FromName(fields[2]),
					indexTag = chartPoints.Count

				});
			}

			return chartPoints;


		}

        /// <summary>
        /// Disposes the container made in InitializeComponent before handing the rest of disposal
        /// to the base chart.
        /// </summary>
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
    /// Holds one kept Collection entry. The fourth field of the entry is not stored.
    /// </summary>
    public class infoData
    {
        public string TagName;
        public System.Drawing.Color Color
    {
        get;
        set;
    }

        public string Alias;
        /// <summary>
        /// Holds the entry's position among kept entries, which the value-change handler uses as
        /// the Series index.
        /// </summary>
        public int indexTag;

    }
}
