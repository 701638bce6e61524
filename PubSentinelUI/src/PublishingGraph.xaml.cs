/*
 * Draws a scrolling line graph of the last SampleCount values on a canvas, with tick marks on
 * separate X and Y scale panels. AddValue appends a sample, drops the oldest once the list exceeds
 * m_size, and calls UpdateGraph. UpdateGraph clears all three panels and redraws everything from
 * m_values. The vertical range is recomputed on each redraw from the largest sample plus 10%, but
 * shrinks only gradually. X ticks move by one sample per redraw once the window is full, so they
 * scroll with the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PubSentinelUI
{
    /// <summary>
    /// Interaction logic for PublisingGraph.xaml
    /// </summary>
    public partial class PublishingGraph : UserControl
    {
        /// <summary>
        /// Changing this does not trim the values already stored; the next AddValue removes only
        /// one.
        /// </summary>
        public int SampleCount { get { return m_size; } set { m_size = value; } }
        protected int m_size = 40;
        /// <summary>
        /// Allow listing all values we want to render in the graph
        /// </summary>
        protected List<double> m_values = new List<double>();
        /// <summary>
        /// Kept between redraws because UpdateGraph needs the previous maximum to shrink the range
        /// slowly.
        /// </summary>
        protected double m_maxValue = 1;
        protected int m_tickIntervalX = 5;
        /// <summary>
        /// Used as the logarithm base for choosing grid spacing, so gridlines fall at powers of 10.
        /// </summary>
        protected int m_tickIntervalY = 10;
        /// <summary>
        /// Offset that shifts the X ticks. Starting at 5, it makes the first tick fall at sample 0.
        /// </summary>
        protected int m_slideX = 5;

        protected double m_minValue = 0;

        protected SolidColorBrush m_redBrush;
        protected SolidColorBrush m_blackBrush;
        protected SolidColorBrush m_grayBrush;
        protected SolidColorBrush m_lightgrayBrush;

        public PublishingGraph()
        {
            InitializeComponent();

            m_redBrush = new SolidColorBrush();
            m_blackBrush = new SolidColorBrush();
            m_grayBrush = new SolidColorBrush();
            m_lightgrayBrush = new SolidColorBrush();

            m_redBrush.Color = Colors.Red;
            m_blackBrush.Color = Colors.Black;
            m_grayBrush.Color = Colors.Gray;
            m_lightgrayBrush.Color = Colors.LightGray;
        }

        /// <summary>
        /// Stores the given list itself, not a copy, and does not redraw. Null is ignored, and a
        /// list longer than m_size is not trimmed.
        /// </summary>
        public void SetValues(List<double> values)
        {
            if (values != null)
            {
                m_values = values;
            }
        }

        /// <summary>
        /// Keeps a sliding window: with m_size 40, the 41st value pushes out the oldest, so at most
        /// 40 remain.
        /// </summary>
        public void AddValue(double value)
        {
            m_values.Add(value);

            if (m_values.Count > m_size)
            {
                m_values.RemoveAt(0);
            }

            UpdateGraph();
        }

        protected void UpdateGraph()
        {
           m_graphCanvas.Children.Clear();
           m_XScale.Children.Clear();
           m_YScale.Children.Clear();

           double previousMax = m_maxValue;

           m_maxValue = 0;
           foreach (double e in m_values)
           {
              if (e > m_maxValue)
              {
                 m_maxValue = e;
              }
           }

           // Padding example: a largest sample of 50 gives a range of 55.
           m_maxValue *= 1.1;		// Add 10% to allow some extra room on the top for some nice padding

           if (previousMax > m_maxValue)
           {
              // Removes a tenth of the gap per redraw. Example: previous 100, new 55 gives 100 -
              // 4.5 = 95.5.
              m_maxValue = previousMax - ((previousMax - m_maxValue) / 10);
           }

           if (m_maxValue < 1)
           {
              m_maxValue = 1;			// Force maxValue to 1 to avoid x divided by 0 errors later on
           }
           else
           {
              // Sizes the Y scale to the formatted maximum: "95.5" has 4 characters, giving 4*4+4
              // = 20.
              m_YScale.Width = ((("" + (string.Format("{0:0.0}",m_maxValue))).Length) * 4) + 4;
           }

           // Example for a maximum of 95.5: log10 is 1.98, minus 0.5 gives 1.48. Grey gridlines
           // then fall every 10^1 = 10 and black labelled ticks every 10^2 = 100. For a maximum of
           // 1 the intervals are 0.1 and 1.
           double minInterval = Math.Log(m_maxValue, m_tickIntervalY) - 0.5;
           double datagridInterval = Math.Pow(m_tickIntervalY, Math.Floor(minInterval));
           double userInterval = Math.Pow(m_tickIntervalY, Math.Ceiling(minInterval));

           double width = (int)m_graphCanvas.ActualWidth;
           double height = ((int)(m_graphCanvas.ActualHeight * .98));

           // The ratio used to go from metric value to pixel value in the Y direction
           double yRatio = (height / m_maxValue);

           // The ratio used to go from a sample value to a pixel value in the X direction
           double xRatio = (width / m_size);

           int sampleIdx = 0;
           double previousY = 0;
           double previousX = 0;
           double currentX = 0;
           double currentY = 0;
           foreach (double point in m_values)
           {
              // The first sample only sets the starting point; each later sample draws a segment
              // from the previous one.
              if (sampleIdx == 0)
              {
                 previousX= 0;
                 previousY = m_graphCanvas.ActualHeight - (point * yRatio);
                 sampleIdx++;
              }  
              else
              {
                 currentX = sampleIdx * xRatio;
                 currentY = (m_graphCanvas.ActualHeight - (point * yRatio));
                 Line line = new Line();
                 line.X1 = previousX;
                 line.Y1 = previousY;
                 line.X2 = currentX;
                 line.Y2 = currentY;
                 line.StrokeThickness = 1.5;
                 line.Stroke = m_redBrush;
                        

                 m_graphCanvas.Children.Add(line);

                 previousX = currentX;
                 previousY = currentY;
                 
                 sampleIdx++;

                 
              }

           }
        
           // X Scale elements : Filling in tick marks on the X scale
           int n = m_tickIntervalX - m_slideX;
           // Ticks every m_tickIntervalX samples, starting at n, which lies between 0 and 5.
           while( n< m_size )
           {
              double deviation = (n) * xRatio;
              {

                 Line line = new Line();
                 line.StrokeThickness = 0.5;
                 line.Stroke = m_blackBrush;
                 line.X1 = deviation;
                 line.Y1 = 0;
                 line.X2 = deviation;
                 line.Y2 = 4;

                 m_XScale.Children.Add(line);
              }
              n = n + m_tickIntervalX;
           }
           // Once the window is full, each new sample shifts the data left by one. Stepping the
           // offset makes n go 0, 4, 3, 2, 1, 5, 4, and so on, so each tick moves left with it.
           if (m_values.Count >= m_size )
           {
              m_slideX = (m_slideX + 1) % m_tickIntervalX;
           }

           // Y Scale 
           int ct = 0;
           double scaleHeight = m_YScale.ActualHeight;
           double scaleWidth = m_YScale.ActualWidth;
           // Label density for the grey ticks: every tick is labelled when there are at most 13
           // grid steps, every other tick up to 25 steps, and none beyond. Example: 95.5 / 10 =
           // 9.55 labels all of them.
           bool interval2Over = false;
           bool interval1Over = false;

           // check small intervals

           if ( ( m_maxValue / datagridInterval) <= ( m_tickIntervalY * 1.3) )
           {
              interval2Over = true;
           }
           else if ( (m_maxValue / datagridInterval ) <= (m_tickIntervalY * 2.5) )
           { 
              interval1Over = true;
           }
           ct = 0;
           // Each grey step draws a 4-pixel tick on the scale, an optional grey label and a faint
           // gridline across the canvas at the same height.
           for (double z = 0; z <= m_maxValue; z = z + datagridInterval)
           {
              double Pixels = (scaleHeight - (z * yRatio));

              // adding markers on scale
              Line line = new Line();
              line.StrokeThickness = 1.0;
              line.Stroke = m_grayBrush;
              line.X1 = scaleWidth;
              line.Y1 = Pixels;
              line.X2 = scaleWidth - 4;
              line.Y2 = Pixels;
              m_YScale.Children.Add( line );

              // ct counts the grey steps from 0, so in the every-other case the labels land on 0,
              // 2, 4 times the interval.
              if( interval2Over || (interval1Over && (ct % 2 == 0 ) ) )
              {
                 TextBlock tb = new TextBlock();
                 tb.Text = string.Format("{0}",z);
                 tb.FontSize = 9;
                 tb.Margin =  new Thickness(0 , Pixels - 5, 0, 0);
                 tb.Foreground = m_grayBrush;



                 m_YScale.Children.Add( tb );
              }

              // adding grid lines

              Line Gline = new Line();
              Gline.Stroke = m_lightgrayBrush;
              Gline.StrokeThickness = 0.40;
              Gline.Opacity = 0.8;
              Gline.X1 = 2;
              Gline.Y1 = Pixels;
              Gline.X2 = width - 2;
              Gline.Y2 = Pixels;

              m_graphCanvas.Children.Add( Gline );
              ct++;
           }

           // Black ticks are 5 pixels long and always labelled. When userInterval exceeds the
           // range, only 0 gets one.
           for (double z = 0; z <= m_maxValue; z = z + userInterval)
           {
              double Pixels = (scaleHeight - (z * yRatio));

              // adding markers on scale
              Line line = new Line();
              line.StrokeThickness = 1.0;
              line.Stroke = m_blackBrush;
              line.X1 = scaleWidth;
              line.Y1 = Pixels;
              line.X2 = scaleWidth - 5;
              line.Y2 = Pixels;
              m_YScale.Children.Add( line );

              TextBlock tb = new TextBlock();
              tb.Text = string.Format("{0}", z);
              tb.FontSize = 9;
              tb.Margin = new Thickness(0, Pixels - 5, 0, 0); ;
              tb.Foreground = m_blackBrush;


              m_YScale.Children.Add( tb );
           }
           

        }

    }
}
