// Stand-in for the ComponentOne chart series: a plain class keeping the Y values it is given.
namespace C1.WPF.C1Chart
{
    /// <summary>
    /// One series of a chart. ValuesSource is any enumerable of numbers (e.g. a List&lt;double&gt;).
    /// </summary>
    public class DataSeries
    {
        public object ValuesSource { get; set; }
    }
}
