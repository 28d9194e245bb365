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
            al();
            chartLayersViewer.Invalidate();
        }

        private void SurveyMainForm_MaximumSizeChanged(object sender, EventArgs e)
        {
            al();
            chartLayersViewer.Invalidate();
        }

        private void UpdateCloseMessage(object sender, EventArgs e)
        {
            // The flag is raised only while the survey info is applied and the sounder count is
            // recorded, then cleared, marking that span as an update in progress.
            updateSoundeFlag = true;
            HiaRx1G89hVudwcchiG((SingleSurveyInfo)SurveyInfo);
            lastUpdateSounder = dvE9BV8WV6bOTE9kvUQ();
            updateSoundeFlag = false;
        }

        private void DrawForm_FormClosed(object sender, EventArgs e)
        {
            J4bn3RvNYZZFY0rfNCy(SurveyInfo);
        }

        private void UpdateRecordPerspective(object sender, EventArgs e)
        {
            homw6TadG3ar4slwE65(toolStripButtonRecord, true);
            // The ship layer may still be null here, so it is made visible only once it exists.
            if (shipLayer != null)
            {
                pP0UGvvWiM8636SEv7q(shipLayer, true);
            }
        }

        private void lastAlarmInfo_Click(object sender, EventArgs e)
        {
            toolStripButtonAlarmInfo_Click(this, new EventArgs());
        }

        private void toolStripRemove_Click(object sender, EventArgs e)
        {
            bool flag = false;
            if (surveyLineLayer != null)
            {
                flag = true;
                PAePBawvEsoUeIZNyQH(surveyLineLayer);
            }
            if (proMapLayer != null)
            {
                flag = true;
                PAePBawvEsoUeIZNyQH(proMapLayer);
            }
            // The chart viewer is refreshed only if at least one of the two layers was present.
            if (flag)
            {
                JMU3vewGlOU7Z3RkKhJ(chartLayersViewer);
            }
        }

        private void LayoutPersistor_LayoutSerialized()
        {
            dXeqUsGFSRAV03c1dEX(this);
            // The deserialized handler is attached only when this check passes.
            if (I6QcjiazILEa4kJoWjB(this))
            {
                vZfEgX8MM0k7DICMSvR(this, new EventHandler(LayoutPersistor_LayoutDeserialized));
            }
        }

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

        private void ChartLayersViewer_Load(object sender, EventArgs e)
        {
            double lowerCoord;
            PointXY viewCoord, coord;
            double azimuth;

            dDvHobGCRov9TVw0vgq(this);
            mUIYrRGmWET7KJVw2Sh(this);

            // The project map layer's index is one above the first chart layer's, and the grid
            // layer below uses that index plus 6, so the grid is placed relative to the same base
            // layer.
            proMapLayer = new ProMapLayer(DydhmpaEHDQ839yH7rV(chartLayersViewer), (CoordinateLayer)th8IeIwCaBf48FONYeq(chartLayersViewer), proMapLayerData, xZM8EraRHAcvRIqOXKh(((ChartLayer[])f2Ky0Sa1JYYLCfolj2i(chartLayersViewer))[0]) + 1);
            Pws76jw9qOJFl9BssVa(chartLayersViewer, proMapLayer);

            RecordInit();
            GKqxHuGgeDS97xK812h(this);
            AoGfLMGGsLBI3WFbhUW(markLayerData);
            Ry6hArGxFEAuU44RTUX(this);

            planLineLayerData.Load();
            planLineLayer.PlanManager.BaseLineRemove += new Action<BaseLine>(PlanManager_BaseLineRemove);

            //添加网格图层
            gridLayer = new GridLayer(DydhmpaEHDQ839yH7rV(chartLayersViewer), (CoordinateLayer)th8IeIwCaBf48FONYeq(chartLayersViewer), xZM8EraRHAcvRIqOXKh(((ChartLayer[])f2Ky0Sa1JYYLCfolj2i(chartLayersViewer))[0]) + 6);
            pP0UGvvWiM8636SEv7q(gridLayer, HiMaxSys.CurrentDisplayConfig.IsShowGrid);
            y24C01vzZ1oWY5kP4TV(gridLayer, ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowBLHGrid ? GridCoordType.BLH : GridCoordType.XYH);
            UWZXVXWM1bctZAU4FFn(gridLayer, ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowCrossGrid ? GridDrawType.Cross : GridDrawType.Line);
            Pws76jw9qOJFl9BssVa(chartLayersViewer, gridLayer);

            G2PcJ7GLT8Lfo73SrZZ(th8IeIwCaBf48FONYeq(chartLayersViewer), new EventHandler(CoordinateLayer_ScaleChanged));
            AWDsanwT2xbUsnCbjEs(VtSKEJwNOO3JhZ6ND8H(chartLayersViewer), new EventHandler(CursorLayer_RedrawEvent));

            ((CoordinateLayer)th8IeIwCaBf48FONYeq(chartLayersViewer)).MinScale = 20;

            // Each existing chart layer is added to both the working list and the default list, so
            // the default list keeps the layer set as it stood after loading.
            foreach (ChartLayer item in (ChartLayer[])f2Ky0Sa1JYYLCfolj2i(chartLayersViewer))
            {
                chartLayerList.Add(item);
                chartLayerListDefult.Add(item);
            }

            //设置陀螺角度
            azimuth = 0;
            // The stored azimuthOffset is in degrees and is converted to radians only for true
            // north; for any other north type the view keeps an azimuth of 0 (for example, 90
            // gives π/2).
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.True)
            {
                azimuth = azimuthOffset / 180.0 * Math.PI;
            }

            viewCoord = MZR3civa0wSp5FfnAK2(th8IeIwCaBf48FONYeq(chartLayersViewer), Jn3yJ3FrFMqQ2usoxhu(chartLayersViewer));
            coord = viewCoord;

            //设置比例尺范围
            lowerCoord = ((QUADATIA.CoordLib.QUADATIADatumPar)XjCOKLGhyuK2eNKHBJU(HiMaxSys.CurrentCoord)).PPs.Lo / Math.PI * 180.0;
            // Resets the east coordinate only when the view centre lies more than 3 units from the
            // projection's central meridian, taken from PPs.Lo in radians and converted to degrees
            // (for example, Lo = 2.0944 rad gives 120, so any east value outside 117 to 123 is
            // replaced by 120). Only the east component moves; north stays as read from the
            // viewer.
            if (viewCoord.dEast < lowerCoord - 3 || viewCoord.dEast > lowerCoord + 3)
            {
                coord.dEast = lowerCoord;
            }
            dJjEOFFBYiBFUmmBilR(chartLayersViewer, coord.dNorth, coord.dEast, cv4JWSF4bV79pcwiAkS(th8IeIwCaBf48FONYeq(chartLayersViewer)), azimuth);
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
