// Stand-in for the ComponentOne Virtual Earth hybrid tile source: a tile source that adds no tile.
using System.Collections.Generic;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Virtual Earth hybrid map background; the stand-in gives no tile.
    /// </summary>
    public class VirtualEarthHybridSource : C1MultiScaleTileSource
    {
        public VirtualEarthHybridSource()
            : base(256 * (1 << 19), 256 * (1 << 19), 256, 256, 0)
        {
        }

        protected override void GetTileLayers(int tileLevel, int tilePositionX, int tilePositionY, IList<object> sources)
        {
        }
    }
}
