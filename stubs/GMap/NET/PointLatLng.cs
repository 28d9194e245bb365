// Stands in for GMap.NET (a map control library that no registry here serves): the latitude/longitude
// point that 025's KMZ export reads (Lat, Lng, IsEmpty). Written from the callers.
namespace GMap.NET
{
    /// <summary>A geographic point in degrees; a point made by the constructor is not empty.</summary>
    public partial struct PointLatLng
    {
        private double lat;
        private double lng;
        private bool notEmpty;

        public static readonly PointLatLng Empty = new PointLatLng();

        public PointLatLng(double lat, double lng)
        {
            this.lat = lat;
            this.lng = lng;
            notEmpty = true;
        }

        /// <summary>True for a point that was never given a position.</summary>
        public bool IsEmpty
        {
            get { return !notEmpty; }
        }

        public double Lat
        {
            get { return lat; }
            set { lat = value; notEmpty = true; }
        }

        public double Lng
        {
            get { return lng; }
            set { lng = value; notEmpty = true; }
        }
    }
}
