// Stand-in for the ComponentOne Virtual Earth aerial tile source: a tile source that adds no tile.
using System.Collections.Generic;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Virtual Earth aerial map background; the stand-in gives no tile.
    /// </summary>
    public class VirtualEarthAerialSource : C1MultiScaleTileSource
    {
        public VirtualEarthAerialSource()
            : base(256 * (1 << 19), 256 * (1 << 19), 256, 256, 0)
        {
        }

        protected override void GetTileLayers(int tileLevel, int tilePositionX, int tilePositionY, IList<object> sources)
        {
        }
    }
}
