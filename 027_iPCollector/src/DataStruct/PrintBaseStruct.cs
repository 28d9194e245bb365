/*
 * Base record for one drawable item: where it goes, the brush colour to paint it with, and an
 * untyped Content payload whose type is left to the caller.
 */
using System.Drawing;

namespace iPCollector.DataStruct
{
    public class PrintBaseStruct
    {
        /// <summary>
        /// 图形坐标
        /// </summary>
        private Point position;
        public Point Position { get => position; set => position = value; }
        private Color brushColor;
        public Color BrushColor { get => brushColor; set => brushColor = value; }
        private object content;
        public object Content { get => content; set => content = value; }
    }
}
