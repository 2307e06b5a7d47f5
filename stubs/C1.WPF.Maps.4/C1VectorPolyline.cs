// Stand-in for the ComponentOne vector polyline: keeps its points (X = longitude, Y = latitude) and stroke settings, draws nothing.
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Line through geographic points, with its stroke.
    /// </summary>
    public class C1VectorPolyline
    {
        public C1VectorPolyline()
        {
            Opacity = 1;
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Points of the line (X = longitude, Y = latitude).
        /// </summary>
        public PointCollection Points { get; set; }

        /// <summary>
        /// Brush of the line.
        /// </summary>
        public Brush Stroke { get; set; }

        /// <summary>
        /// Width of the line.
        /// </summary>
        public double StrokeThickness { get; set; }

        /// <summary>
        /// Dash pattern (lengths on, off, ...); null for a solid line.
        /// </summary>
        public DoubleCollection StrokeDashArray { get; set; }

        /// <summary>
        /// Opacity of the line.
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        /// Whether the line is shown.
        /// </summary>
        public Visibility Visibility { get; set; }
    }
}
