using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using SurveyLib;
using HCollector.DataSturct;
using DXFReader;
using System.IO;
using System.Runtime.CompilerServices;
using Survey;

namespace PlanLine
{
    public partial class PlanLineMainForm
    {
        #region Event Handler

        #region 线规数据导入导出
        /// <summary>
        /// 导出线划数据文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonPlanLineExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "DXF Files(*.dxf)|*.dxf|Line Files(*.line)|*.line|All Files(*.*)|*.*";
            sf.Title = "导出线划数据文件";
            DialogResult result = sf.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }

            string FilePath = sf.FileName;
            BaseLine[] lineArray = planLineLayer.PlanManager.BaseLines;

            if (sf.FilterIndex == 1)
            {
                List<DXFPolyline> dxfLineList = new List<DXFPolyline>();

                foreach (BaseLine line in lineArray)
                {
                    Line[] lineArrary = line.Lines;
                    for (int i = 0; i < lineArrary.Length; i++)
                    {
                        Line cline = lineArrary[i];
                        if (cline.lineType == LineType.坝内平台边线
                            || cline.lineType == LineType.断面线
                            || cline.lineType == LineType.开放线
                            || cline.lineType == LineType.坝内平台线
                            || cline.lineType == LineType.坝轴线)
                        {
                            continue;
                        }

                        DXFPolyline dp = new DXFPolyline();
                        dp.Color = Color.Red;
                        dp.Flags = 0;
                        dp.Layer = "0";
                        dp.Thickness = 1f;
                        dp.Elevation = 0;

                        List<DXFVertex> vertlist = new List<DXFVertex>();
                        PointXY[] points = cline.LinePoints;
                        foreach (PointXY linePoint in points)
                        {
                            DXFVertex vt = new DXFVertex();
                            vt.VertexType = 0;
                            HiMaxSys.CurrentCoord.BLtoxy(linePoint.dNorth, linePoint.dEast, ref vt.Y,
                                                         ref vt.X);
                            vertlist.Add(vt);
                        }
                        dp.SetVertices(vertlist.ToArray());

                        dxfLineList.Add(dp);
                    }
                }
                DXFWritter writer = new DXFWritter();
                writer.SetPolylines(dxfLineList.ToArray());
                if (!writer.Write(FilePath))
                {
                    MessageBox.Show("文件已打开或者被锁定,导出失败");
                }
            }
            else if (sf.FilterIndex == 2)
            {
                try
                {
                    using (FileStream fileStream = new FileStream(FilePath, FileMode.Create))
                    {
                        byte[] filebuffer = BaseLine.ToFileStream(lineArray);
                        fileStream.Write(filebuffer, 0, filebuffer.Length);
                    }
                }
                catch
                {
                    MessageBox.Show("文件已打开或者被锁定,导出失败");
                }
            }
            else
            {
                try
                {
                    using (FileStream fileStream = new FileStream(FilePath, FileMode.Create))
                    {
                        byte[] filebuffer = BaseLine.ToFileStream(lineArray, false);
                        fileStream.Write(filebuffer, 0, filebuffer.Length);
                    }
                }
                catch
                {
                    MessageBox.Show("文件已打开或者被锁定,导出失败");
                }
            }
        }

        #endregion

        #region 恢复 撤销 事件

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonUndo_Click(object sender, EventArgs e)
        {
            chartLayersViewer.AbortOperation();
            planLineLayer.PlanManager.Undo();
            planLineLayer.Invalidate();
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonRedo_Click(object sender, EventArgs e)
        {
            chartLayersViewer.AbortOperation();
            planLineLayer.PlanManager.Redo();
            planLineLayer.Invalidate();
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PlanManager_SaveEvent(object sender, EventArgs e)
        {
            toolStripButtonUndo.Enabled = planLineLayer.PlanManager.CanUndo;
            toolStripButtonRedo.Enabled = planLineLayer.PlanManager.CanRedo;

            if (IsSurveyOpen)
            {
                drawHandler();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DisplayIcon(Size buttonSize, bool display)
        {
            bool s = true;
            toolStrip1.ImageScalingSize = buttonSize;
            if (toolStrip1.Items[0].DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                toolStrip1.AutoSize = false;
                toolStrip1.Height = buttonSize.Height + 2;
            }
            else
            {
                toolStrip1.AutoSize = true;
            }
            foreach (ToolStripItem i in toolStrip1.Items)
            {
                if (i.Name == "toolStripButtonLayoutMenu")
                {
                    continue;
                }
                if (i.DisplayStyle == ToolStripItemDisplayStyle.Text
                    || i.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                {
                    if (display)
                    {
                        i.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        i.AutoSize = true;
                    }
                    else
                    {
                        i.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        toolStrip1.AutoSize = true;
                        i.AutoSize = true;
                    }
                }
                else
                {
                    s = false;
                    i.AutoSize = false;
                }
                i.Size = buttonSize;
                i.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                i.Padding = new Padding(1, 0, 1, 0);
                if (i is ToolStripSeparator)
                {
                    i.AutoSize = true;
                }
            }
            toolStripButtonLayoutMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonLayoutMenu.Text = "菜单栏";
            toolStripButtonLayoutMenu.AutoSize = true;
            foreach (ToolStripItem item3 in layoutMenu.Items)
            {
                if (item3 is ToolStripMenuItem)
                {
                    item3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    if (HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize == "大")
                    {
                        if (cmstsmiDisplayText.Checked)
                        {
                            item3.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        }
                    }
                    else if (cmstsmiDisplayText.Checked)
                    {
                        item3.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                }
            }
            return s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayBackground(bool diplay)
        {
            foreach (ToolStripItem i in toolStrip1.Items)
            {
                if (diplay)
                {
                    i.BackgroundImage = HCollector.Properties.Resources.按钮背景图; ;
                }
                else
                {
                    i.BackgroundImage = null;
                }
                i.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
        #endregion

        #endregion 

    }
}
