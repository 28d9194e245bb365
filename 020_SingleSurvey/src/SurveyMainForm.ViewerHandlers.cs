using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Collector;

namespace SingleSurvey
{
    // The chart viewer's press and operation events that SurveyMainForm_Designer.cs subscribes.
    public partial class SurveyMainForm
    {
        private void chartLayersViewer_OperationStart(object sender, EventArgs e)
        {
            UpdateViewerCursor();
        }

        private void chartLayersViewer_OperationEnd(object sender, EventArgs e)
        {
            UpdateViewerCursor();
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        /// <summary>
        /// Left press: the pointer tool keeps the press point in the viewer's Tag (chartLayersViewer_MouseUp
        /// reads it to tell a click from a box), the measure and line layout tools take the point.
        /// </summary>
        private void chartLayersViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointXY point = this.chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
            if (this.chartLayersViewer.CurrentOperation == Operation.PointerTool)
            {
                this.chartLayersViewer.Tag = new List<PointXY> { point };
            }
            else if (this.chartLayersViewer.CurrentOperation == Operation.Measure1)
            {
                MeasureLayer_MouseDown(point);
            }
            else if (this.chartLayersViewer.CurrentOperation == Operation.LineLayouting)
            {
                LineLayoutLayer_MouseDown(point);
            }
        }
    }
}
