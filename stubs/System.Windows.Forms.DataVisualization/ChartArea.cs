// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own
// assembly throws NotImplementedException when a ChartArea or Series is added, and no registry
// serves the original. Only the members the program uses are here. This file holds the chart area
// and its axes; a change to a setting that shows makes the owning chart repaint.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartDashStyle
    {
        NotSet,
        Dash,
        DashDot,
        DashDotDot,
        Dot,
        Solid
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        private readonly Chart chart;

        internal ChartAreaCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, ChartArea item)
        {
            base.InsertItem(index, item);
            Attach(item);
        }

        protected override void SetItem(int index, ChartArea item)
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
            foreach (ChartArea area in this)
            {
                Detach(area);
            }
            base.ClearItems();
            chart.Repaint();
        }

        private void Attach(ChartArea area)
        {
            if (area != null)
            {
                area.Changed = chart.Repaint;
            }
            chart.Repaint();
        }

        private static void Detach(ChartArea area)
        {
            if (area != null)
            {
                area.Changed = null;
            }
        }
    }

    public class ChartArea
    {
        private string name = string.Empty;

        // Set by the collection that holds this area; null while the area is on its own.
        internal Action Changed;

        public ChartArea()
        {
            AxisX = new Axis(Notify);
            AxisY = new Axis(Notify);
            CursorX = new Cursor();
        }

        public string Name
        {
            get { return name; }
            set { name = value ?? string.Empty; Notify(); }
        }

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        public Cursor CursorX { get; }

        private void Notify()
        {
            Changed?.Invoke();
        }
    }

    public class Axis
    {
        private readonly Action changed;
        private double minimum = double.NaN;
        private double maximum = double.NaN;

        internal Axis(Action changed)
        {
            this.changed = changed;
            MajorGrid = new Grid(changed);
            LabelStyle = new LabelStyle(changed);
            ScaleView = new AxisScaleView();
            ScrollBar = new AxisScrollBar();
        }

        // double.NaN means unset: the range is then taken from the points.
        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; changed(); }
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; changed(); }
        }

        public Grid MajorGrid { get; }

        public LabelStyle LabelStyle { get; }

        public AxisScaleView ScaleView { get; }

        public AxisScrollBar ScrollBar { get; }
    }

    public class Grid
    {
        private readonly Action changed;
        private Color lineColor = Color.Empty;
        private ChartDashStyle lineDashStyle = ChartDashStyle.NotSet;

        internal Grid(Action changed)
        {
            this.changed = changed;
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; changed(); }
        }

        public ChartDashStyle LineDashStyle
        {
            get { return lineDashStyle; }
            set { lineDashStyle = value; changed(); }
        }
    }

    public class LabelStyle
    {
        private readonly Action changed;
        private string format = string.Empty;

        internal LabelStyle(Action changed)
        {
            this.changed = changed;
        }

        // A composite format such as "{0:0.000}", used with string.Format.
        public string Format
        {
            get { return format; }
            set { format = value ?? string.Empty; changed(); }
        }
    }

    // Zooming is not drawn; the settings are only kept.
    public class AxisScaleView
    {
        internal AxisScaleView()
        {
        }

        public bool Zoomable { get; set; }

        public void ZoomReset(int numberOfViews)
        {
        }
    }

    public class AxisScrollBar
    {
        internal AxisScrollBar()
        {
        }

        public bool IsPositionedInside { get; set; }
    }

    public class Cursor
    {
        internal Cursor()
        {
        }

        public bool IsUserEnabled { get; set; }

        public bool IsUserSelectionEnabled { get; set; }
    }
}
