/*
 * Displays live tag values as a multi-line chart with one Y axis per configured tag. Setting
 * Driver subscribes to its ConstructionCompleted event. When that event fires, the Collection
 * string is parsed into entries and the placeholder series and axes from the constructor are
 * cleared. Each entry then gets a Y axis, plus a line series if its tag currently reads as a
 * number. Handlers on the tags append new samples to each entry's rolling value and label lists,
 * capped at SampleQuantity, and push them back into the series and the shared time axis.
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

namespace QUADANIX.iGaugeTool
{
    public class iLineChartMultiAxes : LiveCharts.WinForms.CartesianChart
    {
        /// <summary>
        /// Driver whose completion event starts the chart setup; it is kept in a field so the
        /// setter can unsubscribe from the previous driver.
        /// </summary>
        private iDriver driver;

        /// <summary>
        /// Entries are separated by '|', and each has four '&amp;'-separated fields: tag name,
        /// alias, colour name and point shape, for example
        /// "T1&amp;Flow&amp;Red&amp;Square|T2&amp;Level&amp;Blue&amp;None".
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Point collection of chart.")]
        [Editor(typeof(Chart.BarChartSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Collection { get; set; } = "";
        /// <summary>
        /// Maximum number of samples kept per entry; once the count goes past it, the oldest value
        /// and label are dropped together.
        /// </summary>
        private int _samplequantity = 100;
        /// <summary>
        /// Tag names gathered while parsing; each parse adds to this list and nothing clears it.
        /// </summary>
        private List<string> _tagName = new List<string>();
        private IContainer components = null;
        public iLineChartMultiAxes()
        {
            InitializeComponent();
            #region LiveChart design
            // Placeholder series and axes shown until the driver completes. Each series binds
            // through ScalesYAt to the Y axis with the same index, and setup clears all of them.
            Series.Add(new LineSeries
            {
                Values = new ChartValues<double> { 1, 5, 3, 5, 3 },
                ScalesYAt = 0
            });
            Series.Add(new LineSeries
            {
                Values = new ChartValues<double> { 20, 30, 70, 20, 10 },
                ScalesYAt = 1
            });
            Series.Add(new LineSeries
            {
                Values = new ChartValues<double> { 600, 300, 200, 600, 800 },
                ScalesYAt = 2
            });

            AxisY.Add(
                new LiveCharts.Wpf.Axis
                {
                    Foreground = Brushes.DodgerBlue,
                    Title = "Blue Axis"
                });

            AxisY.Add(
                new LiveCharts.Wpf.Axis
                {
                    Foreground = Brushes.IndianRed,
                    Title = "Red Axis",
                    Position = LiveCharts.AxisPosition.RightTop
                });

            AxisY.Add(
                new LiveCharts.Wpf.Axis
                {
                    Foreground = Brushes.DarkOliveGreen,
                    Title = "Green Axis",
                    Position = LiveCharts.AxisPosition.RightTop
                });
            #endregion
            this.Size = new Size(649, 296);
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
                // rebuilding this chart. Assigning the same driver again still leaves exactly one
                // subscription, because it is removed before it is added.
                if (driver != null) driver.ConstructionCompleted -= Driver_ConstructionCompleted;

                driver = value;

                if (driver != null) driver.ConstructionCompleted += Driver_ConstructionCompleted;
            }
        }
        /// <summary>
        /// Read only during setup, to colour the time axis, so changing it later has no effect
        /// until setup runs again.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Choice Color for AxisX,AxisY")]
        public Color ColorAxisXY { get; set; }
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
        /// <summary>
        /// Read on every sample append, so a new value takes effect at the next append rather than
        /// at once.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Choice quantity Value display in ")]
        public int SampleQuantity
        {
            get => _samplequantity;
            set
            {
                _samplequantity = value;
            }
        }
        private void Driver_ConstructionCompleted()
        {
            // Any exception during setup or handler subscription is caught and discarded, leaving
            // the chart in whatever state the setup had reached.
            try
            {
                LicenseManagement.Instance.Start();

                // With no Collection, the placeholder chart from the constructor stays in place.
                if (string.IsNullOrEmpty(Collection)) return;

                List<infoDataLineChartMultiAxes> chartPoints = Deserialization();

                if (chartPoints == null) return;

                // Marks the first entry, whose Y axis keeps the default position; every later
                // entry's axis is placed at RightTop.
                bool IsInitial = true;

                double ExacValue;

                this.SynchronizedInvokeAction(() =>
                {
                    // pointGeometry carries over between items, so an unrecognised TypeLegend
                    // reuses the previous item's shape, or Circle for the first item.
                    Geometry pointGeometry = LiveCharts.Wpf.DefaultGeometries.Circle;
                    // LiveCharts axes take WPF brushes, so the System.Drawing colour is converted
                    // by copying its A, R, G and B channels.
                    Brush brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(this.ColorAxisXY.A, this.ColorAxisXY.R, this.ColorAxisXY.G, this.ColorAxisXY.B));
                    //Remove visual series and axiss
                    AxisX.Clear();
                    AxisY.Clear();
                    Series.Clear();
                    // The single X axis sits at index 0, which the tag handlers later fill with
                    // timestamp labels.
                    AxisX.Add(new Axis
                    {
                        Title = "Time",
                        Foreground = brush,
                    });
                    foreach (var item in chartPoints)
                    {
                        Color colorConvert = item.FillColor;
                        Brush brushConvert = new SolidColorBrush(System.Windows.Media.Color.FromArgb(colorConvert.A, colorConvert.R, colorConvert.G, colorConvert.B));

                        DataTool dataTool = new DataTool(driver, item.TagName);
                        // Strings other than the five listed leave pointGeometry unchanged.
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
                        if (IsInitial)
                        {
                            IsInitial = false;
                            AxisY.Add(
                            new LiveCharts.Wpf.Axis
                            {
                                Title = item.Alias,
                                Foreground = brushConvert,
                            });
                        }
                        else
                        {
                            AxisY.Add(
                            new LiveCharts.Wpf.Axis
                            {
                                Title = item.Alias,
                                Foreground = brushConvert,
                                Position = LiveCharts.AxisPosition.RightTop,
                            });
                        }

                        // A series is added only when the tag value parses as a double, yet a Y
                        // axis is added for every item, so the series' place is kept in indexSeries.
                        if (double.TryParse(dataTool.Value, out double value))
                        {
                            // The value read at setup becomes the first sample, so each parsed
                            // entry starts its rolling list with one value and one label.
                            item.AllValue.Add(value);
                            item.AllLabel.Add(DateTime.Now.ToString("dd MM yyyy hh:mm:ss"));
                            // Keeps a rolling window. With SampleQuantity 100, the 101st value
                            // makes the count 101, so index 0 is removed and the count returns to
                            // 100; the label list is trimmed in step.
                            if (item.AllValue.Count > SampleQuantity)
                            {
                                item.AllValue.RemoveAt(0);
                                item.AllLabel.RemoveAt(0);
                            }
                            item.indexSeries = Series.Count;
                            // Values refers to the entry's own list. ScalesYAt uses indexTag, the
                            // entry's position among parsed entries, which equals the index of the
                            // Y axis just added for it because the axes were cleared and are added
                            // in the same order.
                            Series.Add(new LiveCharts.Wpf.LineSeries
                            {
                                Title = item.Alias,
                                Values = item.AllValue,
                                Stroke = brushConvert,
                                PointGeometry = pointGeometry,
                                PointGeometrySize = 10,
                                ScalesYAt = item.indexTag,
                            });
                        }
                    }
                    // The legend is placed on the right once every series has been added.
                    LegendLocation = LegendLocation.Right;

                });

                // Subscribes a handler to each entry's tag. When any of those tags changes, its
                // handler re-reads every entry's tag and appends a sample to each entry whose
                // value parses.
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

                            // ExacValue is a captured variable shared by every handler closure.
                            if (double.TryParse(dataToolII.Value, out ExacValue))
                            {
                                itemII.AllValue.Add(ExacValue);
                                itemII.AllLabel.Add(DateTime.Now.ToString("dd MM yyyy hh:mm:ss"));
                                if (itemII.AllValue.Count > SampleQuantity)
                                {
                                    itemII.AllValue.RemoveAt(0);

                                    itemII.AllLabel.RemoveAt(0);
                                }
                                // An entry whose first value did not parse has no series.
                                if (itemII.indexSeries >= 0)
                                    Series[itemII.indexSeries].Values = itemII.AllValue;
                                // The time-axis labels are overwritten on each parsed entry, so
                                // they end up showing the timestamps of the last entry that parsed
                                // in the loop.
                                AxisX[0].Labels = itemII.AllLabel.ToArray();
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
        private List<infoDataLineChartMultiAxes> Deserialization()
        {
            // Splits Collection into entries at '|' and each entry into its fields at '&'.
            string[] points = Collection.Split('|');

            int length = points.Length;

            if (length == 0) return null;

            List<infoDataLineChartMultiAxes> chartPoints = new List<infoDataLineChartMultiAxes>();

            for (int loop = 0; loop < length; loop++)
            {
                string[] attributes = points[loop].Split('&');

                // Entries without exactly four fields are skipped. For
                // "T1&Flow&Red&Square|bad|T2&Level&Blue&None", "bad" is dropped, so T2 gets
                // indexTag 1 rather than 2.
                if (attributes.Length != 4) continue;
                //Collect tag for checking change
                _tagName.Add(attributes[0]);
                chartPoints.Add(new infoDataLineChartMultiAxes
                {
                    TagName = attributes[0],
                    Alias = attributes[1],
                    FillColor = Color.FromName(attributes[2]),
                    indexTag = chartPoints.Count,
                    TypeLegend = attributes[3]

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
    /// Per-tag state shared by setup and the change handlers: the parsed settings plus the rolling
    /// value and label lists, which are kept the same length.
    /// </summary>
    public class infoDataLineChartMultiAxes
    {
        public string TagName;
        public string Alias;
        public Color FillColor { get; set; }
        public System.Windows.Media.Brush brush;
        public int indexTag;
        /// <summary>
        /// Stays -1 until a series is added for the entry; the handlers check it before indexing
        /// Series.
        /// </summary>
        public int indexSeries = -1;
        public string TypeLegend;
        /// <summary>
        /// Assigned directly as the series' Values, so the series and the entry share this one
        /// list.
        /// </summary>
        public ChartValues<double> AllValue = new ChartValues<double>();
        public List<string> AllLabel = new List<string>();
    }
}
