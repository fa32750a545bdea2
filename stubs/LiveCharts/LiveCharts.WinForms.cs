// Stand-in for the chart library LiveCharts 0.9 (namespace LiveCharts.WinForms), which the NuGet
// registry here does not serve. The charts are Windows Forms controls holding their series and
// axes as plain collections and values; nothing is drawn.
using System.Collections.Generic;
using System.Windows.Forms;
using LiveCharts.Wpf;

namespace LiveCharts.WinForms
{
    public class CartesianChart : UserControl
    {
        public SeriesCollection Series { get; set; } = new SeriesCollection();
        public List<Axis> AxisX { get; } = new List<Axis>();
        public List<Axis> AxisY { get; } = new List<Axis>();
        public LegendLocation LegendLocation { get; set; }
        public DefaultTooltip DataTooltip { get; set; }
    }

    public class PieChart : UserControl
    {
        public SeriesCollection Series { get; set; } = new SeriesCollection();
        public LegendLocation LegendLocation { get; set; }
        public double InnerRadius { get; set; }
    }

    public class SolidGauge : UserControl
    {
        public double From { get; set; }
        public double To { get; set; }
        public double Value { get; set; }
        public bool Uses360Mode { get; set; }
        public double? InnerRadius { get; set; }
        public double FontSize { get; set; }
        public double? HighFontSize { get; set; }
        public System.Windows.Media.Color FromColor { get; set; }
        public System.Windows.Media.Color ToColor { get; set; }
        public Gauge Base { get; } = new Gauge();
    }
}
