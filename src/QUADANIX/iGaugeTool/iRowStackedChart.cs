/*
 * Draws a horizontal stacked bar chart in which each configured tag contributes one series holding
 * its last four readings. Each reading sits at a Y-axis slot labelled with the time it was taken.
 * Assigning Driver subscribes to ConstructionCompleted. When that event fires,
 * Driver_ConstructionCompleted parses Collection, seeds each point with a first reading, builds
 * one series per point whose reading parses, and hooks each tag's TagValueChanged. Each
 * infoDataRowStackedChart owns its AllValue and AllLabel lists. Its series uses that same AllValue
 * object as Values, and the two lists grow and shrink together, so they stay index-aligned.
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
    public class iRowStackedChart : LiveCharts.WinForms.CartesianChart
    {
        public iRowStackedChart()
        {
            InitializeComponent();

            Series = new SeriesCollection
            {
                new StackedRowSeries
                {
                // StackMode.Values stacks the absolute values, so a bar's total length is the sum
                // of the series values in that row.
                Values = new ChartValues<double> {4, 5, 6, 8},
                    StackMode = StackMode.Values,
                    DataLabels = true
                },
                new StackedRowSeries
                {
                Values = new ChartValues<double> {2, 5, 6, 7},
                    StackMode = StackMode.Values
,
                    DataLabels = true
                }
            };

            Series.Add(new StackedRowSeries
            {
                Values = new ChartValues<double> { 6, 2, 7 },
                StackMode = StackMode.Values,
                DataLabels = true
            });

            // The third sample series gets a fourth value, so all three sample series line up with
            // the four Y labels.
            Series[2].Values.Add(4d);

            AxisY.Add(new Axis
            {
                Title = "Browser",
                Labels = new[] { "Chrome", "Mozilla", "Opera", "IE" }
            });
            AxisX.Add(new Axis
            {
                Title = "Value"
            });
            DataTooltip = new DefaultTooltip()
            {
                SelectionMode = TooltipSelectionMode.SharedYValues
            };
            Size = new System.Drawing.Size(649, 296);
        }

        private iDriver driver;
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get { return driver; }
            // The old driver's handler is removed first, so reassignment never leaves two
            // subscriptions.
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
        public Color ColorAxisXY { get; set; }
        [Category("QUADANIX Settings")]
        [Description("Choice Color for AxisX,AxisY")]
        public Color BackGroundColor
        {
            // Pass-through to BackColor, with no backing field.
            get => this.BackColor;
            set
            {
                this.BackColor = value;
            }
        }
        private void Driver_ConstructionCompleted()
        {
            try
            {
                // Declared outside the handlers, so every TagValueChanged handler created below
                // captures and writes this one variable.
                double ExacValue;
                // Runs before the early returns, even when Collection is empty.
                LicenseManagement.Instance.Start();
                if (string.IsNullOrEmpty(Collection)) return;
                var chartPoints = Deserialization();
                if (chartPoints == null) return;
                this.SynchronizedInvokeAction(() =>
                {
                    double InitialValue;
                    // The System.Drawing colour is copied into a WPF brush because LiveCharts axes
                    // use WPF brushes.
                    System.Windows.Media.Brush axisBrush = new System.Windows.Media.SolidColorBrush(
       System.Windows.Media.Color.FromArgb(ColorAxisXY.A, ColorAxisXY.R, ColorAxisXY.G, ColorAxisXY.B));
                    AxisX.Clear();
                    AxisY.Clear();
                    // Removes the sample series before the configured ones are added.
                    Series.Clear();
                    AxisY.Add(new Axis { Title = "Time", Foreground= axisBrush});
                    AxisX.Add(new Axis { Title = "Value", Foreground = axisBrush });

                    foreach (var chartPoint in chartPoints)
                    {
                    Color color = chartPoint.FillColor  ;
                        System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(
            System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
                        DataTool dataTool = new DataTool(driver, chartPoint.TagName);

                        // A tag whose value does not parse as a double gets no series at all;
                        // indexSeries keeps the place of each series added.
                        if (double.TryParse(dataTool.Value, out InitialValue))
                        {
                            // Each reading is paired with a timestamp at the same index. The
                            // format uses hh, a 12-hour clock with no AM/PM marker.
                            chartPoint.AllValue.Add(InitialValue);
                            chartPoint.AllLabel.Add(DateTime.Now.ToString("dd MM yyyy hh:mm:ss"));
                            // Keeps a window of four readings. Example: the window 3,5,2,9
                            // receives 4, briefly holds five values, and becomes 5,2,9,4 after the
                            // oldest value and its label are removed.
                            if (chartPoint.AllValue.Count > 4)
                            {
                                chartPoint.AllValue.RemoveAt(0);
                                chartPoint.AllLabel.RemoveAt(0);
                            }
                            // Series.Count read just before Add equals the position the new series
                            // will take.
                            chartPoint.indexSeries = Series.Count;
                            // Values refers to the point's own AllValue list, so later Adds and
                            // RemoveAts on that list act on what this series shows.
                            Series.Add(new StackedRowSeries
                            {
                                Title = chartPoint.Alias,
                                Values = chartPoint.AllValue,
                                Fill = brush,
                                DataLabels = true
                            });
                        }
                    }
                    LegendLocation = LegendLocation.Right;
                });
                foreach (var item in chartPoints)
                {

                    var dataTool = new DataTool(driver, item.TagName);
                    // The first name that is not a tag ends the loop, so that point and every
                    // later one get no handler.
                    if (!dataTool.IsTag) return;
                    // A change on any watched tag re-reads every point, not just the changed one.
                    // With tags A and B, a change of A adds a reading and timestamp to both A's
                    // and B's windows.
                    dataTool.Tag.TagValueChanged += (sender, e) => this.SynchronizedInvokeAction(() => {
                        foreach (var point in chartPoints)
                        {
                          
                            
                            var pointDataTool = new DataTool(driver, point.TagName);
                  

                            // The series is picked by indexSeries. The Y-axis labels are replaced
                            // with each point's labels in turn, so the last parsed point's times
                            // are shown.
                            if(double.TryParse(pointDataTool.Value, out ExacValue))
                            {
                                point.AllValue.Add(ExacValue);
                                point.AllLabel.Add(DateTime.Now.ToString    ("dd MM yyyy hh:mm:ss"));
                                // Same four-reading window as at build time, applied to the value
                                // and label together.
                                if (point.AllValue.Count > 4)
                                {
                                    point.AllValue.RemoveAt(0);
                                    point.AllLabel.RemoveAt(0);
                                }
                             
                                            //row series values
                                if (point.indexSeries >= 0)
                                    Series[point.indexSeries].Values = point.AllValue;
                                    //Axis Value
                                    AxisY[0].Labels = point.AllLabel.ToArray();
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
        /// Same format as the plain row chart. Skipped entries use up no index, so indexTag counts
        /// the entries kept before. For example "A&amp;a&amp;Red&amp;x" alone gives indexTag 0.
        /// </summary>
        private List<infoDataRowStackedChart> Deserialization()
        {
            // An empty Collection never reaches here, because the caller returns first.
            string[] strItems = Collection.Split('|');
            var numbersOfItems = strItems.Length;
            if (numbersOfItems == 0) return null;

            List<infoDataRowStackedChart> infoPoints = new List<infoDataRowStackedChart>();

            int i = 0;
            while (i < numbersOfItems)
            {
                string[] fields = strItems[i].Split('&');
                // Entries without exactly four &-separated fields are dropped. Only the first
                // three fields are read.
                if (fields.Length != 4) { i++; continue; }
                _tagName.Add(fields[0]);
                infoPoints.Add(new infoDataRowStackedChart()
                {
                    TagName = fields[0],
                    Alias = fields[1],
                    FillColor = Color.FromName(fields[2]),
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
            // The components container is released only on an explicit Dispose.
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
    /// One parsed Collection entry together with its rolling window of readings and their
    /// timestamps.
    /// </summary>
    public class infoDataRowStackedChart
    {
        public string TagName;
        public string Alias;
        public System.Windows.Media.Brush brush ;
       public int indexTag ;
        /// <summary>
        /// -1 means no series was built for this point. Otherwise it is the point's position in
        /// Series.
        /// </summary>
        public int indexSeries = -1;
        public Color FillColor { get; set; }

 
        /// <summary>
        /// Holds at most four values after each update, and serves as the Values of this point's
        /// series.
        /// </summary>
        public ChartValues<double> AllValue = new ChartValues<double>();
        /// <summary>
        /// Timestamps parallel to AllValue, copied into the Y-axis labels on each update.
        /// </summary>
        public List<string> AllLabel = new List<string>();

    }
}
