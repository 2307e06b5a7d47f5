// Stand-in for the ComponentOne map items layer: keeps the elements (e.g. marker images) placed on the map, draws nothing.
using System.Collections.ObjectModel;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Layer of elements placed on the map; each element's position is its C1MapCanvas LatLong.
    /// </summary>
    public class C1MapItemsLayer
    {
        public C1MapItemsLayer()
        {
            Items = new Collection<object>();
        }

        /// <summary>
        /// Elements of the layer.
        /// </summary>
        public Collection<object> Items { get; private set; }
    }
}
