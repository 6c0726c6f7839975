/*
 * Lays out a dial time picker on two canvases and keeps its hands, highlight circles and the
 * ViewModelClockSet in step. The constructor places numeric labels round rings, each tagged with
 * its hand angle: hours 0–11 on an outer ring and 12–23 on an inner one, and minutes 0–59 on one
 * ring. Hovering a label moves an orange circle onto it. Clicking writes Hours or Minutes to the
 * view model, moves the red circle and hand, and starts a one-second timer whose single tick sets
 * ChangeCanvasVisibility. When either canvas becomes visible, the label matching the digital clock
 * text is found and the hand is redrawn onto it.
 */
using Selmetra.PQSetup.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for ClockSetWnd.xaml
    /// </summary>
    public partial class ClockSetWnd : Window
    {
        /// <summary>
        /// Pixels added to the measured label height when shortening hand lengths; unlabelled
        /// minute positions get a circle this much smaller in radius and a hand this much longer,
        /// so the hand still meets the circle's edge.
        /// </summary>
        const int _extendForNotDisplayedNumbers = 4;
        /// <summary>
        /// Hand lengths for the outer and inner rings, set once in the constructor and read by both
        /// the click and the visibility handlers.
        /// </summary>
        private double _outerCircleRadius;
        private double _innerCircleRadius;

        /// <summary>
        /// Fractions of half the canvas width at which the outer and inner label rings sit.
        /// </summary>
        private double _outerRadiusRatio;
        private double _innerRadiusRatio;

        /// <summary>
        /// Not started here; every label click starts it, and its own tick stops it.
        /// </summary>
        private DispatcherTimer _updateTimer;
        public ClockSetWnd()
        {
            InitializeComponent();
            // Measures a single digit to learn the label height before any layout has run.
            TextBlock tempTextBlock = new TextBlock() { Text = "0" };
            tempTextBlock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            double diff = tempTextBlock.DesiredSize.Height + _extendForNotDisplayedNumbers;
            _outerRadiusRatio = 0.835;
            _innerRadiusRatio = 0.6;
            // Each hand stops short of its label centre by diff / 2, which equals the highlight
            // circle radius (h/2 + 2), so the hand ends on the circle's edge. Example: a 300-wide
            // canvas and a 16-high digit give diff 20 and an outer length of 150 × 0.835 − 10 =
            // 115.25.
            _outerCircleRadius = hoursCanvas.Width / 2 * _outerRadiusRatio - diff / 2;
            _innerCircleRadius = hoursCanvas.Width / 2 * _innerRadiusRatio - diff / 2;
            // Inner ring 12–23 and outer ring 0–11 share the hours canvas; 12 lands at the top
            // like 0 because 12 × 30° = 360°. The 90° shift turns each stored tag into a hand
            // angle measured from the +X axis.
            GenerateButtons(hoursCanvas, Enumerable.Range(12, 12).ToList(), _innerRadiusRatio, 90, "D2");
            GenerateButtons(hoursCanvas, Enumerable.Range(0, 12).ToList(), _outerRadiusRatio, 90, "D2");
            GenerateButtons(minutesCanvas, Enumerable.Range(0, 60).ToList(), _outerRadiusRatio, 90, "D2");

            _updateTimer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromSeconds(1)
            };
            _updateTimer.Tick += updateCanvasVisibility;
        }

        /// <summary>
        /// Ignores its arguments, so the digital-field click handlers below call it with nulls to
        /// act at once; stopping the timer makes each Start give just one tick.
        /// </summary>
        private void updateCanvasVisibility(object sender, EventArgs e)
        {
            (this.DataContext as ViewModelClockSet).ChangeCanvasVisibility = true;
            _updateTimer.Stop();
        }

        /// <summary>
        /// Places one TextBlock per value of range round a circle of radiusRatio × half the canvas
        /// width, at value × 360/count degrees clockwise from the top, and hooks up hover and click
        /// handlers. Text is set only for canvases named hoursCanvas or minutesCanvas.
        /// </summary>
        private void GenerateButtons(Panel canvas, ICollection<int> range, double radiusRatio, double angleShift, string format)
        {
            Point center = new Point(canvas.Width / 2, canvas.Height / 2);

            double radius = center.X * radiusRatio;

            double angleSpacing = 360.0 / range.Count;

            double angleSpacingRads = (angleSpacing) * (Math.PI / 180);

            foreach (int index in range)
            {
                double x = (Math.Cos(index * angleSpacingRads)) * radius;

                double y = (Math.Sin(index * angleSpacingRads)) * radius;

                // Sine goes to X and cosine is subtracted from Y, so value 0 sits at the top and
                // values run clockwise with screen Y growing downward. Example: hour 3 gives 90°,
                // cos 0 and sin 1, so the label sits radius pixels right of centre.
                Point pointPosition = new Point(center.X + y, center.Y - x);
                TextBlock tb = new TextBlock();
                if (canvas.Name.Equals("hoursCanvas"))
                {
                    tb.Text = (index == 24 ? 0 : index).ToString(format);
                }
                else if (canvas.Name.Equals("minutesCanvas"))
                {
                    // True only for multiples of 5 (15 / 5.0 = 3.0 leaves no fraction); only these
                    // show two-digit text.
                    if (index / 5.0 % 1 == 0)
                    {
                        tb.Text = index.ToString(format);
                    }
                    else
                    {
                        // Other minutes keep unpadded text painted with the background brush and
                        // carry the two-digit form as a tooltip; a non-empty tooltip is what later
                        // handlers use to tell these positions apart.
                        tb.Text = index.ToString();
                        tb.Foreground = tb.Background;
                        tb.ToolTip = index.ToString(format);
                    }
                }

                // Measured now so the label can be centred on its point before layout, and so
                // DesiredSize can stand in for ActualWidth later.
                tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                Size size = tb.DesiredSize;


                Canvas.SetLeft(tb, pointPosition.X - size.Width / 2);
                Canvas.SetTop(tb, pointPosition.Y - size.Height / 2);
                // Hand angle in degrees for a RotateTransform where 0 points right: hour 3 gives 3
                // × 30 − 90 = 0, and minute 0 gives −90, straight up.
                tb.Tag = index * angleSpacing - angleShift;
                tb.TextAlignment = TextAlignment.Center;
                tb.MouseEnter += textBlock_MouseEnter;
                tb.MouseLeave += textBlock_MouseLeave;
                tb.MouseLeftButtonUp += textBlock_MouseLeftButtonUp;
                canvas.Children.Add(tb);
            }
        }

        /// <summary>
        /// Writes the clicked label's text to the view model, picks the hand length for the label's
        /// ring, moves the red circle and hand, then starts the delay timer.
        /// </summary>
        private void textBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock tb = (sender as TextBlock);

            Ellipse elipse;
            Polyline line;
            RotateTransform lineTransform;
            int val = Int32.Parse(tb.Text);
            double clockHandLength = 0;
            if (((Canvas)tb.Parent).Name.Equals("hoursCanvas"))
            {
                elipse = RedHourCircle;
                line = clockHoursHand;
                lineTransform = clockHoursHandTranssform;
                // Hour labels above 11 sit on the inner ring, so they take the shorter hand.
                clockHandLength = val > 11 ? _innerCircleRadius : _outerCircleRadius;
                (DataContext as ViewModelClockSet).Hours = tb.Text;
            }
            else if (((Canvas)tb.Parent).Name.Equals("minutesCanvas"))
            {
                elipse = RedMinuteCircle;
                line = clockMinutesHand;
                lineTransform = clockMinutesHandTranssform;
                (DataContext as ViewModelClockSet).Minutes = tb.Text;
                {
                    // Unlabelled minutes have a smaller circle, so the hand grows by the same
                    // padding to reach its edge.
                    if (String.IsNullOrEmpty(tb.ToolTip as string))
                    {
                        clockHandLength = _outerCircleRadius;
                    }
                    else
                    {
                        clockHandLength = _outerCircleRadius + _extendForNotDisplayedNumbers;
                    }
                }
            }
            else
            {
                // Throwaway shapes let the shared call below run for any other parent; the hand
                // length stays 0 there.
                elipse = new Ellipse();
                line = new Polyline();
                lineTransform = new RotateTransform();
            }

            moveClockHandToTextBlockPosition(tb, elipse, line, lineTransform, clockHandLength);

            _updateTimer.Start();
            // Stops the click from bubbling to handlers on parent elements.
            e.Handled = true;
        }

        /// <summary>
        /// Hides the hover circle belonging to whichever canvas holds the label.
        /// </summary>
        private void textBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tb = (sender as TextBlock);
            Ellipse elipse;
            if (((Canvas)tb.Parent).Name.Equals("hoursCanvas"))
            {
                elipse = OrangeHourCircle;
            }
            else if (((Canvas)tb.Parent).Name.Equals("minutesCanvas"))
            {
                elipse = OrangeMinuteCircle;
            }
            else
            {
                elipse = new Ellipse();
            }
            elipse.Visibility = Visibility.Hidden;
            e.Handled = true;
        }

        private void textBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock tb = (sender as TextBlock);

            Ellipse elipse;
            if (((Canvas)tb.Parent).Name.Equals("hoursCanvas"))
            {
                elipse = OrangeHourCircle;
            }
            else if (((Canvas)tb.Parent).Name.Equals("minutesCanvas"))
            {
                elipse = OrangeMinuteCircle;
            }
            else
            {
                elipse = new Ellipse();
            }
            moveCircleToTextBlockPosition(tb, elipse);
            e.Handled = true;
        }

        /// <summary>
        /// Centres a circle of radius h/2 + 2 on the label. ActualWidth and ActualHeight are 0
        /// before the label is laid out, for example right when a canvas turns visible, so the size
        /// measured in GenerateButtons is used instead.
        /// </summary>
        private void moveCircleToTextBlockPosition(TextBlock tb, Ellipse elipse)
        {
            double left = Canvas.GetLeft(tb);
            double top = Canvas.GetTop(tb);
            double w = tb.ActualWidth;
            double h = tb.ActualHeight;
            if (w == 0.0 || h == 0.0)
            {
                w = tb.DesiredSize.Width;
                h = tb.DesiredSize.Height;
            }
            double size = h / 2 + 2;
            // Unlabelled minute positions get a circle 4 pixels smaller in radius.
            if (!String.IsNullOrEmpty(tb.ToolTip as string)) size -= _extendForNotDisplayedNumbers;

            left += w / 2;
            top += h / 2;

            Canvas.SetLeft(elipse, left - size);
            Canvas.SetTop(elipse, top - size);
            elipse.Width = size * 2;
            elipse.Height = size * 2;
            elipse.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// When the hours canvas is not showing, sets the visibility flag immediately instead of
        /// waiting for the timer.
        /// </summary>
        private void HoursTextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!hoursCanvas.Visibility.Equals(Visibility.Visible))
            {
                updateCanvasVisibility(null, null);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Same as the hours handler, but for the minutes canvas.
        /// </summary>
        private void MinutesTextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!minutesCanvas.Visibility.Equals(Visibility.Visible))
            {
                updateCanvasVisibility(null, null);
            }
            e.Handled = true;
        }

        private void hoursCanvas_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Canvas canvas = sender as Canvas;
            if (canvas.Visibility.Equals(Visibility.Visible))
            {
                // Non-numeric digital text leaves index at 0, so the hand goes to label 00; D2
                // padding lets a text of 7 match label 07.
                Int32.TryParse(hoursDigitalClock.Text, out int index);
                String txt = index.ToString("D2");
                foreach (var item in canvas.Children)
                {
                    // The type-name check skips non-TextBlock children such as shapes, and break
                    // keeps only the first match.
                    if (item.GetType().Name.Equals("TextBlock") && ((TextBlock)item).Text.Equals(txt))
                    {
                        TextBlock tb = item as TextBlock;
                        double clockHandLength = Int32.Parse(tb.Text) > 11 ? _innerCircleRadius : _outerCircleRadius;
                        moveClockHandToTextBlockPosition(tb, RedHourCircle, clockHoursHand, clockHoursHandTranssform, clockHandLength);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the hand as a line from its local origin along +X for clockHandLength, then
        /// rotates it by the label's tag angle; the cast needs the boxed double that
        /// GenerateButtons stores in Tag.
        /// </summary>
        private void moveClockHandToTextBlockPosition(TextBlock tb,
            Ellipse circleToMove,
            Polyline lineToResize,
            RotateTransform lineToTransform,
            double clockHandLength)
        {
            moveCircleToTextBlockPosition(tb, circleToMove);

            PointCollection pc = new PointCollection();
            Point p1 = new Point(0, 0);
            Point p2 = new Point(clockHandLength, 0);
            pc.Add(p1);
            pc.Add(p2);
            lineToResize.Points = pc;


            lineToTransform.Angle = (double)tb.Tag;
        }

        private void minutesCanvas_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Canvas canvas = sender as Canvas;
            if (canvas.Visibility.Equals(Visibility.Visible))
            {
                foreach (var item in canvas.Children)
                {
                    // Compares against the digital text exactly as it stands, with no D2 padding,
                    // unlike the hours handler.
                    if (item.GetType().Name.Equals("TextBlock") && ((TextBlock)item).Text.Equals(minutesDigitalClock.Text))
                    {
                        TextBlock tb = item as TextBlock;
                        double clockHandLength;
                        if (String.IsNullOrEmpty(tb.ToolTip as string))
                        {
                            clockHandLength = _outerCircleRadius;
                        }
                        else
                        {
                            clockHandLength = _outerCircleRadius + _extendForNotDisplayedNumbers;
                        }
                        moveClockHandToTextBlockPosition(tb, RedMinuteCircle, clockMinutesHand, clockMinutesHandTranssform, clockHandLength);
                        break;
                    }
                }
            }
        }
    }
}
