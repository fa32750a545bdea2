/*
 * Builds a fixed column chart when constructed. It has one series of five values with X labels Jan
 * to May and a dashed green section at 7 on a merged Y axis. Nothing in the class changes the
 * chart after construction.
 */
using LiveCharts;
using System.Windows.Media;
using System.Drawing;


using LiveCharts.Wpf;
using LiveCharts.WinForms;

namespace iGaugeLiveChart
{
    public class iColumnLineChart: LiveCharts.WinForms.CartesianChart
    {
        private System.ComponentModel.IContainer components = null;

        public iColumnLineChart()
        {
			InitializeComponent();
            var columnSeries = new ColumnSeries
            {
                Values = new ChartValues<double>{2,6,8,9,4}
            };
            Series.Add(columnSeries);
			AxisY.Add(new Axis
            {
                IsMerged = true,
                Sections = new SectionsCollection
                {
                    new AxisSection
                    {
                        
                        Value = 7,
                        Stroke = System.Windows.Media.Brushes.Green,
                        StrokeThickness = 2,
                        StrokeDashArray = new System.Windows.Media.DoubleCollection(new[]{ 5.0d})
                        
                    }
                }
            });

            AxisX.Add(new Axis
            {
                Labels = new[] { "Jan", "Feb", "Mar", "Apr", "May" },

            });
            // Sets the column series' attached Panel.ZIndex to 0, so elements given a higher value
            // draw over it.
            System.Windows.Controls.Panel.SetZIndex(columnSeries, 0);
        }

        /// <summary>
        /// Disposes the container from InitializeComponent, then the base chart.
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
}
