// Stand-in for the ComponentOne tile source base: a map background source that lists the tiles of a position; the stand-in map asks for none.
using System.Collections.Generic;

namespace C1.WPF.Maps
{
    /// <summary>
    /// Source of map background tiles. A subclass adds to <c>sources</c> the tiles (e.g. a Uri)
    /// of a level and position.
    /// </summary>
    public abstract class C1MultiScaleTileSource
    {
        /// <summary>
        /// Source of an image of imageWidth x imageHeight pixels cut in tiles of tileWidth x
        /// tileHeight pixels overlapping by tileOverlap. The stand-in map draws no tile, so the
        /// sizes are not kept.
        /// </summary>
        protected C1MultiScaleTileSource(int imageWidth, int imageHeight, int tileWidth, int tileHeight, int tileOverlap)
        {
        }

        /// <summary>
        /// Adds to sources the tiles at the given level and position.
        /// </summary>
        protected abstract void GetTileLayers(int tileLevel, int tilePositionX, int tilePositionY, IList<object> sources);
    }
}
