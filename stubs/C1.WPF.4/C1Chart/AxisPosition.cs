// Stand-in for the ComponentOne chart's axis position flags: an odd value puts the axis on the far side of its plot.
using System;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// Side of the plot an axis lies on; bit 1 set is the far side.
    /// </summary>
    [Flags]
    public enum AxisPosition
    {
        Near = 0,
        Far = 1
    }
}
