// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own
// assembly throws NotImplementedException when a ChartArea or Series is added, and no registry
// serves the original. Only the members the program uses are here. This file holds the series and
// their points; a change to a series or its points makes the owning chart repaint.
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
            Attach(item);
        }

        protected override void SetItem(int index, Series item)
        {
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
            chart.Repaint();
        }

        protected override void ClearItems()
        {
            foreach (Series series in this)
            {
                Detach(series);
            }
            base.ClearItems();
            chart.Repaint();
        }

        private void Attach(Series series)
        {
            if (series != null)
            {
                series.Changed = chart.Repaint;
            }
            chart.Repaint();
        }

        private static void Detach(Series series)
        {
            if (series != null)
            {
                series.Changed = null;
            }
        }
    }

    public class Series
    {
        private string name = string.Empty;
        private string chartArea = string.Empty;
        private SeriesChartType chartType = SeriesChartType.Line;
        private Color color = Color.Empty;
        private int borderWidth = 1;

        // Set by the collection that holds this series; null while the series is on its own.
        internal Action Changed;

        public Series()
        {
            Points = new DataPointCollection(Notify);
        }

        public string Name
        {
            get { return name; }
            set { name = value ?? string.Empty; Notify(); }
        }

        public string ChartArea
        {
            get { return chartArea; }
            set { chartArea = value ?? string.Empty; Notify(); }
        }

        public SeriesChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; Notify(); }
        }

        // Values are always doubles here; these are only kept.
        public ChartValueType XValueType { get; set; }

        public ChartValueType YValueType { get; set; }

        public Color Color
        {
            get { return color; }
            set { color = value; Notify(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Notify(); }
        }

        public DataPointCollection Points { get; }

        private void Notify()
        {
            Changed?.Invoke();
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Action changed;

        internal DataPointCollection(Action changed)
        {
            this.changed = changed;
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new double[] { yValue } });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            base.SetItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }
    }

    public class DataPoint
    {
        public DataPoint()
        {
            YValues = new double[] { 0.0 };
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }
    }
}
