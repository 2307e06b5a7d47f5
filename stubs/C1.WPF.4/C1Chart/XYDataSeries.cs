// Stand-in for the ComponentOne chart XY series: a plain class keeping the X values (numbers or DateTimes) beside the Y values.
namespace C1.WPF.C1Chart
{
    /// <summary>
    /// A series with its own X values: an enumerable of numbers or of DateTimes (taken as OLE
    /// Automation days), one per Y value.
    /// </summary>
    public class XYDataSeries : DataSeries
    {
        public object XValuesSource { get; set; }
    }
}
