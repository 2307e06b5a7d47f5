// Stand-in for the ComponentOne chart control: a Control keeping its series, its X axis and its added axes; it draws nothing.
using System.Collections.Generic;
using System.Windows.Controls;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// The chart: its series, the X axis scaled on all of them, and the further axes added to it
    /// (e.g. one Y axis per series).
    /// </summary>
    public class C1Chart : Control
    {
        public C1Chart()
        {
            Series = new List<DataSeries>();
            Axes = new List<Axis>();
            AxisX = new Axis(Series) { AxisType = AxisType.X };
        }

        public List<DataSeries> Series { get; private set; }

        public Axis AxisX { get; private set; }

        public List<Axis> Axes { get; private set; }
    }
}
