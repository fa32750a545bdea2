// Stand-in for the chart library LiveCharts 0.9 (namespace LiveCharts), which the NuGet registry
// here does not serve. Only the types and members that src/ calls, as plain collections and
// values; nothing is drawn.
using System.Collections;
using System.Collections.Generic;

namespace LiveCharts
{
    public enum LegendLocation { Bottom, Right }

    public enum AxisPosition { LeftBottom, RightTop }

    public enum StackMode { Values }

    public enum TooltipSelectionMode { SharedYValues }

    public interface IChartValues : IList
    {
    }

    public class ChartValues<T> : List<T>, IChartValues
    {
    }

    public class SeriesCollection : List<Wpf.Series>
    {
    }

    public class ChartPoint
    {
        public double Y { get; set; }
        public double Participation { get; set; }
    }
}
