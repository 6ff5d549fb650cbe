// Stand-in for MSGraph's object model: just enough for the add-in's code to run here; not Office.
using System.Collections.Generic;
using System.Linq;
using Sync = Microsoft.Office.Interop.PowerPoint.Sync;

namespace Microsoft.Office.Interop.Graph
{
    public enum XlChartType { xlPie = 5, xlColumnClustered = 51, xl3DBarClustered = 60 }
    public enum XlAxisType { xlCategory = 1 }
    public enum XlAxisGroup { xlPrimary = 1 }
    public enum XlLineStyle { xlLineStyleNone = -4142 }
    public enum XlDataLabelsType { xlDataLabelsShowValue = 2 }

    /// <summary>
    /// An embedded MSGraph chart and its datasheet: row 1 from column 2 holds the categories,
    /// column 1 from row 2 the series names, values in between. A new chart has one empty series.
    /// </summary>
    public class Chart
    {
        internal readonly Dictionary<int, Series> series = new Dictionary<int, Series>();

        public Chart()
        {
            Application = new Application(this);
        }

        public XlChartType ChartType { get; set; } = XlChartType.xlColumnClustered;
        public bool HasLegend { get; set; } = true;
        public bool HasTitle { get; set; }
        public ChartTitle ChartTitle { get; } = new ChartTitle();
        public PlotArea PlotArea { get; } = new PlotArea();
        public Application Application { get; }
        internal Axis CategoryAxis { get; } = new Axis();

        /// <summary>
        /// Type and AxisGroup are ignored, so every call gives the one category axis. MSGraph
        /// returns the axis asked for, such as the value axis.
        /// </summary>
        public Axis Axes(XlAxisType Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary) => CategoryAxis;

        /// <summary>Count follows the datasheet's filled rows (at least 1).</summary>
        public SeriesCollection SeriesCollection() => new SeriesCollection(this);

        /// <summary>1-based; the same Series (labels, point colours) comes back each time.</summary>
        public Series SeriesCollection(int Index)
        {
            // Any index makes a series on first use, even past the datasheet's series count, where
            // MSGraph raises an error for an index out of range. Points below behaves the same
            // way.
            lock (Sync.Lock)
            {
                if (!series.TryGetValue(Index, out var s))
                {
                    series[Index] = s = new Series();
                }
                return s;
            }
        }

        /// <summary>
        /// Does nothing here. In MSGraph, Activate activates the embedded chart.
        /// </summary>
        public void Activate()
        {
        }

        internal Chart Copy()
        {
            lock (Sync.Lock)
            {
                var c = new Chart { ChartType = ChartType, HasLegend = HasLegend, HasTitle = HasTitle };
                c.ChartTitle.Text = ChartTitle.Text;
                c.CategoryAxis.ReversePlotOrder = CategoryAxis.ReversePlotOrder;
                var cells = Application.DataSheet.Cells;
                c.Application.DataSheet.Cells.NumberFormat = cells.NumberFormat;
                foreach (var p in cells.values)
                {
                    c.Application.DataSheet.Cells.values[p.Key] = p.Value;
                }
                foreach (var p in series)
                {
                    var s = c.SeriesCollection(p.Key);
                    s.HasDataLabels = p.Value.HasDataLabels;
                    foreach (var q in p.Value.points)
                    {
                        s.Points(q.Key).Fill.ForeColor.SchemeColor = q.Value.Fill.ForeColor.SchemeColor;
                    }
                }
                return c;
            }
        }
    }

    public class Axis
    {
        public bool ReversePlotOrder { get; set; }
    }

    public class PlotArea
    {
        public Border Border { get; } = new Border();
    }

    public class Border
    {
        public object LineStyle { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; } = "";
    }

    public class SeriesCollection
    {
        readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        public int Count
        {
            get
            {
                var cells = chart.Application.DataSheet.Cells;
                return System.Math.Max(1, cells.MaxRow - 1);
            }
        }
    }

    public class Series
    {
        internal readonly Dictionary<int, Point> points = new Dictionary<int, Point>();

        internal bool HasDataLabels { get; set; }

        public void ApplyDataLabels(XlDataLabelsType Type = XlDataLabelsType.xlDataLabelsShowValue, object LegendKey = null,
            object AutoText = null, object HasLeaderLines = null, object ShowSeriesName = null, object ShowCategoryName = null,
            object ShowValue = null, object ShowPercentage = null, object ShowBubbleSize = null, object Separator = null)
        {
            // Only HasDataLabels is recorded. Type and every other argument are ignored, so none
            // of the label options reach the chart as they would in MSGraph.
            HasDataLabels = true;
            PowerPoint.Sync.Touch();
        }

        /// <summary>1-based; the same Point comes back each time.</summary>
        public Point Points(int Index)
        {
            lock (Sync.Lock)
            {
                if (!points.TryGetValue(Index, out var p))
                {
                    points[Index] = p = new Point();
                }
                return p;
            }
        }
    }

    public class Point
    {
        public ChartFillFormat Fill { get; } = new ChartFillFormat();
    }

    public class ChartFillFormat
    {
        public ChartColorFormat ForeColor { get; } = new ChartColorFormat();
    }

    public class ChartColorFormat
    {
        /// <summary>0 = not set; the add-in writes 27 (good) or 3 (bad).</summary>
        public int SchemeColor { get; set; }
    }

    /// <summary>The Graph server: Update and Quit are harmless, the chart stays usable.</summary>
    public class Application
    {
        internal Application(Chart chart)
        {
            DataSheet = new DataSheet();
        }

        public DataSheet DataSheet { get; }

        public void Update()
        {
            PowerPoint.Sync.Touch();
        }

        public void Quit()
        {
        }
    }

    public class DataSheet
    {
        public Range Cells { get; } = new Range();
    }

    /// <summary>The whole datasheet; [row, column] is 1-based.</summary>
    public class Range
    {
        internal readonly Dictionary<(int, int), object> values = new Dictionary<(int, int), object>();

        public string NumberFormat { get; set; } = "General";

        public object this[int Row, int Column]
        {
            get
            {
                lock (Sync.Lock)
                {
                    return values.TryGetValue((Row, Column), out var v) ? v : null;
                }
            }
            set
            {
                lock (Sync.Lock)
                {
                    if (value == null || value as string == "")
                    {
                        values.Remove((Row, Column));
                    }
                    else
                    {
                        values[(Row, Column)] = value;
                    }
                    PowerPoint.Sync.Touch();
                }
            }
        }

        internal int MaxRow
        {
            get { lock (Sync.Lock) return values.Count == 0 ? 0 : values.Keys.Max(k => k.Item1); }
        }

        internal int MaxColumn
        {
            get { lock (Sync.Lock) return values.Count == 0 ? 0 : values.Keys.Max(k => k.Item2); }
        }

        public void ClearContents()
        {
            lock (Sync.Lock)
            {
                values.Clear();
                PowerPoint.Sync.Touch();
            }
        }
    }
}
