// Stand-in for GMap.NET (not available from a package registry), no map tiles.
// The providers only carry their name, which the control shows in its corner.
using System;

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// Every provider here is an instance of this one class that holds only a name, unlike
    /// GMap.NET, where each provider is its own subclass of an abstract GMapProvider that supplies
    /// tiles.
    /// </summary>
    public class GMapProvider
    {
        internal GMapProvider(string name)
        {
            Name = name;
        }

        internal readonly string Name;
    }

    public static class GMapProviders
    {
        public static readonly GMapProvider BingHybridMap = new GMapProvider("BingHybridMap");
        public static readonly GMapProvider BingMap = new GMapProvider("BingMap");
        public static readonly GMapProvider BingSatelliteMap = new GMapProvider("BingSatelliteMap");
        public static readonly GMapProvider GoogleHybridMap = new GMapProvider("GoogleHybridMap");
        public static readonly GMapProvider GoogleMap = new GMapProvider("GoogleMap");
        public static readonly GMapProvider GoogleSatelliteMap = new GMapProvider("GoogleSatelliteMap");
        public static readonly GMapProvider GoogleTerrainMap = new GMapProvider("GoogleTerrainMap");
        public static readonly GMapProvider OpenCycleMap = new GMapProvider("OpenCycleMap");
        public static readonly GMapProvider OpenStreetMap = new GMapProvider("OpenStreetMap");
        public static readonly GMapProvider YahooHybridMap = new GMapProvider("YahooHybridMap");
        public static readonly GMapProvider YahooMap = new GMapProvider("YahooMap");
        public static readonly GMapProvider YahooSatelliteMap = new GMapProvider("YahooSatelliteMap");
    }
}
