/*
 * Map tile source that fills the URL format with server key, map mode, zoom and tile position for
 * each tile. The base is a square image 256·2^19 pixels wide, in 256-pixel tiles.
 */
using System;
using System.Collections.Generic;
using C1.WPF.Maps;

namespace IxreTra
{
    public class GoogleMaps : C1MultiScaleTileSource
    {
        private const string uriFormat = "http://mt{0}.google.com/vt/lyrs={1}&z={2}&x={3}&y={4}";
        private readonly Random rand = new Random();
        private string _serverKey = "2";
        public string _mapMode = "y";

        public GoogleMaps()
            : base(256 * (1 << 19), 256 * (1 << 19), 256, 256, 0)
        {
        }

        public GoogleMaps(string mapMode)
            : base(256 * (1 << 19), 256 * (1 << 19), 256, 256, 0)
        {
            _mapMode = mapMode;
        }


        protected override void GetTileLayers(int tileLevel, int tilePositionX, int tilePositionY, IList<object> sources)
        {
            // Level 8 is 256 pixels, one tile, so zoom is tileLevel minus 8; level 10 requests
            // z=2.
            if (tileLevel > 8)
                sources.Add(new Uri(string.Format(uriFormat, _serverKey, _mapMode, tileLevel - 8, tilePositionX, tilePositionY)));
        }

    }
}
