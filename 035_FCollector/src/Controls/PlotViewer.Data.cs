using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public partial class PlotViewer : PictureBox
    {
        /// <summary>
        /// Removes every curve from the viewer and redraws it empty.
        /// </summary>
        public void ClearData()
        {
            m_DisplayDataList.Clear();
            Group_DataChange();
        }

        /// <summary>
        /// Puts the points into the curve and shows the curve (added once).
        /// </summary>
        public void AddData(DisplayLineData line, List<PointF> points)
        {
            line.AddData(points.ToArray());
            if (!m_DisplayDataList.Contains(line))
                m_DisplayDataList.Add(line);
            Group_DataChange();
        }

        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }
    }
}
