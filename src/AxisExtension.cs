using C1.WPF.C1Chart;

namespace IxreTra
{
    /// <summary>
    /// AXIS Class Extentions
    /// </summary>
    public static class AxisExtension
    {
        /// <summary>
        /// Get Displayed Min Extention Method
        /// </summary>
        /// <param name="axis">Axis Class</param>
        /// <returns>Displayed Mininum Value</returns>
        public static double GetDispMin(this Axis axis)
        {
            // Scale is the visible fraction of the range and Value the scroll position from 0 to
            // 1. Example: range 0..100, Scale 0.25, Value 0.5 gives minimum 37.5.
            return axis.ActualMin + axis.Value * (axis.ActualMax - axis.ActualMin) * (1 - axis.Scale);
        }

        /// <summary>
        /// Get Displayed Max Extention Method
        /// </summary>
        /// <param name="axis">Axis Class</param>
        /// <returns>Displayed Maximum Value</returns>
        public static double GetDispMax(this Axis axis)
        {
            // Same example gives maximum 62.5, so max minus min always equals Scale times the full
            // range.
            return axis.ActualMax - (1 - axis.Value) * (axis.ActualMax - axis.ActualMin) * (1 - axis.Scale);
        }

    }
}
