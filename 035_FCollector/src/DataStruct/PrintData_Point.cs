/*
 * Subclass of PrintBaseStruct that adds a Size and an AlignmentType, each a plain property over
 * its own field with no checks or defaults beyond the type's own.
 */
using System.Drawing;

namespace FCollector.DataStruct
{
    public class PrintData_Point : PrintBaseStruct
    {
        private Size m_PointSize;
        public Size PointSize
        {
            get { return m_PointSize; }
            set { m_PointSize = value; }
        }

        private AlignmentType m_Alignment;
        public AlignmentType Alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        public PrintData_Point()
        {
        }
    }
}
