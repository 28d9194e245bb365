/*
 * Wires the chart layer of the main form to its display settings, the map library and the
 * map-search tools. ChartMapLayerDataInit builds the settings holder and subscribes
 * chartMapParams_ApplyUpdataParams, which copies every setting onto chartViewerLayer and redraws.
 * Map-library changes store the new maps in currentMaps and decide whether the layer is visible. A
 * search result flows from the selection event into searchLayer.Tag, then the layer's redraw event
 * projects its coordinates to screen pixels and draws a marker, polyline or area outline. Closing
 * the search table removes and disposes the search layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using Survey.Properties;
using WeifenLuo.WinFormsUI.Docking;
using Mariner;
using ControlLib;
using System.Runtime.CompilerServices;
using EncViewer;
using static WindowsAPI.GDI;

namespace Survey
{
    public partial class BaseForm:DockContent
    {
        #region 海图数据初始化
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ChartMapLayerDataInit()
        {
            // Settings live in chartMapParams; later code reads them back through GetMapParams
            // rather than caching them.
            chartMapParams = new ParamGather(false);

            // Edits are applied by handing the modified params back through SetMapParams before
            // the chart defaults are set.
            MapParams maparams = chartMapParams.GetMapParams();
            maparams.ShowWorldMap = false;
            chartMapParams.SetMapParams(maparams);
            chartMapParams.SetChartDefaultParams();

            //定义刷新接口
            chartMapParams.ApplyUpdataParams += new ParamGather.UpdateParamsHandler(chartMapParams_ApplyUpdataParams);
        }
        #endregion

        //地图搜索
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripSearchButton_Click(object sender, EventArgs e)
        {
            // Only switches the viewer's mouse mode; the search itself starts from the viewer's
            // own handling of that operation.
            chartLayersViewer.CurrentOperation = Collector.Operation.SearchMap;
        }

        //绑定地图范围改变事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void mapManager_ViewToChangedEvent(Collector.PointXY pos, int scale)
        {
            // The viewer takes latitude (dNorth) first and longitude (dEast) second, together with
            // the target scale.
            chartLayersViewer.FlyTo(pos.dNorth, pos.dEast, scale);
        }

        //各种地图功能的工具框
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripChartMapsButton_Click(object sender, EventArgs e)
        {
            // The button toggles: pressing it while the chart-maps tool window is already open
            // just closes it.
            if (currentToolForm != null && currentToolForm.GetType() == typeof(Controls.ChartMapsForm))
            {
                CloseCurrentToolForm();
                return;
            }
            // Any other open tool window must close first; if CloseCurrentToolForm reports
            // failure, no new window opens.
            if (!CloseCurrentToolForm())//关闭当前已打开的工具窗口
                return;
            currentToolForm = new Controls.ChartMapsForm(mapManager, chartMapParams);
            currentToolForm.Owner = this;
            // Anchors the window's bottom-left corner to the bottom-left of workArea plus the
            // offset. The client coordinates are converted to screen coordinates because an owned
            // form is placed in screen space. Height is read before Width is changed.
            currentToolForm.Location = PointToScreen(new Point(workArea.Left + currentToolFormOffset.X, workArea.Bottom - currentToolForm.Height + currentToolFormOffset.Y));
            currentToolForm.Width = currentToolFormWidth;
            // currentToolForm_FormClosed is hooked so the closed window is released and the next
            // button press opens a new one.
            currentToolForm.FormClosed += new FormClosedEventHandler(currentToolForm_FormClosed);
            currentToolForm.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void mapManager_MapLibChangedEvent(Collector.MapInfo[] maps)
        {
            // Map-library events that arrive before the chart layer exists are ignored, and
            // currentMaps keeps its old value.
            if (chartViewerLayer == null)
                return;

            chartViewerLayer.MapInfo = maps;
            // Kept so chartMapParams_ApplyUpdataParams can repeat the same visibility test when
            // settings change.
            currentMaps = maps;

            // The layer is hidden only when there are no maps and the world map is also off. One
            // map, or the world map alone, keeps it visible.
            if (currentMaps.Length == 0 && !chartMapParams.GetMapParams().ShowWorldMap)
                chartViewerLayer.IsShow = false;
            else
                chartViewerLayer.IsShow = true;

            chartLayersViewer.Update();
        }

        /// <summary>
        /// 修改海图显示参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void chartMapParams_ApplyUpdataParams()
        {
            // Reads currentMaps and chartViewerLayer, which mapManager_MapLibChangedEvent assigns.
            if (currentMaps.Length == 0 && !chartMapParams.GetMapParams().ShowWorldMap)
                chartViewerLayer.IsShow = false;
            else
                chartViewerLayer.IsShow = true;
            chartViewerLayer.PromptShow  = chartMapParams.GetMapParams().textDisplay;        //文本提示
            chartViewerLayer.SymbolStyle = chartMapParams.GetMapParams().SymbolStyle;        //符号类型
            chartViewerLayer.LightSet    = chartMapParams.GetMapParams().LightShowInf;       //灯光信息
            chartViewerLayer.MapColor    = chartMapParams.GetMapParams().MapColorMode;       //颜色模式
            chartViewerLayer.ShaleEdage  = chartMapParams.GetMapParams().depthSetting.DeepContour; //水深黑边
            chartViewerLayer.showDeepWaterWay = chartMapParams.GetMapParams().ShowDeepWaterWay;
            chartViewerLayer.DrawDeepTwoColor = chartMapParams.GetMapParams().depthSetting.DeepTwoColor;
            chartViewerLayer.DrawSafeWater = chartMapParams.GetMapParams().depthSetting.SafeWater;
            chartViewerLayer.ShowMode = chartMapParams.GetMapParams().ShowMode;              //显示模式
            chartViewerLayer.Chartgroup = chartMapParams.GetMapParams().chartGroup;          //海图分组显示0-（显示第0组海图数据）
            chartViewerLayer.ShallowFill = chartMapParams.GetMapParams().ShallowFill;        //浅色填充
            chartViewerLayer.ShownPrimitive = chartMapParams.GetMapParams().ShowPrimitive;       //图元信息显示
            chartViewerLayer.ShowWorldMap = chartMapParams.GetMapParams().ShowWorldMap;
            // DrawLayerReady marks the layer for redrawing with the new settings, and Update
            // repaints the viewer.
            chartViewerLayer.DrawLayerReady();
            chartLayersViewer.Update();
        }

        #region 地图搜索表格事件
        /// <summary>
        /// 地图搜索结果选中
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void form_QueResultSelectedEvent(object sender, FeatureQue e)
        {
            if (searchLayer != null)
            {
                // The selected feature rides on the layer's Tag, and searchLayer_RedrawEvent draws
                // it from there. Each new selection replaces the previous highlight.
                searchLayer.Tag = e;
                searchLayer.DrawLayerReady();
                chartLayersViewer.Update();
            }
        }

        /// <summary>
        /// 搜索表关闭
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MapSearchForm_Closed(object sender, EventArgs e)
        {
            // Removing the layer from the viewer before disposing it keeps the viewer from drawing
            // a disposed layer.
            if (searchLayer != null)
            {
                chartLayersViewer.RemoveLayer(searchLayer);
                searchLayer.Dispose();
                searchLayer = null;
                chartLayersViewer.Update();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void searchLayer_RedrawEvent(object sender, EventArgs e)
        {
            // Nothing is drawn until a search result has been selected.
            if (searchLayer.Tag == null)
                return;
            searchLayer.ShowInLayerViewer = false;
            FeatureQue featureQuery = (FeatureQue)searchLayer.Tag;

            switch (featureQuery.Type)
            {
                case FeatureType.ePoint:        //点物标
                    // Points with Code 129 carry Vector3DPoint data and all others carry
                    // Vector2DPoint. Only the first point is marked in either case.
                    if (featureQuery.Code == 129)
                    {
                        Vector3DPoint[] points3d = (Vector3DPoint[])featureQuery.vectorPoints;
                        DrawSearchPoint(searchLayer.GetDC(), chartLayersViewer.CoordinateLayer.CoordToScreen(new PointXY(points3d[0].B, points3d[0].L)));
                    }
                    else
                    {
                        Vector2DPoint[] points2d = (Vector2DPoint[])featureQuery.vectorPoints;
                        DrawSearchPoint(searchLayer.GetDC(), chartLayersViewer.CoordinateLayer.CoordToScreen(new PointXY(points2d[0].B, points2d[0].L)));
                    }
                    break;
                case FeatureType.eLine:         //线物标
                    Vector2DPoint[] vLinePoints = (Vector2DPoint[])featureQuery.vectorPoints;
                    List<Point> collection = new List<Point>();

                    // Thins the projected line by keeping a point only when it lies more than 3
                    // pixels from the last kept point on either axis. For example, after
                    // (100,100), (102,103) is dropped and (104,100) is kept because dx is 4. The
                    // first point is always kept.
                    for (int j = 0; j < vLinePoints.Length; j++)
                    {
                        Point i = new Point();
                        chartLayersViewer.CoordinateLayer.CoordToScreen(vLinePoints[j].B, vLinePoints[j].L, ref i);
                        if (collection.Count > 0)
                        {
                            Point pt = collection[collection.Count - 1];

                            int dx = i.X - pt.X;
                            int dy = i.Y - pt.Y;

                            if (Math.Abs(dx) > 3 || Math.Abs(dy) > 3)
                                collection.Add(i);
                        }
                        else
                            collection.Add(i);
                    }
                    // The thinned screen points pass through Trace3 with the viewer's client
                    // rectangle before drawing.
                    DrawSearchLines(searchLayer.GetDC(), collection.ToArray().Trace3(chartLayersViewer.ClientRectangle));
                    collection.Clear();
                    break;
                case FeatureType.eArea:         //面物标                   
                    Vector2DPoint[][] vAreaPoints = (Vector2DPoint[][])featureQuery.vectorPoints;
                    List<Point[]> vAreaOutLines = new List<Point[]>();
                    List<Point> vertsCollection = new List<Point>();
                    List<Point> startPoints = new List<Point>();
                    List<Point> vcOutLine = new List<Point>();

                    // Each ring of the area is projected and thinned by the same 3-pixel rule,
                    // clipped to the client rectangle, and kept only when more than three points
                    // remain.
                    for (int k = 0; k < vAreaPoints.Length; k++)
                    {                        
                        Vector2DPoint[] vAreaPointX = vAreaPoints[k];
                        for (int j = 0; j < vAreaPointX.Length; j++)
                        {
                            Point xol = new Point();
                            chartLayersViewer.CoordinateLayer.CoordToScreen(vAreaPointX[j].B, vAreaPointX[j].L, ref xol);
                            if (vcOutLine.Count > 0)
                            {
                                Point pt = vcOutLine[vcOutLine.Count - 1];

                                int dx = xol.X - pt.X;
                                int dy = xol.Y - pt.Y;

                                if (Math.Abs(dx) > 3 || Math.Abs(dy) > 3)
                                    vcOutLine.Add(xol);
                            }
                            else
                                vcOutLine.Add(xol);
                        }

                        Point[] pts = vcOutLine.ToArray();
                        AreaClip.ClipPolygon(ref pts, chartLayersViewer.ClientRectangle);
                        if (pts.Length > 3)
                            vAreaOutLines.Add(pts);
                        // A fresh list starts each ring, so no points carry over between rings.
                        vcOutLine = new List<Point>();
                    }

                    for (int k = 0; k < vAreaOutLines.Count; k++)
                    {
                        if (vAreaOutLines[k].Length == 0)
                            continue;
                        vertsCollection.AddRange(vAreaOutLines[k]);
                        // Start points are inserted at the front, which stores them in reverse.
                        // With rings A, B and C the vertex list becomes A, B, C, then c0, b0, a0,
                        // so the sequence walks back through each ring's start to the first one.
                        startPoints.Insert(0, vAreaOutLines[k][0]);
                    }
                    vertsCollection.AddRange(startPoints);
                    // The filled area and its outlines are drawn separately; the outlines go
                    // through Trace with the client rectangle.
                    DrawSearchArea(searchLayer.GetDC(), vertsCollection.ToArray());
                    DrawSearchLines(searchLayer.GetDC(), vAreaOutLines.ToArray().Trace(chartLayersViewer.ClientRectangle));
                    break;
                default:
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSearchPoint(IntPtr hdc,Point pt)
        {
            // Solid pen (style 0), 1 pixel wide, blue.
            int hPen = CreatePen(0, 1, RGB(0, 0, 255));
            int hOldPen = SelectObject(hdc, hPen);
            // Draws four corner brackets of a 20×20 box around pt, each leg 5 pixels long. For the
            // top-left bracket, the pen moves to (x-10, y-5), draws up to (x-10, y-10), then right
            // to (x-5, y-10).
            MoveTo(hdc, pt.X - 10, pt.Y - 5);
            LineTo(hdc, pt.X - 10, pt.Y - 10);
            LineTo(hdc, pt.X - 5, pt.Y - 10);
            MoveTo(hdc, pt.X + 10, pt.Y - 5);
            LineTo(hdc, pt.X + 10, pt.Y - 10);
            LineTo(hdc, pt.X + 5, pt.Y - 10);
            MoveTo(hdc, pt.X - 10, pt.Y + 5);
            LineTo(hdc, pt.X - 10, pt.Y + 10);
            LineTo(hdc, pt.X - 5, pt.Y + 10);
            MoveTo(hdc, pt.X + 10, pt.Y + 5);
            LineTo(hdc, pt.X + 10, pt.Y + 10);
            LineTo(hdc, pt.X + 5, pt.Y + 10);
            // The old pen is restored before the new one is deleted, so the DC never keeps a
            // deleted pen selected.
            SelectObject(hdc, hOldPen);
            DeleteObject(hPen);
        }
        #endregion


    }
}
