/*
 * Point item that adds a drawing size and an alignment value to the base position, colour and
 * content.
 */
using System.Drawing;

namespace iPCollector.DataStruct
{
    public class PrintData_Point:PrintBaseStruct
    {
        /// <summary>
        /// 点的大小
        /// </summary>
        private Size pointSize;
        public Size PointSize { get => pointSize; set => pointSize = value; }
        private AlignmentType alignment;
        public AlignmentType Alignment { get => alignment; set => alignment = value; }
    }
}
