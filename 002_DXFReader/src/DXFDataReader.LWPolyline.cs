/*
 * Parses the group-code/value pairs of one lightweight polyline into a DXFLWPolyline and appends
 * it to m_LwpolylineList. Each pair is matched on its code: coordinates build vertices, and widths
 * and bulges go into separate lists. Layer style fields are set directly on the polyline. Closed
 * polylines get their first vertex and bulge repeated at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DXFReader
{
    public partial class DXFDataReader
    {
        private void ReadLWPolyline(List<string[]> lwplData)
        {
            DXFLWPolyline curLWPL = new DXFLWPolyline();
            List<double> startWidth = new List<double>();
            List<double> endWidth = new List<double>();
            List<double> converxity = new List<double>();
            PointD curPoint = new PointD();
            bool fixWidth = false;
            List<PointD> nodePos = new List<PointD>();

            string ch1 = "0";
            foreach (string[] d1 in lwplData)
            {
                // The loop stops at the first pair whose value matches one of these entity
                // markers, so data from a following entity is not merged into this polyline.
                if (d1[1] == ENTITIES.POINT) break;
                if (d1[1] == ENTITIES.CIRCLE) break;
                if (d1[1] == ENTITIES.LINE) break;
                if (d1[1] == ENTITIES.ELLIPSE) break;
                if (d1[1] == ENTITIES.ARC) break;
                switch (d1[0])
                {
                    case ASCIICode.I_CODE10: // x
                        curPoint.X = Convert.ToDouble(d1[1], CultureInfo.InvariantCulture);
                        break;
                    case ASCIICode.I_CODE20: // y
                        curPoint.Y = Convert.ToDouble(d1[1], CultureInfo.InvariantCulture);
                        // A vertex is stored only when its Y arrives, so an X without a Y is
                        // overwritten by the next X. Each stored vertex gets a bulge placeholder
                        // of 0.
                        nodePos.Add(curPoint);
                        curPoint = new PointD();
                        converxity.Add(0);
                        break;
                    case ASCIICode.I_CODE40: // start width
                        startWidth.Add(Convert.ToDouble(d1[1], CultureInfo.InvariantCulture));
                        break;
                    case ASCIICode.I_CODE41: // end width
                        endWidth.Add(Convert.ToDouble(d1[1], CultureInfo.InvariantCulture));
                        break;
                    case ASCIICode.I_CODE42: // Bulge(凸度)
                        // The bulge replaces the placeholder of the most recently stored vertex.
                        converxity[converxity.Count - 1] = Convert.ToDouble(d1[1], CultureInfo.InvariantCulture);
                        break;
                    case ASCIICode.I_CODE6: // 线型
                        curLWPL.LayerLineType = d1[1];
                        break;
                    case ASCIICode.I_CODE8: // 图层名
                        curLWPL.LayerName = d1[1];
                        break;
                    case ASCIICode.I_CODE39: // layer线宽
                        // A positive value is scaled by 28/1000, so 50 gives 1.4. Zero or a
                        // negative value gives 0.1.
                        float curW = float.Parse(d1[1], CultureInfo.InvariantCulture);
                        if (curW > 0)
                            curLWPL.LayerLineWidth = (curW / 1000) * 28f;
                        else
                            curLWPL.LayerLineWidth = 0.1f;
                        break;
                    case ASCIICode.I_CODE43: // 固定线宽
                        curLWPL.FixWidth = double.Parse(d1[1], CultureInfo.InvariantCulture);
                        fixWidth = true;
                        break;
                    case ASCIICode.I_CODE62: // 线色
                        // Marks that an explicit color was read. Until then, the check after the
                        // switch derives the color from the layer name on every pair.
                        ch1 = ASCIICode.I_CODE62;
                        curLWPL.LayerColor = GetColor(d1[1], curLWPL.LayerName);
                        break;
                    case ASCIICode.I_CODE70: // 线型标识
                        curLWPL.Flag = Convert.ToInt32(d1[1]);
                        break;
                    case ASCIICode.I_CODE90: // 顶点个数
                        curLWPL.NodeCount = Convert.ToInt32(d1[1]);
                        break;
                    default:
                        break;
                }
                if (ch1 == "0")
                    curLWPL.LayerColor = GetColor("", curLWPL.LayerName);
            }
            // Flag values 1 and 129 are treated as closed. For example, 3 vertices become 4, with
            // the last equal to the first, so the closing segment and its bulge are present.
            if (curLWPL.Flag == 1 || curLWPL.Flag == 129)
            {
                if (nodePos.Count > 1)
                    nodePos.Add(nodePos[0]);
                if (converxity.Count > 1)
                    converxity.Add(converxity[0]);
            }
            curLWPL.NodePoint = nodePos.ToArray();
            curLWPL.Converxity = converxity.ToArray();
            // If a constant width was read, the per-vertex widths are discarded and StartWidth and
            // EndWidth are not assigned here.
            if (!fixWidth)
            {
                curLWPL.StartWidth = startWidth.ToArray();
                curLWPL.EndWidth = endWidth.ToArray();
            }
            m_LwpolylineList.Add(curLWPL);
        }
    }
}
