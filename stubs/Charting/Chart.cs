// Stand-in for System.Windows.Forms.DataVisualization.Charting: Mono's assembly of that name is a shell whose
// ChartAreas.Add throws NotImplementedException, so the easy reader's main window could not be built on Mono.
// Only what the easy reader's ring chart uses: the points of each series, filled by DataBind from the bound
// list's values, drawn as a plain ring in PaletteCustomColors. Areas, 3D style, labels and legends are kept, not drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartColorPalette { None }

    public enum LightStyle { None, Simplistic, Realistic }

    public enum SeriesChartType { Doughnut }

    public class Chart : Control, ISupportInitialize
    {
        private Color[] _PaletteCustomColors = new Color[0];

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Series = new SeriesCollection(this);
        }

        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();

        public SeriesCollection Series { get; }

        public ChartColorPalette Palette { get; set; }

        public Color[] PaletteCustomColors
        {
            get { return _PaletteCustomColors; }
            set { _PaletteCustomColors = value ?? new Color[0]; Invalidate(); }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var size = Math.Min(ClientSize.Width, ClientSize.Height);
            var width = size * 0.19f; // the ring is 38 % of the radius wide
            var ring = new RectangleF((ClientSize.Width - size + width) / 2, (ClientSize.Height - size + width) / 2, size - width, size - width);
            e.Graphics.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (var series in Series)
            {
                var total = series.Points.Sum(p => p.YValues[0]);
                float start = -90;
                for (int i = 0; i < series.Points.Count && total > 0 && PaletteCustomColors.Length > 0; i++)
                {
                    var sweep = (float)(360 * series.Points[i].YValues[0] / total);
                    using (var pen = new Pen(PaletteCustomColors[i % PaletteCustomColors.Length], width))
                        if (sweep > 0) e.Graphics.DrawArc(pen, ring, start, sweep);
                    start += sweep;
                }
            }
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart _Chart;

        internal SeriesCollection(Chart chart) { _Chart = chart; }

        protected override void InsertItem(int index, Series item)
        {
            item.Points.Chart = _Chart;
            base.InsertItem(index, item);
            _Chart.Invalidate();
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }

        public Color BackColor { get; set; }

        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
    }

    public class ChartArea3DStyle
    {
        public int Inclination { get; set; }

        public LightStyle LightStyle { get; set; }

        public int PointDepth { get; set; }
    }

    public class Series
    {
        public string Name { get; set; }

        public string ChartArea { get; set; }

        public SeriesChartType ChartType { get; set; }

        public string CustomProperties { get; set; }

        public Color BackSecondaryColor { get; set; }

        public Color BorderColor { get; set; }

        public DataPoint EmptyPointStyle { get; } = new DataPoint();

        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        public DataPoint() : this(0, 0) { }

        public DataPoint(double xValue, double yValue)
        {
            YValues = new[] { yValue };
        }

        public double[] YValues { get; set; }

        public int BorderWidth { get; set; }

        public string Label { get; set; }

        public string LegendText { get; set; }

        public bool IsVisibleInLegend { get; set; }

        public Color LabelForeColor { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart Chart { get; set; }

        /// <summary>
        /// One point for each item of the data source, its y value read from the item's property named by yFields
        /// (the easy reader binds one field; x and the other fields are not drawn).
        /// </summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            Clear();
            foreach (var item in dataSource)
                Add(new DataPoint(0, Convert.ToDouble(TypeDescriptor.GetProperties(item)[yFields].GetValue(item))));
            Chart?.Invalidate();
        }
    }
}
