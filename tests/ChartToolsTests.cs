using System;
using System.Collections.Generic;
using C1.WPF.C1Chart;
using Xunit;

namespace IxreTra.Tests
{
    /// <summary>
    /// The value of a series under the chart's marker and the shown part of an axis.
    /// </summary>
    public class ChartToolsTests
    {
        /// <summary>
        /// Exact point, linear between two points, NaN past the last point.
        /// </summary>
        [Fact]
        public void GetYValue_NumericX()
        {
            XYDataSeries ds = new XYDataSeries
            {
                XValuesSource = new List<double> { 1, 3, 5 },
                ValuesSource = new List<double> { 10, 20, 40 }
            };
            Assert.Equal(20.0, ChartDataSeriesTools.GetYValue(ds, 3));
            Assert.Equal(30.0, ChartDataSeriesTools.GetYValue(ds, 4));
            Assert.True(double.IsNaN(ChartDataSeriesTools.GetYValue(ds, 6)));
        }

        /// <summary>
        /// DateTime X (time from lap start, as the chart control builds it) is read in OLE
        /// Automation days, the unit of the map's marker: 0.5 s lies halfway between 0 s and 1 s.
        /// </summary>
        [Fact]
        public void GetYValue_DateTimeX()
        {
            XYDataSeries ds = new XYDataSeries
            {
                XValuesSource = new List<DateTime> { DateTime.MinValue, DateTime.MinValue.AddSeconds(1) },
                ValuesSource = new List<double> { 0, 10 }
            };
            Assert.Equal(5.0, ChartDataSeriesTools.GetYValue(ds, new DateTime(1, 1, 1, 0, 0, 0, 500).ToOADate()), 9);
            Assert.Equal(10.0, ChartDataSeriesTools.GetYValue(ds, 1.0 / 86400), 9);
        }

        /// <summary>
        /// Range 0..100 showing a quarter of it, scrolled halfway: 37.5..62.5.
        /// </summary>
        [Fact]
        public void GetDispMinMax()
        {
            Axis axis = new Axis(new List<DataSeries>()) { Min = 0, Max = 100, Scale = 0.25, Value = 0.5 };
            Assert.Equal(37.5, axis.GetDispMin());
            Assert.Equal(62.5, axis.GetDispMax());
        }
    }
}
