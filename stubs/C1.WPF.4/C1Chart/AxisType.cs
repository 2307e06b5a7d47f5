// Stand-in for the ComponentOne chart's axis kind: the X (horizontal) or Y (vertical) direction of an axis.
namespace C1.WPF.C1Chart
{
    /// <summary>
    /// Direction of an axis: X reads the series' X values, Y their values.
    /// </summary>
    public enum AxisType
    {
        X,
        Y
    }
}
