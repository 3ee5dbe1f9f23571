// Stand-in for the chart control (System.Web.UI.DataVisualization.Charting), which Mono lacks: it keeps its
// series and their points and renders each series' name and points (x, y) as plain HTML text, no image.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public enum SeriesChartType { Column }

    public class Chart : WebControl
    {
        readonly SeriesCollection series = new SeriesCollection();

        public Chart() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series { get { return series; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (Series s in series)
                writer.Write("<p>{0}:{1}</p>", HttpUtility.HtmlEncode(s.Name),
                    string.Concat(s.Points.Select(p => " (" + Text(p.X) + ", " + Text(p.Y) + ")")));
        }

        static string Text(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name] { get { return this.First(s => s.Name == name); } }
    }

    public class Series
    {
        readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        readonly DataPointCollection points = new DataPointCollection();

        public Series() { }

        public Series(string name) { Name = name; }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; }
        /// <summary>
        /// IsValueShownAsLabel and BorderWidth are only stored in this stub and never rendered,
        /// unlike the real control, which draws value labels and border widths.
        /// </summary>
        public bool IsValueShownAsLabel { get; set; }
        public DataPointCollection Points { get { return points; } }

        public string this[string name] { set { customProperties[name] = value; } }
    }

    public class DataPoint
    {
        public object X { get; set; }
        public object Y { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        // A point added without x stands at its position, counted from 1.
        public void AddY(object y) { AddXY(Count + 1, y); }

        public void AddXY(object x, object y) { Add(new DataPoint { X = x, Y = y }); }
    }
}
