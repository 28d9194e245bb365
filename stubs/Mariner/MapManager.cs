// Stands in for the outside chart-library manager (namespace Mariner, not shipped): the chart
// parameters store (ParamGather) and the map library (MapManager) with the members 004_Survey calls.
// The chart library itself (its licensed data files) is not to be had, so MapManager opens none.
using System;
using System.Collections.Generic;
using Collector;

namespace Mariner
{
    /// <summary>Holds the chart display parameters and tells listeners when they are applied.</summary>
    public partial class ParamGather
    {
        public delegate void UpdateParamsHandler();

        public event UpdateParamsHandler ApplyUpdataParams;

        private readonly bool autoLoad;
        private MapParams saved = new MapParams();

        /// <summary>The parameters being edited; setting them applies them to every listener.</summary>
        public MapParams mapparams
        {
            get { return current; }
            set { current = value ?? new MapParams(); OnApply(); }
        }
        private MapParams current = new MapParams();

        public ParamGather(bool load)
        {
            autoLoad = load;
            if (load) LoadParams();
        }

        public MapParams GetMapParams() { return current; }

        public void SetMapParams(MapParams p)
        {
            current = p ?? new MapParams();
            saved = current.Clone();
        }

        /// <summary>Back to the library's defaults.</summary>
        public void SetChartDefaultParams()
        {
            current = new MapParams();
            saved = current.Clone();
        }

        /// <summary>Reloads the last parameters that were set and applies them.</summary>
        public void LoadParams()
        {
            current = saved.Clone();
            OnApply();
        }

        private void OnApply()
        {
            UpdateParamsHandler h = ApplyUpdataParams;
            if (h != null) h();
        }
    }

    /// <summary>The map library: the charts found in the library search path.</summary>
    public partial class MapManager
    {
        public delegate void ViewToChanged(PointXY center, int scale);
        public delegate void MapLibChangedHandle(MapInfo[] maps);

        public event ViewToChanged ViewToChangedEvent;
        public event MapLibChangedHandle MapLibChangedEvent;

        private readonly List<MapInfo> maps = new List<MapInfo>();

        /// <summary>Unit names of the measuring ruler.</summary>
        public static class RuleConvert
        {
            public static string GetLengthUnits(HCollector.DataSturct.DistanceUnits unit)
            {
                switch (unit)
                {
                    case HCollector.DataSturct.DistanceUnits.KM: return "km";
                    case HCollector.DataSturct.DistanceUnits.NM: return "nm";
                    default: return "m";
                }
            }

            public static string GetAreaUnits(HCollector.DataSturct.AreaUnits unit)
            {
                switch (unit)
                {
                    case HCollector.DataSturct.AreaUnits.KM2: return "km²";
                    case HCollector.DataSturct.AreaUnits.NM2: return "nm²";
                    default: return "m²";
                }
            }
        }

        public MapInfo[] MapsInformation { get { return maps.ToArray(); } }

        /// <summary>
        /// Opens the chart library. The library's data and its reader are outside code that is not
        /// to be had here: no library opens, so the answer is false.
        /// </summary>
        public bool CreateIVDataLib(byte[] searchPath, string layerFile)
        {
            return false;
        }

        public MapInfo[] GetMaps() { return maps.ToArray(); }

        /// <summary>Takes a chart out of the list and tells the listeners.</summary>
        public void RemoveMap(MapInfo map)
        {
            if (maps.Remove(map)) OnMapLibChanged();
        }

        /// <summary>Asks the listeners to move the view to a chart's centre.</summary>
        public void ViewTo(MapInfo map)
        {
            if (map == null || ViewToChangedEvent == null) return;
            PointXY c = new PointXY((map.Bound.ToNorth + map.Bound.ToSouth) / 2, (map.Bound.ToEast + map.Bound.ToWest) / 2);
            ViewToChangedEvent(c, map.Scale);
        }

        private void OnMapLibChanged()
        {
            MapLibChangedHandle h = MapLibChangedEvent;
            if (h != null) h(maps.ToArray());
        }
    }
}
