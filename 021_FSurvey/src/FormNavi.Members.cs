using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using PlanLine.FunctionClass;
using Survey.Controls;
using SurveyLib;

namespace FSurvey
{
    // The navigation screen's handlers and helpers that its other files call but do not hold.
    public partial class FormNavi
    {
        /// <summary>
        /// The navigation screen following the given survey line (its boat position and heading).
        /// </summary>
        public FormNavi(FCollector.DataStruct.FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }

        public void SetSurveyLine(FCollector.DataStruct.FSurveyLine line)
        {
            CurrentLineChange(line);
        }

        /// <summary>
        /// 打开指定线型的布设窗体: 新建基线，窗体容器收点，完成后由 BaseForm 的 lineSetForm_DataChangeEventHander 存入
        /// </summary>
        private void ShowLineLayouForm(DrawLineOperation lineOperation)
        {
            if (!CloseCurrentToolForm())
                return;
            BaseLine line = new BaseLineFactory().CreateBaseLine(lineOperation);
            if (line == null)
                return;
            line.lineNum = planLineLayer.PlanManager.FindAvailableIndex();
            line.lineName = PlanLine.Properties.Resources.StringBaseLine + (line.lineNum + 1).ToString();
            line.coordLayer = chartLayersViewer.CoordinateLayer;
            editBaseLine = line;

            planDrawform = (PlanDrawForm)line.CreateLineForm();
            planDrawform.CreateNewLine = true;
            planDrawform.AutoSize = true;
            planDrawform.LinePointsChanged += new PlanDrawForm.LinePointsChangedHandler(layoutPlanLineForm_LinePointsChanged);
            planDrawform.DataChangeEventHander += new EventHandler<BaseLineArgs>(lineSetForm_DataChangeEventHander);
            planDrawform.FormClosed += new FormClosedEventHandler(planDrawform_FormClosed);

            formContainer = new DrawPLContainer();
            formContainer.ChildForm = planDrawform;
            formContainer.LinePointAdd += new DrawPLContainer.LinePointAddHandler(planDrawform.AddPoint);
            formContainer.LinePointsAddComplete += new DrawPLContainer.LinePointsAddCompleteHandler(planDrawform.Save);
            formContainer.FormClosing += new FormClosingEventHandler(formContainer_FormClosing);
            formContainer.FormClosed += new FormClosedEventHandler(layoutPlanLineForm_FormClosed);
            formContainer.Owner = this;
            currentToolForm = planDrawform;

            LineLayoutLayer_Init();
            chartLayersViewer.CurrentOperation = Operation.LineLayout;
            formContainer.Show();
        }

        /// <summary>
        /// Left press: box selection and measuring keep the press point as the first point in the cursor
        /// layer's Tag (the mouse-move and mouse-up handlers and DrawCursorSelectRect read it); line layout
        /// takes the point.
        /// </summary>
        private void chartLayersViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointXY point = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
            if (chartLayersViewer.CurrentOperation == Operation.SelectPoint || chartLayersViewer.CurrentOperation == Operation.Measure)
                chartLayersViewer.CursorLayer.Tag = new List<PointXY> { point };
            else if (chartLayersViewer.CurrentOperation == Operation.LineLayout)
                LineLayoutLayer_MouseDown(point);
        }

        private void chartLayersViewer_OperationStart(object sender, EventArgs e)
        {
            UpdateViewerCursor();
        }

        private void chartLayersViewer_OperationEnd(object sender, EventArgs e)
        {
            chartLayersViewer.CursorLayer.Tag = null;
            UpdateViewerCursor();
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        /// <summary>
        /// The heading of the last heading sentence (HDT) in the batch, in degrees; 0 when there is none.
        /// </summary>
        private float GetGNSSHeading(FCollector.DataStruct.ADPDS_GNSS[] packets)
        {
            float result = 0;
            foreach (var packet in packets)
            {
                if (packet.Type == FCollector.DataStruct.NMEAType.HDT || packet.Type == FCollector.DataStruct.NMEAType.GNHDT || packet.Type == FCollector.DataStruct.NMEAType.OuterHDT)
                    result = (float)packet.Heading;
            }
            return result;
        }

        /// <summary>
        /// The map area the viewer shows: the bounds of its four corners in map coordinates (the view may
        /// be turned).
        /// </summary>
        private AreaRect GetPlottingAreaBounds()
        {
            Rectangle rc = chartLayersViewer.ClientRectangle;
            AreaRect bounds = new AreaRect();
            bounds.ToNorth = bounds.ToEast = double.MinValue;
            bounds.ToSouth = bounds.ToWest = double.MaxValue;
            foreach (Point corner in new[] { new Point(rc.Left, rc.Top), new Point(rc.Right, rc.Top), new Point(rc.Left, rc.Bottom), new Point(rc.Right, rc.Bottom) })
            {
                PointXY p = chartLayersViewer.CoordinateLayer.ScreenToCoord(corner);
                bounds.ToNorth = Math.Max(bounds.ToNorth, p.dNorth);
                bounds.ToSouth = Math.Min(bounds.ToSouth, p.dNorth);
                bounds.ToEast = Math.Max(bounds.ToEast, p.dEast);
                bounds.ToWest = Math.Min(bounds.ToWest, p.dEast);
            }
            return bounds;
        }

        /// <summary>
        /// Makes way for the map import tool: an open import form is brought to the front; any other tool
        /// form is closed first. False when that tool form refuses to close.
        /// </summary>
        private bool LoadFromAppBuilder(Form owner)
        {
            if (currentToolForm is MapImport.MapImportForm)
            {
                currentToolForm.BringToFront();
                return true;
            }
            return CloseCurrentToolForm();
        }
    }
}
