// Stand-in for the ComponentOne vector layer: keeps its polylines and visibility, draws nothing.
using System.Collections.ObjectModel;
using System.Windows;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Layer of vector shapes drawn in geographic coordinates.
    /// </summary>
    public class C1VectorLayer
    {
        public C1VectorLayer()
        {
            Children = new Collection<C1VectorPolyline>();
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shapes of the layer, the first one drawn first.
        /// </summary>
        public Collection<C1VectorPolyline> Children { get; private set; }

        /// <summary>
        /// Whether the layer is shown.
        /// </summary>
        public Visibility Visibility { get; set; }
    }
}
