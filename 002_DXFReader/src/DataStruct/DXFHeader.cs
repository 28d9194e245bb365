using Collector;

namespace DXFReader.DataStruct
{
    /// <summary>
    /// What the HEADER section tells: the drawing extents ($EXTMIN/$EXTMAX).
    /// </summary>
    public class DXFHeader
    {
        public AreaRect DXFRect = new AreaRect();

        public void SetExtents(AreaRect rect)
        {
            DXFRect = rect;
        }
    }
}
