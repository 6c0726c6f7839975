using System.Windows.Media;
using System.Windows.Shapes;

namespace Selmetra.PQSetup.Models
{
    /// <summary>
    /// One curve of a chart: a Polyline whose points are data values until
    /// ChartDataCollection.AddLines normalizes them, with its colour, thickness and pattern.
    /// </summary>
    public class ChartDataSeries
    {
        private Polyline _lineSeries = new Polyline();
        private Brush _lineColor = Brushes.Black;
        private double _lineThickness = 1;
        private ENUM_LinePattern _linePattern = ENUM_LinePattern.Solid;
        private string _seriesName = "ChartDataSeries";

        public Polyline LineSeries
        {
            get { return _lineSeries; }
            set { _lineSeries = value; }
        }

        public Brush LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }

        public double LineThickness
        {
            get { return _lineThickness; }
            set { _lineThickness = value; }
        }

        public ENUM_LinePattern LinePattern
        {
            get { return _linePattern; }
            set { _linePattern = value; }
        }

        public string SeriesName
        {
            get { return _seriesName; }
            set { _seriesName = value; }
        }

        /// <summary>
        /// Applies colour, thickness and dash pattern to the polyline; Solid leaves
        /// StrokeDashArray unset.
        /// </summary>
        public void AddLinePattern()
        {
            _lineSeries.Stroke = LineColor;
            _lineSeries.StrokeThickness = LineThickness;

            switch (LinePattern)
            {
                case ENUM_LinePattern.Solid: break;
                case ENUM_LinePattern.Dash:
                    _lineSeries.StrokeDashArray = new DoubleCollection(new double[] { 4, 3 });
                    break;
                case ENUM_LinePattern.Dot:
                    _lineSeries.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
                    break;
                case ENUM_LinePattern.DashDot:
                    _lineSeries.StrokeDashArray = new DoubleCollection(new double[] { 4, 2, 1, 2 });
                    break;
            }
        }
    }
}
