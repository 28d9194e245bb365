using System;
using Collector;
using HCollector.DataSturct;

namespace Survey.Controls
{
    /// <summary>
    /// A navigation target: the coordinate to steer to, the arrival radius in metres and whether
    /// navigation to it is switched on. NavigationForm raises it when the user starts or stops.
    /// </summary>
    public class UserEventArgs : EventArgs, ICloneable
    {
        public CoordLib NavigationCoord;
        public int Radius;
        public bool IsOpen;

        public UserEventArgs()
        {
        }

        public UserEventArgs(CoordLib coord, int radius)
        {
            NavigationCoord = coord;
            Radius = radius;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A window that takes a coordinate picked on the chart.
    /// </summary>
    public interface ICoordPick
    {
        void SetPickCoord(PointXY pickCoord);
    }
}
