using System.Collections.Generic;
using C1.WPF.C1Chart;

namespace SeriesAxis
{
    /// <summary>
    /// An axis bound to one series, added to that series' chart: where Min or Max are not set
    /// it scales on that series' data alone.
    /// </summary>
    public class SeriesAxis1 : Axis
    {
        public SeriesAxis1(C1Chart chart, DataSeries series)
            : base(new List<DataSeries> { series })
        {
            chart.Axes.Add(this);
        }
    }
}
