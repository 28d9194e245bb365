namespace DXFReader.DataStruct
{
    /// <summary>
    /// The names ReadAttributes gives the attribute's values. Where one is the same value as a
    /// member of DXFAttrib.cs, the property forwards to it.
    /// </summary>
    public partial class DXFAttrib
    {
        public string Name = "";
        public string Tag = "";
        public string Signiture = "";
        public PointD AlignPoint = new PointD();
        public double Width;

        /// <summary>Same value as AttribValue.</summary>
        public string Text { get { return AttribValue; } set { AttribValue = value; } }

        /// <summary>Same value as TextType.</summary>
        public string TextStyle { get { return TextType; } set { TextType = value; } }

        /// <summary>Same point as Position; a new point is made on first use.</summary>
        public PointD Point
        {
            get
            {
                if (Position == null)
                    Position = new PointD();
                return Position;
            }
            set { Position = value; }
        }

        /// <summary>Same value as TextHeight.</summary>
        public double height { get { return TextHeight; } set { TextHeight = value; } }

        /// <summary>Same value as Angle.</summary>
        public double rotation { get { return Angle; } set { Angle = value; } }
    }
}
