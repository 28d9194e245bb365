/*
 * Stores a dimension's six points, its text and its angle. Each property only reads or writes its
 * backing field, with no checks.
 */
namespace DXFReader.DataStruct
{
    /// <summary>
    /// 标注
    /// </summary>
    public class DXFDimension : DXFLayer
    {
        /// <summary>
        /// Each point starts as a new PointD at (0,0,0), so reading a coordinate of a fresh object
        /// never fails. Setting a property to null replaces that default, and later reads then get
        /// null.
        /// </summary>
        private PointD _startPoint = new PointD();
        private PointD _endPoint = new PointD();
        private PointD _sizePosition = new PointD();
        private PointD _textCenterPoint = new PointD();
        private PointD _markStart = new PointD();
        private PointD _markEnd = new PointD();
        /// <summary>
        /// _text starts null and _angle 0 until set.
        /// </summary>
        private string _text;
        private double _angle;

        /// <summary>
        /// 起点
        /// </summary>
        public PointD StartPoint
        {
            // The setter keeps the given reference, not a copy, so one PointD assigned to two
            // properties changes both when edited.
            set { _startPoint = value; }
            get { return _startPoint; }
        }
        /// <summary>
        /// 终点
        /// </summary>
        public PointD EndPoint
        {
            set { _endPoint = value; }
            get { return _endPoint; }
        }
        /// <summary>
        /// 尺寸位置
        /// </summary>
        public PointD SizePosition
        {
            set { _sizePosition = value; }
            get { return _sizePosition; }
        }
        /// <summary>
        /// 文本中心点
        /// </summary>
        public PointD TextCenterPoint
        {
            set { _textCenterPoint = value; }
            get { return _textCenterPoint; }
        }
        /// <summary>
        /// 标记起点
        /// </summary>
        public PointD MarkStart
        {
            set { _markStart = value; }
            get { return _markStart; }
        }
        /// <summary>
        /// 标记终点
        /// </summary>
        public PointD MarkEnd
        {
            set { _markEnd = value; }
            get { return _markEnd; }
        }
        /// <summary>
        /// 文本
        /// </summary>
        public string Text
        {
            set { _text = value; }
            get { return _text; }
        }
        /// <summary>
        /// 角度
        /// </summary>
        public double Angle
        {
            set { _angle = value; }
            get { return _angle; }
        }
    }
}
