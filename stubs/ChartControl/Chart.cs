// Stand-in for CristiPotlog's ChartControl: a trend chart drawing each series' values over the
// XAxis.Scale Minimum-Maximum time window, every series on its own value axis. The drawing is
// handed to ZedGraph.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;

namespace CristiPotlog.ChartControl
{
    public class Chart : ZedGraphControl
    {
        public ChartXAxisSettings XAxis { get; } = new ChartXAxisSettings();

        public List<ChartSeriesSettings> Series { get; } = new List<ChartSeriesSettings>();

        public Chart()
        {
            GraphPane.Title.IsVisible = false;
            GraphPane.XAxis.Title.IsVisible = false;
            GraphPane.XAxis.Type = AxisType.Date;
            GraphPane.XAxis.Scale.Format = "HH:mm:ss";
        }

        /// <summary>
        /// Builds the pane from the series before ZedGraph draws it. The values are copied first,
        /// because the chart's owner adds them from a timer thread.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            GraphPane pane = GraphPane;
            pane.CurveList.Clear();
            while (pane.YAxisList.Count < Series.Count)
                pane.AddYAxis("");
            pane.XAxis.Scale.Min = new XDate(XAxis.Scale.Minimum);
            pane.XAxis.Scale.Max = new XDate(XAxis.Scale.Maximum);

            for (int i = 0; i < Series.Count; i++)
            {
                ChartSeriesSettings series = Series[i];
                ChartAxisSettings settings = series.ValueAxis;
                YAxis axis = pane.YAxisList[i];
                axis.IsVisible = settings.Scale.Visible;
                axis.IsAxisSegmentVisible = settings.Line.Visible;
                axis.Color = settings.Line.Color;
                axis.Scale.IsVisible = settings.Labels.Visible;
                axis.Scale.FontSpec.FontColor = settings.Labels.Color;
                axis.Title.Text = settings.Unit;
                axis.Title.FontSpec.FontColor = settings.Title.Color;
                axis.Scale.Min = 0;
                axis.Scale.Max = settings.Scale.Maximum;
                axis.Scale.MajorStep = settings.Scale.MajorUnit;

                PointPairList points = new PointPairList();
                foreach (ChartSeriesValue value in series.Values.ToArray())
                {
                    if (value != null)
                        points.Add(new XDate(value.Date), (double)value.Value);
                }
                LineItem curve = pane.AddCurve(series.Title.Text, points, series.Line.Color, SymbolType.None);
                curve.Line.Width = series.Line.Weight;
                curve.Line.Style = series.Line.Dash;
                curve.YAxisIndex = i;
            }
            AxisChange();
            base.OnPaint(e);
        }
    }

    public class ChartXAxisSettings
    {
        public ChartTimeScaleSettings Scale { get; } = new ChartTimeScaleSettings();
    }

    public class ChartTimeScaleSettings
    {
        public DateTime Minimum { get; set; } = DateTime.Now.AddMinutes(-10);
        public DateTime Maximum { get; set; } = DateTime.Now;
    }
}
