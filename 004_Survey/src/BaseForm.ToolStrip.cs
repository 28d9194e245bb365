/*
 * Holds two jobs for the docking form base class: working out where the ship is relative to a
 * polyline, and driving the tool strip's context-menu display options. GetOffsetInfo scans every
 * segment through PointToSegment, keeps the closest, and turns that segment's azimuth, the heading
 * and the side of the line into a signed angle. The menu handlers and InitToolStrip share one
 * rule: ChildType 1, 2 or 3 selects the Survey, Planline or Result section of
 * HiMaxSys.CurrentDisplayConfig. InitToolStrip reads that section to set the initial menu state,
 * and the click handlers apply a change and write it back.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using Collector;
using SurveyLib;
using HCollector;
using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace Survey
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Returns false for a null line or one with fewer than two points, since no segment
        /// exists. Also returns false on any exception; the ref outputs are only reliable when it
        /// returns true.
        /// </summary>
        protected bool GetOffsetInfo(Line line, PointXY shipPosition, double heading, ref double distacne, ref double angle)
        {
            if (line == null || line.Count < 2)
            {
                return false;
            }
            try
            {
                double min_offset = 0;
                int minIndex = 0;

                // Segment i runs from point i-1 to point i. The begIndex == 1 test seeds the
                // minimum, so minIndex always ends at least 1. Because the comparison is strict,
                // the first of several equally close segments wins.
                for (int begIndex = 1; begIndex < line.Count; begIndex++)
                {
                    double current_offset = PointToSegment(shipPosition, line[begIndex - 1], line[begIndex]);
                    if (begIndex == 1 || min_offset > current_offset)
                    {
                        min_offset = current_offset;
                        minIndex = begIndex;
                    }
                }

                PointXY startPt = line[minIndex - 1];
                PointXY endPt = line[minIndex];

                // Folds the raw difference once. For example, segment azimuth 300 and heading 20
                // give 280, then 100. Azimuth 90 and heading 30 give 60, which is unchanged.
                double line_angle = Math.Abs(Azimuth(startPt.dNorth, startPt.dEast, endPt.dNorth, endPt.dEast) - heading);
                if (line_angle > 360)
                    line_angle -= 360;
                if (line_angle > 180)
                    line_angle -= 180;

                PointXY nearPt = startPt;
                // Clamps the closest point to the segment: a projection ratio before the start or
                // past the end snaps to that endpoint. Otherwise the foot of the perpendicular is
                // used.
                double ratio = CCTMath.ProjectionRatio(shipPosition, startPt, endPt);
                if (ratio > 1)
                    nearPt = endPt;
                else if (ratio < 0)
                    nearPt = startPt;
                else
                    nearPt = CCTMath.FootPoint(startPt, endPt, shipPosition);

                // This is the bearing from the ship to the closest point, relative to the heading,
                // wrapped once into the positive range. For example, a bearing of 10 with heading
                // 30 gives -20, then 340.
                double side_angle = Azimuth(shipPosition.dNorth, shipPosition.dEast, nearPt.dNorth, nearPt.dEast) - heading;
                if (side_angle < 0)
                    side_angle += 360;

                distacne = min_offset;
                angle = line_angle;
                // The angle keeps its sign when the closest point's relative bearing is in [0,
                // 180) and is negated otherwise. In the example above, 340 makes the angle
                // negative, while a bearing of 100 with heading 30 (giving 70) keeps it positive.
                if (!(side_angle >= 0 && side_angle < 180))
                {
                    angle = angle * -1;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Does the same as the overload above, and also returns the closest segment's azimuth
        /// through plHeading. plHeading is assigned before the rest of the work, so it can be
        /// changed even when the call later returns false.
        /// </summary>
        protected bool GetOffsetInfo(Line line, PointXY shipPosition, double heading, ref double plHeading, ref double distacne, ref double angle)
        {
            if (line == null || line.Count < 2)
            {
                return false;
            }
            try
            {
                double min_offset = 0;
                int minIndex = 0;

                for (int begIndex = 1; begIndex < line.Count; begIndex++)
                {
                    double current_offset = PointToSegment(shipPosition, line[begIndex - 1], line[begIndex]);
                    if (begIndex == 1 || min_offset > current_offset)
                    {
                        min_offset = current_offset;
                        minIndex = begIndex;
                    }
                }

                PointXY startPt = line[minIndex - 1];
                PointXY endPt = line[minIndex];

                plHeading = Azimuth(startPt.dNorth, startPt.dEast, endPt.dNorth, endPt.dEast);
                double line_angle = Math.Abs(plHeading - heading);
                if (line_angle > 360)
                    line_angle -= 360;
                if (line_angle > 180)
                    line_angle -= 180;

                PointXY nearPt = startPt;
                double ratio = CCTMath.ProjectionRatio(shipPosition, startPt, endPt);
                if (ratio > 1)
                    nearPt = endPt;
                else if (ratio < 0)
                    nearPt = startPt;
                else
                    nearPt = CCTMath.FootPoint(startPt, endPt, shipPosition);

                double side_angle = Azimuth(shipPosition.dNorth, shipPosition.dEast, nearPt.dNorth, nearPt.dEast) - heading;
                if (side_angle < 0)
                    side_angle += 360;

                distacne = min_offset;
                angle = line_angle;
                if (!(side_angle >= 0 && side_angle < 180))
                {
                    angle = angle * -1;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 求点到线段的距离
        /// </summary>
        private double PointToSegment(PointXY pt, PointXY p1, PointXY p2)
        {

            // One converter, built from the ship point's dEast, projects all three points. This
            // keeps the distance measured within a single Gauss projection rather than mixing
            // zones.
            CoordConvert cc = new CoordConvert(pt.dEast);
            PointXY srcPt = cc.GpsToGauss(pt.dNorth, pt.dEast);
            PointXY desPt1 = cc.GpsToGauss(p1.dNorth, p1.dEast);
            PointXY desPt2 = cc.GpsToGauss(p2.dNorth, p2.dEast);
            return CCTMath.PointToSegDist(srcPt.dNorth, srcPt.dEast, desPt1.dNorth, desPt1.dEast, desPt2.dNorth, desPt2.dEast);
        }
        /// <summary>
        /// Computes exactly the same projected point-to-segment distance as PointToSegment.
        /// </summary>
        private double PointToSegment2(PointXY pt, PointXY p1, PointXY p2)
        {

            CoordConvert cc = new CoordConvert(pt.dEast);
            PointXY srcPt = cc.GpsToGauss(pt.dNorth, pt.dEast);
            PointXY desPt1 = cc.GpsToGauss(p1.dNorth, p1.dEast);
            PointXY desPt2 = cc.GpsToGauss(p2.dNorth, p2.dEast);
            return CCTMath.PointToSegDist(srcPt.dNorth, srcPt.dEast, desPt1.dNorth, desPt1.dEast, desPt2.dNorth, desPt2.dEast);
        }


        /// <summary>
        /// 初始化工具条图标
        /// </summary>
        protected virtual void InitToolStrip()
        {
            string iconSize;

            // Only ChildType 1, 2 or 3 can check the text or 3D items. For any other value these
            // items stay as they are.
            if ((ChildType == 1 && HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText)
                || (ChildType == 2 && HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.ShowText)
                || (ChildType == 3 && HiMaxSys.CurrentDisplayConfig.ToolStripResult.ShowText))
                InitToolStripItemChecked(cmstsmiDisplayText);

            if ((ChildType == 1 && HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.Show3D)
                || (ChildType == 2 && HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.Show3D)
                || (ChildType == 3 && HiMaxSys.CurrentDisplayConfig.ToolStripResult.Show3D))
                InitToolStripItemChecked(cmstsmiDisplayBackground);

            // Starts from the Survey size and overrides it for types 2 and 3. Any other ChildType
            // therefore falls back to the Survey setting.
            iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
            if (ChildType == 2)
                iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
            if (ChildType == 3)
                iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize;

            if (iconSize.Equals("Small"))
                InitToolStripItemChecked(cmstsmiSmallIcon);
            else if (iconSize.Equals("Mid"))
                InitToolStripItemChecked(cmstsmiMidIcon);
            else if (iconSize.Equals("Big"))
                InitToolStripItemChecked(cmstsmiBigIcon);
            else
                DisplayIcon(new Size(20, 20), cmstsmiSmallIcon.Checked);
        }

        /// <summary>
        /// 大、小图标
        /// </summary>
        private void cmstsmiBigIcon_Click(object sender, EventArgs e)
        {
            // This handler runs after the menu item has toggled. Unchecking Big stores Mid
            // rather than leaving no size.
            if (cmstsmiBigIcon.Checked)
            {
                if (ChildType == 1)
                    HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "Big";
                if (ChildType == 2)
                    HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "Big";
                if (ChildType == 3)
                    HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "Big";
            }
            else
            {
                if (ChildType == 1)
                    HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "Mid";
                if (ChildType == 2)
                    HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "Mid";
                if (ChildType == 3)
                    HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "Mid";
            }

            // The size items act as a radio group, so the other two are cleared here. If
            // DisplayIcon reports failure, Big is checked again so the menu still shows a selected
            // size.
            cmstsmiSmallIcon.Checked = false;
            cmstsmiMidIcon.Checked = false;
            if (!DisplayIcon(new Size(32, 32), cmstsmiBigIcon.Checked))
                cmstsmiBigIcon.Checked = true;
        }


        /// <summary>
        /// 设置3D效果
        /// </summary>
        private void cmstsmiDisplayBackground_Click(object sender, EventArgs e)
        {
            // Applies the effect first and then stores the item's checked state in the section
            // chosen by ChildType.
            DisplayBackground(cmstsmiDisplayBackground.Checked);

            if (ChildType == 1)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.Show3D = cmstsmiDisplayBackground.Checked;
            }
            if (ChildType == 2)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.Show3D = cmstsmiDisplayBackground.Checked;
            }
            if (ChildType == 3)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripResult.Show3D = cmstsmiDisplayBackground.Checked;
            }
        }


        /// <summary>
        /// 设置文本
        /// </summary>
        private void cmstsmiDisplayText_Click(object sender, EventArgs e)
        {
            // If DisplayText reports failure, the item is forced back to checked before saving.
            // The stored ShowText value then matches the restored menu state rather than the
            // click.
            if (!DisplayText(cmstsmiDisplayText.Checked))
                cmstsmiDisplayText.Checked = true;

            if (ChildType == 1)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText = cmstsmiDisplayText.Checked;
            }
            if (ChildType == 2)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.ShowText = cmstsmiDisplayText.Checked;
            }
            if (ChildType == 3)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripResult.ShowText = cmstsmiDisplayText.Checked;
            }
        }
    }
}
