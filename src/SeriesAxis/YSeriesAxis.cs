/*
 * Builds a Y axis that is tied to one chart series, placed at the given position, and drawn
 * without minor ticks.
 */
using C1.WPF.C1Chart;

namespace SeriesAxis
{
    public class YSeriesAxis : SeriesAxis1
    {
        public YSeriesAxis(C1Chart chart, DataSeries series, AxisPosition position)
            : base(chart, series)
        {
            this.AxisType = AxisType.Y;
            this.Position = position;
            // An odd position value turns annotations to 90 degrees, and an even one turns them to
            // -90.
            if (((int)position & 1) > 0)
            {
                this.AnnoAngle = 90;
            }
            else
            {
                this.AnnoAngle = -90;
            }
            this.MinorTickHeight = 0;
        }
    }
}
