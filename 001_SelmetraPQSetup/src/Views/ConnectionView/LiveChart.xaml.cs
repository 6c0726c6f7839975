/*
 * Draws a rolling chart of up to 600 samples per phase (L1, L2, L3 and, for currents, N) for the
 * quantity chosen in cbParamType, and lets the user read values with a press-and-drag cursor. On a
 * data context change, chartCanvas_DataContextChanged copies the checked, visible phases from
 * DataSource into fixed buffers. It then derives Y bounds with hysteresis in getMinMax, picks a
 * power-of-1000 unit prefix in setScaling, and rebuilds everything in AddChart, which calls
 * processOneSeries once per phase. Each drawn series gets one hidden marker ellipse in _circles at
 * the same index it has in _dataCollection.DataList, and the mouse handlers rely on that pairing.
 * While the left button is held, _isDrawAllowed blocks redraws so the markers stay on a stable
 * curve.
 */
using Selmetra.PQSetup.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Selmetra.PQSetup.Views.ConnectionView
{
    /// <summary>
    /// Interaction logic for LiveChart.xaml
    /// </summary>
    public partial class LiveChart : UserControl
    {

        /// <summary>
        /// Left end of the X axis; samples sit at negative X positions so the newest one lies at
        /// the right edge.
        /// </summary>
        private double _xmin0 = -600;

        #region public properties
        /// <summary>
        /// Backing store for DataSource; the getter yields null when the stored value is not a
        /// LiveChartData, and the redraw handler then does nothing.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(LiveChartData), typeof(LiveChart));

        internal LiveChartData DataSource
        {
            get
            {
                return GetValue(LiveChart.DataSourceProperty) as LiveChartData;
            }

            set
            {
                SetValue(LiveChart.DataSourceProperty, value);
            }
        }

        #endregion


        #region general
        /// <summary>
        /// Initial Y range for the constructor's chart style; replaced once AddChart builds a new
        /// style.
        /// </summary>
        private double _ymin0 = -0.1;
        private double _ymax0 = 250;

        private System.Windows.Point _startPoint;
        private System.Windows.Point _endPoint;

        /// <summary>
        /// One marker per drawn series, in the same order as _dataCollection.DataList; every caller
        /// of AddChart clears this list first so the indexes match.
        /// </summary>
        private List<Ellipse> _circles = new List<Ellipse>();

        private ChartStyle _chartStyle;
        private ChartDataCollection _dataCollection;
        private ChartDataSeries _dataSeries;

        /// <summary>
        /// Fixed 600-entry buffers, one per phase, filled by DataSource reads; only the first
        /// _countOfValidData entries are scanned and plotted.
        /// </summary>
        private float[] _dataForPhase_L1 = new float[600];
        private float[] _dataForPhase_L2 = new float[600];
        private float[] _dataForPhase_L3 = new float[600];
        private float[] _dataForPhase_N = new float[600];

        /// <summary>
        /// Number of samples that fill the X axis; it also selects the point order in
        /// processOneSeries and the search direction in GetInterpolatedYValue.
        /// </summary>
        private const int _xAxisRange = 600;

        /// <summary>
        /// Valid samples for the current quantity: taken from the DataSource length on redraw and
        /// zeroed on resize, so a resize draws series without points.
        /// </summary>
        private int _countOfValidData;

        /// <summary>
        /// Remembered Y extremes updated with hysteresis by getMinMax; the axis bounds come from
        /// these rather than from the raw extremes, so small fluctuations do not rescale the axis
        /// on every update.
        /// </summary>
        private double _lastYMaxValue = 0.1;
        private double _lastYMinValue = -0.1;

        private int _curveCircleDiameter = 6;            // Define circle diameter
        private double _curveLineThickness = 1.5;         // Adjust line thickness as needed

        /// <summary>
        /// False between mouse down and mouse up, so data context redraws do not replace series and
        /// markers while the cursor is in use.
        /// </summary>
        private bool _isDrawAllowed = true;

        /// <summary>
        /// Multiplier of 1000^-level set by setScaling, applied to raw samples and to the Y bounds
        /// so both are drawn in the prefixed unit.
        /// </summary>
        private double _seriesScaling = 1;                   // Used scaling of series
        private string _formatCursorReading = "F2";          // Format of cursor reading
        #endregion

        /// <summary>
        /// Builds a preliminary style spanning -600..0 on X and -0.1..250 on Y with no canvases
        /// attached; its bounds are what the first resize passes to AddChart.
        /// </summary>
        public LiveChart()
        {
            InitializeComponent();
            _chartStyle = new ChartStyle();
            _chartStyle.Xmin = _xmin0;
            _chartStyle.Xmax = _xmax0;
            _chartStyle.Ymin = _ymin0;
            _chartStyle.Ymax = _ymax0;
        }

        /// <summary>
        /// Never assigned, so it stays 0 and the X axis ends at the newest sample.
        /// </summary>
        private double _xmax0;
   
        /// <summary>
        /// Rebuilds the chart for the quantity selected in cbParamType, unless cursor mode is
        /// active or no DataSource is set. A phase is read only if its legend ellipse is visible
        /// and its checkbox is checked.
        /// </summary>
        private void chartCanvas_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // ONLY IF DATA SOURCE EXIST …
            if ((DataSource != null) && _isDrawAllowed)
            {
                // clear data and children list
                _circles.Clear();
                _countOfValidData = 0;
                // textCanvas keeps only its first child; everything the previous AddChart drew is
                // removed.
                chartCanvas.Children.Clear();
                textCanvas.Children.RemoveRange(1, textCanvas.Children.Count - 1);

                // Start values let the first sample set both; they are shared across phases, so
                // they end as the extremes over all phases read.
                double _minAround = double.MaxValue;
                double _maxAround = double.MinValue;

                // The item's Series picks which DataSource reads and lengths are used: voltages
                // and powers read three phases, amps also read N.
                switch (((ComboBoxItemSeries)(cbParamType.SelectedValue)).Series)
                {
                    case ENUM_GroupSeries.voltages:              // voltages

                            _countOfValidData = DataSource.VoltagesLength;

                            // A phase that is skipped keeps its old buffer contents, but AddChart
                            // applies the same two checks, so it is not drawn.
                            if (eL1.IsVisible)
                            {
                                if (chk_L1.IsChecked ?? false)
                                {
                                    DataSource.ReadVoltages(ref _dataForPhase_L1, ENUM_Phase.L1);
                                    getMinMax(ref _dataForPhase_L1, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            if (eL2.IsVisible)
                            {
                                if (chk_L2.IsChecked ?? false)
                                {
                                    DataSource.ReadVoltages(ref _dataForPhase_L2, ENUM_Phase.L2);
                                    getMinMax(ref _dataForPhase_L2, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            if (eL3.IsVisible)
                            {
                                if (chk_L3.IsChecked ?? false)
                                {
                                    DataSource.ReadVoltages(ref _dataForPhase_L3, ENUM_Phase.L3);
                                    getMinMax(ref _dataForPhase_L3, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            break;
                    case ENUM_GroupSeries.amps:              // Amps   

                            _countOfValidData = DataSource.AmpsLength;

                            if (eL1.IsVisible)
                            {
                                if (chk_L1.IsChecked ?? false)
                                {
                                    DataSource.ReadAmps(ref _dataForPhase_L1, ENUM_Phase.L1);
                                    getMinMax(ref _dataForPhase_L1, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            if (eL2.IsVisible)
                            {
                                if (chk_L2.IsChecked ?? false)
                                {
                                    DataSource.ReadAmps(ref _dataForPhase_L2, ENUM_Phase.L2);
                                    getMinMax(ref _dataForPhase_L2, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            if (eL3.IsVisible)
                            {
                                if (chk_L3.IsChecked ?? false)
                                {
                                    DataSource.ReadAmps(ref _dataForPhase_L3, ENUM_Phase.L3);
                                    getMinMax(ref _dataForPhase_L3, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            // The neutral buffer is only read for currents, matching the amps-only
                            // N curve in AddChart.
                            if (eLN.IsVisible)
                            {
                                if (chk_N.IsChecked ?? false)
                                {
                                    DataSource.ReadAmps(ref _dataForPhase_N, ENUM_Phase.N);
                                    getMinMax(ref _dataForPhase_N, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            break;
                    case ENUM_GroupSeries.powers:             // Powers 

                            _countOfValidData = DataSource.PowersLength;

                            if (eL1.IsVisible)
                            {
                                if (chk_L1.IsChecked ?? false)
                                {
                                    DataSource.ReadPowers(ref _dataForPhase_L1, ENUM_Phase.L1);
                                    getMinMax(ref _dataForPhase_L1, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            if (eL2.IsVisible)
                            {
                                if (chk_L2.IsChecked ?? false)
                                {
                                    DataSource.ReadPowers(ref _dataForPhase_L2, ENUM_Phase.L2);
                                    getMinMax(ref _dataForPhase_L2, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            if (eL3.IsVisible)
                            {
                                if (chk_L3.IsChecked ?? false)
                                {
                                    DataSource.ReadPowers(ref _dataForPhase_L3, ENUM_Phase.L3);
                                    getMinMax(ref _dataForPhase_L3, _countOfValidData, ref _minAround, ref _maxAround);
                                }
                            }

                            break;

                }

                // The bounds come from the hysteresis values, widened by 20% away from zero:
                // _lastYMaxValue 200 gives 240, _lastYMinValue -50 gives -60, _lastYMinValue 10
                // gives 8.
                _minAround = _lastYMinValue < 0 ? _lastYMinValue * 1.2 : _lastYMinValue * 0.8;
                _maxAround = _lastYMaxValue < 0 ? _lastYMaxValue * 0.8 : _lastYMaxValue * 1.2;

                //  -----      Determination of the scaling       -----

                // Case: The values on the Y-axis of the XY chart become very large (e.g., millions or billions). 
                // This is why the "Y-scaling" parameter was introduced. If the floating-point type (float) has a range of -1.2E-38 to 3.4E+38, 
                // and the resolution is at least 6 digits, it should be sufficient. 
                // The scaling should be represented by the following denominations in binary scale: TO, GO, MO, kO, 1O, - mO, - μO, - nO, - p0, - f0.

                double _maxAroundAbs = Math.Max(Math.Abs(_minAround), Math.Abs(_maxAround));

                // processing series scaling
                setScaling(_maxAroundAbs);

                // X bounds carry over from the current style; Y bounds are multiplied by
                // _seriesScaling to match the scaled points, so 240000 with scaling 0.001 becomes
                // 240.
                AddChart(_chartStyle.Xmin, _chartStyle.Xmax, _minAround * _seriesScaling, _maxAround * _seriesScaling);
            }
        }

        /// <summary>
        /// Widens min and max with the first count entries, then replaces a remembered extreme only
        /// when the new one leaves a band around it. With a remembered max of 100, a new max of 110
        /// keeps it (inside 50..120), while 130 or 40 replace it. For the initial min of -0.1 the
        /// band is -0.12..-0.05, so -0.11 keeps -0.1 and -0.2 replaces it. Because min and max
        /// already hold earlier phases, the combined extreme is compared.
        /// </summary>
        private void getMinMax(ref float[] array, int count, ref double min, ref double max)
        {
            for (int i = 0; i < count; i++)
            {
                if (min > array[i])
                {
                    min = array[i];         // set absolute minimum
                }

                if (max < array[i])
                {
                    max = array[i];         // set absolute maximum
                }
            }

            if (max > _lastYMaxValue * 1.2 || max < _lastYMaxValue * 0.5)
            {
                _lastYMaxValue = max;
            }

            if (min < _lastYMinValue * 1.2 || min > _lastYMinValue * 0.5)
            {
                _lastYMinValue = min;
            }
        }

        /// <summary>
        /// Add chart to canvas
        /// </summary>
        /// <param name="xmin">x-axis minimum value</param>
        /// <param name="xmax">x-axis maximum value</param>
        /// <param name="ymin">y-axis minimum value</param>
        /// <param name="ymax">y-axis maximum value</param>
        private void AddChart(double xmin, double xmax, double ymin, double ymax)
        {
            // clear all data in the previous collection
            _dataCollection = new ChartDataCollection();

            _dataSeries = new ChartDataSeries();

            // create chart style
            _chartStyle = new ChartStyle();
            _chartStyle.ChartCanvas = chartCanvas;
            _chartStyle.TextCanvas = textCanvas;
            _chartStyle.Xmin = xmin;
            _chartStyle.Xmax = xmax;
            _chartStyle.Ymin = ymin;
            _chartStyle.Ymax = ymax;

            _chartStyle.GridlinePattern = ENUM_LinePattern.Dot;
            _chartStyle.GridlineColor = Brushes.Black;
            _chartStyle.AddChartStyle();

            #region First curve Line and circle: L1
            // Series are added in the fixed order L1, L2, L3, N with the same visibility and
            // checkbox tests used when reading, so each entry in DataList and in _circles shares
            // one index.
            if (eL1.IsVisible)
            {
                if (chk_L1.IsChecked ?? false)
                {
                    processOneSeries(_dataForPhase_L1, eL1.Fill, "L1");
                }
            }
            #endregion

            #region Second curve Line and circle: L2
            if (eL2.IsVisible)
            {
                if (chk_L2.IsChecked ?? false)
                {
                    processOneSeries(_dataForPhase_L2, eL2.Fill, "L2");
                }
            }
            #endregion

            #region Third curve Line and circle: L3
            if (eL3.IsVisible)
            {
                if (chk_L3.IsChecked ?? false)
                {
                    processOneSeries(_dataForPhase_L3, eL3.Fill, "L3");
                }
            }
            #endregion


            #region Fourth curve Line and circle: in case of Amps -> N
            // The N curve exists only for amps, the only branch that reads the N buffer.
            if (((ComboBoxItemSeries)(cbParamType.SelectedValue)).Series.Equals(ENUM_GroupSeries.amps))  // amps
            {
                if (eLN.IsVisible)
                {
                    if (chk_N.IsChecked ?? false)
                    {
                        processOneSeries(_dataForPhase_N, eLN.Fill, "N");
                    }
                }           
            }
            #endregion

            #region Create polyline points from three Series and add to canvas
            _dataCollection.AddLines(_chartStyle);

            //draw circles first
            for (int i = 0; i < _dataCollection.DataList.Count; i++)
            {
                // The loop is bounded by DataList.Count but indexes _circles, which holds because
                // each processOneSeries call adds one entry to each. Markers start hidden at the
                // canvas origin until a mouse down positions them.
                chartCanvas.Children.Add(_circles[i]);
                Canvas.SetTop(_circles[i], 0);
                Canvas.SetLeft(_circles[i], 0);
            }

            #endregion
        }

        /// <summary>
        /// With fewer than 600 samples, points run leftwards from the newest at x=0: a count of 3
        /// gives (0,d[2]), (-1,d[1]), (-2,d[0]). With 600 samples, points run oldest first from
        /// -600 to -1. Y values are multiplied by _seriesScaling.
        /// </summary>
        private void processOneSeries(float[] phaseData, Brush phaseColor, string tagPhaseIdentification)
        {
            // The series object is stored in DataList, so each phase needs its own instance;
            // reusing one would make every list entry the same series.
            _dataSeries = new ChartDataSeries();           // I don't know why, but re-declaration is necessary
            _dataSeries.LineColor = phaseColor;
            _dataSeries.LineThickness = _curveLineThickness;

            #region valid curve Line series

            Ellipse ellipse;

            // Fill with data, start with point 0,0
            if (_countOfValidData > 0)
            {
                // The resulting point count equals _countOfValidData, which later tells
                // GetInterpolatedYValue which of the two orders was used.
                if (_countOfValidData < _xAxisRange)
                {
                    for (int i = 0; i < _countOfValidData; i++)      // extend the right part only
                    {
                        _dataSeries.LineSeries.Points.Add(new System.Windows.Point(i * -1, phaseData[_countOfValidData - i - 1] * _seriesScaling));
                    }
                }
                else
                {
                    for (int i = 0; i < _countOfValidData; i++)
                    {
                        _dataSeries.LineSeries.Points.Add(new System.Windows.Point(i - _xAxisRange, phaseData[i] * _seriesScaling));
                    }
                }
            }

            _dataCollection.DataList.Add(_dataSeries);

            #endregion

            #region Create circles
            // The marker takes the curve colour; its Tag is the phase name that
            // chartCanvas_MouseMove uses to pick the reading label.
            ellipse = new Ellipse
            {
                Tag = tagPhaseIdentification,
                Width = _curveCircleDiameter,
                Height = _curveCircleDiameter,
                Fill = _dataSeries.LineColor, // Set a contrasting color for visibility                             
                Visibility = System.Windows.Visibility.Hidden
            };

            _circles.Add(ellipse);

            #endregion
        }

        /// <summary>
        /// Adapt chart to canvas size 
        /// </summary>
        private void chartStockPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The text canvas fills the panel minus the grid margins and the size of both axis
            // labels.
            textCanvas.Width = chartStackPanel.ActualWidth - chartGrid.Margin.Left - chartGrid.Margin.Right - yLabel.ActualWidth;
            textCanvas.Height = chartStackPanel.ActualHeight - chartGrid.Margin.Top - chartGrid.Margin.Bottom - xLabel.ActualHeight - xLabel.Margin.Top - xLabel.Margin.Bottom;

            // With _countOfValidData zeroed, curves are rebuilt without points until the next data
            // context change; the style's Y bounds are already scaled, so they are passed on
            // unchanged.
            _countOfValidData = 0;
            _circles.Clear();
            chartCanvas.Children.Clear();
            textCanvas.Children.RemoveRange(1, textCanvas.Children.Count - 1);

            AddChart(_chartStyle.Xmin, _chartStyle.Xmax, _chartStyle.Ymin, _chartStyle.Ymax);
        }

        /// <summary>
        /// Mouse left button down: enter cursor mode
        /// </summary>
        private void chartCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Enters cursor mode: redraws pause until mouse up, and the readings panel is shown.
            _isDrawAllowed = false;
            resultPanel.Visibility = System.Windows.Visibility.Visible;

            if (!chartCanvas.IsMouseCaptured && _dataCollection.DataList.Count > 0)
            {
                _startPoint = e.GetPosition(chartCanvas);

                // Pixel width covered by the data: point count minus one times the pixels per
                // sample (canvas width / 600). For a width of 600 and 300 points this is 299, so
                // clicks left of X 301 snap there. All series share one point count.
                double tmpX = (_dataCollection.DataList[0].LineSeries.Points.Count - 1) / (_xAxisRange / chartCanvas.Width);

                if (_startPoint.X < chartCanvas.Width - tmpX)
                {
                    _startPoint.X = chartCanvas.Width - tmpX;
                }

                chartCanvas.Cursor = Cursors.Cross;
                // Capture keeps move and up events coming outside the canvas; IsMouseCaptured also
                // gates chartCanvas_MouseMove.
                chartCanvas.CaptureMouse();

                for (int i = 0; i < _dataCollection.DataList.Count; i++)
                {
                    // Get the exact X position on the curve
                    var exactX = _startPoint.X;

                    // Calculate the corresponding Y position on the curve           
                    var curveY = GetInterpolatedYValue(_dataCollection.DataList[i], exactX);

                    // Position the circle exactly on the curve
                    Canvas.SetLeft(_circles[i], exactX - _circles[i].Width / 2);
                    // Each marker is centred on its curve at the click X; later moves offset it
                    // from this spot.
                    Canvas.SetTop(_circles[i], curveY - _circles[i].Height / 2);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Mouse move: follow the mouse and draw the X position line with intersecting point
        /// </summary>
        private void chartCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            // Move the circles only when the canvas has captured the mouse.
            if (chartCanvas.IsMouseCaptured)
            {
                // Get the current mouse position
                _endPoint = e.GetPosition(chartCanvas);

                for (int i = 0; i < _dataCollection.DataList.Count; i++)
                {
                    // The marker is offset from its mouse-down placement: X by the pointer travel,
                    // Y by the change in curve height between both X positions, so it rides on the
                    // curve.
                    var tempTF = new TranslateTransform
                    {
                        X = _endPoint.X - _startPoint.X,
                        Y = GetInterpolatedYValue(_dataCollection.DataList[i], _endPoint.X) - GetInterpolatedYValue(_dataCollection.DataList[i], _startPoint.X)
                    };

                    _circles[i].RenderTransform = tempTF;
                    _circles[i].Visibility = Visibility.Visible;

                    // Calculate the corresponding Y position on the curve
                    double yValue = GetInterpolatedYValue(_dataCollection.DataList[i], _endPoint.X);

                    // convert y pixel position into value on canvas
                    yValue = _chartStyle.Ymin + (chartCanvas.Height - yValue) * (_chartStyle.Ymax - _chartStyle.Ymin) / chartCanvas.Height;

                    // The interpolated pixel height was mapped back to a scaled value: with height
                    // 200, Ymin 0 and Ymax 250, pixel Y 40 gives 0 + 160 * 250 / 200 = 200,
                    // formatted with the precision from setScaling.
                    string strYValue = yValue.ToString(_formatCursorReading);

                    // A marker with any other tag updates no label.
                    switch (_circles[i].Tag)
                    {
                        case "L1":
                            lbl_L1.Content = strYValue;
                            break;
                        case "L2":
                            lbl_L2.Content = strYValue;
                            break;
                        case "L3":
                            lbl_L3.Content = strYValue;
                            break;

                        case "N":
                            lbl_N.Content = strYValue;
                            break;
                    }

                }
            }


            e.Handled = true;
        }

        /// <summary>
        /// Mouse left button up: leave cursor mode
        /// </summary>
        private void chartCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Leaves cursor mode: redraws are allowed again, the capture is released, readings
            // return to the placeholder and markers are hidden.
            _isDrawAllowed = true;
            resultPanel.Visibility = System.Windows.Visibility.Hidden;
            chartCanvas.ReleaseMouseCapture();
            chartCanvas.Cursor = Cursors.Arrow;

            string strEndString = "-.---";

            // clean up meter readings
            lbl_L1.Content = strEndString;
            lbl_L2.Content = strEndString;
            lbl_L3.Content = strEndString;
            lbl_N.Content = strEndString;

            for (int i = 0; i < _dataCollection.DataList.Count; i++)
            {
                _circles[i].Visibility = Visibility.Hidden;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Linear interpolation at a canvas X; returns NaN when no segment contains x, including
        /// when there are fewer than two points. Below 600 points X falls with the index, so pairs
        /// are walked from the last, leftmost point towards the first. With 600 or more points X
        /// rises, so pairs are walked from the start. For (10,50) and (20,70) at x = 15: 50 + 20 *
        /// 5 / 10 = 60.
        /// </summary>
        private double GetInterpolatedYValue(ChartDataSeries data, double x)
        {
            double yValue = double.NaN;
            int n = data.LineSeries.Points.Count;

            if (n < _xAxisRange)
            {
                for (int i = 1; i < data.LineSeries.Points.Count; i++)
                {
                    double x0 = data.LineSeries.Points[n - i - 1].X;
                    double x1 = data.LineSeries.Points[n - i].X;

                    // Each segment includes its left end but not its right, so x exactly at the
                    // rightmost point finds no segment.
                    if (x >= x1 && x < x0)
                    {
                        double y0 = data.LineSeries.Points[n - i - 1].Y;
                        double y1 = data.LineSeries.Points[n - i].Y;
                        return y1 + (y0 - y1) * (x - x1) / (x0 - x1);
                    }
                }
            }
            else
            {
                for (int i = 1; i < data.LineSeries.Points.Count; i++)
                {
                    double x0 = data.LineSeries.Points[i - 1].X;
                    double x1 = data.LineSeries.Points[i].X;

                    if (x >= x0 && x < x1)
                    {
                        double y0 = data.LineSeries.Points[i - 1].Y;
                        double y1 = data.LineSeries.Points[i].Y;
                        return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
                    }
                }
            }

            return yValue;
        }

        /// <summary>
        /// Picks a power-of-1000 prefix from level = floor(log10(|max|) / 3). 240000 gives log10
        /// 5.38 and level 1: the first incPrefixes entry with scaling 0.001. 0.0048 gives -2.32 and
        /// level -1: the first decPrefixes entry with scaling 1000. 240 gives level 0 and no
        /// prefix. Zero and NaN also give level 0.
        /// </summary>
        private void setScaling(double maxValue, bool isCursorReadingFormatRequired = true)
        {
            // Case: The values on the Y-axis of the XY chart become very large (e.g., millions or billions). 
            // This is why the "Y-scaling" parameter was introduced. If the floating-point type (float) has a range of -1.2E-38 to 3.4E+38, 
            // and the resolution is at least 6 digits, it should be sufficient. 
            // The scaling should be represented by the following denominations in binary scale: TO, GO, MO, kO, 1O, - mO, - μO, - nO, - p0, - f0.

            int level;
            string prefix = "";

            if (Math.Abs(maxValue) > 0)
            {
                level = (int)Math.Floor(Math.Log10(Math.Abs(maxValue)) / 3);    // scaling per 1000 -> tera, giga, mega, kilo, unit, milli, micro, nano, pico, femto
            }
            else
            {
                level = 0;       // no exponent needed like NaN or 1E-24 
            }

            // level 8 (yotta) can not be used because this uses BigInteger for value representation and we use float vor measurement values
            if (level > 8)
            {
                level = 8;
            }

            // A positive level indexes incPrefixes at level-1 and a negative one indexes
            // decPrefixes at -level-1; level 0 keeps the empty prefix.
            switch (Math.Sign(level))
            {
                case 1:
                    prefix = GlobalConst.incPrefixes[level - 1].ToString();
                    break;
                case -1:
                    prefix = GlobalConst.decPrefixes[-level - 1].ToString();
                    break;
                default:
                    break;
            }

            // The Y label shows the prefix and the selected item's base SI unit in brackets.
            yLabel.Text = "[" + prefix + ((ComboBoxItemSeries)(cbParamType.SelectedValue)).BaseSiUnit + "]";
            _seriesScaling = Math.Pow(1000, -level);

            // processing numbers
            var tempValue = maxValue * _seriesScaling;

            // Precision follows the scaled maximum: below 10 gives three decimals, 10 up to below
            // 100 gives two, otherwise one, so 240000 scaled to 240 uses F1.
            if (isCursorReadingFormatRequired)
            {
                if (tempValue < 10)
                {
                    _formatCursorReading = "F3";
                }
                else if ((tempValue < 100) && (tempValue >= 10))
                {
                    _formatCursorReading = "F2";
                }
                else
                {
                    _formatCursorReading = "F1";
                }
            }
        }
    }
}
