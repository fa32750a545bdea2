/*
 * Shows each configured tag's current value as a pie slice labelled with that value and its share
 * of the total. Setting Driver subscribes to its ConstructionCompleted event. When that fires, the
 * Collection string is parsed into entries, the placeholder slices from the constructor are
 * replaced, and a slice is added for each tag whose current value parses as a number. A handler on
 * each tag then replaces the matching slice's value when that tag changes, finding the slice
 * through the index stored on its entry.
 */
using QUADANIX.ToolExtensions.Data;
using QUADANIX.ToolExtensions.ExtensionMethods;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using Brush = System.Windows.Media.Brush;
using Color = System.Drawing.Color;
using Axis = LiveCharts.Wpf.Axis;
using Point = System.Drawing.Point;

namespace QUADANIX.iGaugeTool
{
    public class iPieChart : LiveCharts.WinForms.PieChart
    {
        private iDriver driver;

        /// <summary>
        /// Entries are separated by '|', each with four '&amp;'-separated fields. The first three
        /// are used as tag name, alias and colour name; the fourth must be present but is not read.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Point collection of chart.")]
        [Editor(typeof(Chart.BarChartSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Collection { get; set; } = "";
        
        /// <summary>
        /// Tag names gathered while parsing; each parse adds to this list and nothing clears it.
        /// </summary>
        private List<string> _tagName = new List<string>();
        private IContainer components = null;
        public iPieChart()
        {
            InitializeComponent();
            // A label shows the slice value and its share of the total. For example, 3 out of a
            // total of 15 prints as 3 followed by 20.00% in brackets, with the percent layout
            // depending on culture.
            Func<ChartPoint, string> labelPoint = chartPoint =>
            string.Format("{0} ({1:P})", chartPoint.Y, chartPoint.Participation);

            // Placeholder slices shown until the driver completes; setup replaces the whole
            // collection.
            Series = new SeriesCollection
            {
                new PieSeries
                {
                    Title = "Maria",
                    Values = new ChartValues<double> {3},
                    DataLabels = true,
                    LabelPoint = labelPoint,
                },
                new PieSeries
                {
                    Title = "Charles",
                    Values = new ChartValues<double> {4},
                    DataLabels = true,
                    LabelPoint = labelPoint,
                },
                new PieSeries
                {
                    Title = "Frida",
                    Values = new ChartValues<double> {6},
                    DataLabels = true,
                    LabelPoint = labelPoint,
                },
                new PieSeries
                {
                    Title = "Frederic",
                    Values = new ChartValues<double> {2},
                    DataLabels = true,
                    LabelPoint = labelPoint
                }

            };
            this.Size = new System.Drawing.Size(327, 291);
            LegendLocation = LegendLocation.Bottom;
        }
        /// <summary>
        /// Gets or sets driver.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get => driver;
            set
            {
                // Unsubscribing from the old driver first keeps a replaced driver from still
                // rebuilding this chart, and reassigning the same driver leaves one subscription.
                if (driver != null) driver.ConstructionCompleted -= Driver_ConstructionCompleted;

                driver = value;

                if (driver != null) driver.ConstructionCompleted += Driver_ConstructionCompleted;
            }
        }
        /// <summary>
        /// Passes straight through to the base chart's InnerRadius: zero draws a full pie, and
        /// larger values draw a ring.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Inner Radius of PieChart")]
        public double Inner_Radius
        {
            get
            {
                return this.InnerRadius;
            }
            set
            {
                this.InnerRadius = value;
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Choice Color for AxisX,AxisY")]
        public Color BackGroundColor
        {
            get => BackColor;
            set
            {
                BackColor = value;
            }
        }
        private void Driver_ConstructionCompleted()
        {
            try
            {
                // Any exception during setup or handler subscription is caught and discarded,
                // leaving the chart in whatever state the setup had reached.
                LicenseManagement.Instance.Start();

                if (string.IsNullOrEmpty(Collection)) return;

                List<infoDataPieChart> chartPoints = Deserialization();

                if (chartPoints == null) return;

                double ExacValue;

                this.SynchronizedInvokeAction(() =>
                {
                    // A new collection drops the placeholder slices. Slices are then added in
                    // entry order, skipping tags whose value does not parse.
                    Series = new SeriesCollection();

                    Func<ChartPoint, string> labelPoint = chartPoint =>
                    string.Format("{0} ({1:P})", chartPoint.Y, chartPoint.Participation);

                    foreach (var item in chartPoints)
                    {
                        Color colorConvert = item.FillColor;
                        // PieSeries fills take WPF brushes, so the System.Drawing colour's ARGB
                        // channels are copied into one.
                        Brush brushConvert = new SolidColorBrush(System.Windows.Media.Color.FromArgb(colorConvert.A, colorConvert.R, colorConvert.G, colorConvert.B));

                        DataTool dataTool = new DataTool(driver, item.TagName);

                        // Tags whose current value does not parse produce no slice; indexSeries
                        // keeps the place of each slice added.
                        if (double.TryParse(dataTool.Value, out double value))
                        {
                            item.indexSeries = Series.Count;
                            Series.Add(new PieSeries()
                            {
                                Title = item.Alias,
                                Values = new ChartValues<double>() { value },
                                Fill = brushConvert,
                                DataLabels = true,
                                LabelPoint = labelPoint
                            });
                        }
                    }
                    LegendLocation = LegendLocation.Bottom;
                });


                // Subscribes a handler to each entry's tag so that slice values follow later tag
                // changes.
                foreach (var item in chartPoints)
                {
                    DataTool dataTool = new DataTool(driver, item.TagName);
                    if (!dataTool.IsTag) return;

                    dataTool.Tag.TagValueChanged += (object sender, TagValueEventArgs e) =>
                    this.SynchronizedInvokeAction(() =>
                    {
                        foreach (var itemII in chartPoints)
                        {
                            DataTool dataToolII = new DataTool(driver, itemII.TagName);
                            // Only entries reading the same Tag object as the one that changed are
                            // updated; the other slices keep their values.
                            if (dataTool.Tag == dataToolII.Tag)
                            {
                                // The new value is read through the changed tag's DataTool. If the
                                // entry has no slice or the value does not parse, the pie is left
                                // as it is.
                                if (itemII.indexSeries >= 0 && double.TryParse(dataTool.Value, out ExacValue))
                                {
                                    // indexSeries is the slice's place, -1 when it has none.
                                    var slice = this.Series[itemII.indexSeries];
                                    // Replacing Values with a one-element collection keeps each
                                    // slice at exactly one value.
                                    slice.Values = new ChartValues<double> { ExacValue };
                                }
                            }
                        }
                    });
                }
            }
            catch
            {
            }
        }
        //Extract raw chart data & return List of data chart information
        private List<infoDataPieChart> Deserialization()
        {
            string[] points = Collection.Split('|');

            int length = points.Length;

            if (length == 0) return null;

            List<infoDataPieChart> chartPoints = new List<infoDataPieChart>();

            for (int loop = 0; loop < length; loop++)
            {
                string[] attributes = points[loop].Split('&');

                // Entries without exactly four fields are skipped, and indexTag counts only the
                // accepted entries, so the indices have no gaps.
                if (attributes.Length != 4) continue;
                //Collect tag for checking change
                _tagName.Add(attributes[0]);
                chartPoints.Add(new infoDataPieChart
                {
                    TagName = attributes[0],
                    Alias = attributes[1],
                    FillColor = Color.FromName(attributes[2]),
                    indexTag = chartPoints.Count,

                });
            }
            return chartPoints;
        }
        /// <summary>
        /// Releases the component container created in InitializeComponent, then lets the base
        /// chart dispose.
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
            components = new Container();
        }
    }
    /// <summary>
    /// Per-tag state shared by setup and the change handlers: the parsed settings and the index of
    /// the slice drawn for the tag.
    /// </summary>
    public class infoDataPieChart
    {
        public string TagName;
        public string Alias;
        public Color FillColor { get; set; }
        public System.Windows.Media.Brush brush;
        public int indexTag;
        public int indexSeries = -1;
    }
}
