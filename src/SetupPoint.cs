using System.Windows;

namespace IxreTra
{
    /// <summary>
    /// The timing points of a session: finish line and three intermediates. X is the longitude and
    /// Y the latitude, as on the map; a coordinate of 0 means the point is not set.
    /// </summary>
    public class SetupPoint
    {
        public Point Traguardo { get; set; }
        public Point Intermedio1 { get; set; }
        public Point Intermedio2 { get; set; }
        public Point Intermedio3 { get; set; }
    }
}
