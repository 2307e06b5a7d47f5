// Stand-in for the ComponentOne map canvas: the attached Pinpoint and LatLong values that place an element on the map.
using System.Windows;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Attached values of an element placed on the map.
    /// </summary>
    public static class C1MapCanvas
    {
        /// <summary>
        /// Point of the element (pixels from its top-left corner) that lies on its LatLong.
        /// </summary>
        public static readonly DependencyProperty PinpointProperty = DependencyProperty.RegisterAttached(
            "Pinpoint", typeof(Point), typeof(C1MapCanvas), new PropertyMetadata(new Point()));

        /// <summary>
        /// Geographic position of the element (X = longitude, Y = latitude).
        /// </summary>
        public static readonly DependencyProperty LatLongProperty = DependencyProperty.RegisterAttached(
            "LatLong", typeof(Point), typeof(C1MapCanvas), new PropertyMetadata(new Point()));

        public static void SetPinpoint(DependencyObject element, Point value)
        {
            element.SetValue(PinpointProperty, value);
        }

        public static void SetLatLong(DependencyObject element, Point value)
        {
            element.SetValue(LatLongProperty, value);
        }
    }
}
