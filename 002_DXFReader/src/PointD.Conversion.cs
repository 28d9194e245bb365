namespace DXFReader
{
    public partial class PointD
    {
        /// <summary>
        /// A drawing point as a map point, X as the first and Y as the second coordinate, the way
        /// the plan-line import builds PointXY from DXF coordinates.
        /// </summary>
        public static implicit operator Collector.PointXY(PointD point)
        {
            return new Collector.PointXY(point.X, point.Y);
        }
    }
}
