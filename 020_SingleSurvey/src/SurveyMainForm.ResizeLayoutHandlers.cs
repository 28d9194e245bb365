using System;
using System.Windows.Forms;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using SingleSurveyLib;
using Survey;
using Collector;
using DeviceDriver;
using SurveyLib;
using PlanLine;
using ControlLib;
using Survey.Controls;
using SingleSurvey.Controls;
using QUADATIA.CoordLib;
using SounderCollection;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey
{
    /// <summary>
    /// 软件主界面
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        static SurveyMainForm()
        {
            IsSave = true;
        }

        #region 事件
        private void SurveyMainForm_ResizeEnd(object sender, EventArgs e)
        {
            myOwn?.Invoke();
            chartLayersViewer.Invalidate();
        }

        private void SurveyMainForm_MaximumSizeChanged(object sender, EventArgs e)
        {
            myOwn?.Invoke();
            chartLayersViewer.Invalidate();
        }

#if OTHER_MAP_ENGINE // UpdateCloseMessage: uncalled; written against members this build's classes lack
        private void UpdateCloseMessage(object sender, EventArgs e)
        {
            // The flag is raised only while the survey info is applied and the sounder count is
            // recorded, then cleared, marking that span as an update in progress.
            updateSoundeFlag = true;
            HiaRx1G89hVudwcchiG((SingleSurveyInfo)SurveyInfo);
            lastUpdateSounder = Environment.TickCount;
            updateSoundeFlag = false;
        }
#endif

#if OTHER_MAP_ENGINE // DrawForm_FormClosed: uncalled; written against members this build's classes lack
        private void DrawForm_FormClosed(object sender, EventArgs e)
        {
            J4bn3RvNYZZFY0rfNCy(SurveyInfo);
        }
#endif

#if OTHER_MAP_ENGINE // UpdateRecordPerspective: uncalled; written against members this build's classes lack
        private void UpdateRecordPerspective(object sender, EventArgs e)
        {
            homw6TadG3ar4slwE65(toolStripButtonRecord, true);
            // The ship layer may still be null here, so it is made visible only once it exists.
            if (shipLayer != null)
            {
                shipLayer.CanShow = true;
            }
        }
#endif

        private void lastAlarmInfo_Click(object sender, EventArgs e)
        {
            toolStripButtonAlarmInfo_Click(this, new EventArgs());
        }

#if OTHER_MAP_ENGINE // toolStripRemove_Click: uncalled; written against members this build's classes lack
        private void toolStripRemove_Click(object sender, EventArgs e)
        {
            bool layerRemoved = false;
            if (surveyLineLayer != null)
            {
                layerRemoved = true;
                PAePBawvEsoUeIZNyQH(surveyLineLayer);
            }
            if (proMapLayer != null)
            {
                layerRemoved = true;
                PAePBawvEsoUeIZNyQH(proMapLayer);
            }
            // The chart viewer is refreshed only if at least one of the two layers was present.
            if (layerRemoved)
            {
                chartLayersViewer.Invalidate();
            }
        }
#endif

#if OTHER_MAP_ENGINE // LayoutPersistor_LayoutSerialized: uncalled; written against members this build's classes lack
        private void LayoutPersistor_LayoutSerialized()
        {
            dXeqUsGFSRAV03c1dEX(this);
            // The deserialized handler is attached only when this check passes.
            if (I6QcjiazILEa4kJoWjB(this))
            {
                vZfEgX8MM0k7DICMSvR(this, new EventHandler(LayoutPersistor_LayoutDeserialized));
            }
        }
#endif

#if OTHER_MAP_ENGINE // LayoutPersistor_LayoutDeserialized: only LayoutPersistor_LayoutSerialized (uncalled, out) binds it; written against another layout persistor (obfuscated calls)
        private void LayoutPersistor_LayoutDeserialized(object sender, EventArgs e)
        {
            // Any exception from this step is swallowed, so restoring the layout still goes on
            // when it fails.
            try
            {
                Mfr1y2GNCKK45eMcDna(this);
            }
            catch
            {
            }

            // When the layout is shown as code, no layout config or XML file is loaded.
            if (layoutShowAsCode)
            {
                return;
            }

            layoutPersistor.LoadConfig(HiMaxSys.CurrentDisplayConfig);

            string path = GlefPQFvQvHLIAAtxdf() +@"\"+ ust2Zkv5JASkyAIjWBe(GgSNXdvukVN19AyQeeI(layoutPersistor)) + ".xml";
            // If the layout file cannot be applied, the default layout is restored instead of the
            // saved one.
            if (I6ekvDviqrC1qeZUoJx(layoutPersistor, path))
            {
                if (LayoutShowAsXML != null)
                {
                    LayoutShowAsXML();
                }
            }
            else
            {
                ResetDefaultLayout();
            }
        }
#endif

        private void ChartLayersViewer_Load(object sender, EventArgs e)
        {
            double lowerCoord;
            PointXY viewCoord, coord;
            double azimuth;

            CallInitViewerCursor(this);
            CallChartMapInit(this);

            // The project map layer's index is one above the first chart layer's, and the grid
            // layer below uses that index plus 6, so the grid is placed relative to the same base
            // layer.
            proMapLayer = new ProMapLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer, proMapLayerData, chartLayersViewer.MyChartLayerList[0].LayerID + 1);
            chartLayersViewer.AddLayer(proMapLayer);

            RecordInit();
            CallMarkToolInit(this);
            LoadMarks(markLayerData);
            CallPlanLineInit(this);

            planLineLayerData.Load();
            planLineLayer.PlanManager.BaseLineRemove += new Action<BaseLine>(PlanManager_BaseLineRemove);

            //添加网格图层
            gridLayer = new GridLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer, chartLayersViewer.MyChartLayerList[0].LayerID + 6);
            gridLayer.CanShow = HiMaxSys.CurrentDisplayConfig.IsShowGrid;
            gridLayer.CoordType = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowBLHGrid ? GridCoordType.BLH : GridCoordType.XYH;
            gridLayer.DrawType = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowCrossGrid ? GridDrawType.Cross : GridDrawType.Line;
            chartLayersViewer.AddLayer(gridLayer);

            AddScaleChanged(chartLayersViewer.CoordinateLayer, new EventHandler(CoordinateLayer_ScaleChanged));
            chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler(CursorLayer_RedrawEvent);

            (chartLayersViewer.CoordinateLayer).MinScale = 20;

            // Each existing chart layer is added to both the working list and the default list, so
            // the default list keeps the layer set as it stood after loading.
            foreach (ChartLayer item in chartLayersViewer.MyChartLayerList)
            {
                chartLayerList.Add(item);
                chartLayerListDefult.Add(item);
            }

            //设置陀螺角度
            azimuth = 0;
            // The stored azimuthOffset is in degrees and is converted to radians only for true
            // north; for any other north type the view keeps an azimuth of 0 (for example, 90
            // gives π/2).
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
            {
                azimuth = azimuthOffset / 180.0 * Math.PI;
            }

            viewCoord = chartLayersViewer.CoordinateLayer.ScreenToCoord(chartLayersViewer.ClientCenter);
            coord = viewCoord;

            //设置比例尺范围
            lowerCoord = ((QUADATIA.CoordLib.QUADATIADatumPar)GetDatumPar(HiMaxSys.CurrentCoord)).PPs.Lo / Math.PI * 180.0;
            // Resets the east coordinate only when the view centre lies more than 3 units from the
            // projection's central meridian, taken from PPs.Lo in radians and converted to degrees
            // (for example, Lo = 2.0944 rad gives 120, so any east value outside 117 to 123 is
            // replaced by 120). Only the east component moves; north stays as read from the
            // viewer.
            if (viewCoord.dEast < lowerCoord - 3 || viewCoord.dEast > lowerCoord + 3)
            {
                coord.dEast = lowerCoord;
            }
            chartLayersViewer.FlyTo(coord.dNorth, coord.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, azimuth);
        }

        private void SurveyMainForm_ThemeChanged(object sender, EventArgs e)
        {
            ThemeSet();
            // Every theme change adds ThemeSet to ThemeChange again, so repeated changes register
            // it several times.
            ThemeChange += ThemeSet;
        }

        private void ChartLayer_RedrawEvent(object sender, EventArgs e)
        {
            chartLayersViewer.Invalidate();
        }
        #endregion
    }
}
