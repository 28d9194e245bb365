/*
 * Drives the interactive measuring tool and the start of plan-line drawing on the chart viewer.
 * measureLayer.Tag holds a list of point lists whose last entry is the path being built, so every
 * handler expects at least one list there. A mouse-down appends a point and draws the fixed
 * segment on the measure layer. A mouse-move stores the cursor in the cursor layer's Tag, and the
 * cursor redraw draws a rubber-band segment to it. DrawMeasureElement draws each segment with raw
 * GDI calls plus a box of azimuth, distance and area labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using Survey.Controls;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using WindowsAPI;
using Mariner;

namespace Survey
{
	public partial class BaseForm : DockContent
	{
		#region 测量的函数和变量

		///<summary>画线(包括画测量线)的功能</summary>
    #region Measure
    private void DrawMeasureElement(IntPtr hdc, PointXY start, PointXY end)
    {
      Point viewCenter = chartLayersViewer.ClientCenter;
      Point startScreen = chartLayersViewer.CoordinateLayer.CoordToScreen(start);
      Point endScreen = chartLayersViewer.CoordinateLayer.CoordToScreen(end);
      // Pixel distance between the two screen points, used only as the radius of the range circle
      // drawn on the cursor layer.
      int circleRadius = (int)Math.Sqrt((startScreen.X - endScreen.X) * (startScreen.X - endScreen.X) + (startScreen.Y - endScreen.Y) * (startScreen.Y - endScreen.Y));
      int bkMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
      int hObject = GDI.CreatePen(0, 2, ColorTranslator.ToWin32(Color.FromArgb(252, 127, 68)));
      // Each created pen is selected, used, then the previous pen is reselected before
      // DeleteObject, so a pen is never deleted while still selected.
      int oldPen = GDI.SelectObject(hdc, hObject);
      GDI.MoveTo(hdc, startScreen.X, startScreen.Y);
      GDI.LineTo(hdc, endScreen.X, endScreen.Y);
      GDI.SelectObject(hdc, oldPen);
      GDI.DeleteObject(hObject);
      // The null brush keeps the endpoint circles and range circle hollow so the chart underneath
      // stays visible.
      int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(GDI.NULL_BRUSH));
      hObject = GDI.CreatePen(0, 2, ColorTranslator.ToWin32(Color.FromArgb(0xff, 0, 0)));
      oldPen = GDI.SelectObject(hdc, hObject);
      // Each endpoint gets a 10-pixel circle, bounded by the box reaching 5 pixels either side of
      // the point.
      GDI.DrawEllipse(hdc, startScreen.X - 5, startScreen.Y - 5, startScreen.X + 5, startScreen.Y + 5);
      GDI.DrawEllipse(hdc, endScreen.X - 5, endScreen.Y - 5, endScreen.X + 5, endScreen.Y + 5);
      GDI.SelectObject(hdc, oldPen);
      GDI.DeleteObject(hObject);
      //光标图层上绘制以起点为圆心的范围圈
      if (hdc == chartLayersViewer.CursorLayer.getDC())
      {
        // Only the live rubber-band drawing on the cursor layer gets the thin range circle around
        // the start point; segments drawn on the measure layer do not.
        hObject = GDI.CreatePen(2, 1, ColorTranslator.ToWin32(Color.FromArgb(0xff, 0, 0)));
        oldPen = GDI.SelectObject(hdc, hObject);
        GDI.DrawEllipse(hdc, startScreen.X - circleRadius, startScreen.Y - circleRadius, startScreen.X + circleRadius, startScreen.Y + circleRadius);
        GDI.SelectObject(hdc, oldPen);
        GDI.DeleteObject(hObject);
        GDI.SelectObject(hdc, oldBrush);
      }
      double azimuthDegrees = Azimuth(start.dNorth, start.dEast, end.dNorth, end.dEast);
      if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.redPole)
      {
        // With the red-pole north type the azimuth is shifted by azimuthOffset and wrapped back
        // into 0 to 360. For example, 10 minus an offset of 30 gives -20, which becomes 340.
        azimuthDegrees -= azimuthOffset;
        //约束
        if (azimuthDegrees > 360)
        {
          azimuthDegrees -= 360;
        }
        if (azimuthDegrees < 0)
        {
          azimuthDegrees += 360;
        }
      }
      double dis = Distance(start.dNorth, start.dEast, end.dNorth, end.dEast);
      double area = Area();
      string azimuthLabel = "方位角:" + azimuthDegrees.ToString("F4") + "°";
      string distanceLabel = "距离:" + dis.ToString("F3") + MapManager.RuleConvert.GetLengthUnits(HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
      string areaLabel = "面积:" + area.ToString("F2") + MapManager.RuleConvert.GetAreaUnits(HiMaxSys.CurrentDisplayConfig.DisplayUnits.AreaUnit);
      // The font handle and fill brush are created here and deleted at the end, after the previous
      // objects are reselected.
      int hFont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 134, 0, 0, 0, 32, SystemFonts.DefaultFont.Name);
      int hBrush = GDI.CreateSolidBrush(ColorTranslator.ToWin32(Color.FromArgb(0xff, 0xff, 0xe1)));
      int prevPen = GDI.SelectObject(hdc, GDI.GetStockObject(GDI.BLACK_PEN));
      int prevBrush = GDI.SelectObject(hdc, hBrush);
      int prevFont = GDI.SelectObject(hdc, hFont);
      int textColor = GDI.SetTextColor(hdc, ColorTranslator.ToWin32(Color.FromArgb(0x7a, 0x7a, 0x7a)));
      RECT azimuthRect = new RECT();
      RECT distanceRect = new RECT();
      RECT areaRect = new RECT();
      // These calls only measure. DT_CALCRECT fills each RECT with the text extent from origin
      // zero, so Right and Bottom hold width and height until the placement below shifts them.
      GDI.DrawText(hdc, azimuthLabel, azimuthLabel.Length, ref azimuthRect, GDI.DT_CALCRECT);
      GDI.DrawText(hdc, distanceLabel, distanceLabel.Length, ref distanceRect, GDI.DT_CALCRECT);
      GDI.DrawText(hdc, areaLabel, areaLabel.Length, ref areaRect, GDI.DT_CALCRECT);
      // The label box goes on the side of the end point facing the view centre. For example, with
      // end X 500, centre X 400 and a 120-wide label, Right becomes 430 and Left 310. Otherwise
      // its left edge sits 20 pixels right of the end point.
      if (endScreen.X > viewCenter.X)
      {
        azimuthRect.Left = (endScreen.X - 70) - (azimuthRect.Right - azimuthRect.Left);
        azimuthRect.Right = endScreen.X - 70;
      }
      else
      {
        // Adding works here because DT_CALCRECT left Left at zero, so both edges shift by the same
        // amount.
        azimuthRect.Left += endScreen.X + 20;
        azimuthRect.Right += endScreen.X + 20;
      }
      // Vertically the box sits 20 pixels above the end point when that point is below centre, and
      // 20 pixels below it otherwise.
      if (endScreen.Y > viewCenter.Y)
      {
        azimuthRect.Top = (endScreen.Y - 20) - (azimuthRect.Bottom - azimuthRect.Top);
        azimuthRect.Bottom = endScreen.Y - 20;
      }
      else
      {
        azimuthRect.Top += endScreen.Y + 20;
        azimuthRect.Bottom += endScreen.Y + 20;
      }
      // The distance label is stacked under the azimuth label, and the area label under that.
      // Their measured Right and Bottom still hold width and height, so += turns them into
      // absolute edges.
      distanceRect.Left = azimuthRect.Left;
      distanceRect.Right += azimuthRect.Left;
      distanceRect.Top = azimuthRect.Bottom;
      distanceRect.Bottom += azimuthRect.Bottom;
      areaRect.Left = distanceRect.Left;
      areaRect.Right += distanceRect.Left;
      areaRect.Top = distanceRect.Bottom;
      areaRect.Bottom += distanceRect.Bottom;
      int maxRight = Math.Max(azimuthRect.Right, distanceRect.Right);
      // The background rectangle spans all three labels with 3 pixels of padding and uses the
      // widest label's right edge.
      GDI.Rectangle(hdc, azimuthRect.Left - 3, azimuthRect.Top - 3, Math.Max(maxRight, areaRect.Right) + 3, areaRect.Bottom + 3);
      GDI.DrawText(hdc, azimuthLabel, azimuthLabel.Length, ref azimuthRect, 0x120);
      GDI.DrawText(hdc, distanceLabel, distanceLabel.Length, ref distanceRect, 0x120);
      GDI.DrawText(hdc, areaLabel, areaLabel.Length, ref areaRect, 0x120);
      // Restores the text colour, background mode and selected objects before the created font and
      // brush are deleted.
      GDI.SetTextColor(hdc, textColor);
      GDI.SetBkMode(hdc, bkMode);
      GDI.SelectObject(hdc, prevFont);
      GDI.SelectObject(hdc, prevBrush);
      GDI.SelectObject(hdc, prevPen);
      GDI.DeleteObject(hFont);
      GDI.DeleteObject(hBrush);
    }

    //移动测量中的点
    protected void MeasureLayer_MouseMove(PointXY pos)
    {
      List<List<PointXY>> measurements = (List<List<PointXY>>)measureLayer.Tag;
      // The last list is the path in progress. Until it has a point there is no segment to
      // stretch, so the cursor is not tracked.
      List<PointXY> currentPath = measurements[measurements.Count - 1];
      if (currentPath.Count > 0)
      {
        chartLayersViewer.CursorLayer.Tag = pos;
        chartLayersViewer.Invalidate();
      }
    }

    protected void MeasureLayer_CursorRedraw()
    {
      ChartLayer cursorLayer = this.chartLayersViewer.CursorLayer;
      List<List<PointXY>> measurements = (List<List<PointXY>>)this.measureLayer.Tag;
      List<PointXY> currentPath = measurements[measurements.Count - 1];
      // A null Tag means no mouse-move has been recorded since the cursor layer was cleared, so no
      // rubber band is drawn.
      if (currentPath.Count > 0 && cursorLayer.Tag != null)
      {
        cursorLayer.setRedraw(false);
        // Passing the cursor layer's own DC makes DrawMeasureElement add the range circle.
        this.DrawMeasureElement(cursorLayer.getDC(), currentPath[currentPath.Count - 1], (PointXY)cursorLayer.Tag);
      }
    }

    //鼠标点击添加测量点
    protected void MeasureLayer_MouseDown(PointXY pos)
    {
      List<List<PointXY>> measurements = (List<List<PointXY>>)measureLayer.Tag;
      List<PointXY> currentPath;
      //只保留最近一次测量
      if (measurements.Count > 1)
      {
        measurements.RemoveAt(0);
        measureLayer.ReDraw();
      }
      currentPath = measurements[measurements.Count - 1];
      if (currentPath.Count > 0)
      {
        Point lastScreen = chartLayersViewer.CoordinateLayer.CoordToScreen(currentPath[currentPath.Count - 1]);//上一个点的屏幕坐标
        Point clickScreen = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);//本次点击点的屏幕坐标
        // A click on the same screen pixel as the last point is ignored, which avoids a
        // zero-length segment and a duplicate point.
        if (lastScreen == clickScreen)
        {
          return;
        }
        this.DrawMeasureElement(measureLayer.getDC(), currentPath[currentPath.Count - 1], pos);
      }
      else
      {
        // The first point of a path has no segment yet, so only the clicked point is drawn.
        this.DrawMeasureElement(measureLayer.getDC(), pos);
      }
      currentPath.Add(pos);
      measureLayer.setRedraw(false);
      chartLayersViewer.Refresh();
    }
    protected void MeasureLayer_MouseDoubleClick()
    {
      List<List<PointXY>> measurements = (List<List<PointXY>>)measureLayer.Tag;
      // A path with at least two points is kept and a fresh empty path is started. A lone point is
      // discarded by replacing its list, so no one-point path remains.
      if (measurements[measurements.Count - 1].Count >= 2)
      {
        measurements.Add(new List<PointXY>());
      }
      else
      {
        measurements[measurements.Count - 1] = new List<PointXY>();
      }
      measureLayer.ReDraw();
      // Redrawing the cursor layer clears the rubber band left from the last mouse-move.
      chartLayersViewer.CursorLayer.ReDraw();
      chartLayersViewer.Refresh();
    }

    #endregion
    /// <summary>
    /// 画线(包括线路设计)的功能函数和变量
    /// </summary>
    #region PlanLine

    protected void PlanLineInit()
    {
      // The data manager must exist before PlanLineLayerInit, because the layer constructor takes
      // planLineLayerData.
      planLineLayerData = new PLManager();
      PlanLineLayerInit();
    }

    protected void PlanLineLayerInit()
    {
      // The layer ID is set 5 above the first chart layer's ID.
      this.planLineLayer = new PLineLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer, planLineLayerData, chartLayersViewer.MyChartLayerList[0].LayerID + 5);
      this.planLineLayer.CanShow = true;

      this.chartLayersViewer.AddLayer(this.planLineLayer);
    }

    /// <summary>线路设计按钮事件</summary>
    protected void toolStripButtonDrawLine_Click(object sender, EventArgs e)
    {
      // Clicking the button while the plan-line form is the current tool closes it, so the button
      // toggles the tool.
      if (this.currentToolForm is DrawPlanLine)
      {
        CloseCurrentToolForm();
        return;
      }

      // A new line is set up only when CloseCurrentToolForm returns true for any tool already
      // open.
      if (this.CloseCurrentToolForm())
      {
        if (this.chartLayersViewer.CurrentOperation == Operation.L_LineClip)
        {
          this.chartLayersViewer.CurrentOperation = Operation.None;
        }

        this.editBaseLine = new CommonBaseLine();
        this.editBaseLine.lineType = 1;//线路是直线形状
        // The default line name gets the current base-line count as a suffix, so successive new
        // lines get different names.
        editBaseLine.lineName = editBaseLine.lineName + planLineLayer.PlanManager.BaseLinesCount.ToString();

        this.planDrawform = new CommonLineSetForm(editBaseLine);
        this.planDrawform.CreateNewLine = true;

        this.planDrawform.DataChangeEventHander += this.lineSetForm_DataChangeEventHander;
        this.currentToolForm = this.planDrawform;

        this.planDrawform.FormClosed += new FormClosedEventHandler(this.drawPlanLineForm_FormClosed);
        this.planDrawform.LinePointsChanged += new PlanDrawForm.LinePointsChangedHandler(this.drawPlanLineForm_LinePointsChanged);

        this.formContainer = new DrawPLContainer();
        this.formContainer.ChildForm = this.currentToolForm;
        // Points gathered by the container go to the form's AddPoint, and its completion event
        // calls the form's Save.
        this.formContainer.LinePointAdd += new DrawPLContainer.LinePointAddHandler(this.planDrawform.AddPoint);
        //LineSetForm
        this.formContainer.LinePointsAddComplete += new DrawPLContainer.LinePointsAddCompleteHandler(this.planDrawform.Save);
        this.formContainer.FormClosing += new FormClosingEventHandler(this.formContainer_FormClosing);
        this.formContainer.Show(this);
        this.formContainer.StartPosition = FormStartPosition.CenterScreen;
        this.formContainer.Focus();

        // Switching the viewer to L_CreateCLine last means line creation begins only after the
        // form and container are wired and shown.
        this.chartLayersViewer.CurrentOperation = Operation.L_CreateCLine;
      }
    }
    #endregion
    #endregion
  }
}
