/*
 * Holds one attribute's angle, value, text style name, position, height, scale, alignment point
 * and justification. Each property only stores or returns its private backing field, with no
 * checks or conversion. The public list and string arrays are left for other code to fill.
 */
using System.Collections.Generic;

namespace DXFReader.DataStruct
{
    /// <summary>
    /// 属性
    /// </summary>
    public partial class DXFAttrib : DXFLayer
    {
        private double _angle;
        private string _attribValue;
        private string _textType;
        /// <summary>
        /// Position and TextAlignment are PointD, a class with no default instance here, so they
        /// stay null until set and reading X from them earlier throws.
        /// </summary>
        private PointD _position;
        private double _textHeight;
        private double _textScale;
        private PointD _textAlignment;
        /// <summary>
        /// Until assigned, _justify holds TextJustifyType's zero value.
        /// </summary>
        private TextJustifyType _justify;

        /// <summary>
        /// None of these public fields has an initialiser, so each is null until other code assigns
        /// it. Check before indexing an array or calling Add on the list.
        /// </summary>
        public List<string> m_AttribValueMerge;
        public string[] Flag_StartAttrib;
        public string[] Flag_AttribText;
        public string[] Flag_Attribute;
        public string[] Flag_TextStartPositionX;
        public string[] Flag_TextStartPositionY;
        public string[] Flag_TextStartPositionZ;
        public string[] Flag_TextHeight;
        public string[] Flag_AttribValue;
        public string[] Flag_TextScale;
        public string[] Flag_TextStyle;
        public string[] Flag_TextAlignX;
        public string[] Flag_TextAlignY;
        public string[] Flag_TextAlignZ;
        public string[] Flag_AttribFlag;
        public string[] Flag_AttribFlagValue;
        public string[] Flag_TextAlignVertical;

        /// <summary>
        /// 角度
        /// </summary>
        public double Angle
        {
            set { _angle = value; }
            get { return _angle; }
        }
        /// <summary>
        /// 属性值
        /// </summary>
        public string AttribValue
        {
            set { _attribValue = value; }
            get { return _attribValue; }
        }
        /// <summary>
        /// 文本类型
        /// </summary>
        public string TextType
        {
            set { _textType = value; }
            get { return _textType; }
        }
        /// <summary>
        /// 位置
        /// </summary>
        public PointD Position
        {
            // The setter keeps the caller's reference rather than a copy, so later changes to that
            // PointD's X, Y or Z show through Position.
            set { _position = value; }
            get { return _position; }
        }
        /// <summary>
        /// 文本高度
        /// </summary>
        public double TextHeight
        {
            set { _textHeight = value; }
            get { return _textHeight; }
        }
        /// <summary>
        /// 文本比例
        /// </summary>
        public double TextScale
        {
            set { _textScale = value; }
            get { return _textScale; }
        }
        /// <summary>
        /// 文本对齐方式
        /// </summary>
        public PointD TextAlignment
        {
            set { _textAlignment = value; }
            get { return _textAlignment; }
        }
        /// <summary>
        /// 对齐类型
        /// </summary>
        public TextJustifyType Justify
        {
            set { _justify = value; }
            get { return _justify; }
        }
    }
}
