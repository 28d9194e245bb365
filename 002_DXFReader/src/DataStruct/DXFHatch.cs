/*
 * Turns the code/value rows of one HATCH entity into closed lightweight polylines, one per
 * boundary path. ReadHatchData walks the rows once: a 92 row opens a path, 10/20 pairs add
 * vertices with a default bulge of 0, a 42 row sets the last vertex's bulge, and 75/97/98 end path
 * collection. AddBoundary closes each finished path and stores it. After all rows, the colour from
 * group 62 and the layer name are copied onto every stored boundary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DXFReader.DataStruct
{
    /// <summary>
    /// A filled area (HATCH). Each boundary path (group 92 starts one) becomes a closed
    /// lightweight polyline of its vertices (10/20, bulge 42). The rows come as code/value pairs.
    /// </summary>
    public class DXFHatch : DXFLayer
    {
        /// <summary>
        /// Nothing clears this list, so calling ReadHatchData a second time adds the new boundaries
        /// after the earlier ones.
        /// </summary>
        private List<DXFLWPolyline> boundaries = new List<DXFLWPolyline>();

        public string PatternName = "";

        /// <summary>
        /// Each get makes a new array, so changing that array leaves the hatch unchanged.
        /// </summary>
        public DXFLWPolyline[] BoundaryArray
        {
            get { return boundaries.ToArray(); }
        }

        /// <summary>
        /// Reads the rows into this hatch and returns it.
        /// </summary>
        public DXFHatch ReadAndGetHatchData(List<string[]> rows)
        {
            ReadHatchData(rows);
            return this;
        }

        public bool ReadHatchData(List<string[]> rows)
        {
            // points and bulges are null outside a boundary path, so 10/20/42 rows there, such as
            // seed points after 98, are ignored. Inside a path, bulges holds one entry per point.
            List<PointD> points = null;
            List<double> bulges = null;
            PointD point = null;
            string colorIndex = "";
            foreach (string[] row in rows)
            {
                switch (row[0])
                {
                    case "8":
                        LayerName = row[1];
                        break;
                    case "62":
                        colorIndex = row[1];
                        break;
                    case "2":
                        PatternName = row[1];
                        break;
                    case "92":
                        // A new boundary path; the one before it is complete.
                        AddBoundary(points, bulges);
                        points = new List<PointD>();
                        bulges = new List<double>();
                        break;
                    case "75":
                    case "97":
                    case "98":
                        // Hatch style, source objects and seed points follow the path data.
                        AddBoundary(points, bulges);
                        points = null;
                        bulges = null;
                        break;
                    // A vertex is added only when its 20 row arrives; a 10 row with no 20 after it
                    // is replaced by the next 10.
                    case "10":
                        if (points != null)
                        {
                            point = new PointD();
                            point.X = Convert.ToDouble(row[1], CultureInfo.InvariantCulture);
                        }
                        break;
                    case "20":
                        if (points != null && point != null)
                        {
                            point.Y = Convert.ToDouble(row[1], CultureInfo.InvariantCulture);
                            points.Add(point);
                            bulges.Add(0.0);
                            point = null;
                        }
                        break;
                    // A bulge belongs to the vertex just completed and overwrites its default 0.
                    case "42":
                        if (bulges != null && bulges.Count > 0)
                            bulges[bulges.Count - 1] = Convert.ToDouble(row[1], CultureInfo.InvariantCulture);
                        break;
                }
            }
            // Stores the last path when the rows end without a 75, 97 or 98 row.
            AddBoundary(points, bulges);

            // LayerColor is left unchanged unless group 62 holds an index found in the table.
            // Because the boundaries get the layer values only after all rows are read, the
            // position of the 8 and 62 rows doesn't matter.
            int index;
            Dictionary<string, System.Drawing.Color> table = DXFColorValueReader.ACIandColor;
            if (int.TryParse(colorIndex, out index) && table.ContainsKey(colorIndex))
                LayerColor = table[colorIndex];
            foreach (DXFLWPolyline boundary in boundaries)
            {
                boundary.LayerName = LayerName;
                boundary.LayerColor = LayerColor;
            }
            return true;
        }

        /// <summary>
        /// This appends to the lists it is given. Example: vertices (0,0), (10,0) and (10,10) with
        /// bulge 0.5 on the second give four NodePoints ending in (0,0), Converxity [0, 0.5, 0, 0]
        /// and a NodeCount of 4.
        /// </summary>
        private void AddBoundary(List<PointD> points, List<double> bulges)
        {
            if (points == null || points.Count == 0)
                return;
            DXFLWPolyline boundary = new DXFLWPolyline();
            boundary.Flag = 1;
            // The outline is closed: the first vertex is repeated at the end.
            points.Add(points[0]);
            bulges.Add(bulges[0]);
            boundary.NodePoint = points.ToArray();
            boundary.Converxity = bulges.ToArray();
            boundary.NodeCount = points.Count;
            boundaries.Add(boundary);
        }
    }
}
