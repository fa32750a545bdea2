// Stand-in for the chart library LiveCharts 0.9 (namespace LiveCharts.Wpf), which the NuGet
// registry here does not serve. Only the types and members that src/ calls, as plain properties;
// series are WPF UIElements, and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    public abstract class Series : UIElement
    {
        public string Title { get; set; }
        public IChartValues Values { get; set; }
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public Geometry PointGeometry { get; set; }
        public bool DataLabels { get; set; }
        public Func<ChartPoint, string> LabelPoint { get; set; }
        public int ScalesYAt { get; set; }
    }

    public class ColumnSeries : Series
    {
    }

    public class RowSeries : Series
    {
    }

    public class StackedRowSeries : Series
    {
        public StackMode StackMode { get; set; }
    }

    public class LineSeries : Series
    {
        public double PointGeometrySize { get; set; }
    }

    public class PieSeries : Series
    {
    }

    public class Axis
    {
        public string Title { get; set; }
        public IList<string> Labels { get; set; }
        public Func<double, string> LabelFormatter { get; set; }
        public Brush Foreground { get; set; }
        public AxisPosition Position { get; set; }
        public bool IsMerged { get; set; }
        public SectionsCollection Sections { get; set; }
    }

    public class AxisSection
    {
        public double Value { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public DoubleCollection StrokeDashArray { get; set; }
    }

    public class SectionsCollection : List<AxisSection>
    {
    }

    public class DefaultTooltip
    {
        public TooltipSelectionMode SelectionMode { get; set; }
    }

    /// <summary>Point shapes of a line's markers, on a unit square; None draws no marker.</summary>
    public static class DefaultGeometries
    {
        public static Geometry Circle { get; } = new EllipseGeometry(new Point(0.5, 0.5), 0.5, 0.5);
        public static Geometry Square { get; } = new RectangleGeometry(new Rect(0, 0, 1, 1));
        public static Geometry Diamond { get; } = Geometry.Parse("M 0.5,0 L 1,0.5 L 0.5,1 L 0,0.5 Z");
        public static Geometry Triangle { get; } = Geometry.Parse("M 0.5,0 L 1,1 L 0,1 Z");
        public static Geometry None { get; } = null;
    }

    /// <summary>The gauge face that a SolidGauge holds.</summary>
    public class Gauge
    {
        public Brush Foreground { get; set; }
        public Visibility LabelsVisibility { get; set; }
    }
}
