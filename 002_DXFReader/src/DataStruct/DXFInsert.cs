namespace DXFReader.DataStruct
{
    /// <summary>
    /// A block reference (INSERT): the block's name, where it is placed, its scale along X/Y/Z
    /// and its rotation in degrees.
    /// </summary>
    public class DXFInsert : DXFLayer
    {
        public string BlockName = "";
        public string ID = "";
        public string Name = "";
        public PointD InsertPosition = new PointD();
        public PointD Scale = new PointD(1.0, 1.0, 1.0);
        public double Rotate;

        /// <summary>Same point as InsertPosition.</summary>
        public PointD Point { get { return InsertPosition; } set { InsertPosition = value; } }

        /// <summary>Same point as Scale.</summary>
        public PointD Align { get { return Scale; } set { Scale = value; } }

        /// <summary>Same value as Rotate.</summary>
        public double Rotation { get { return Rotate; } set { Rotate = value; } }
    }
}
