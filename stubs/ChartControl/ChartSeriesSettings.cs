// Stand-in for CristiPotlog's ChartControl: one series of the trend chart (its line, title,
// value axis and values), and the pieces its settings are made of.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CristiPotlog.ChartControl
{
    public enum ChartMarkShapes { None }

    public class ChartSeriesSettings
    {
        public Chart Chart { get; }
        public ChartMarkSettings Mark { get; } = new ChartMarkSettings();
        public ChartLineSettings Line { get; } = new ChartLineSettings();
        public ChartTitleSettings Title { get; } = new ChartTitleSettings();
        public ChartLabelsSettings Labels { get; } = new ChartLabelsSettings();
        public ChartAxisSettings ValueAxis { get; } = new ChartAxisSettings();
        public List<ChartSeriesValue> Values { get; } = new List<ChartSeriesValue>();

        public ChartSeriesSettings(Chart chart)
        {
            Chart = chart;
        }
    }

    public class ChartSeriesValue
    {
        public DateTime Date { get; set; }
        public decimal Value { get; set; }

        public ChartSeriesValue() { }

        public ChartSeriesValue(DateTime date, decimal value)
        {
            Date = date;
            Value = value;
        }
    }

    public class ChartAxisSettings
    {
        public string Unit { get; set; } = "";
        public ChartLineSettings Line { get; } = new ChartLineSettings();
        public ChartTitleSettings Title { get; } = new ChartTitleSettings();
        public ChartLabelsSettings Labels { get; } = new ChartLabelsSettings();
        public ChartScaleSettings Scale { get; } = new ChartScaleSettings();
    }

    public class ChartScaleSettings
    {
        public double Maximum { get; set; } = 100;
        public double MajorUnit { get; set; } = 10;
        public bool Visible { get; set; } = true;
    }

    public class ChartLineSettings
    {
        public Color Color { get; set; } = Color.Black;
        public int Weight { get; set; } = 1;
        public DashStyle Dash { get; set; } = DashStyle.Solid;
        public bool Visible { get; set; } = true;
    }

    public class ChartTitleSettings
    {
        public string Text { get; set; } = "";
        public Color Color { get; set; } = Color.Black;
    }

    public class ChartLabelsSettings
    {
        public Color Color { get; set; } = Color.Black;
        public bool Visible { get; set; } = true;
    }

    public class ChartMarkSettings
    {
        public ChartMarkShapes Shape { get; set; } = ChartMarkShapes.None;
    }
}
