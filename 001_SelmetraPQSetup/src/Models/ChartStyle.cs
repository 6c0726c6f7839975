/*
 * Draws a chart frame, gridlines, tick marks and numeric axis labels on two WPF canvases.
 * TextCanvas is the outer area that holds the labels, and ChartCanvas is the plotting area placed
 * inside it. Callers set both canvases, TextCanvas's Width and Height, and the X and Y ranges,
 * then call AddChartStyle. AddChartStyle sizes the left margin from the widest Y label, then
 * positions and sizes ChartCanvas. It picks tick steps with OptimalSpacing, converts data values
 * to pixels with NormalizePoint, and styles each gridline through the shared _gridline field via
 * AddLinePattern.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Selmetra.PQSetup.Models
{
    public class ChartStyle
    {
        /// <summary>
        /// Data range mapped onto ChartCanvas; the defaults of 0 to 1 keep both spans non-zero
        /// until a caller sets real limits.
        /// </summary>
        double _xmin;
        double _xmax = 1;
        double _ymin;
        double _ymax = 1;
        private Canvas _chartCanvas;
        private Canvas _textCanvas;
        private ENUM_LinePattern _gridlinePattern;
        private bool _isXGrid = true;
        private bool _isYGrid = true;
        private Brush _gridlineColor = System.Windows.Media.Brushes.LightGray;
        /// <summary>
        /// Pixel margins between the TextCanvas edges and ChartCanvas; AddChartStyle recomputes the
        /// left and right margins on every call, while the bottom margin stays at 15.
        /// </summary>
        private double _leftOffset = 20.0;
        private double _bottomOffset = 15.0;
        private double _rightOffset = 10.0;
        /// <summary>
        /// Line that AddLinePattern currently styles; AddChartStyle assigns a fresh Line here
        /// before each gridline.
        /// </summary>
        private Line _gridline = new Line();
		
		public Canvas ChartCanvas
        {
            get { return _chartCanvas; }
            set { _chartCanvas = value; }
        }

        public double Xmin
        {
            get { return _xmin; }
            set { _xmin = value; }
        }

        public double Xmax
        {
            get { return _xmax; }
            set { _xmax = value; }
        }

        public double Ymin
        {
            get { return _ymin; }
            set { _ymin = value; }
        }

        public double Ymax
        {
            get { return _ymax; }
            set { _ymax = value; }
        }

		public ENUM_LinePattern GridlinePattern
        {
            get { return _gridlinePattern; }
            set { _gridlinePattern = value; }
        }

        public Brush GridlineColor
        {
            get { return _gridlineColor; }
            set { _gridlineColor = value; }
        }

        /// <summary>
        /// Its Width and Height must be set before AddChartStyle, because the margins and the
        /// ChartCanvas size are derived from them.
        /// </summary>
        public Canvas TextCanvas
        {
            get { return _textCanvas; }
            set { _textCanvas = value; }
        }

        /// <summary>
        /// Turns on horizontal gridlines at the Y ticks, together with their tick marks and Y
        /// labels.
        /// </summary>
        public bool IsXGrid
        {
            get { return _isXGrid; }
            set { _isXGrid = value; }
        }

        /// <summary>
        /// Turns on vertical gridlines at the X ticks, together with their tick marks and X labels.
        /// </summary>
        public bool IsYGrid
        {
            get { return _isYGrid; }
            set { _isYGrid = value; }
        }

        /// <summary>
        /// Each call adds new children to both canvases; nothing here removes earlier ones.
        /// </summary>
        public void AddChartStyle()
        {
            System.Windows.Point relativePt;
            System.Windows.Shapes.Line tickLine;
            double maxTextWidth = 0;
            double ticklengh = 5;
            double widthEstimate = 30;
            double value;
            System.Windows.Size txtMaxSize;

            TextBlock maxtext = new TextBlock();

            // Target pixel gaps between X ticks and between Y ticks; OptimalSpacing rounds the
            // matching data step to 1, 2, 5 or 10 times a power of ten.
            double maxCanvasWidth = 100;
            double maxCanvasHeight = 80;
            // The Xmax text is only measured. Half its width plus 2 becomes the right margin,
            // leaving room for the last X label, which is centred on the right edge.
            maxtext.Text = Math.Round(Xmax, 0).ToString(CultureInfo.InvariantCulture);

            maxtext.Measure(new System.Windows.Size(int.MaxValue, int.MaxValue));
            txtMaxSize = maxtext.DesiredSize;

            _rightOffset = (txtMaxSize.Width / 2) + 2;

            double scaleFactorX = 0.0;
            double scaleFactorY = 0.0;

            // Repeats until the estimate is within 1 px of the widest Y label. Each pass measures
            // every Y tick label and moves the estimate 0.5 px toward the widest one. maxTextWidth
            // is never reset and the labels are the same on every pass, so only the estimate
            // moves: an 18 px label takes it from 30 down to 19 in 22 passes.
            while (Math.Abs(maxTextWidth - widthEstimate) > 1)
            {
                // ChartCanvas is not sized yet, so TextCanvas height is used as the plot height.
                // When Ymin equals Ymax the factor stays 0, the ideal spacing becomes infinite,
                // and OptimalSpacing returns 0.
                if (Math.Abs(Ymin - Ymax) > 0)
                {
                    scaleFactorY = TextCanvas.Height / (Ymax - Ymin);
                } //end if

                double idealY = maxCanvasHeight / scaleFactorY;

                double incrementY = OptimalSpacing(idealY);

                int startYTick;
                int endYTick;

                // With a zero step, start and end are set equal, so the loop runs once; since each
                // value is the index times 0, the only label is 0.
                if (incrementY.Equals(0)) //avoid maximum value error
                {
                    startYTick = ((2147483646) * Math.Sign(Ymin));
                    endYTick = startYTick;
                }
                else
                {
                    startYTick = (int)(Math.Ceiling(Ymin / incrementY));
                    endYTick = (int)(Math.Floor(Ymax / incrementY));
                }
                for (long i = startYTick; i <= endYTick; i++)
                {
                    value = i * incrementY;
                    TextBlock text = new TextBlock();
                    // Labels use the current culture's number format, so their widths follow the
                    // user's decimal separator.
                    text.Text = value.ToString(CultureInfo.CurrentCulture);
                    text.TextAlignment = TextAlignment.Center;
                    text.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    txtMaxSize = text.DesiredSize;

                    if (maxTextWidth < txtMaxSize.Width)
                    {
                        maxTextWidth = txtMaxSize.Width;
                    }
                }

                if (widthEstimate > maxTextWidth)
                {
                    widthEstimate -= 0.5;
                }
                else if (widthEstimate < maxTextWidth)
                {
                    widthEstimate += 0.5;
                }
            } //end while
            // Adds a 5 px gap between the widest Y label and the frame.
            _leftOffset = maxTextWidth + 5;

            Canvas.SetLeft(ChartCanvas, _leftOffset);
            Canvas.SetBottom(ChartCanvas, _bottomOffset);

            // Abs keeps both sizes non-negative when the margins exceed TextCanvas. The top margin
            // is half the height of the last label measured, leaving room for a label centred on
            // the top edge.
            ChartCanvas.Width = Math.Abs(TextCanvas.Width - _leftOffset - _rightOffset);
            ChartCanvas.Height = Math.Abs(TextCanvas.Height - _bottomOffset - (txtMaxSize.Height / 2.0));

            Rectangle rectangle = new Rectangle();
            rectangle.Stroke = System.Windows.Media.Brushes.Black;
            rectangle.Width = ChartCanvas.Width;
            rectangle.Height = ChartCanvas.Height;
            ChartCanvas.Children.Add(rectangle);

			// Scale factors are recomputed from the final ChartCanvas size, so the Y step here can
			// differ from the one used to measure labels.
			if (Math.Abs(Xmin - Xmax) > 0)
            {
                scaleFactorX = ChartCanvas.Width / (Xmax - Xmin);
            } //end if
            if (Math.Abs(Ymin - Ymax) > 0)
            {
                scaleFactorY = ChartCanvas.Height / (Ymax - Ymin);
            } //end if

            // Example: a 500 px width over X 0 to 50 gives 10 px per unit, so the ideal gap is 10
            // units, and OptimalSpacing(10) returns 10.
            double idealX = maxCanvasWidth / scaleFactorX;
            double iidealY = maxCanvasHeight / scaleFactorY;
            
            double incrementX = OptimalSpacing(idealX);
            double iincrementY = OptimalSpacing(iidealY);
			
            int startXTick;
            int endXTick;
            int istartYTick;
            int iendYTick;

            // Avoid max value errors
            if (incrementX.Equals(0))
            {
                startXTick = ((2147483646) * Math.Sign(Xmin));
                endXTick = startXTick;
            } // end if
            else
            {
                // Ceiling and Floor keep ticks inside the range: Ymin 0, Ymax 230 and step 50 give
                // indices 0 to 4, which are the values 0 to 200.
                startXTick = (int)(Math.Ceiling(Xmin / incrementX));
                endXTick = (int)(Math.Floor(Xmax / incrementX));
            } //end if
            if (iincrementY.Equals(0))
            {
                istartYTick = ((2147483646) * Math.Sign(Ymin));
                iendYTick = istartYTick;
            }
            else
            {
                istartYTick = (int)(Math.Ceiling(Ymin / iincrementY));
                iendYTick = (int)(Math.Floor(Ymax / iincrementY));
            } // end if
			
			// IsYGrid gates vertical lines drawn at each X tick from Ymin to Ymax, each with an
			// upward tick mark at the bottom edge and a label under it.
			if (IsYGrid)
            {
                for (long i = startXTick; i <= endXTick; i++)
                {
                    // A new Line is needed for each gridline because AddLinePattern styles
                    // whatever _gridline holds.
                    _gridline = new Line();
                    AddLinePattern();
                    value = i * incrementX;

                    _gridline.X1 = (NormalizePoint(new System.Windows.Point(value, Ymin)).X);
                    _gridline.Y1 = (NormalizePoint(new System.Windows.Point(value, Ymin)).Y);
                    _gridline.X2 = (NormalizePoint(new System.Windows.Point(value, Ymax)).X);
                    _gridline.Y2 = (NormalizePoint(new System.Windows.Point(value, Ymax)).Y);
                    ChartCanvas.Children.Add(_gridline);
                    relativePt = NormalizePoint(new System.Windows.Point(value, Ymin));
                    tickLine = new Line();
                    tickLine.Stroke = System.Windows.Media.Brushes.Black;
                    tickLine.X1 = relativePt.X;
                    tickLine.Y1 = relativePt.Y;
                    tickLine.X2 = relativePt.X;
                    tickLine.Y2 = relativePt.Y - ticklengh;
					ChartCanvas.Children.Add(tickLine);
                    TextBlock text = new TextBlock();
                    text.Text = value.ToString(CultureInfo.CurrentCulture);
                    text.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    txtMaxSize = text.DesiredSize;
                    TextCanvas.Children.Add(text);
                    // Adding _leftOffset converts the ChartCanvas X into TextCanvas coordinates,
                    // and subtracting half the label width centres the label on its tick.
                    Canvas.SetLeft(text, _leftOffset + relativePt.X - (txtMaxSize.Width / 2));
                    Canvas.SetTop(text, relativePt.Y + 2 + (txtMaxSize.Height / 2));
                }// end for
            } // end if
            // IsXGrid gates horizontal lines at each Y tick across the full X range, each with a
            // tick mark pointing right from the left edge.
            if (IsXGrid)
            {
                for (long i = istartYTick; i <= iendYTick; i++)
                {
                    _gridline = new Line();
                    AddLinePattern();
                    value = i * iincrementY;

                    _gridline.X1 = (NormalizePoint(new System.Windows.Point(Xmin, value)).X);
                    _gridline.Y1 = (NormalizePoint(new System.Windows.Point(Xmin, value)).Y);
                    _gridline.X2 = (NormalizePoint(new System.Windows.Point(Xmax, value)).X);
                    _gridline.Y2 = (NormalizePoint(new System.Windows.Point(Xmax, value)).Y);
                    ChartCanvas.Children.Add(_gridline);
                    relativePt = NormalizePoint(new System.Windows.Point(Xmin, value));
                    tickLine = new Line();
                    tickLine.Stroke = System.Windows.Media.Brushes.Black;
                    tickLine.X1 = relativePt.X;
                    tickLine.Y1 = relativePt.Y;
                    tickLine.X2 = relativePt.X + ticklengh;
                    tickLine.Y2 = relativePt.Y;
					ChartCanvas.Children.Add(tickLine);
                    TextBlock text = new TextBlock();
                    text.Text = value.ToString(CultureInfo.CurrentCulture);
                    text.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    TextCanvas.Children.Add(text);
                    // Y labels are placed by their right edge, measured from TextCanvas's right
                    // side: ChartCanvas width plus 10 px, plus another 5 px when Xmin is not
                    // negative.
                    int rightStartOffSet = 0;
                    if (Xmin >= 0)
                    {
                        rightStartOffSet = 5;
                    }
                    Canvas.SetRight(text, ChartCanvas.Width + 10 + rightStartOffSet);
                    Canvas.SetTop(text, relativePt.Y);
                }// end for
            } // end if
        }
		
		/// <summary>
		/// Styles the current _gridline in GridlineColor at thickness 1. Solid, and any pattern not
		/// listed, leave StrokeDashArray unset. Dash values are multiples of the stroke thickness,
		/// so at thickness 1 they are pixels; Dash, for example, is 4 on and 3 off.
		/// </summary>
		public void AddLinePattern()
        {
            _gridline.Stroke = GridlineColor;
            _gridline.StrokeThickness = 1;
			
			switch (GridlinePattern)
            {
                case ENUM_LinePattern.Solid: break;
                case ENUM_LinePattern.Dash:
                    {
                        _gridline.StrokeDashArray = new DoubleCollection(new double[] { 4, 3 });
                        break;
                    }
                case ENUM_LinePattern.Dot:
                    {
                        _gridline.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
                        break;
                    }
                case ENUM_LinePattern.DashDot:
                    {
                        _gridline.StrokeDashArray = new DoubleCollection(new double[] { 4, 2, 1, 2 });
                        break;
                    }
            }
		}
		
		/// <summary>
		/// Maps a data point to ChartCanvas pixels with Y flipped, so Ymin sits at the bottom. With
		/// X 0 to 50 on a 500 px width and Y 0 to 100 on a 300 px height, the point (10, 25)
		/// becomes (100, 225).
		/// </summary>
		public System.Windows.Point NormalizePoint(System.Windows.Point point)
        {

            // A NaN (unset) size is replaced with 600 by 300, and the new size is written to
            // ChartCanvas itself.
            if (Double.IsNaN(ChartCanvas.Width))
            {
                ChartCanvas.Width = 600;
            } // end if
            if (Double.IsNaN(ChartCanvas.Height))
            {
                ChartCanvas.Height = 300;
            } // end if

            System.Windows.Point pt = new System.Windows.Point();

            // A zero-width range leaves that coordinate at 0.
            if (Math.Abs(Xmax - Xmin) > 0)
            {
                pt.X = (point.X - Xmin) * ChartCanvas.Width / (Xmax - Xmin);
            } //end if
            if (Math.Abs(Ymax - Ymin) > 0)
            {
                pt.Y = ChartCanvas.Height - (point.Y - Ymin) * ChartCanvas.Height / (Ymax - Ymin);
            } //end if
            return pt;
        }
		
		/// <summary>
		/// Rounds a wanted spacing to the nearest of 1, 2, 5 or 10 times the power of ten at or
		/// below it. For 37 the power is 10; the errors for 10, 20 and 50 are 27, 17 and 13, and
		/// 100 is 63 away, so 50 is returned. Zero, negative or infinite input ends with 0.
		/// </summary>
		public double OptimalSpacing(double original)
        {
            double[] idealIntervals = { 1, 2, 5 };
            double exponent;
            double exponentBasedG;
            double scale;
            double minError;
            double error;
            double result;

            exponent = Math.Floor(Math.Log(original) / Math.Log(10));
            exponentBasedG = Math.Pow(10, exponent);
            // Starting at 100 times the power means the first candidate always beats it for finite
            // positive input.
            minError = 100 * exponentBasedG;
            scale = 0;

            foreach (double ideal in idealIntervals)
            {
                error = Math.Abs(original - (ideal * exponentBasedG));
                if (error < minError)
                {
                    minError = error;
                    scale = ideal * exponentBasedG;
                } //end if

            } //end foreach

            // The candidate of 10 times the power is tried last, so 0.8 becomes 1 (error 0.2)
            // rather than 0.5 (error 0.3).
            if (Math.Abs(original - (10 * idealIntervals[0] * exponentBasedG)) < Math.Abs(original - scale))
            {
                scale = 10 * idealIntervals[0] * exponentBasedG;
            } //end if
            result = scale;
            return result;
        }
	}
}
