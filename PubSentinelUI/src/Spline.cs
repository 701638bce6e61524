/*
 * Holds two points, built from four coordinates.
 */
using System.Windows;

namespace PubSentinelUI
{
    class Spline
    {
        public Spline(double x1, double y1, double x2, double y2)
        {
            Point1 = new Point(x1, y1);
            Point2 = new Point(x2, y2);
        }

        internal Point Point1 { get; set; }
        internal Point Point2 { get; set; }
    }
}
