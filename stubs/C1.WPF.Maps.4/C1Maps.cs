// Stand-in for the ComponentOne map control: a Control that keeps its layers, tile source, zoom and centre, draws only its background, and converts screen points to longitude/latitude (Web Mercator).
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Map view. It keeps the layers, the tile source, the zoom and the centre it is given and
    /// draws none of them; it fills its area with Background so that it receives the mouse.
    /// </summary>
    public class C1Maps : Control
    {
        /// <summary>
        /// Side of a map tile, in pixels.
        /// </summary>
        private const double LatoTile = 256;

        static C1Maps()
        {
            BackgroundProperty.OverrideMetadata(typeof(C1Maps),
                new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public C1Maps()
        {
            Layers = new Collection<object>();
        }

        #region Properties

        /// <summary>
        /// Layers of the map (C1MapItemsLayer and C1VectorLayer), the last one on top.
        /// </summary>
        public Collection<object> Layers { get; private set; }

        /// <summary>
        /// Tile source of the map background; null for none.
        /// </summary>
        public C1MultiScaleTileSource Source { get; set; }

        /// <summary>
        /// Zoom level: the world is 256 * 2^Zoom pixels wide.
        /// </summary>
        public double Zoom { get; set; }

        /// <summary>
        /// Geographic point shown at the centre of the control (X = longitude, Y = latitude).
        /// </summary>
        public Point TargetCenter { get; set; }

        #endregion

        /// <summary>
        /// Converts a point of the control (pixels) into a geographic point (X = longitude, Y =
        /// latitude, degrees) with the Web-Mercator projection, the control's centre being
        /// TargetCenter.
        /// </summary>
        public Point ScreenToGeographic(Point point)
        {
            double mondo = LatoTile * Math.Pow(2, Zoom);

            // TargetCenter in world pixels.
            double latRad = TargetCenter.Y * Math.PI / 180;
            double cx = (TargetCenter.X + 180) / 360 * mondo;
            double cy = (1 - Math.Log(Math.Tan(latRad) + 1 / Math.Cos(latRad)) / Math.PI) / 2 * mondo;

            // The point in world pixels.
            double px = cx + point.X - ActualWidth / 2;
            double py = cy + point.Y - ActualHeight / 2;

            double lon = px / mondo * 360 - 180;
            double lat = Math.Atan(Math.Sinh(Math.PI * (1 - 2 * py / mondo))) * 180 / Math.PI;
            return new Point(lon, lat);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
        }
    }
}
