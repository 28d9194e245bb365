/*
 * Keeps a lock-guarded, in-memory list of point, line and area marks, loads it from and saves it
 * to a binary mark file, and turns it into DXF entities. The constructor fixes the load path from
 * HiMaxSys when the object is created. Load passes the result of ReadMarks through AddNewMarks.
 * Save rebuilds the path from the current project, writes a snapshot through SaveMarks and raises
 * MarksSaved only when the write succeeds. ExportToDxf and GetMarkData convert the same snapshot
 * in the same way: the first writes a DXF file, the second returns the filled DXFWritter.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Collector;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using WindowsAPI;
using DXFReader;
using System.Runtime.CompilerServices;

namespace SurveyLib
{
    /// <summary>
    /// 标识管理类
    /// </summary>
    public class MarkManager
    {
        #region 事件
        /// <summary>
        /// Backing delegate for MarksSaved; Save reads this field directly to raise the event.
        /// </summary>
        private EventHandler eMarksSaved;
        /// <summary>
        /// 标识保存事件
        /// </summary>
        public event EventHandler MarksSaved
        {
            // Synchronized on an instance accessor locks the instance itself, so concurrent
            // subscribe and unsubscribe calls cannot lose a handler while the delegates are
            // combined or removed.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { eMarksSaved += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { eMarksSaved -= value; }
        }
        #endregion

        #region 属性
        /// <summary>
        /// Guards every read and write of _markList; it is assigned in the constructor before the
        /// list, so no list access can happen without it.
        /// </summary>
        private object markListLock;
        /// <summary>
        /// Holds the marks in insertion order; AddNewMark keeps out any mark that Contains reports
        /// as already present.
        /// </summary>
        private List<Mark> _markList;
        /// <summary>
        /// 标识列表
        /// </summary>
        public Mark[] Marks
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                lock (markListLock)
                {
                    // Returns a new array built under the lock, so callers may loop over it while
                    // other threads add or remove marks; the Mark objects in it are the same
                    // instances the list holds.
                    return _markList.ToArray();
                }
            }
        }

        /// <summary>
        /// Null when no project path was set at construction; Load then hands null to ReadMarks,
        /// whose catch turns the resulting exception into a null result.
        /// </summary>
        private string filePath;
        /// <summary>
        /// 存储路径
        /// </summary>
        public string FilePath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return filePath; }
        }
        #endregion

        #region 构造函数与方法

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MarkManager()
        {
            // The lock object must exist before any method touches _markList.
            markListLock = new object();
            _markList = new List<Mark>();
            // The path is the project file's directory joined to CurrentCoord.MarkFileName by
            // plain string concatenation, with no separator inserted; it is read only here, so a
            // later project change does not move where Load reads from.
            if (HiMaxSys.CurrentProjectPath != string.Empty)
                filePath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + HiMaxSys.CurrentCoord.MarkFileName;
        }
        /// <summary>
        /// 读取已存储转态
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Load()
        {
            // ReadMarks returns null for a missing, empty, unrecognised or unreadable file, and
            // AddNewMarks ignores null, so a failed load leaves the list unchanged; loaded marks
            // are appended to any already present, with duplicates skipped.
            AddNewMarks(ReadMarks(filePath));
        }

        /// <summary>
        /// 添加新标识
        /// </summary>
        /// <param name="mk"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool AddNewMark(Mark mk)
        {
            lock (markListLock)
            {
                // The duplicate test is List.Contains, so it uses Mark's Equals; a mark already
                // present is left as is and false is returned. The check and the add run under one
                // lock, so two threads cannot both insert the same mark.
                if (_markList.Contains(mk))
                    return false;

                _markList.Add(mk);
                return true;
            }
        }
        /// <summary>
        /// 添加新标识
        /// </summary>
        /// <param name="mks"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool AddNewMarks(Mark[] mks)
        {
            // Returns false only for a null or empty array; otherwise it returns true even when
            // every element was a duplicate and nothing was added.
            if (mks == null || mks.Length == 0)
                return false;
            // Each AddNewMark call takes the lock on its own, so other threads can interleave
            // between the elements of one batch.
            foreach (Mark m in mks)
            {
                AddNewMark(m);
            }
            return true;
        }
        /// <summary>
        /// 删除标识
        /// </summary>
        /// <param name="mk"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool DeleteMark(Mark mk)
        {
            lock (markListLock)
            {
                // List.Remove drops the first matching entry and reports whether one was found;
                // since AddNewMark rejects duplicates, at most one entry matches.
                return _markList.Remove(mk);
            }
        }

        /// <summary>
        /// 删除多个标识
        /// </summary>
        /// <param name="mks"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool DeleteMarks(Mark[] mks)
        {
            lock (markListLock)
            {
                // A null array throws here, and the lock is released as the exception leaves the
                // lock block; marks that are not in the list are skipped silently.
                for (int i = 0; i < mks.Length; i++)
                {
                    Mark m = mks[i];
                    _markList.Remove(m);
                }
            }
            // Always true, whether or not any of the given marks were found.
            return true;
        }
        /// <summary>
        /// 删除所有标识
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool DeleteAllMark()
        {
            lock (markListLock)
            {
                // Clears under the same lock, so a concurrent Marks call sees either the full list
                // or an empty one.
                _markList.Clear();
            }
            return true;
        }
        /// <summary>
        /// 保存状态
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Save()
        {
            // The path is rebuilt from the project that is current now rather than taken from
            // filePath, so after a project switch Save writes to the new project's file while Load
            // read the old one.
            string filepath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + HiMaxSys.CurrentCoord.MarkFileName;
            if (!SaveMarks(filepath, Marks))
                return;

            // The event is raised only after SaveMarks succeeds, and only when someone is
            // subscribed.
            if (eMarksSaved == null)
                return;
            eMarksSaved(this, new EventArgs());
        }
        /// <summary>
        /// 导出到DXF
        /// </summary>
        /// <param name="path">.dxf文件保存路径</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ExportToDxf(string path)
        {
            // The four lists stay null until the first entity of their kind appears, so kinds with
            // no marks are never assigned to the writer.
            List<DXFText> textlist = null;
            List<DXFPolyline> polylist = null;
            List<DXFArc> arclist = null;
            List<DXFPoint> pointlist = null;

            DXFWritter dxf = new DXFWritter();
            // Works on the snapshot from Marks, so the lock is not held during conversion and
            // later changes to the list do not affect this export.
            Mark[] markArray = this.Marks;
            for (int i = 0; i < markArray.Length; i++)
            {
                Mark m = markArray[i];
                // Branching is by runtime type: MarkPoint first, then MarkLine, and anything else
                // is cast to MarkArea, which throws InvalidCastException for any other Mark type.
                if (m is MarkPoint)
                {//点标识
                    MarkPoint mp = (MarkPoint)m;

                    //绘制点图形
                    DXFPoint pt = new DXFPoint();
                    double y = 0;
                    double x = 0;
                    // BLtoxy takes north then east and fills its outputs in y, x order; the y
                    // result becomes the DXF Y and x becomes the DXF X.
                    HiMaxSys.CurrentCoord.BLtoxy(mp.Position.dNorth, mp.Position.dEast, ref y, ref x);
                    pt.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                    pt.LayerName = "点";
                    pt.Point.X = x;
                    pt.Point.Y = y;
                    if (pointlist == null)
                        pointlist = new List<DXFPoint>();
                    pointlist.Add(pt);

                    //注释
                    if (mp.Message != "" && mp.Message != null)
                    {
                        // A text entity is added only for a non-empty message; it sits at the same
                        // place, in the same colour and on the same "点" layer as the point.
                        DXFText text = new DXFText();
                        text.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                        text.LayerName = "点";
                        text.Position.X = x;
                        text.Position.Y = y;
                        text.Text = mp.Message;
                        // Text height scales with the mark: a Scale of 1.5 gives a height of 4 ×
                        // 1.5 = 6.
                        text.TextHeight = 4 * mp.Scale;
                        if (textlist == null)
                            textlist = new List<DXFText>();
                        textlist.Add(text);
                    }
                }
                else if (m is MarkLine)
                {
                    MarkLine ml = (MarkLine)m;
                    // Only the Curve, Circle and Line shapes are converted; a line mark with any
                    // other ShapeType adds nothing to the output.
                    if (ml.ShapeType == MarkLineShape.Curve)
                    {//曲线标识
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        polyline.LayerName = "曲线";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ml.LineWidth;

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        //绘制线
                        for (int j = 0; j < ml.PointsCount; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            // The vertex fields are passed by ref, so BLtoxy writes Y and X
                            // straight into the new vertex; there is one vertex per stored point,
                            // in stored order.
                            HiMaxSys.CurrentCoord.BLtoxy(ml[j].dNorth, ml[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                    else if (ml.ShapeType == MarkLineShape.Circle)
                    {//圆形标识
                        //绘制圆形
                        DXFArc da = new DXFArc();
                        double cy = 0;
                        double cx = 0;
                        // The first stored point is the centre, and the mark needs at least two
                        // points because the radius below reads index 1.
                        HiMaxSys.CurrentCoord.BLtoxy(ml[0].dNorth, ml[0].dEast, ref cy, ref cx);
                        da.Center.X = cx;
                        da.Center.Y = cy;
                        da.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        // Start and end angle are both set to 0 for every circle written here.
                        da.StartAngle = 0;
                        da.EndAngle = 0;
                        da.LayerName = "圆形";
                        // The radius is the dNorth value of the second stored point, used as is
                        // without going through BLtoxy.
                        da.Radiu = ml[1].dNorth;
                        if (arclist == null)
                            arclist = new List<DXFArc>();
                        arclist.Add(da);
                    }
                    else if (ml.ShapeType == MarkLineShape.Line)
                    {//普通线段标识
                        // Built the same way as the curve branch, except that it goes on the "普通线"
                        // layer.
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        polyline.LayerName = "普通线";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ml.LineWidth;

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        //绘制线
                        for (int j = 0; j < ml.PointsCount; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            HiMaxSys.CurrentCoord.BLtoxy(ml[j].dNorth, ml[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                }
                else
                {//区域标识
                    MarkArea ma = (MarkArea)m;
                    if (ma.ShapeType == MarkAreaShape.Polygon)
                    {//绘制多边形区域
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ma.ColorLine);
                        polyline.LayerName = "区域";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ma.LineWidth;
                        // Flag is set to 1 on both polygon and rectangle area outlines, while the
                        // polylines for line marks leave it unset.
                        polyline.Flag = 1;

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        for (int j = 0; j < ma.PointsCount; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            HiMaxSys.CurrentCoord.BLtoxy(ma[j].dNorth, ma[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                            // After the last point the first vertex is appended again to close the
                            // ring: three stored points give four vertices, and the fourth is the
                            // first. With no points the loop never runs and the vertex array is
                            // empty.
                            if (j == ma.PointsCount - 1)
                                vlist.Add(vlist[0]);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                    else if (ma.ShapeType == MarkAreaShape.Circle)
                    {//绘制圆形区域
                        DXFArc darc = new DXFArc();
                        double cy = 0;
                        double cx = 0;
                        HiMaxSys.CurrentCoord.BLtoxy(ma[0].dNorth, ma[0].dEast, ref cy, ref cx);
                        darc.Center.X = cx;
                        darc.Center.Y = cy;
                        darc.LayerColor = ConvertTools.RgbToColor(ma.ColorLine);
                        darc.StartAngle = 0;
                        darc.EndAngle = 0;
                        darc.LayerName = "区域";
                        // Same rule as the line circle: centre from point 0, radius from point 1's
                        // dNorth, both angles 0.
                        darc.Radiu = ma[1].dNorth;
                        if (arclist == null)
                            arclist = new List<DXFArc>();
                        arclist.Add(darc);
                    }
                    else
                    {//绘制矩形区域
                        // Any area ShapeType other than Polygon and Circle is drawn as an
                        // axis-aligned rectangle built from two opposite corners.
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ma.ColorLine);
                        polyline.LayerName = "区域";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ma.LineWidth;
                        polyline.Flag = 1;

                        // The corners come from points 0 and 1, with PointXY taking north then
                        // east. If ma[0] = (N1, E1) and ma[1] = (N2, E2), the ring is (N1,E1),
                        // (N1,E2), (N2,E2), (N2,E1), (N1,E1): five vertices, with the first
                        // repeated to close it.
                        List<PointXY> corners = new List<PointXY>();
                        corners.Add(ma[0]);
                        corners.Add(new PointXY(ma[0].dNorth, ma[1].dEast));
                        corners.Add(ma[1]);
                        corners.Add(new PointXY(ma[1].dNorth, ma[0].dEast));
                        corners.Add(ma[0]);

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        for (int j = 0; j < corners.Count; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            HiMaxSys.CurrentCoord.BLtoxy(corners[j].dNorth, corners[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                }
            }

            //导出结果
            if (textlist != null && textlist.Count > 0)
                dxf.pro_TextList = textlist.ToArray();
            // Kinds with no entities are left unassigned on the writer, so those lists keep
            // whatever value DXFWritter starts with.
            if (polylist != null && polylist.Count > 0)
                dxf.pro_PolylineList = polylist.ToArray();
            if (arclist != null && arclist.Count > 0)
                dxf.pro_ArcList = arclist.ToArray();
            if (pointlist != null && pointlist.Count > 0)
                dxf.pro_PointList = pointlist.ToArray();
            // The result of DXFSave2004 is returned unchanged, so success is decided entirely by
            // the writer.
            return dxf.DXFSave2004(path);

        }

        /// <summary>
        /// Fills a DXFWritter exactly as ExportToDxf does, entity for entity, but returns it
        /// without saving, so the caller decides what to do with it. Any change to how marks are
        /// converted has to be made in both methods to keep them matching.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DXFWritter GetMarkData()
        {
            // Same lazily created lists as in ExportToDxf; a kind with no marks is never assigned
            // to the returned writer.
            List<DXFText> textlist = null;
            List<DXFPolyline> polylist = null;
            List<DXFArc> arclist = null;
            List<DXFPoint> pointlist = null;

            DXFWritter dxf = new DXFWritter();
            Mark[] markArray = this.Marks;
            for (int i = 0; i < markArray.Length; i++)
            {
                Mark m = markArray[i];
                if (m is MarkPoint)
                {//点标识
                    MarkPoint mp = (MarkPoint)m;

                    //绘制点图形
                    DXFPoint pt = new DXFPoint();
                    double y = 0;
                    double x = 0;
                    HiMaxSys.CurrentCoord.BLtoxy(mp.Position.dNorth, mp.Position.dEast, ref y, ref x);
                    pt.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                    pt.LayerName = "点";
                    pt.Point.X = x;
                    pt.Point.Y = y;
                    if (pointlist == null)
                        pointlist = new List<DXFPoint>();
                    pointlist.Add(pt);

                    //注释
                    if (mp.Message != "" && mp.Message != null)
                    {
                        DXFText text = new DXFText();
                        text.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                        text.LayerName = "点";
                        text.Position.X = x;
                        text.Position.Y = y;
                        text.Text = mp.Message;
                        text.TextHeight = 4 * mp.Scale;
                        if (textlist == null)
                            textlist = new List<DXFText>();
                        textlist.Add(text);
                    }
                }
                else if (m is MarkLine)
                {
                    MarkLine ml = (MarkLine)m;
                    if (ml.ShapeType == MarkLineShape.Curve)
                    {//曲线标识
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        polyline.LayerName = "曲线";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ml.LineWidth;

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        //绘制线
                        for (int j = 0; j < ml.PointsCount; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            HiMaxSys.CurrentCoord.BLtoxy(ml[j].dNorth, ml[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                    else if (ml.ShapeType == MarkLineShape.Circle)
                    {//圆形标识
                        //绘制圆形
                        DXFArc da = new DXFArc();
                        double cy = 0;
                        double cx = 0;
                        HiMaxSys.CurrentCoord.BLtoxy(ml[0].dNorth, ml[0].dEast, ref cy, ref cx);
                        da.Center.X = cx;
                        da.Center.Y = cy;
                        da.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        da.StartAngle = 0;
                        da.EndAngle = 0;
                        da.LayerName = "圆形";
                        da.Radiu = ml[1].dNorth;
                        if (arclist == null)
                            arclist = new List<DXFArc>();
                        arclist.Add(da);
                    }
                    else if (ml.ShapeType == MarkLineShape.Line)
                    {//普通线段标识
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        polyline.LayerName = "普通线";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ml.LineWidth;

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        //绘制线
                        for (int j = 0; j < ml.PointsCount; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            HiMaxSys.CurrentCoord.BLtoxy(ml[j].dNorth, ml[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                }
                else
                {//区域标识
                    MarkArea ma = (MarkArea)m;
                    if (ma.ShapeType == MarkAreaShape.Polygon)
                    {//绘制多边形区域
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ma.ColorLine);
                        polyline.LayerName = "区域";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ma.LineWidth;
                        polyline.Flag = 1;

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        for (int j = 0; j < ma.PointsCount; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            HiMaxSys.CurrentCoord.BLtoxy(ma[j].dNorth, ma[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                            if (j == ma.PointsCount - 1)
                                vlist.Add(vlist[0]);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                    else if (ma.ShapeType == MarkAreaShape.Circle)
                    {//绘制圆形区域
                        DXFArc darc = new DXFArc();
                        double cy = 0;
                        double cx = 0;
                        HiMaxSys.CurrentCoord.BLtoxy(ma[0].dNorth, ma[0].dEast, ref cy, ref cx);
                        darc.Center.X = cx;
                        darc.Center.Y = cy;
                        darc.LayerColor = ConvertTools.RgbToColor(ma.ColorLine);
                        darc.StartAngle = 0;
                        darc.EndAngle = 0;
                        darc.LayerName = "区域";
                        darc.Radiu = ma[1].dNorth;
                        if (arclist == null)
                            arclist = new List<DXFArc>();
                        arclist.Add(darc);
                    }
                    else
                    {//绘制矩形区域
                        DXFPolyline polyline = new DXFPolyline();
                        polyline.LayerColor = ConvertTools.RgbToColor(ma.ColorLine);
                        polyline.LayerName = "区域";
                        polyline.LayerLineType = "";
                        polyline.LayerLineWidth = (float)ma.LineWidth;
                        polyline.Flag = 1;

                        List<PointXY> corners = new List<PointXY>();
                        corners.Add(ma[0]);
                        corners.Add(new PointXY(ma[0].dNorth, ma[1].dEast));
                        corners.Add(ma[1]);
                        corners.Add(new PointXY(ma[1].dNorth, ma[0].dEast));
                        corners.Add(ma[0]);

                        List<DXFVertex> vlist = new List<DXFVertex>();
                        for (int j = 0; j < corners.Count; j++)
                        {
                            DXFVertex dv = new DXFVertex();
                            HiMaxSys.CurrentCoord.BLtoxy(corners[j].dNorth, corners[j].dEast, ref dv.Y, ref dv.X);
                            vlist.Add(dv);
                        }
                        polyline.Vertexs = vlist.ToArray();

                        if (polylist == null)
                            polylist = new List<DXFPolyline>();
                        polylist.Add(polyline);
                    }
                }
            }

            if (textlist != null && textlist.Count > 0)
                dxf.pro_TextList = textlist.ToArray();
            if (polylist != null && polylist.Count > 0)
                dxf.pro_PolylineList = polylist.ToArray();
            if (arclist != null && arclist.Count > 0)
                dxf.pro_ArcList = arclist.ToArray();
            if (pointlist != null && pointlist.Count > 0)
                dxf.pro_PointList = pointlist.ToArray();
            return dxf;
        }
        /// <summary>
        /// 读取标识
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Mark[] ReadMarks(string fileName)
        {
            // Stays null unless the whole file parses; a partly read file yields null, not the
            // marks read so far.
            Mark[] res = null;
            try
            {
                List<Mark> markList = new List<Mark>();
                // OpenOrCreate creates a missing file empty instead of throwing, and such a file
                // then hits the empty-file return below.
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // PeekChar returns -1 at the end of the stream, so an empty file gives
                        // null.
                        if (br.PeekChar() == -1)
                        {
                            return null;
                        }
                        // Header: the character 'M', then a byte that must equal 2, then 8 bytes
                        // skipped without any check; any mismatch returns null. SaveMarks writes
                        // this same header, with zeros in the 8 bytes.
                        char c = br.ReadChar();
                        if (c != 'M')
                            return null;
                        if (br.ReadByte() != 2)
                            return null;
                        br.ReadBytes(8);

                        //读取点标识
                        int pointMarkCount = br.ReadInt32();
                        // Point records: a byte MarkType, an int32 colour, a double Scale, two
                        // doubles passed to PointXY as north then east, a length byte, and that
                        // many message bytes.
                        for (int i = 0; i < pointMarkCount; i++)
                        {
                            MarkPoint mp = new MarkPoint();
                            mp.MarkType = br.ReadByte();
                            mp.MarkColor = br.ReadInt32();
                            mp.Scale = br.ReadDouble();
                            mp.Position = new PointXY(br.ReadDouble(), br.ReadDouble());
                            // The length is a single byte, so at most 255; decoding is UTF-16, so
                            // 10 bytes become 5 characters. A length of 0 leaves Message at the
                            // MarkPoint default.
                            int messageLength = br.ReadByte();
                            if (messageLength != 0)
                                mp.Message = Encoding.Unicode.GetString(br.ReadBytes(messageLength));
                            markList.Add(mp);
                        }

                        //读取线标识
                        int lineMarkCount = br.ReadInt32();
                        for (int i = 0; i < lineMarkCount; i++)
                        {
                            MarkLine ml = new MarkLine();
                            // Line records: style byte, shape byte, int32 colour, double width,
                            // int32 point count, then that many north/east double pairs.
                            ml.LineStyle = (System.Drawing.Drawing2D.DashStyle)br.ReadByte();
                            ml.ShapeType = (MarkLineShape)br.ReadByte();
                            ml.LineColor = br.ReadInt32();
                            ml.LineWidth = br.ReadDouble();
                            int pointcount = br.ReadInt32();
                            PointXY pos;
                            for (int j = 0; j < pointcount; j++)
                            {
                                pos = new PointXY(br.ReadDouble(), br.ReadDouble());
                                ml.AddNewPoint(pos);
                            }
                            markList.Add(ml);
                        }

                        //读取区域标识
                        int areaMarkCount = br.ReadInt32();
                        for (int i = 0; i < areaMarkCount; i++)
                        {
                            MarkArea ma = new MarkArea();
                            // Area records put an area-style byte before the shape and carry a
                            // second colour: area style, shape, line style, area colour, line
                            // colour, width, count, then the point pairs.
                            ma.AreaStyle = (MarkAreaStyle)br.ReadByte();
                            ma.ShapeType = (MarkAreaShape)br.ReadByte();
                            ma.LineStyle = (System.Drawing.Drawing2D.DashStyle)br.ReadByte();
                            ma.ColorArea = br.ReadInt32();
                            ma.ColorLine = br.ReadInt32();
                            ma.LineWidth = br.ReadDouble();
                            int pcount = br.ReadInt32();
                            PointXY ps;
                            for (int j = 0; j < pcount; j++)
                            {
                                ps = new PointXY(br.ReadDouble(), br.ReadDouble());
                                ma.AddNewPoint(ps);
                            }
                            markList.Add(ma);
                        }
                        res = markList.ToArray();
                    }
                }
            }
            catch
            {
                // Any exception, such as EndOfStreamException on truncated data, an I/O error or a
                // null path, is swallowed and reported as null.
                res = null;
            }
            return res;
        }
        /// <summary>
        /// 保存标识数据
        /// </summary>
        /// <param name="markList"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool SaveMarks(string filename, Mark[] markList)
        {
            Mark[] pm1, pm2, pm3;
            List<byte> source = new List<byte>();
            // Filtering compares exact runtime types, so only instances of exactly MarkPoint,
            // MarkLine or MarkArea are written. The three groups go out in that order, which
            // matches the read order in ReadMarks, whatever their order in the list.
            pm1 = Array.FindAll<Mark>(markList, (s => { return s.GetType() == typeof(MarkPoint); }));
            pm2 = Array.FindAll<Mark>(markList, (s => { return s.GetType() == typeof(MarkLine); }));
            pm3 = Array.FindAll<Mark>(markList, (s => { return s.GetType() == typeof(MarkArea); }));
            // The header mirrors what ReadMarks checks: 'M' as one byte, the byte 2, then 8 zero
            // bytes.
            source.Add((byte)'M');
            source.Add(2);
            source.AddRange(new byte[8]);
            // Each group count is a 4-byte int from BitConverter, written just before its group;
            // every double takes 8 bytes.
            source.AddRange(BitConverter.GetBytes(pm1.Length));

            //保存点标识
            MarkPoint mp;
            for (int i = 0; i < pm1.Length; i++)
            {
                mp = (MarkPoint)pm1[i];
                source.Add((byte)mp.MarkType);
                source.AddRange(BitConverter.GetBytes(mp.MarkColor));
                source.AddRange(BitConverter.GetBytes(mp.Scale));
                source.AddRange(BitConverter.GetBytes(mp.Position.dNorth));
                source.AddRange(BitConverter.GetBytes(mp.Position.dEast));
                // At this position ReadMarks reads a length byte followed by that many UTF-16
                // bytes, so the bytes from Collector.TransferTools.GetStringBytes are read back
                // that way.
                source.AddRange(Collector.TransferTools.GetStringBytes(mp.Message));
            }
            //保存线标识
            source.AddRange(BitConverter.GetBytes(pm2.Length));
            MarkLine ml;
            for (int i = 0; i < pm2.Length; i++)
            {
                ml = (MarkLine)pm2[i];
                source.Add((byte)ml.LineStyle);
                source.Add((byte)ml.ShapeType);
                source.AddRange(BitConverter.GetBytes(ml.LineColor));
                source.AddRange(BitConverter.GetBytes(ml.LineWidth));
                // PointsCount is written before the pairs so that ReadMarks knows how many pairs
                // to read.
                source.AddRange(BitConverter.GetBytes(ml.PointsCount));
                for (int j = 0; j < ml.PointsCount; j++)
                {
                    source.AddRange(BitConverter.GetBytes(ml[j].dNorth));
                    source.AddRange(BitConverter.GetBytes(ml[j].dEast));
                }
            }
            //保存区域标识
            source.AddRange(BitConverter.GetBytes(pm3.Length));
            MarkArea ma;
            for (int i = 0; i < pm3.Length; i++)
            {
                ma = (MarkArea)pm3[i];
                source.Add((byte)ma.AreaStyle);
                source.Add((byte)ma.ShapeType);
                source.Add((byte)ma.LineStyle);
                source.AddRange(BitConverter.GetBytes(ma.ColorArea));
                source.AddRange(BitConverter.GetBytes(ma.ColorLine));
                source.AddRange(BitConverter.GetBytes(ma.LineWidth));
                source.AddRange(BitConverter.GetBytes(ma.PointsCount));
                for (int j = 0; j < ma.PointsCount; j++)
                {
                    source.AddRange(BitConverter.GetBytes(ma[j].dNorth));
                    source.AddRange(BitConverter.GetBytes(ma[j].dEast));
                }
            }
            // The whole file is built in memory first and only the write is guarded; an I/O
            // failure returns false, which makes Save skip the MarksSaved event.
            try
            {
                //保存到文件
                File.WriteAllBytes(filename, source.ToArray());
            }
            catch { return false; }
            return true;
        }
        #endregion
    }
}
