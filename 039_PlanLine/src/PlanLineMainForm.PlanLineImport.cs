/*
 * Imports plan lines from a file chosen in a dialog and replaces the contents of
 * planLineLayer.PlanManager with them. The second and later dialog filters load BaseLine arrays
 * directly. The first filter reads a DXF drawing and converts its lines, lightweight polylines,
 * polylines and arcs into CommonBaseLine objects, each holding one Line. Each DXF coordinate goes
 * through CurrentCoord.xytoBL before it is stored, and curved pieces are sampled at one-degree
 * steps. When an import succeeds, the plan layer and chartLayersViewer are invalidated so the new
 * lines are drawn; when a read fails, a warning is shown and the existing lines stay.
 */
using Collector;
using CommonUtility;
using ControlLib;
using Crom.Controls;
using Crom.Controls.Docking;
using DXFReader;
using HCollector;
using static HCollector.DataSturct.HiMaxSys;
using HCollector.FunctionClass;
using Survey;
using SurveyLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WindowsAPI;

namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonPlanLineImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = StringTable.GetString("planLineEditFileDialogFilter");
            // Cancelling the dialog leaves the current plan lines untouched.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (openFileDialog.FilterIndex != 1)
            {
                // Filter 2 calls the one-argument FromFile, and any index above 2 passes false as
                // the second argument. A null result is treated as an unreadable file.
                BaseLine[] importedLines = (openFileDialog.FilterIndex == 2) ? BaseLine.FromFile(openFileDialog.FileName) : BaseLine.FromFile(openFileDialog.FileName, false);
                if (importedLines == null)
                {
                    MessageBox.Show(StringTable.GetString("dxfdataFileFormatWarning"));
                    return;
                }
                // Clearing before AddRange makes an import replace the current plan lines rather
                // than add to them. It runs only after a successful read.
                planLineLayer.PlanManager.Clear(); planLineLayer.PlanManager.AddRange(importedLines);
                planLineLayer.Invalidate();
                chartLayersViewer.Invalidate();
                return;
            }

            // Ellipses, splines and text are switched off, so only the lines, polylines and arcs
            // handled below reach the plan.
            DXFDataReader dXFDataReader = new DXFDataReader(openFileDialog.FileName);
            dXFDataReader.m_IsReadEllipse = false;
            dXFDataReader.m_IsReadSpline = false;
            dXFDataReader.m_IsReadText = false;
            if (!dXFDataReader.ReadFile())
            {
                MessageBox.Show(StringTable.GetString("dxfdataFileFormatWarning"));
                return;
            }
            // dB and dL are shared output slots for every xytoBL call below. Each pair is copied
            // into a point right after the call that sets it.
            double dB = 0.0;
            double dL = 0.0;
            List<CommonBaseLine> list = new List<CommonBaseLine>();

            DXFLine[] lines = dXFDataReader.m_Lines;
            // Each DXF LINE becomes a two-point Line. The Y coordinate is passed to xytoBL before
            // X, the order used for the vertex and arc points in this method.
            for (int i = 0; i < lines.Length; i++)
            {
                DXFLine dXFLine = lines[i];
                CommonBaseLine commonBaseLine = new CommonBaseLine();
                commonBaseLine.lineType = 1;
                Line line = new Line();
                line.LineNumber = 1L;
                CurrentCoord.xytoBL(dXFLine.p0.Y, dXFLine.p0.X, ref dB, ref dL);
                line.Add(new PointXY(dB, dL));
                CurrentCoord.xytoBL(dXFLine.p1.Y, dXFLine.p1.X, ref dB, ref dL);
                line.Add(new PointXY(dB, dL));
                commonBaseLine.SetBound(line.GetBound());
                commonBaseLine.AddBaseLine(line);
                list.Add(commonBaseLine);
            }

            DXFLWPolyline[] lwPolylines = dXFDataReader.m_LWPolylines;
            for (int i = 0; i < lwPolylines.Length; i++)
            {
                DXFLWPolyline dXFLWPolyline = lwPolylines[i];
                List<PointD> points = new List<PointD>();
                PointD[] verticies = dXFLWPolyline.m_verticies;
                double[] bulges = dXFLWPolyline.m_bulges;
                CurrentCoord.xytoBL(verticies[0].Y, verticies[0].X, ref dB, ref dL);
                points.Add(new PointD(dB, dL, 0.0));
                // A segment's shape comes from the bulge stored on its starting vertex, hence
                // bulges[k - 1]. A zero bulge means a straight segment, so only the end vertex is
                // added.
                for (int k = 1; k < verticies.Length; k++)
                {
                    if (Math.Abs(bulges[k - 1]) == 0.0)
                    {
                        CurrentCoord.xytoBL(verticies[k].Y, verticies[k].X, ref dB, ref dL);
                        points.Add(new PointD(dB, dL, 0.0));
                        continue;
                    }
                    PointXY startPoint = new PointXY(verticies[k - 1].X, verticies[k - 1].Y);
                    PointXY endPoint = new PointXY(verticies[k].X, verticies[k].Y);
                    PointXY center = default(PointXY);
                    double radius = 0.0;
                    double startAngle = 0.0;
                    double sweepAngle = 0.0;
                    // The end point is passed before the start point. The returned angles are
                    // treated as degrees, since the loops below step by whole units and convert
                    // with PI / 180.
                    ConvertTools.LWPolylineToArc(endPoint, startPoint, bulges[k - 1], ref center, ref radius, ref startAngle, ref sweepAngle);
                    // Arcs sweeping less than one degree are kept as a straight chord to the end
                    // vertex.
                    if (Math.Abs(sweepAngle) < 1.0)
                    {
                        CurrentCoord.xytoBL(verticies[k].Y, verticies[k].X, ref dB, ref dL);
                        points.Add(new PointD(dB, dL, 0.0));
                        continue;
                    }
                    double step = 0.0;
                    if (sweepAngle > 0.0)
                    {
                        // The test uses step before it is incremented, so sampling starts at
                        // startAngle + 1. For a sweep of 3.5 the test passes for 0, 1, 2 and 3,
                        // giving points at startAngle + 1 through startAngle + 4.
                        while (step++ <= sweepAngle)
                        {
                            double angle = startAngle + step;
                            angle *= Math.PI / 180.0;
                            CurrentCoord.xytoBL(center.dEast + radius * Math.Sin(angle), center.dNorth + radius * Math.Cos(angle), ref dB, ref dL);
                            points.Add(new PointD(dB, dL, 0.0));
                        }
                    }
                    else
                    {
                        // Negative sweeps step downward. Adding 360 to a negative angle does not
                        // change its sine or cosine; it only keeps the value positive.
                        while (step-- >= sweepAngle)
                        {
                            double angle = startAngle + step;
                            if (angle < 0.0)
                            {
                                angle += 360.0;
                            }
                            angle *= Math.PI / 180.0;
                            CurrentCoord.xytoBL(center.dEast + radius * Math.Sin(angle), center.dNorth + radius * Math.Cos(angle), ref dB, ref dL);
                            points.Add(new PointD(dB, dL, 0.0));
                        }
                    }
                }
                CommonBaseLine commonBaseLine = new CommonBaseLine();
                commonBaseLine.lineType = 1;
                Line line = new Line();
                line.LineNumber = 1L;
                for (int k = 0; k < points.Count; k++)
                {
                    line.Add(new PointXY(points[k].X, points[k].Y));
                }
                if (line.Count <= 0)
                {
                    continue;
                }
                // A closed flag of 1, or 129 (1 plus 128), repeats the first point at the end so
                // the outline returns to its start.
                if (dXFLWPolyline.FlagClosed == 1 || dXFLWPolyline.FlagClosed == 129)
                {
                    line.Add(line[0]);
                }
                commonBaseLine.SetBound(line.GetBound());
                commonBaseLine.AddBaseLine(line);
                list.Add(commonBaseLine);
            }

            DXFPolyline[] polylines = dXFDataReader.m_Polylines;
            for (int i = 0; i < polylines.Length; i++)
            {
                DXFPolyline dXFPolyline = polylines[i];
                CommonBaseLine commonBaseLine = new CommonBaseLine();
                commonBaseLine.lineType = 1;
                Line line = new Line();
                line.LineNumber = 1L;
                DXFVertex[] vertices = dXFPolyline.m_Vertices;
                for (int k = 0; k < vertices.Length; k++)
                {
                    // Only vertices whose VertexType equals 8 are kept. A polyline left with no
                    // kept vertices is dropped by the Count check below.
                    if (vertices[k].VertexType != 8)
                    {
                        continue;
                    }
                    CurrentCoord.xytoBL(vertices[k].Y, vertices[k].X, ref dB, ref dL);
                    line.Add(new PointXY(dB, dL));
                }
                if (line.Count <= 0)
                {
                    continue;
                }
                // POLYLINE also accepts flag 9 as closed. All three accepted values have bit 1
                // set.
                if (dXFPolyline.FlagClosed == 1 || dXFPolyline.FlagClosed == 129 || dXFPolyline.FlagClosed == 9)
                {
                    line.Add(line[0]);
                }
                commonBaseLine.SetBound(line.GetBound());
                commonBaseLine.AddBaseLine(line);
                list.Add(commonBaseLine);
            }

            DXFArc[] arcs = dXFDataReader.m_Arcs;
            for (int i = 0; i < arcs.Length; i++)
            {
                DXFArc dXFArc = arcs[i];
                List<double> listB = new List<double>();
                List<double> listL = new List<double>();
                // The centre, radius and angles are narrowed to float before sampling.
                PointF center = new PointF((float)dXFArc.d_center.X, (float)dXFArc.d_center.Y);
                float radius = (float)dXFArc.Radius;
                float startAngle = (float)dXFArc.StartAngle;
                float endAngle = (float)dXFArc.EndAngle;
                // An end angle of 0 is read as 360, so an arc from 270 to 0 gets a sweep of 90
                // rather than -270.
                if (endAngle == 0f)
                {
                    endAngle = 360f;
                }
                float sweepAngle = endAngle - startAngle;
                // Wrapping makes an arc that crosses zero positive. For example, start 350 and end
                // 10 give -340 + 360 = 20, sampled from 351 up to 371, which sine and cosine treat
                // like 11.
                if (sweepAngle < 0f)
                {
                    sweepAngle += 360f;
                }
                double angle = 0.0;
                float step = 0f;
                if (sweepAngle > 0f)
                {
                    while (step++ <= sweepAngle)
                    {
                        angle = startAngle + step;
                        angle *= Math.PI / 180.0;
                        // Here sine goes with the Y term and cosine with the X term, and the Y
                        // term is passed first as with plain vertices.
                        CurrentCoord.xytoBL(center.Y + radius * Math.Sin(angle), center.X + radius * Math.Cos(angle), ref dB, ref dL);
                        listB.Add(dB);
                        listL.Add(dL);
                    }
                }
                else
                {
                    // This branch runs when sweepAngle is not above zero, for example when the
                    // start angle equals a nonzero end angle. For a zero sweep the loop runs once
                    // and adds a single point at startAngle - 1.
                    while (step-- >= sweepAngle)
                    {
                        angle = startAngle + step;
                        if (angle < 0.0)
                        {
                            angle += 360.0;
                        }
                        angle *= Math.PI / 180.0;
                        CurrentCoord.xytoBL(center.Y + radius * Math.Sin(angle), center.X + radius * Math.Cos(angle), ref dB, ref dL);
                        listB.Add(dB);
                        listL.Add(dL);
                    }
                }
                CommonBaseLine commonBaseLine = new CommonBaseLine();
                commonBaseLine.lineType = 1;
                Line line = new Line();
                line.LineNumber = 1L;
                // listB and listL are filled in pairs, so one index gives one point.
                for (int k = 0; k < listB.Count; k++)
                {
                    line.Add(new PointXY(listB[k], listL[k]));
                }
                commonBaseLine.SetBound(line.GetBound());
                commonBaseLine.AddBaseLine(line);
                list.Add(commonBaseLine);
            }

            // The DXF path ends like the BaseLine path. All converted shapes replace the plan in
            // one call, and then both views are redrawn.
            planLineLayer.PlanManager.Clear(); planLineLayer.PlanManager.AddRange(list.ToArray());
            planLineLayer.Invalidate();
            chartLayersViewer.Invalidate();
        }
    }
}
