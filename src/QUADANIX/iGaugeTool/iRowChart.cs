/*
 * Draws one horizontal bar per configured tag and keeps each bar's length equal to the tag's
 * current value. The constructor shows three fixed sample bars. Assigning Driver subscribes to its
 * ConstructionCompleted event. Only when that event fires does Driver_ConstructionCompleted parse
 * Collection through Deserialization, rebuild the axes and series, and hook each tag's
 * TagValueChanged event. Collection must therefore be set before the driver completes
 * construction, and ColorAxisXY is read only during that rebuild.
 */
using LiveCharts;

using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Drawing;
using QUADANIX;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.Data;
using QUADANIX.Chart;

namespace QUADANIX.iGaugeTool
{
    public class iRowChart : LiveCharts.WinForms.CartesianChart
    {
        public iRowChart()
        {
            InitializeComponent();
            // Sample bars for design view; Driver_ConstructionCompleted clears them before adding
            // the real series.
            Series = new SeriesCollection
      {
        new RowSeries
        {
          Title = "Value1",
          Values = new ChartValues<double>{10}
        }
      };
            Series.Add(new RowSeries
            {
                Title = "Value2",
                Values = new ChartValues<double> { 20 }
            });
            Series.Add(new RowSeries
            {
                Title = "Value3",
                Values = new ChartValues<double> { 30 }
            });
            // SharedYValues makes the tooltip list every series that shares the hovered Y
            // position, not just the bar under the pointer.
            DataTooltip = new DefaultTooltip()
            {
                SelectionMode = TooltipSelectionMode.SharedYValues
            };
            Size = new System.Drawing.Size(400, 200);

            LegendLocation = LegendLocation.Right;
        }



