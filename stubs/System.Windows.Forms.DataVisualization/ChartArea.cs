// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own
// assembly throws NotImplementedException when a ChartArea or Series is added, and no registry
// serves the original. Only the members the program uses are here. This file holds the chart area
// and its axes; their settings are read at the chart's next paint.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartDashStyle
    {
        NotSet,
        Dash,
        Solid
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        internal ChartAreaCollection()
        {
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }

        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();

        public Cursor CursorX { get; } = new Cursor();
    }

    public class Axis
    {
        internal Axis()
        {
        }

        // double.NaN means unset: the range is then taken from the points.
        public double Minimum { get; set; } = double.NaN;

        public double Maximum { get; set; } = double.NaN;

        public Grid MajorGrid { get; } = new Grid();

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public AxisScaleView ScaleView { get; } = new AxisScaleView();

        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
    }

    public class Grid
    {
        internal Grid()
        {
        }

        public Color LineColor { get; set; }

        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class LabelStyle
    {
        internal LabelStyle()
        {
        }

        // A composite format such as "{0:0.000}", used with string.Format.
        public string Format { get; set; }
    }

    // Zooming, scrolling and the cursor are not drawn; their settings are only kept.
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
