/*
 * Reads map data from DXF drawings and DEP depth-point files into per-entity-kind lists, converts
 * the coordinates of most entity kinds in place through the current project coordinate object, and
 * then works out a bounding rectangle for the converted data. LoadData() reads each file named in
 * the project map configuration from the project's DataConfig folder, and LoadData(path) reads a
 * single given file; both choose a reader by file extension and then run ConvCoordToBL over
 * everything the lists hold. LoadDXF moves the reader's entity lists and block definitions into
 * this object, and ConvCoordToBL rewrites them and fills CoordRect. The public array properties
 * hand out copies of the lists only after a load has set loadDataFlag, and empty arrays otherwise.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Collector;
using DXFReader;
using DXFReader.BLOCKS;
using DXFReader.DataStruct;
using HCollector.FunctionClass;
using HCollector.DataSturct;


namespace SurveyLib
{
    /// <summary>
    /// Holds the entity lists as state shared by the load methods and ConvCoordToBL; the lists are
    /// created once in the constructor and are only appended to in this class, never cleared.
    /// </summary>
    public class ProMapManager
    {
        /// <summary>
        /// Bounding rectangle of the converted data, written at the end of ConvCoordToBL either
        /// from the DXF header extents or from the collected converted points; callers read this
        /// public field after LoadData returns.
        /// </summary>
        public AreaRect CoordRect;

        /// <summary>
        /// Per-kind entity lists filled by LoadDXF from the reader; ConvCoordToBL changes the
        /// coordinates of their items in place rather than building new items.
        /// </summary>
        private List<DXFText> dxfTexts;
        private List<DXFArc> dxfArcs;
        private List<DXFCircle> dxfCircles;
        private List<DXFEllipse> dxfEllipses;
        private List<DXFLine> dxfLines;
        private List<DXFLWPolyline> dxfLwPolylines;
        private List<DXFPolyline> dxfPolylines;
        private List<DXFSpline> dxfSpline;
        private List<DXFPoint> dxfPoint;
        private List<DXFDimension> dxfDimension;
        private List<DXFInsert> m_DXFInsertList;
        private List<DXFAttrib> m_DXFAttribList;
        private List<DXFHatch> dxfHatch;

        /// <summary>
        /// Header of the most recently read DXF file; LoadDXF replaces it for each file, so when
        /// several DXF files are loaded only the last one's extents can seed CoordRect.
        /// </summary>
        private DXFHeader dxfHeader;

        /// <summary>
        /// Filled from DEP files; when these points are converted, X is passed first and Y second,
        /// the reverse of the DXF entities.
        /// </summary>
        private List<PointNED> depthPoint; //点数据文件信息

        private int ObjCount;

        /// <summary>
        /// Project map parameters taken once in the constructor; LoadData() reads its FilesName
        /// list.
        /// </summary>
        private MapConfig mapConfig;

        /// <summary>
        /// Folder named DataConfig beside the current project file, used by LoadData() as the
        /// prefix for each configured file name; it stays null when the project path is the empty
        /// string.
        /// </summary>
        private string dataDirectory;
        /// <summary>
        /// Gates the array properties: cleared at the start of each LoadData call and set to true
        /// at the end only when at least one file produced data.
        /// </summary>
        private bool loadDataFlag;

        /// <summary>
        /// Set by the extension branches, so after a multi-file load it reflects the last
        /// recognized file; ConvCoordToBL uses it to decide whether the DXF header extents seed
        /// CoordRect.
        /// </summary>
        private bool IsDxfFile;

        /// <summary>
        /// 块集
        /// </summary>
        private DXFBlockAssemble m_Blocks;

        /// <summary>
        /// Returns a new array copy of the list once data is loaded, or an empty array otherwise,
        /// so callers never get null and cannot add or remove list members through the result; the
        /// entity objects themselves are shared with this class.
        /// </summary>
        public DXFText[] DxfTexts
        {
            get { return loadDataFlag ? dxfTexts.ToArray() : new DXFText[0]; }
        }

        public DXFArc[] DxfArcs
        {
            get { return loadDataFlag ? dxfArcs.ToArray() : new DXFArc[0]; }
        }

        public DXFCircle[] DxfCircles
        {
            get { return loadDataFlag ? dxfCircles.ToArray() : new DXFCircle[0]; }
        }
        public DXFEllipse[] DxfEllipses
        {
            get { return loadDataFlag ? dxfEllipses.ToArray() : new DXFEllipse[0]; }
        }
        public DXFLine[] DxfLines
        {
            get { return loadDataFlag ? dxfLines.ToArray() : new DXFLine[0]; }
        }
        public DXFLWPolyline[] DxfLwPolylines
        {
            get { return loadDataFlag ? dxfLwPolylines.ToArray() : new DXFLWPolyline[0]; }
        }
        public DXFPolyline[] DxfPolylines
        {
            get { return loadDataFlag ? dxfPolylines.ToArray() : new DXFPolyline[0]; }
        }

        public DXFSpline[] DxfSpline
        {
            get { return loadDataFlag ? dxfSpline.ToArray() : new DXFSpline[0]; }
        }

        public DXFInsert[] DXFInsert
        {
            get { return loadDataFlag ? m_DXFInsertList.ToArray() : new DXFInsert[0]; }
        }

        public DXFAttrib[] DXFAttrib
        {
            get { return loadDataFlag ? m_DXFAttribList.ToArray() : new DXFAttrib[0]; }
        }
        public DXFDimension[] DxfDimension
        {
            get { return loadDataFlag ? dxfDimension.ToArray() : new DXFDimension[0]; }
        }
        public DXFPoint[] DxfPoint
        {
            get{return loadDataFlag?dxfPoint.ToArray() : new DXFPoint[0];}
        }
        public DXFHatch[] DxfHatch
        {
            get { return loadDataFlag ? dxfHatch.ToArray() : new DXFHatch[0]; }
        }
        public PointNED[] DepthPoint
        {
            get { return loadDataFlag ? depthPoint.ToArray() : new PointNED[0]; }
        }

        /// <summary>
        /// Unlike the array properties, this is not gated by loadDataFlag.
        /// </summary>
        public int ObjectCount
        {
            get { return ObjCount; }
        }


        /// <summary>
        /// 块集
        /// </summary>
        public DXFBlockAssemble Blocks
        {
            get { return m_Blocks; }
            // LoadDXF writes only the Blocks member of whatever object is held here, so an object
            // set through this property is the one that receives the next file's blocks and is
            // walked by ConvCoordToBL.
            set { m_Blocks = value; }  
        }


        /// <summary>
        /// 地图功能类初始化
        /// </summary>
        public ProMapManager()
        {
            // All lists are created up front so the getters and ConvCoordToBL can iterate them
            // even before anything has been loaded.
            dxfLines = new List<DXFLine>();
            dxfEllipses = new List<DXFEllipse>();
            dxfHatch = new List<DXFHatch>();
            m_Blocks = new DXFBlockAssemble();
            dxfPoint = new List<DXFPoint>();
            depthPoint = new List<PointNED>();

            dxfSpline = new List<DXFSpline>();
            m_DXFAttribList = new List<DXFAttrib>();

            dxfTexts = new List<DXFText>();
            dxfLwPolylines = new List<DXFLWPolyline>();
            dxfPolylines = new List<DXFPolyline>();
            dxfHeader = new DXFHeader();
            dxfCircles = new List<DXFCircle>();
            dxfArcs = new List<DXFArc>();

            m_DXFInsertList = new List<DXFInsert>();
            dxfDimension = new List<DXFDimension>();

            // Requires HiMaxSys.ProjectTask to be set when the manager is constructed; reading
            // MapParam from a null task would throw here.
            mapConfig = HiMaxSys.ProjectTask.MapParam;
            if (HiMaxSys.CurrentProjectPath != "")
            {
                // For a project file at C:\P\job.prj this gives C:\P\DataConfig.
                dataDirectory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\DataConfig";
            }

        }
        /// <summary>
        /// 地图文件载入
        /// </summary>
        /// <returns></returns>
        public bool LoadData()
        {
            // Cleared first so the getters return empty arrays while loading and stay empty if
            // nothing loads.
            loadDataFlag = false;
            bool loadFlag = false;
            // With no configured files the method returns false before ConvCoordToBL runs, so
            // CoordRect and the entity coordinates are left as they were.
            if (mapConfig.FilesName.Length == 0)
            {
                loadDataFlag = loadFlag;
                return loadFlag;
            }
            string[] tFilesName = mapConfig.FilesName;
            string tempMPFileName;
            string tempMPFileExtensionName;
            PointNED[] tempDepPoint;

            // Files are processed in configuration order and each recognized file appends to the
            // same lists, so entities from all files end up mixed together before conversion.
            for (int i = 0; i < tFilesName.Length; ++i)
            {
                tempMPFileName = tFilesName[i];
                // The extension is compared in upper case, so .dxf and .Dxf both match; any other
                // extension falls to the default branch and the file is skipped.
                tempMPFileExtensionName = Path.GetExtension(tempMPFileName).ToUpper();
                // File names are joined to dataDirectory by plain string concatenation; for
                // site.dxf this gives the DataConfig folder followed by \site.dxf.
                string path = dataDirectory + @"\" + tempMPFileName;
                switch (tempMPFileExtensionName)
                {
                    case ".DXF":
                        // One DXF that opens is enough to make the whole call report success; a
                        // later file that fails does not reset loadFlag.
                        if (LoadDXF(path))
                            loadFlag = true; //表示数据文件已成功加载
                        // Set even when the DXF file failed to open.
                        IsDxfFile = true;
                        break;
                    case ".DEP":
                        IsDxfFile = false;
                        // A null or empty result counts as nothing loaded for this file and adds
                        // no points.
                        tempDepPoint = ProjectMapFile.ReadDepFile(path);
                        if (tempDepPoint != null && tempDepPoint.Length != 0)
                        {
                            depthPoint.AddRange(tempDepPoint);
                            ObjCount += depthPoint.Count;
                            loadFlag = true;
                        }
                        break;


                    default:
                        break;
                }
            }

            // Conversion runs once, after every file has been read, over the whole contents of the
            // lists at that point.
            this.ConvCoordToBL();
            loadDataFlag = loadFlag; //加载数据成功，则标志有效（避免调用地图信息报空指针错误）
            return loadFlag;
        }

        /// <summary>
        /// 通过指定路径加载地图
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool LoadData(string path)
        {
            loadDataFlag = false;
            bool loadFlag = false;
            PointNED[] tempDepPoint;
            string tempMPFileName;
            string tempMPFileExtensionName;
            // A null path leaves the extension null, which matches no case below, so nothing is
            // read but ConvCoordToBL still runs and the call returns false.
            if (path == null)
            {
                tempMPFileName = null;
                tempMPFileExtensionName = null;
            }
            else
            {
                tempMPFileName = path;
                // The path is used as given and is not joined with dataDirectory.
                tempMPFileExtensionName = Path.GetExtension(tempMPFileName).ToUpper();
            }


            // This switch has no default branch; an unmatched extension leaves IsDxfFile as it was
            // before the call.
            switch (tempMPFileExtensionName)
            {
                case ".DXF":
                    if (LoadDXF(path))
                        loadFlag = true; //表示数据文件已成功加载
                    IsDxfFile = true;
                    break;
                case ".DEP":
                    IsDxfFile = false;
                    tempDepPoint = ProjectMapFile.ReadDepFile(path);

                    if (tempDepPoint != null && tempDepPoint.Length != 0)
                    {
                        depthPoint.AddRange(tempDepPoint);
                        ObjCount += depthPoint.Count;
                        loadFlag = true;
                    }
                    break;
            }

            // Runs even when the file did not load, so CoordRect is recomputed from whatever the
            // lists already hold.
            this.ConvCoordToBL();
            loadDataFlag = loadFlag ; //加载数据成功，则标志有效（避免调用地图信息报空指针错误）
            return loadFlag;
        }

        #region Y,X转换为BL
        /// <summary>
        /// 将地图中xy坐标转换为BL坐标
        /// </summary>
        private void ConvCoordToBL()
        {
            // Every conversion goes through this project coordinate object; DXF entity calls pass
            // the point's Y then X and get back the pair held in tempLongitude and tempLatitude,
            // which is then written into X and Y.
            HiMaxCoord tempCoord = HiMaxSys.CurrentCoord;
            // Shared output variables reused by every conversion call; each call overwrites both.
            double tempLongitude = 0, tempLatitude = 0;

            // Collects converted locations for the bounding-rectangle step at the end; the notes
            // below mark the converted values that are not added here.
            List<PointXY> tPointXY = new List<PointXY>();
            #region 文本
            // Texts are converted by their insertion position only.
            foreach (DXFText tDXFText in this.dxfTexts)
            {
                tempCoord.xytoBL(tDXFText.Position.Y, tDXFText.Position.X, ref tempLongitude, ref tempLatitude);
                tDXFText.Position.X = tempLongitude;
                tDXFText.Position.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
            }
            #endregion
            #region 标注
            foreach (DXFDimension tDxfDimension in dxfDimension)
            {
                // The three defining points are copied before conversion, passing Y first and X
                // second, so the mark and text below are worked out in the unconverted plane
                // coordinates.
                PointXY startPointxy = new PointXY(tDxfDimension.StartPoint.Y, tDxfDimension.StartPoint.X);
                PointXY endPointxy = new PointXY(tDxfDimension.EndPoint.Y, tDxfDimension.EndPoint.X);
                PointXY sizePointxy = new PointXY(tDxfDimension.SizePosition.Y, tDxfDimension.SizePosition.X);
                // MarkStart begins at the size position; MarkEnd is then placed along whichever
                // axis MarkStart shares exactly with the start or end point.
                tDxfDimension.MarkStart = new PointD(sizePointxy.dEast, sizePointxy.dNorth, 0);
                tDxfDimension.MarkEnd = new PointD();
                // The four checks are independent and use exact double equality, so when several
                // match the last one decides MarkEnd and Text, and when none match MarkEnd stays
                // freshly constructed and Text is left unchanged; e.g. size (0,5), start (0,0),
                // end (10,0) matches only this first check, giving MarkEnd (10,5) and Text 10.000.
                if (tDxfDimension.MarkStart.X == startPointxy.dEast)
                {
                    tDxfDimension.MarkEnd.Y = tDxfDimension.MarkStart.Y;
                    tDxfDimension.MarkEnd.X = endPointxy.dEast;
                    // The label is the absolute difference along the shared axis, formatted with
                    // three decimals, so a difference of 10 becomes 10.000.
                    tDxfDimension.Text = Math.Abs(tDxfDimension.MarkEnd.X - tDxfDimension.MarkStart.X).ToString("f3");
                }
                if (tDxfDimension.MarkStart.X == endPointxy.dEast)
                {
                    tDxfDimension.MarkEnd.Y = tDxfDimension.MarkStart.Y;
                    tDxfDimension.MarkEnd.X = startPointxy.dEast;
                    tDxfDimension.Text = Math.Abs(tDxfDimension.MarkEnd.X - tDxfDimension.MarkStart.X).ToString("f3");
                }
                if (tDxfDimension.MarkStart.Y == startPointxy.dNorth)
                {
                    tDxfDimension.MarkEnd.Y = endPointxy.dNorth;
                    tDxfDimension.MarkEnd.X = tDxfDimension.MarkStart.X;
                    tDxfDimension.Text = Math.Abs(tDxfDimension.MarkEnd.Y - tDxfDimension.MarkStart.Y).ToString("f3");
                }
                if (tDxfDimension.MarkStart.Y == endPointxy.dNorth)
                {
                    tDxfDimension.MarkEnd.Y = startPointxy.dNorth;
                    tDxfDimension.MarkEnd.X = tDxfDimension.MarkStart.X;
                    tDxfDimension.Text = Math.Abs(tDxfDimension.MarkEnd.Y - tDxfDimension.MarkStart.Y).ToString("f3");
                }
                // Only after the text has been set from plane distances are all six dimension
                // points converted in place and added to the range list.
                tempCoord.xytoBL(tDxfDimension.StartPoint.Y, tDxfDimension.StartPoint.X, ref tempLongitude, ref tempLatitude);
                tDxfDimension.StartPoint.X = tempLongitude;
                tDxfDimension.StartPoint.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDxfDimension.EndPoint.Y, tDxfDimension.EndPoint.X, ref tempLongitude, ref tempLatitude);
                tDxfDimension.EndPoint.X = tempLongitude;
                tDxfDimension.EndPoint.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDxfDimension.SizePosition.Y, tDxfDimension.SizePosition.X, ref tempLongitude, ref tempLatitude);
                tDxfDimension.SizePosition.X = tempLongitude;
                tDxfDimension.SizePosition.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDxfDimension.MarkStart.Y, tDxfDimension.MarkStart.X, ref tempLongitude, ref tempLatitude);
                tDxfDimension.MarkStart.X = tempLongitude;
                tDxfDimension.MarkStart.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDxfDimension.MarkEnd.Y, tDxfDimension.MarkEnd.X, ref tempLongitude, ref tempLatitude);
                tDxfDimension.MarkEnd.X = tempLongitude;
                tDxfDimension.MarkEnd.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDxfDimension.TextCenterPoint.Y, tDxfDimension.TextCenterPoint.X, ref tempLongitude, ref tempLatitude);
                tDxfDimension.TextCenterPoint.X = tempLongitude;
                tDxfDimension.TextCenterPoint.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
            }
            #endregion
            #region 圆弧
            // Only StartPoint and EndPoint of each arc are converted here.
            foreach (DXFArc tDXFArc in this.dxfArcs)
            {
                tempCoord.xytoBL(tDXFArc.StartPoint.Y, tDXFArc.StartPoint.X, ref tempLongitude, ref tempLatitude);
                tDXFArc.StartPoint.X = tempLongitude;
                tDXFArc.StartPoint.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDXFArc.EndPoint.Y, tDXFArc.EndPoint.X, ref tempLongitude, ref tempLatitude);
                tDXFArc.EndPoint.X = tempLongitude;
                tDXFArc.EndPoint.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
            }
            #endregion
            #region 判断圆数据范围
            foreach (DXFCircle tDXFCircle in this.dxfCircles)
            {
                // Two diagonal corners of the circle's bounding square, the center minus and plus
                // the radius on both axes, are converted and added to the range list.
                tempCoord.xytoBL(tDXFCircle.Center.Y - tDXFCircle.Radiu, tDXFCircle.Center.X - tDXFCircle.Radiu, ref tempLongitude, ref tempLatitude);
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDXFCircle.Center.Y + tDXFCircle.Radiu, tDXFCircle.Center.X + tDXFCircle.Radiu, ref tempLongitude, ref tempLatitude);
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                // The new radius is half the east difference of the two points just appended, so
                // these must stay the last two list entries when this line runs.
                tDXFCircle.Radiu = Math.Abs(tPointXY[tPointXY.Count - 2].dEast - tPointXY[tPointXY.Count - 1].dEast) / 2;
                // The center is converted last, from its still unconverted coordinates, and is not
                // added to the range list.
                tempCoord.xytoBL(tDXFCircle.Center.Y, tDXFCircle.Center.X, ref tempLongitude, ref tempLatitude);
                tDXFCircle.Center.X = tempLongitude;
                tDXFCircle.Center.Y = tempLatitude;
            }
            #endregion
            #region 判断椭圆
            // Only P3 and P4 of each ellipse are converted and added; no other ellipse field is
            // touched here.
            foreach (var c in dxfEllipses)
            {
                var tempP = c.P3;
                tempCoord.xytoBL(tempP.Y, tempP.X, ref tempLongitude, ref tempLatitude);
                c.P3.X = tempLongitude; c.P3.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));

                tempP = c.P4;
                tempCoord.xytoBL(tempP.Y, tempP.X, ref tempLongitude, ref tempLatitude);
                c.P4.X = tempLongitude; c.P4.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
            }
            #endregion
            #region 判断直线数据范围
            // Both ends of each line are converted in place and added to the range list.
            foreach (DXFLine tDXFLine in this.dxfLines)
            {
                tempCoord.xytoBL(tDXFLine.StartPoint.Y, tDXFLine.StartPoint.X, ref tempLongitude, ref tempLatitude);
                tDXFLine.StartPoint.X = tempLongitude;
                tDXFLine.StartPoint.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDXFLine.EndPoint.Y, tDXFLine.EndPoint.X, ref tempLongitude, ref tempLatitude);
                tDXFLine.EndPoint.X = tempLongitude;
                tDXFLine.EndPoint.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
            }
            #endregion
            #region 判断多义线数据范围
            // Rebuilds each lightweight polyline's node list in converted coordinates, replacing
            // each bulged segment with points one degree apart along the fitted arc.
            foreach (DXFLWPolyline tDXFLwPolyline in this.dxfLwPolylines)
            {
                PointD[] tPointD = tDXFLwPolyline.NodePoint;
                // Polylines with no nodes are skipped and keep their empty node array.
                if (tPointD.Length == 0)
                    continue;
                List<PointD> arcPoint = new List<PointD>();
                // Bulge entry j-1 belongs to the segment from node j-1 to node j, so the array
                // must have at least one entry fewer than the node count.
                double[] tConvexity = tDXFLwPolyline.Converxity;
                // The first node is always kept, converted and added to the range list.
                tempCoord.xytoBL(tPointD[0].Y, tPointD[0].X, ref tempLongitude, ref tempLatitude);
                arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                for (int j = 1; j < tPointD.Length; j++)
                {
                    // A zero bulge marks a straight segment, so only its end node is converted and
                    // kept.
                    if (tConvexity[j - 1] == 0)
                    {
                        tempCoord.xytoBL(tPointD[j].Y, tPointD[j].X, ref tempLongitude, ref tempLatitude);
                        arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                        tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                        continue;
                    }
                    // The arc fit works on the unconverted plane coordinates and builds these
                    // points with X first.
                    PointXY lastPoint = new PointXY(tPointD[j - 1].X, tPointD[j - 1].Y);
                    PointXY nextPoint = new PointXY(tPointD[j].X, tPointD[j].Y);
                    //圆弧拟合
                    PointXY arcCenter = new PointXY();
                    double arcRadius = 0, startAngle = 0, arcAngle = 0, tempAngle = 0;
                    // Receives the end node before the start node and fills the center, radius,
                    // start angle and sweep; the code below treats both angles as degrees.
                    ConvertTools.LWPolylineToArc(nextPoint, lastPoint, tConvexity[j - 1], ref arcCenter, ref arcRadius, ref startAngle, ref arcAngle);
                    // Sweeps under one degree in either direction are treated as straight, and
                    // only the end node is kept.
                    if (Math.Abs(arcAngle) < 1.0)
                    {
                        tempCoord.xytoBL(tPointD[j].Y, tPointD[j].X, ref tempLongitude, ref tempLatitude);
                        arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                        tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                        continue;
                    }
                    //每间隔1度算一个点
                    double angleIndex = 0;
                    if (arcAngle > 0)
                    {
                        // The post-increment tests the old index and then uses the new one, so a
                        // sweep of 3.5 gives points at startAngle plus 1, 2, 3 and 4, and the loop
                        // exits when the old index 4 exceeds 3.5.
                        while (angleIndex++ <= arcAngle)
                        {
                            tempAngle = startAngle + angleIndex;
                            tempAngle *= Math.PI / 180.0;
                            // Sine gives the east offset and cosine the north offset, so angles
                            // run clockwise from north; these interpolated points go into the node
                            // list but not into the range list.
                            tempCoord.xytoBL(arcCenter.dEast + arcRadius * Math.Sin(tempAngle), arcCenter.dNorth + arcRadius * Math.Cos(tempAngle), ref tempLongitude, ref tempLatitude);
                            arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                        }
                    }
                    else
                    {
                        // For a negative sweep such as -2.5 the post-decrement gives points at
                        // startAngle minus 1, 2 and 3, and the loop stops when the old index -3
                        // falls below -2.5.
                        while (angleIndex-- >= arcAngle)
                        {
                            tempAngle = startAngle + angleIndex;
                            // A negative angle is raised by 360 once before it is turned into
                            // radians.
                            if (tempAngle < 0)
                                tempAngle += 360;
                            tempAngle *= Math.PI / 180.0;
                            tempCoord.xytoBL(arcCenter.dEast + arcRadius * Math.Sin(tempAngle), arcCenter.dNorth + arcRadius * Math.Cos(tempAngle), ref tempLongitude, ref tempLatitude);
                            arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                        }
                    }
                }
                // Nodes and NodeCount are replaced by the converted, densified list, so the node
                // count can grow well beyond the original.
                tDXFLwPolyline.NodePoint = arcPoint.ToArray();
                tDXFLwPolyline.NodeCount = tDXFLwPolyline.NodePoint.Length;
            }
            #endregion
            #region 判断3d多段线数据范围
            foreach (DXFPolyline tDXFPolyline in dxfPolylines)
            {
                DXFVertex[] Vertexs = tDXFPolyline.Vertexs;
                // Polylines with a null vertex array are skipped.
                if (Vertexs == null)
                    continue;
                for (int i = 0; i < Vertexs.Length; ++i)
                {
                    tempCoord.xytoBL(Vertexs[i].Y, Vertexs[i].X, ref tempLongitude, ref tempLatitude);
                    Vertexs[i].X = tempLongitude;
                    Vertexs[i].Y = tempLatitude;
                    tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                }
            }
            #endregion
            #region 样条曲线
            foreach (DXFSpline spline in dxfSpline)
            {
                PointD[] controlPoints = spline.ControlPoints;
                for (int j = 0; j < controlPoints.Length; ++j)
                {
                    // The inputs are passed by value before the call, so writing the results
                    // straight into the same point's X and Y does not disturb them; control points
                    // are not added to the range list.
                    tempCoord.xytoBL(controlPoints[j].Y, controlPoints[j].X, ref controlPoints[j].X, ref controlPoints[j].Y);
                }
                PointD[] fittingPoints = spline.FittingPoints;
                for (int j = 0; j < fittingPoints.Length; ++j)
                {
                    // Fit points are converted in place and added to the range list.
                    tempCoord.xytoBL(fittingPoints[j].Y, fittingPoints[j].X, ref tempLongitude, ref tempLatitude);
                    fittingPoints[j].X = tempLongitude;
                    fittingPoints[j].Y = tempLatitude;
                    tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                }
            }
            #endregion
            #region 填充
            // Every boundary of every hatch has its nodes converted in place; bulges on boundary
            // nodes are not expanded into arc points here.
            foreach (DXFHatch tDXFHatch in dxfHatch)
            {
                DXFLWPolyline[] pLines = tDXFHatch.BoundaryArray;
                for (int dd = 0; dd < pLines.Length; dd++)
                {
                    PointD[] nodePoints = pLines[dd].NodePoint;
                    for (int j = 0; j < nodePoints.Length; j++)
                    {
                        tempCoord.xytoBL(nodePoints[j].Y, nodePoints[j].X, ref tempLongitude, ref tempLatitude);
                        nodePoints[j].X = tempLongitude;
                        nodePoints[j].Y = tempLatitude;
                        tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                    }
                }
            }
            #endregion
            foreach (PointNED depth in depthPoint)
            {
                // Depth points pass X first and Y second, the reverse of the DXF entity calls, and
                // are converted in place.
                tempCoord.xytoBL(depth.X, depth.Y, ref tempLongitude, ref tempLatitude);
                depth.X = tempLongitude;
                depth.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
            }
            foreach (DXFAttrib tDXFAttrib in m_DXFAttribList)
            {
                // Position is converted and added to the range list; TextAlignment below is
                // converted but not added.
                tempCoord.xytoBL(tDXFAttrib.Position.Y, tDXFAttrib.Position.X, ref tempLongitude, ref tempLatitude);
                tDXFAttrib.Position.X = tempLongitude;
                tDXFAttrib.Position.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                tempCoord.xytoBL(tDXFAttrib.TextAlignment.Y, tDXFAttrib.TextAlignment.X, ref tempLongitude, ref tempLatitude);
                tDXFAttrib.TextAlignment.X = tempLongitude;
                tDXFAttrib.TextAlignment.Y = tempLatitude;
            }
            #region 块
            // Block definitions are walked through their BlockData arrays; lines, 3D polylines,
            // lightweight polylines, arcs and hatches are converted in place in the same way as
            // their stand-alone counterparts, and other kinds are left unchanged.
            if (m_Blocks.Blocks != null)
            {
                var blockCC = m_Blocks.Blocks.Values.GetEnumerator();
                while (blockCC.MoveNext())
                {
                    var blockDataCC = blockCC.Current.BlockData;
                    for (int d = 0; d < blockDataCC.Length; d++)
                    {
                        DXFLayer layer = blockDataCC[d];
                        // The type checks run in order and the first match wins.
                        if (layer is DXFLine)
                        {
                            DXFLine line = layer as DXFLine;
                            tempCoord.xytoBL(line.StartPoint.Y, line.StartPoint.X, ref tempLongitude, ref tempLatitude);
                            line.StartPoint.X = tempLongitude;
                            line.StartPoint.Y = tempLatitude;
                            tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                            tempCoord.xytoBL(line.EndPoint.Y, line.EndPoint.X, ref tempLongitude, ref tempLatitude);
                            line.EndPoint.X = tempLongitude;
                            line.EndPoint.Y = tempLatitude;
                            tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                        }
                        else if (layer is DXFPolyline)
                        {
                            DXFPolyline polyLine = layer as DXFPolyline;
                            DXFVertex[] Vertexs = polyLine.Vertexs;
                            // This continue moves to the next entity in the block, not to the next
                            // block.
                            if (Vertexs == null)
                                continue;
                            for (int ii = 0; ii < Vertexs.Length; ++ii)
                            {
                                tempCoord.xytoBL(Vertexs[ii].Y, Vertexs[ii].X, ref tempLongitude, ref tempLatitude);
                                Vertexs[ii].X = tempLongitude;
                                Vertexs[ii].Y = tempLatitude;
                                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                            }
                        }
                        else if (layer is DXFLWPolyline)
                        {
                            DXFLWPolyline polyLine = layer as DXFLWPolyline;

                            // Block polylines with no nodes are skipped and are not added to
                            // dxfLwPolylines.
                            if (polyLine.NodePoint.Length != 0)
                            {
                                // Same densification as for the stand-alone polylines above;
                                // keeping the two in step keeps block and stand-alone polylines
                                // alike.
                                List<PointD> arcPoint = new List<PointD>();
                                PointD[] nodePoints = polyLine.NodePoint;
                                double[] bluges = polyLine.Converxity;
                                tempCoord.xytoBL(nodePoints[0].Y, nodePoints[0].X, ref tempLongitude, ref tempLatitude);
                                arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                                for (int b = 1; b < nodePoints.Length; b++)
                                {
                                    if (bluges[b - 1] == 0)
                                    {
                                        tempCoord.xytoBL(nodePoints[b].Y, nodePoints[b].X, ref tempLongitude, ref tempLatitude);
                                        arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                                        tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                                        continue;
                                    }
                                    PointXY lastPoint = new PointXY(nodePoints[b - 1].X, nodePoints[b - 1].Y);
                                    PointXY nextPoint = new PointXY(nodePoints[b].X, nodePoints[b].Y);
                                    //圆弧拟合
                                    PointXY arcCenter = new PointXY();
                                    double arcRadius = 0, startAngle = 0, arcAngle = 0, tempAngle = 0;
                                    ConvertTools.LWPolylineToArc(nextPoint, lastPoint, bluges[b - 1], ref arcCenter, ref arcRadius, ref startAngle, ref arcAngle);
                                    if (Math.Abs(arcAngle) < 1.0)
                                    {
                                        tempCoord.xytoBL(nodePoints[b].Y, nodePoints[b].X, ref tempLongitude, ref tempLatitude);
                                        arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                                        tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                                        continue;
                                    }
                                    //每间隔1度算一个点
                                    double angleIndex = 0;
                                    if (arcAngle > 0)
                                    {
                                        while (angleIndex++ <= arcAngle)
                                        {
                                            tempAngle = startAngle + angleIndex;
                                            tempAngle *= Math.PI / 180.0;
                                            tempCoord.xytoBL(arcCenter.dEast + arcRadius * Math.Sin(tempAngle), arcCenter.dNorth + arcRadius * Math.Cos(tempAngle), ref tempLongitude, ref tempLatitude);
                                            arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                                        }
                                    }
                                    else
                                    {
                                        while (angleIndex-- >= arcAngle)
                                        {
                                            tempAngle = startAngle + angleIndex;
                                            if (tempAngle < 0)
                                                tempAngle += 360;
                                            tempAngle *= Math.PI / 180.0;
                                            tempCoord.xytoBL(arcCenter.dEast + arcRadius * Math.Sin(tempAngle), arcCenter.dNorth + arcRadius * Math.Cos(tempAngle), ref tempLongitude, ref tempLatitude);
                                            arcPoint.Add(new PointD(tempLongitude, tempLatitude, 0));
                                        }
                                    }
                                }
                                polyLine.NodePoint = arcPoint.ToArray();
                                polyLine.NodeCount = arcPoint.Count;
                                // Each converted block polyline is also appended to
                                // dxfLwPolylines, so it shows up in DxfLwPolylines; this happens
                                // after the stand-alone polyline loop has finished, so it is not
                                // converted a second time in this call.
                                dxfLwPolylines.Add(polyLine);
                            }
                        }
                        else if (layer is DXFArc)
                        {
                            // As for stand-alone arcs, only the start and end points are
                            // converted.
                            DXFArc arc = layer as DXFArc;
                            tempCoord.xytoBL(arc.StartPoint.Y, arc.StartPoint.X, ref tempLongitude, ref tempLatitude);
                            arc.StartPoint.X = tempLongitude;
                            arc.StartPoint.Y = tempLatitude;
                            tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                            tempCoord.xytoBL(arc.EndPoint.Y, arc.EndPoint.X, ref tempLongitude, ref tempLatitude);
                            arc.EndPoint.X = tempLongitude;
                            arc.EndPoint.Y = tempLatitude;
                            tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                        }
                        else if (layer is DXFHatch)
                        {
                            // Hatch boundaries inside blocks get the same node conversion as
                            // stand-alone hatches.
                            DXFHatch hatch = layer as DXFHatch;
                            DXFLWPolyline[] pLines = hatch.BoundaryArray;
                            for (int dd = 0; dd < pLines.Length; dd++)
                            {
                                PointD[] nodePoints = pLines[dd].NodePoint;
                                for (int b = 0; b < nodePoints.Length; b++)
                                {
                                    tempCoord.xytoBL(nodePoints[b].Y, nodePoints[b].X, ref tempLongitude, ref tempLatitude);
                                    nodePoints[b].X = tempLongitude;
                                    nodePoints[b].Y = tempLatitude;
                                    tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            foreach (DXFPoint tPoint in dxfPoint)
            {
                // DXF point entities are converted in place and added to the range list.
                tempCoord.xytoBL(tPoint.Point.Y, tPoint.Point.X, ref tempLongitude, ref tempLatitude);
                tPoint.Point.X = tempLongitude;
                tPoint.Point.Y = tempLatitude;
                tPointXY.Add(new PointXY(tempLongitude, tempLatitude));
            }
            #region 添加数据范围判断
            if (IsDxfFile)
            {
                // For DXF input the header extents seed CoordRect: the south/west pair and the
                // north/east pair are each converted, with the first result stored in ToSouth or
                // ToNorth and the second in ToWest or ToEast.
                tempCoord.xytoBL(dxfHeader.DXFRect.ToSouth, dxfHeader.DXFRect.ToWest, ref tempLongitude, ref tempLatitude);
                CoordRect.ToSouth = tempLongitude;
                CoordRect.ToWest = tempLatitude;
                tempCoord.xytoBL(dxfHeader.DXFRect.ToNorth, dxfHeader.DXFRect.ToEast, ref tempLongitude, ref tempLatitude);
                CoordRect.ToNorth = tempLongitude;
                CoordRect.ToEast = tempLatitude;
            }
            // All four sides exactly zero counts as having no extents.
            bool emptyRect = CoordRect.ToSouth == 0 && CoordRect.ToWest == 0 && CoordRect.ToNorth == 0 && CoordRect.ToEast == 0;
            // The rectangle is rebuilt from the collected points when the extents are empty, when
            // Height exceeds 0.05 or Width exceeds 10, or when the last recognized file was not
            // DXF; e.g. header extents with a Width of 12 are thrown away and replaced.
            if (emptyRect || CoordRect.Height > 0.05 || CoordRect.Width > 10 || !IsDxfFile)
            {
                int tempCount = tPointXY.Count;
                bool rectInit = false;
                double sumEast = 0, sumNorth = 0;
                for (int i = 0; i < tempCount; i++)
                {
                    sumEast += tPointXY[i].dEast;
                    sumNorth += tPointXY[i].dNorth;
                }
                // The mean covers all collected points, including those outside the valid ranges
                // that are skipped below; with no points both means are NaN (0.0/0.0), the loop
                // below does nothing, and CoordRect keeps its current value.
                double meanEast = sumEast / tempCount;
                double meanNorth = sumNorth / tempCount;
                //数据中心点的极坐标距离
                double meanDis = Math.Sqrt(meanEast * meanEast + meanNorth * meanNorth);
                // Points outside longitude -180..180 or latitude -90..90 never affect the
                // rectangle.
                for (int i = 0; i < tempCount; i++)
                {
                    // 经度范围为 -180 -- 180
                    if (tPointXY[i].dEast > 180)
                        continue;
                    if (tPointXY[i].dEast < -180)
                        continue;
                    // 纬度范围为 -90 -- 90
                    if (tPointXY[i].dNorth > 90)
                        continue;
                    if (tPointXY[i].dNorth < -90)
                        continue;

                    // The first in-range point sets all four sides, even when it lies closer to
                    // the origin than meanDis.
                    if (!rectInit)
                    {
                        CoordRect.ToWest = CoordRect.ToEast = tPointXY[i].dEast;
                        CoordRect.ToSouth = CoordRect.ToNorth = tPointXY[i].dNorth;
                        rectInit = true;
                        continue;
                    }

                    double tempDis = Math.Sqrt((tPointXY[i].dNorth * tPointXY[i].dNorth) + (tPointXY[i].dEast * tPointXY[i].dEast));
                    // After that, only points at least as far from the origin as the mean can
                    // widen the rectangle; with mean (100, 30), about 104.4, a point at (99, 29),
                    // about 103.2, is ignored, while (101, 31), about 105.6, counts.
                    if (!(tempDis >= meanDis))
                        continue;

                    // The else-if lets one point move only one of south/north and one of
                    // west/east, which is enough because a value cannot be below the minimum and
                    // above the maximum at the same time.
                    if (tPointXY[i].dNorth < CoordRect.ToSouth)
                        CoordRect.ToSouth = tPointXY[i].dNorth;
                    else if (tPointXY[i].dNorth > CoordRect.ToNorth)
                        CoordRect.ToNorth = tPointXY[i].dNorth;

                    if (tPointXY[i].dEast < CoordRect.ToWest)
                        CoordRect.ToWest = tPointXY[i].dEast;
                    else if (tPointXY[i].dEast > CoordRect.ToEast)
                        CoordRect.ToEast = tPointXY[i].dEast;
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// 【LoadData函数子过程】加载dxf文件并为类型赋值
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        private bool LoadDXF(string filePath)
        {
            // When DXFOpen fails the method returns false without touching any list, so earlier
            // data is left as it was.
            DXFDataReader dataReader = new DXFDataReader(filePath);
            if (!dataReader.DXFOpen())
                return false;
            // The reader's lists are appended rather than assigned, so entities from several DXF
            // files accumulate.
            dxfLines.AddRange(dataReader.pro_LineList);
            dxfCircles.AddRange(dataReader.pro_CircleList);
            dxfEllipses.AddRange(dataReader.pro_EllipseList);
            dxfLwPolylines.AddRange(dataReader.pro_LwpolylineList);
            dxfPolylines.AddRange(dataReader.pro_PolylineList);
            dxfArcs.AddRange(dataReader.pro_ArcList);
            dxfTexts.AddRange(dataReader.pro_TextList);           
            m_DXFInsertList.AddRange(dataReader.InsertArray);
            m_DXFAttribList.AddRange(dataReader.AttribArray);
            dxfHatch.AddRange(dataReader.pro_HatchList);
            dxfSpline.AddRange(dataReader.pro_SplineList);
            dxfPoint.AddRange(dataReader.pro_PointList);
            dxfDimension.AddRange(dataReader.pro_Dimension);

            ObjCount += dxfLines.Count;
            ObjCount += dxfCircles.Count;
            ObjCount += dxfEllipses.Count;
            ObjCount += dxfArcs.Count;
            ObjCount += dxfLwPolylines.Count;
            ObjCount += dxfPolylines.Count;
            ObjCount += dxfTexts.Count;
            ObjCount += m_DXFInsertList.Count;
            ObjCount += m_DXFAttribList.Count;
            ObjCount += dxfHatch.Count;
            ObjCount += dxfSpline.Count;
            ObjCount += dxfPoint.Count;
            ObjCount += dxfDimension.Count;

            // Unlike the entity lists, the block definitions are replaced rather than merged, so
            // only the last DXF file's blocks are kept and converted.
            m_Blocks.Blocks = dataReader.Blocks.Blocks;
            // The header from this file is what ConvCoordToBL later uses for the CoordRect
            // extents.
            dxfHeader = dataReader.DxfHeader;

            return true;
        }

    }
}