        private iDriver driver;
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get { return driver; }
            // The handler is removed from the previous driver before the new one is stored, so
            // reassigning, even to the same driver, leaves exactly one subscription.
            set
            {
                if (driver != null)
                    driver.ConstructionCompleted -= Driver_ConstructionCompleted;
                driver = value;
                if (driver != null)
                    driver.ConstructionCompleted += Driver_ConstructionCompleted;
            }
        }
        [System.ComponentModel.Category("QUADANIX Settings")]
        [System.ComponentModel.Description("Point collection of chart.")]
        [System.ComponentModel.Editor(typeof(BarChartSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Collection { get; set; } = "";
        [Category("QUADANIX Settings")]
        [Description("Choice Color for AxisX,AxisY")]
        public Color BackGroundColor
        {
            // Pass-through to the control's BackColor, with no storage of its own.
            get => this.BackColor;
            set
            {
                this.BackColor = value;
            }
        }

        /// <summary>
        /// Converted to a WPF brush for the axis foreground only when the chart is rebuilt, so a
        /// later change shows only after the next ConstructionCompleted.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Choice Color for AxisX,AxisY")]
        public Color ColorAxisXY { get; set; }

        private void Driver_ConstructionCompleted()
        {
            // Any exception thrown while parsing, looking up tags or building the chart is
            // swallowed, and the chart keeps whatever state it had reached. Code inside the
            // TagValueChanged handlers runs later, outside this try.
            try
            {
                // Runs before the early returns, so it runs even when Collection is empty.
                LicenseManagement.Instance.Start();
                if (string.IsNullOrEmpty(Collection)) return;
                var chartPoints = Deserialization();
                if (chartPoints == null) return;


                this.SynchronizedInvokeAction(() =>
                {
                    // LiveCharts axes and series take WPF brushes, so the System.Drawing colour is
                    // copied channel by channel.
                    System.Windows.Media.Brush axisBrush = new System.Windows.Media.SolidColorBrush(
       System.Windows.Media.Color.FromArgb(ColorAxisXY.A, ColorAxisXY.R, ColorAxisXY.G, ColorAxisXY.B));
                    // Clearing series and axes removes the sample bars. The Y axis gets a blank
                    // title because each bar is named by its legend entry.
                    Series.Clear();
                    AxisX.Clear();
                    AxisY.Clear();
                    AxisY.Add(new Axis { Title = "     ", Foreground = axisBrush });
                    AxisX.Add(new Axis { Title = "Value", Foreground = axisBrush });

                    foreach (var chartPoint in chartPoints)
                    {
                        Color color = chartPoint.Color;
                        System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(
                            System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
                        DataTool dataTool = new DataTool(driver, chartPoint.TagName);
                        // A value that does not parse gives a bar at 0 until the tag changes.
                        double.TryParse(dataTool.Value, out double value);
                        // Series are appended in chartPoints order and none are skipped, so series
                        // i belongs to the point whose indexTag is i. The change handler depends
                        // on this.
                        Series.Add(new RowSeries
                        {
                            Title = chartPoint.Alias,
                            Values = new ChartValues<double> { value },
                            Fill = brush
                        });
               
                    }
                    LegendLocation = LegendLocation.Right;
                });


                // Subscription stops at the first point whose name is not a tag, so that point and
                // every later one get no handler, although their bars were already drawn.
                foreach (var item in chartPoints)
                {
                    var dataTool = new DataTool(driver, item.TagName);
                    if (!dataTool.IsTag) return;
                    // Each iteration's item and dataTool are captured by this handler. On a
                    // change, points whose Tag object equals the changed one are matched, and the
                    // bar at item.indexTag gets a new single-value list. Example: with entries for
                    // tags A and B, a change of A to 7.5 matches only point 0, and Series[0]
                    // becomes {7.5}.
                    dataTool.Tag.TagValueChanged += (sender, e) => this.SynchronizedInvokeAction(() =>
                    {


                        foreach (var point in chartPoints)
                        {
                            var pointDataTool = new DataTool(driver, point.TagName);
                            if (dataTool.Tag == pointDataTool.Tag)
                            {

                                var series = Series[item.indexTag];
                                // A value that does not parse leaves the bar as it is.
                                if (!double.TryParse(dataTool.Value, out double value)) continue;
                                series.Values = new ChartValues<double> { value };
                            }
                        }

                    });
                }
            }
            catch { }
        }
        /// <summary>
        /// Parses Collection into chart points. Entries without exactly four fields are skipped, and
        /// indexTag counts the entries kept before this one. For example
        /// "A&amp;a&amp;Red&amp;x|B&amp;b&amp;Blue&amp;x" gives indexTag 0 and 1.
        /// </summary>
        private List<infoDataRowchart> Deserialization()
        {
            string[] strItems = Collection.Split('|');
            var numbersOfItems = strItems.Length;
            if (numbersOfItems == 0) return null;

            List<infoDataRowchart> infoPoints = new List<infoDataRowchart>();

            int i = 0;
            while (i < numbersOfItems)
            {
                string[] fields = strItems[i].Split('&');
                // An entry must split into exactly four &-separated fields. The fourth field is
                // not read here.
                if (fields.Length != 4) { i++; continue; }
                _tagName.Add(fields[0]);
                // For a name it does not recognise, Color.FromName gives a colour whose A, R, G
                // and B are zero, so that bar is drawn transparent.
                infoPoints.Add(new infoDataRowchart()
                {
                    TagName = fields[0],
                    Alias = fields[1],
                    Color = Color.FromName(fields[2]),
                    indexTag = infoPoints.Count


                });
                i++;
            }
            return infoPoints;
        }


        /// <summary>
        /// Receives the tag name of each kept entry, in Collection order.
        /// </summary>
        private List<string> _tagName = new List<string>();
     

        #region Component Designer generated code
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
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
    /// <summary>
    /// One parsed Collection entry. Alias becomes the legend title, and indexTag is both the
    /// entry's position among the kept entries and its series index.
    /// </summary>
    public class infoDataRowchart
    {
        public string TagName;
        public string Alias;
        public Color Color { get; set; }

        public int indexTag;
     
    }
}
