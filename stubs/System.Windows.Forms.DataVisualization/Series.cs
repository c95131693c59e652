// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own
// assembly throws NotImplementedException when a ChartArea or Series is added, and no registry
// serves the original. Only the members the program uses are here. This file holds the series and
// their points; a change to the points makes the owning chart repaint.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line,
        FastLine,
        StepLine
    }

    public enum ChartValueType
    {
        Auto,
        Double
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.Points.Chart = chart;
            chart.Repaint();
        }
    }

    public class Series
    {
        public string Name { get; set; }

        public string ChartArea { get; set; }

        public SeriesChartType ChartType { get; set; }

        // Values are always doubles here; these are only kept.
        public ChartValueType XValueType { get; set; }

        public ChartValueType YValueType { get; set; }

        public Color Color { get; set; } = Color.Black;

        public int BorderWidth { get; set; } = 1;

        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        // The chart that draws these points, set when their series is added to it.
        internal Chart Chart;

        internal DataPointCollection()
        {
        }

        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new double[] { yValue } });
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Chart?.Repaint();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Chart?.Repaint();
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }

        public double[] YValues { get; set; }
    }
}
