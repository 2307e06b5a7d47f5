// Stand-in for the ComponentOne chart axis: a plain class keeping its settings, whose actual range is the set Min/Max or else the data range of its series.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// An axis of a chart, scaled on the series it is given. Min and Max are NaN (automatic) until
    /// set. Scale is the shown fraction of the range (1 = all of it), Value the scroll position
    /// from 0 to 1.
    /// </summary>
    public class Axis
    {
        readonly IList<DataSeries> _series;

        /// <summary>
        /// The axis scales on the series in the given list, also those added to it later.
        /// </summary>
        public Axis(IList<DataSeries> series)
        {
            _series = series;
            Min = double.NaN;
            Max = double.NaN;
            Scale = 1;
        }

        public AxisType AxisType { get; set; }
        public AxisPosition Position { get; set; }
        public double AnnoAngle { get; set; }
        public double MinorTickHeight { get; set; }
        public object Title { get; set; }

        /// <summary>
        /// Index of the plot area (top to bottom) the axis belongs to.
        /// </summary>
        public int PlotAreaIndex { get; set; }

        public double Min { get; set; }
        public double Max { get; set; }
        public double Value { get; set; }
        public double Scale { get; set; }

        /// <summary>
        /// Min when set, else the least value of the series (NaN without data).
        /// </summary>
        public double ActualMin
        {
            get { return double.IsNaN(Min) ? Data().DefaultIfEmpty(double.NaN).Min() : Min; }
        }

        /// <summary>
        /// Max when set, else the greatest value of the series (NaN without data).
        /// </summary>
        public double ActualMax
        {
            get { return double.IsNaN(Max) ? Data().DefaultIfEmpty(double.NaN).Max() : Max; }
        }

        /// <summary>
        /// The series' X values for an X axis, their values for a Y axis; DateTimes as OLE
        /// Automation days.
        /// </summary>
        IEnumerable<double> Data()
        {
            foreach (DataSeries s in _series)
            {
                IEnumerable values = (AxisType == AxisType.X ? (s as XYDataSeries)?.XValuesSource : s.ValuesSource) as IEnumerable;
                if (values == null) continue;
                foreach (object v in values)
                {
                    yield return v is DateTime ? ((DateTime)v).ToOADate() : Convert.ToDouble(v);
                }
            }
        }
    }
}
