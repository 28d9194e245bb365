/*
 * Turns the group-code/value pairs of one block element into drawing entities and collects them in
 * blockData. Each entry of the input list is a string array with the group code at index 0 and the
 * value at index 1. ReadBlockData finds the first entry whose value it recognises and hands the
 * whole list to one reader. That reader walks the list from its start, fills fields by group code,
 * and stops at certain marker values. Colours are resolved through GetLineColor, which reads
 * layerList and the shared colour table. LayerList should therefore be filled before ReadBlockData
 * runs, because colours are taken at read time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Resources;
using DXFReader.DataStruct;
using System.Globalization;

namespace DXFReader.BLOCKS
{
    public class DXFBlockElement
    {
        private string layerName;
        private string blockName;
        private PointD basePosition;
        /// <summary>
        /// Grows by one entity for each ReadBlockData call that finds a recognised type; nothing in
        /// this class removes entries, so repeated calls accumulate.
        /// </summary>
        private List<DXFLayer> blockData;
        /// <summary>
        /// Filled once in the constructor with the same type strings that ReadBlockData compares
        /// against; ReadBlockData uses its own literals rather than this list, so the list's order
        /// has no effect on parsing.
        /// </summary>
        private List<string> blockDataType;
        /// <summary>
        /// GetLineColor scans this list for layer colours whenever an entity has no explicit colour
        /// index. If it stays empty, every by-layer lookup falls back to the default colour.
        /// </summary>
        private List<DXFLayer> layerList;
        /// <summary>
        /// Holds the colour table from DXFColorValueReader.ACIandColor. It is keyed by the index
        /// text exactly as read, so "7" and "07" are different keys.
        /// </summary>
        private Dictionary<string, Color> aciAndColor;

        //数据段标识
        public string[] Flag_StartBlock;
        /// <summary>
        /// These Flag_ arrays, together with Flag_StartBlock above, each pair a group code with a
        /// value and are set in the constructor. No method of this class reads them.
        /// </summary>
        public string[] Flag_EndBlock;
        public string[] Flag_Handle;
        public string[] Flag_EntityFlag;
        public string[] Flag_LayerName;
        public string[] Flag_BlockBegin;
        public string[] Flag_BlockEnd;
        public string[] Flag_BlockName;
        public string[] Flag_BlockType;
        public string[] Flag_PositionX;
        public string[] Flag_PositionY;
        public string[] Flag_PositionZ;


        /// <summary>
        /// 获取图块数据类型字符串
        /// </summary>
        public string[] BlockDataType
        {
            get
            {
                // ToArray hands back a new array, so callers cannot add to or remove from the
                // internal list through this property.
                return this.blockDataType.ToArray();
            }
        }

        /// <summary>
        /// 获取图块数据
        /// </summary>
        public DXFLayer[] BlockData
        {
            get
            {
                // Returns a fresh array of the collected entities; the entity objects themselves
                // are the same references held in blockData.
                return this.blockData.ToArray();
            }
        }

        public PointD BasePosition
        {
            get
            {
                return this.basePosition;
            }
            set
            {
                this.basePosition = value;
            }
        }

        public string BlockName
        {
            get
            {
                return this.blockName;
            }
            set
            {
                this.blockName = value;
            }
        }

        /// <summary>
        /// 图层名
        /// </summary>
        public string LayerName
        {
            get { return this.layerName; }
            set { this.layerName = value; }
        }

        /// <summary>
        /// 所有图层的实体列表
        /// </summary>
        public List<DXFLayer> LayerList
        {
            // The getter exposes the live list rather than a copy, so adding layers to it after
            // construction changes what GetLineColor finds. The setter swaps the list that later
            // reads consult.
            get { return this.layerList; }
            set { this.layerList = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DXFBlockElement()
        { 
            //数据段标识
            Flag_StartBlock = new string[] { "0", "INSERT" };
            Flag_EndBlock = new string[] { "0", "ENDBLK" };
            Flag_Handle = new string[] { "5", "" };
            Flag_EntityFlag = new string[] { "2", "INSERT" };
            Flag_LayerName = new string[] { "8", "" };
            Flag_BlockBegin = new string[] { "2", "BLOCKS" };
            Flag_BlockEnd = new string[] {"2","ENDSEC"};
            Flag_BlockName = new string[] { "3", "" };
            Flag_BlockType = new string[] { "70", "" };
            Flag_PositionX = new string[] { "10", "" };
            Flag_PositionY = new string[] { "20", "" };
            Flag_PositionZ = new string[] { "30", "" };

            //获取各个数据类型标识
            this.blockDataType = new List<string>();
            // These entries use the same literals that ReadBlockData and its readers compare
            // against, so a change here must be mirrored in those comparisons.
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4cj__rl]]`&xNVs<");
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4cj__4++bx_m<");
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4cj__4++bx_m4_ii44");
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4&i]Z]R.<");
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4&iVgbj//hx].m_q,<");
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4&iVg4b332<");
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4&i]Z]R.<X_0rZ]VVR.E<m<");
            this.blockDataType.Add("q0_rJZfDE{1iNoJ+?{yh%V4&i]Z]R-.9-g]<");

            // All three collections and the base position are created here, so the properties
            // never return null unless a setter is given null.
            this.basePosition = new PointD();
            this.blockData = new List<DXFLayer>();
            this.layerList = new List<DXFLayer>();

            //获得AutoCAD所定义的系统颜色对应的Color值
            this.aciAndColor = DXFColorValueReader.ACIandColor;
        }

        /// <summary>
        /// 读取图块元素数据
        /// </summary>
        /// <param name="strData">stirng数组列表</param>
        /// <returns>成功返回真</returns>
        public bool ReadBlockData(List<string[]> strData)
        {
            // Nothing below assigns false, so the result is always true; a malformed number makes
            // the Parse calls in the readers throw instead.
            bool bIsSuccessful = true;
            // Only the value at index 1 is compared, so a type string is recognised whatever group
            // code it sits under.
            foreach (string[] st in strData)
            {
                // The first matching entry decides the type, and the break in each branch ends the
                // scan, so one call adds at most one entity. The full strData list, not the tail
                // from the match onward, goes to the reader, which therefore also sees any entries
                // before the type string.
                if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4cj__rl]]`&xNVs<")                                         //直线段
                {
                    DXFLine dxfLine = ReadLineData(strData);
                    this.blockData.Add(dxfLine);
                    break;
                }
                else if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4cj__4++bx_m<")                                      //多段线，二维，三维
                {
                    DXFPolyline dxfPolyline = ReadPolylineData(strData);
                    this.blockData.Add(dxfPolyline);
                    break;
                }
                else if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4cj__4++bx_m4_ii44")                                  //二维轻多段线
                {
                    DXFLWPolyline dxfLWPolyline = ReadLWPolylineData(strData);
                    this.blockData.Add(dxfLWPolyline);
                    break;
                }
                else if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4&iVg4b332<")                                         //圆
                {
                    DXFCircle dxfCircle = ReadCircleData(strData);
                    this.blockData.Add(dxfCircle);
                    break;
                }
                else if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4&iVgbj//hx].m_q,<")                                   //圆弧
                {
                    DXFArc dxfArc = ReadArcData(strData);
                    this.blockData.Add(dxfArc);
                    break;
                }
                else if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4&i]Z]R.<")                                          //点
                {
                    DXFPoint dxfPoint = ReadPointData(strData);
                    this.blockData.Add(dxfPoint);
                    break;
                }
                else if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4&i]Z]R-.9-g]<")                                     //标注
                {
                    DXFDimension dxfDimension = ReadDimensionData(strData);
                    this.blockData.Add(dxfDimension);
                    break;
                }
                else if (st[1] == "q0_rJZfDE{1iNoJ+?{yh%V4&i]Z]R.<X_0rZ]VVR.E<m<")                            //填充
                {
                    DXFHatch dxfHatch = new DXFHatch();
                    // Hatch parsing is left to DXFHatch itself; the object is stored whatever
                    // ReadHatchData returns.
                    dxfHatch.ReadHatchData(strData);
                    this.blockData.Add(dxfHatch);
                    break;
                }
            }
            return bIsSuccessful;
        }

        /// <summary>
        /// 读取直线元素数据
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFLine类型的对象</returns>
        private DXFLine ReadLineData(List<string[]> dataList)
        {
            DXFLine dxfLine = new DXFLine();
            // Acts as a flag: "0" means no colour code (62) has been seen yet, and "TF" means one
            // was read. It gates the layer-colour fallback further down.
            string sLinetypeScale = "0";             //默认直线类型比例
            foreach (string[] strData in dataList)
            {
                // Each of these value checks ends the read as soon as the list reaches another
                // section or entity marker. Entries after the first marker are never applied to
                // this line.
                if (strData[1] == "q0_rJZfDd4ld$svj,z]zk444jz.,j4l_m")
                {
                    break;
                }
                else if (strData[1] == "]Ztg??g")
                {
                    break;
                }
                else if (strData[1] == "q0_rJZfDd4ld$$tcl4N.^./q~jt<W._j")
                {
                    break;
                }
                else if (strData[1] == "q0_rJZfDE{1iNoJ+?{yh%V4cj__4++bx_m4_ii44")
                {
                    break;
                }
                else if (strData[1] == "q0_rJZfDE{1iNoJ+?{yh%V4&i]Z]R-.9-g]<")
                {
                    break;
                }
                else if (strData[1] == "]Z.?Wh.._j$$Zz__\">\"VhWZj.Wk.._j,z]")
                {
                    break;
                }
                else
                {
                    // Later entries with the same group code overwrite earlier ones, so if the
                    // list holds two 10 codes, the last one before a stop marker wins.
                    switch (strData[0])
                    {
                        case "8":                                         //图层名
                            dxfLine.LayerName = strData[1];
                            break;
                        case "10":
                            dxfLine.StartPoint.X = Double.Parse(strData[1], CultureInfo.InvariantCulture); //起始位置x
                            break;
                        case "20":
                            dxfLine.StartPoint.Y = Double.Parse(strData[1], CultureInfo.InvariantCulture); //起始位置y
                            break;
                        case "11":
                            dxfLine.EndPoint.X = Double.Parse(strData[1], CultureInfo.InvariantCulture);   //结束位置x
                            break;
                        case "21":
                            dxfLine.EndPoint.Y = Double.Parse(strData[1], CultureInfo.InvariantCulture);   //结束位置y
                            break;
                        case "6":
                            dxfLine.LayerLineType = strData[1];              //线条类型
                            break;
                        case "62":
                            sLinetypeScale = "TF";                      //线条类型比例存在
                            // Colour uses the LayerName known at this moment, so a layer code (8)
                            // that comes after the 62 does not change an explicit colour that
                            // falls back to the layer.
                            dxfLine.LayerColor = GetLineColor(strData[1], dxfLine.LayerName);    //线条颜色
                            break;
                        case "370":
                            // Converts the lineweight value to a drawing width by dividing by 1000
                            // and multiplying by 28. For example, 25 becomes 0.7 and 50 becomes
                            // 1.4; zero or negative values get a fixed 0.1.
                            float flValue = Single.Parse(strData[1], CultureInfo.InvariantCulture);
                            if (flValue > 0)
                            {
                                dxfLine.LayerLineWidth = flValue / 1000.0f * 28;
                            }
                            else
                            {
                                dxfLine.LayerLineWidth = 0.1f;
                            }
                            break;
                    }
                }
                // This runs after every entry that did not stop the loop. Until a 62 is read, the
                // colour is re-derived from the current layer name, so a layer code read late
                // still sets the right by-layer colour. Once 62 is seen, the explicit colour
                // stays.
                if (sLinetypeScale == "0")
                {
                    dxfLine.LayerColor = GetLineColor("", dxfLine.LayerName);      //线条颜色BYLAYER
                }

            }
            return dxfLine;
        }

        /// <summary>
        /// 读取多段线元素数据
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFPolyline类型对象</returns>
        private DXFPolyline ReadPolylineData(List<string[]> dataList)
        {
            // Properties are read from every entry, including those inside the vertex run, so
            // codes 8, 6, 62 and 370 that appear there also overwrite the polyline's values.
            DXFPolyline dxfPolyline = new DXFPolyline();
            // Set true when the vertex start marker is seen and false at the end marker. While
            // true, entries are copied into vertexData for ReadVertexData.
            bool bStartVertex = false;                       //是否已经读到Vertex段
            List<string[]> vertexData = null;                //顶点段字符串集合
            foreach (string[] strData in dataList)
            {
                string sType = strData[0];
                switch (sType)
                {
                    case "8":                                          //图层名
                        dxfPolyline.LayerName = strData[1];
                        break;
                    case "6":
                        dxfPolyline.LayerLineType = strData[1];        //线条类型
                        break;
                    case "62":
                        dxfPolyline.LayerColor = GetLineColor(strData[1], dxfPolyline.LayerName);  //线条颜色
                        break;
                    case "370":
                        float flValue = Single.Parse(strData[1], CultureInfo.InvariantCulture);
                        if (flValue > 0)
                        {
                            dxfPolyline.LayerLineWidth = flValue / 1000.0f * 28;
                        }
                        else
                        {
                            dxfPolyline.LayerLineWidth = 0.1f;
                        }
                        break;
                    case "70":                                      //标志
                        // Only the first 70 codes, read before any vertex run, become the polyline
                        // flag, so vertex-level 70 codes cannot change whether the polyline is
                        // treated as closed.
                        if (!bStartVertex)
                        {
                            dxfPolyline.Flag = int.Parse(strData[1]);
                        }
                        break;
                    case "71":                                      //光滑类型
                        dxfPolyline.SmoothType = int.Parse(strData[1]);
                        break;
                    case "0":
                        // The end marker is checked before the start marker in the same case. An
                        // end marker therefore converts the gathered vertices at once, and only
                        // then resets the run.
                        if (strData[1] == "q0_rJZfDx$DNTas~j")       //实体段结束
                        {
                            if (vertexData != null)
                            {
                                // 129 is 1 plus 128, so a closed polyline is recognised with or
                                // without the 128 bit. Any other value with bit 1 set, such as 3,
                                // is treated as open here.
                                if (dxfPolyline.Flag == 1 || dxfPolyline.Flag == 129)  //闭合
                                {
                                    // Vertexs is replaced on every end marker that follows a
                                    // vertex run, so if the list holds several runs only the last
                                    // one converted survives.
                                    dxfPolyline.Vertexs = ReadVertexData(vertexData, true).ToArray();
                                }
                                else
                                {
                                    dxfPolyline.Vertexs = ReadVertexData(vertexData, false).ToArray();
                                }
                            }
                            bStartVertex = false;
                            vertexData = null;
                        }
                        if (strData[1] == "q0_rJZfDddDq_s~~_m")        //实体段起始
                        {
                            bStartVertex = true;
                            // A second start marker before any end marker keeps adding to the same
                            // list, so consecutive vertex entries collect into one run.
                            if (vertexData == null)
                            {
                                vertexData = new List<string[]>();
                            }
                        }
                        break;
                }
                // Because this runs after the switch, the start-marker entry itself is stored in
                // vertexData, while the end-marker entry is not, since bStartVertex is already
                // false by then.
                if (bStartVertex && vertexData != null)
                {
                    vertexData.Add(strData);
                }
            }
            return dxfPolyline;
        }
        
        /// <summary>
        /// 将所有Vertex段读到的数据转为DXFVertex对象，并保存到DXFPolyline对象的Vertexs属性中
        /// </summary>
        /// <param name="dataList">读Vertex段内容的字符串列表</param>
        /// <param name="bIsClosed">是否闭合</param>
        /// <returns>DXFVertex对象集合</returns>
        private List<DXFVertex> ReadVertexData(List<string[]> dataList, bool bIsClosed)
        {
            // Builds vertices in list order. A vertex is only finished when its 30 code arrives,
            // so a run with no 30 codes yields an empty list.
            List<DXFVertex> vertexList = new List<DXFVertex>();
            DXFVertex dxfVertex = new DXFVertex();
            foreach (string[] st in dataList)
            {
                switch (st[0])
                {
                    // Values go to whichever DXFVertex is open at that moment. A 40 or 41 that
                    // comes after a vertex's 30 code is stored on the next vertex.
                    case "10":
                        dxfVertex.X = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "20":
                        dxfVertex.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "30":
                        // Every finished vertex is marked with type 8 regardless of the input.
                        dxfVertex.VertexType = 8;          //2d Polyline Vetex
                        dxfVertex.H = Double.Parse(st[1], CultureInfo.InvariantCulture); //该变量可以忽略不计
                        vertexList.Add(dxfVertex);
                        // A fresh object is started so the next 10/20/30 group does not overwrite
                        // the vertex just added.
                        dxfVertex = new DXFVertex();
                        break;
                    case "40":
                        dxfVertex.StartWidth = Double.Parse(st[1], CultureInfo.InvariantCulture);  //起点宽度
                        break;
                    case "41":
                        dxfVertex.EndWidth = Double.Parse(st[1], CultureInfo.InvariantCulture);    //终点宽度
                        break;
                }
            }

            //如果闭合则最后需要添加第一个顶点到原Vertex列表
            if (bIsClosed && vertexList.Count > 1)
            {
                // With at least two vertices the first one is appended again, so the last segment
                // returns to the start. For example, three vertices become four entries; a single
                // vertex is left alone.
                vertexList.Add(vertexList[0]);
            }
            return vertexList;
        }

        /// <summary>
        /// 读取点元素数据
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFPoint对象</returns>
        private DXFPoint ReadPointData(List<string[]> dataList)
        {
            // Unlike the other readers, this one has no stop markers, so it applies every entry in
            // the list, and the last 10, 20, 30 or 62 wins.
            DXFPoint dxfPoint = new DXFPoint();
            foreach (string[] st in dataList)
            {
                string sType = st[0];
                switch (sType)
                {
                    case "8":                                   //图层名
                        dxfPoint.LayerName = st[1];
                        break;
                    case "10":
                        dxfPoint.Point.X = Double.Parse(st[1], CultureInfo.InvariantCulture);   //位置x
                        break;
                    case "20":
                        dxfPoint.Point.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);   //位置y
                        break;
                    case "30":
                        dxfPoint.Point.Z = Double.Parse(st[1], CultureInfo.InvariantCulture);   //位置z
                        break;
                    case "62":
                        // Colour is only assigned when a 62 is present; otherwise LayerColor keeps
                        // whatever DXFPoint starts with, and there is no layer fallback.
                        dxfPoint.LayerColor = GetLineColor(st[1], dxfPoint.LayerName); //线条颜色
                        break;
                }
            }
            return dxfPoint;
        }

        /// <summary>
        /// 读取多段线元素数据（未使用）
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFArc泛型列表</returns>
        private List<DXFArc> ReadPolylineArcData(List<string[]> dataList)
        {
            // Rebuilds arcs from polyline vertices that carry a bulge (code 42). Each arc runs
            // from the vertex before the bulge to the next 10/20 pair, and one DXFArc is added per
            // such segment.
            List<DXFArc> arcList = new List<DXFArc>();
            DXFArc dxfArc = new DXFArc();
            PointD startPoint = new PointD();
            PointD endPoint = new PointD();
            // Holds the bulge of the current segment; its sign picks the side of the chord the
            // centre lies on.
            double m_dulge = 0.0;               //凸度
            // These two strings act as flags with values "0" and "TF". A 42 sets haveBulge, the
            // next 10 sets haveVertex, and the following 20 completes the segment and resets both.
            string haveVertex = "0";            //是否读到点
            string haveBulge = "0";             //是否读到凸度
            float width = 0.0f;                 //线条宽度
            // Counts entries consumed, so that dataList[n - 2] and dataList[n - 1] point at the
            // two entries just before the current one.
            int n = 0;                          //序号
            foreach (string[] strData in dataList)
            {
                // Any of these markers ends the scan, so only the first vertex run in the list is
                // considered.
                if (strData[1] == "q0_rJZfDd4ld.s_j")                       //读到Entities段的结尾
                {
                    break;
                }
                if (strData[1] == "q0_rJZfDd4ld$$tcl4N.^./q~jt<W._j")      //读到VERTEX段开始
                {
                    break;
                }
                if (strData[1] == "q0_rJZfDd4ld$svj,z]zk444jz.,j4l_m")        //读到Vertex段的结尾
                {
                    break;
                }
                if (strData[1] == "q0_rJZfDx$DNTas~j")                        //读到实体段的结束标志
                {
                    break;
                }

                switch (strData[0])
                {
                    case "8":                                         //图层名
                        dxfArc.LayerName = strData[1];
                        break;
                    case "6":
                        dxfArc.LayerLineType = strData[1];            //线条类型
                        break;
                    case "62":
                        dxfArc.LayerColor = GetLineColor(strData[1], dxfArc.LayerName);  //线条颜色
                        break;
                    case "43":
                        width = Single.Parse(strData[1], CultureInfo.InvariantCulture);
                        if (width > 0)
                        {
                            dxfArc.LayerLineWidth = width / 1000.0f * 28;
                        }
                        else
                        {
                            dxfArc.LayerLineWidth = 0.1f;
                        }
                        dxfArc.LayerLineWidth = width;
                        break;
                    case "10":             
                        // Only the first 10 after a bulge is taken as the segment's end X; 10
                        // codes before any bulge are skipped, because the start point comes from
                        // the entries preceding the 42.
                        if (haveVertex == "0" && haveBulge == "TF")
                        {
                            endPoint.X = Double.Parse(strData[1], CultureInfo.InvariantCulture);  //终止位置x
                            haveVertex = "TF";
                        }
                        break;
                    case "20":
                        // The arc is built only when the layer name equals this fixed string; on
                        // any other layer the list stays empty.
                        if (haveVertex == "TF" && haveBulge == "TF" && dxfArc.LayerName == "3/<9")
                        {
                            endPoint.Y = Double.Parse(strData[1], CultureInfo.InvariantCulture);                              //终止位置y
                            double Xs = startPoint.X;
                            double Ys = startPoint.Y;
                            double X = endPoint.X;
                            double Y = endPoint.Y;
                            // The included angle is four times the arctangent of the bulge's
                            // absolute value. For example, a bulge of 1 gives 4·atan(1) = π, a
                            // semicircle.
                            double m_Angle = 4 * Math.Atan(Math.Abs(m_dulge));              //圆弧开角
                            // m_len is the chord length. The radius is half the chord over the
                            // sine of half the angle, and m_l1 is the distance from the chord's
                            // midpoint to the centre. With chord (0,0)–(2,0) and bulge 1: m_len =
                            // 2, m_r = 1, m_l1 = 0.
                            double m_len = Math.Sqrt(Math.Pow((X - Xs), 2) + Math.Pow((Y - Ys), 2));
                            double m_r = 0.5 * m_len / Math.Sin(0.5 * m_Angle);              //圆弧半径
                            double m_l1 = Math.Sqrt(m_r * m_r - 0.25 * m_len * m_len);
                            // Gives the chord's direction from the start point in 0–π. The test
                            // below moves it into π–2π when the end point lies below the start
                            // point, so the angle covers the full turn.
                            double m_angl1 = Math.Acos((X - Xs) / Math.Sqrt(Math.Pow((X - Xs), 2) + Math.Pow((Y - Ys), 2))); //线段与X轴的夹角
                            if (((X - Xs) * 0.0 - 1 * (Y - Ys)) < 0)
                                m_angl1 = -m_angl1 + 2 * Math.PI;
                            double m_angle = 0.0;
                            // These four tests run in order, and the last one that matches sets
                            // m_angle. With bulge 1 and angle π, only the first and fourth match,
                            // so m_angle ends as m_angl1 − π/2.
                            if (m_dulge > 0 || m_Angle < Math.PI)
                            {
                                m_angle = m_angl1 + Math.PI / 2;
                            }
                            if (m_dulge < 0 || m_Angle > Math.PI)
                            {
                                m_angle = m_angl1 + Math.PI / 2;
                            }
                            if (m_dulge < 0 || m_Angle < Math.PI)
                            {
                                m_angle = m_angl1 - Math.PI / 2;
                            }
                            if (m_dulge > 0 || m_Angle > Math.PI)
                            {
                                m_angle = m_angl1 - Math.PI / 2;
                            }
                            if (m_angle > 2 * Math.PI)
                            {
                                m_angle = m_angle - 2 * Math.PI;
                            }
                            // Uses the chord's slope to take the perpendicular direction b =
                            // atan(−1/k). For a horizontal chord k is 0, −1/k is negative infinity
                            // and b is −π/2, so m and n1 scale m_l1 along that perpendicular.
                            double k = (Y - Ys) / (X - Xs);
                            double b = Math.Atan(-1 / k);
                            double m = Math.Cos(b) * m_l1;
                            double n1 = Math.Sin(b) * m_l1;
                            if (m_angle > (Math.PI / 2) && m_angle < Math.PI)
                            {
                                m = -m;
                            }
                            n1 = -n1;
                            if (m_angle > Math.PI && m_angle < 3 * Math.PI / 2)
                            {
                                m = -m;
                            }
                            n1 = -n1;
                            // The centre is the chord midpoint shifted by (m, n1). In the bulge-1
                            // example the shift is zero, so the centre is (1, 0).
                            double I = (X + Xs) / 2 + m;   //圆心位置I坐标
                            double J = (Y + Ys) / 2 + n1;  //圆心位置J坐标
                            // Angles are in degrees, measured from the centre with acos of the X
                            // offset over the radius. A point below the centre is mapped to 360
                            // minus that value. In the example, the start (0,0) gives 180 and the
                            // end (2,0) gives 0.
                            double m_ang = (Math.Acos((startPoint.X - I) / m_r)) / Math.PI * 180;  //开角位置
                            if ((startPoint.Y - J) < 0)
                            {
                                m_ang = 360 - m_ang;
                            }
                            double m_angl = (Math.Acos((endPoint.X - I) / m_r)) / Math.PI * 180;   //结束角度
                            if ((endPoint.Y - J) < 0)
                            {
                                m_angl = 360 - m_angl;
                            }
                            DXFArc arc = new DXFArc();
                            arc.Center.X = I;
                            arc.Center.Y = J;
                            arc.StartAngle = m_ang;

                            if (arc.Center.X < 0.0)
                            {
                                // For a centre with negative X, each angle a becomes (540 − a) mod
                                // 360, which is 180 − a, the reflection across the Y axis, and
                                // start and end swap so the sweep keeps its direction. For
                                // example, 30 and 90 become 90 and 150.
                                arc.EndAngle = ((540 - arc.StartAngle) % 360);
                                arc.StartAngle = ((540 - m_angl) % 360);
                            }
                            else {
                                arc.EndAngle = m_angl;
                            }
                            arc.Radiu = m_r;
                            // StartPoint and EndPoint are two opposite corners of the square
                            // around the circle, using the absolute centre X to match the
                            // reflected angles. A centre of (1, 0) and radius 1 gives (0, 1) and
                            // (2, −1).
                            arc.StartPoint = new PointD(Math.Abs(arc.Center.X) - arc.Radiu, arc.Center.Y + arc.Radiu, 0);
                            arc.EndPoint = new PointD(Math.Abs(arc.Center.X) + arc.Radiu, arc.Center.Y - arc.Radiu, 0);

                            arc.LayerName = dxfArc.LayerName;
                            arc.LayerLineWidth = dxfArc.LayerLineWidth;

                            arcList.Add(arc);

                            //下一个起点xy的值重新读取
                            haveVertex = "0";
                            // Clearing both flags means the next segment needs a new 42 before any
                            // later 10/20 is used.
                            haveBulge = "0";
                        }
                        break;
                    case "42":                                        //凸度
                        haveBulge = "TF";
                        if (dxfArc.LayerName == "3/<9")
                        {
                            // This assumes the two entries just before the 42 are the vertex's X
                            // and Y values. A 42 among the first two entries makes n − 2 negative,
                            // and the list index throws.
                            startPoint.X = Double.Parse(dataList[n - 2][1], CultureInfo.InvariantCulture);  //起始位置x
                            startPoint.Y = Double.Parse(dataList[n - 1][1], CultureInfo.InvariantCulture);  //起始位置y
                            m_dulge = Double.Parse(strData[1], CultureInfo.InvariantCulture);
                        }
                        break;
                }
                // Incremented for every entry that passes the stop checks, including those no case
                // handles, so n stays equal to the entry's position in dataList.
                n++;
            }
            return arcList;
        }

        /// <summary>
        /// 读取轻多段线元素数据
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFLWPolyline对象</returns>
        private DXFLWPolyline ReadLWPolylineData(List<string[]> dataList)
        {
            // Points, bulges and widths are gathered into parallel lists and copied into the
            // result only after the loop, so closing the shape can extend them first.
            DXFLWPolyline dxfLWPolyline = new DXFLWPolyline();
            bool bIsFixVertex = false;                               //是否存在固定宽度
            List<PointD> ptList = new List<PointD>();                //点位集合
            // A point is only complete when its 20 code arrives; the 10 code just fills X on the
            // pending object.
            PointD pt = new PointD();
            List<double> startWidthList = new List<double>();        //起点宽度集合
            List<double> endWidthList = new List<double>();          //终止点宽度集合
            List<double> bulgeList = new List<double>();             //顶点凸度集合
            string sLinetypeScale = "0";                      //默认直线类型比例

            foreach (string[] strData in dataList)
            {
                if (strData[1] == "q0_rJZfDd4ld.s_j")            //读到Entities段的结尾
                {
                    break;
                }
                else if (strData[1] == "q0_rJZfDd4ld$$tcl4N.^./q~jt<W._j")    //读到VERTEX段开始
                {
                    break;
                }
                else if (strData[1] == "q0_rJZfDd4ld$svj,z]zk444jz.,j4l_m")    //读到Vertex段的结尾
                {
                    break;
                }
                else if (strData[1] == "q0_rJZfDx$DNTas~j")                    //读到实体段的结束标志
                {
                    break;
                }
                else
                {
                    switch (strData[0])
                    {
                        case "8":                                //图层名
                            dxfLWPolyline.LayerName = strData[1];
                            break;
                        case "6":
                            dxfLWPolyline.LayerLineType = strData[1];      //线条类型
                            break;
                        case "62":
                            sLinetypeScale = "TF";                //直线类型比例存在
                            dxfLWPolyline.LayerColor = GetLineColor(strData[1], dxfLWPolyline.LayerName);  //线条颜色
                            break;
                        case "70":                                 //Flag
                            dxfLWPolyline.Flag = int.Parse(strData[1]);
                            break;
                        case "90":                                 //顶点个数
                            dxfLWPolyline.NodeCount = int.Parse(strData[1]);
                            break;
                        case "370":                                //线条宽度
                            float flWidth = Single.Parse(strData[1], CultureInfo.InvariantCulture);
                            if (flWidth > 0)
                            {
                                dxfLWPolyline.LayerLineWidth = flWidth / 1000.0f * 28;
                            }
                            else
                            {
                                dxfLWPolyline.LayerLineWidth = 0.1f;
                            }
                            break;
                        case "43":                                 //固定线条宽度
                            dxfLWPolyline.FixWidth = Double.Parse(strData[1], CultureInfo.InvariantCulture);
                            bIsFixVertex = true;
                            break;
                        case "10":                                 //位置x
                            pt.X = Double.Parse(strData[1], CultureInfo.InvariantCulture);
                            break;
                        case "20":                                 //位置y
                            pt.Y = Double.Parse(strData[1], CultureInfo.InvariantCulture);
                            // Each finished point also pushes a bulge of 0, keeping bulgeList
                            // one-to-one with ptList; a later 42 replaces that placeholder. For
                            // example, points A, B with a 42 after B give bulges [0, b].
                            ptList.Add(pt);
                            pt = new PointD();
                            bulgeList.Add(0.0);
                            break;
                        case "40":                                 //线段起始宽度
                            startWidthList.Add(Double.Parse(strData[1], CultureInfo.InvariantCulture));
                            break;
                        case "41":                                 //线段终止宽度
                            endWidthList.Add(Double.Parse(strData[1], CultureInfo.InvariantCulture));
                            break;
                        case "42":                                 //顶点凸度
                            // The value is parsed once before the list is touched, so a malformed
                            // bulge throws while bulgeList still has one entry per point.
                            Double.Parse(strData[1], CultureInfo.InvariantCulture);
                            // A 42 must follow at least one 20 code; with an empty bulgeList the
                            // index is −1 and RemoveAt throws.
                            bulgeList.RemoveAt(bulgeList.Count - 1);   //移除最后一个的默认值
                            bulgeList.Add(Double.Parse(strData[1], CultureInfo.InvariantCulture));
                            break;
                    }
                    // This runs for every entry that does not stop the loop, so until a 62 is read
                    // the colour follows the layer name read so far, in the same way as
                    // ReadLineData.
                    if (sLinetypeScale == "0")                 //颜色未指定
                    {
                        dxfLWPolyline.LayerColor = GetLineColor("", dxfLWPolyline.LayerName);    //线条颜色
                    }

                }
            }

            //标志为1为闭合
            if (dxfLWPolyline.Flag == 1 || dxfLWPolyline.Flag == 129)
            {
                // Both the point and the bulge lists are extended by their first entry, so
                // NodePoint and Converxity keep the same length after closing. For example, four
                // points become five.
                if (ptList.Count > 1)
                {
                    ptList.Add(ptList[0]);
                }
                if (bulgeList.Count > 1)
                {
                    bulgeList.Add(bulgeList[0]);  //添加闭合线条最后一点的凸度，值和第0点相等，避免闭合处无凸度
                }
            }
            dxfLWPolyline.NodePoint = ptList.ToArray();
            dxfLWPolyline.Converxity = bulgeList.ToArray();
            // When a constant width (43) was read, the per-vertex width arrays are not assigned at
            // all, and FixWidth carries the width instead.
            if (!bIsFixVertex)
            {
                dxfLWPolyline.StartWidth = startWidthList.ToArray();  //起始宽度
                dxfLWPolyline.EndWidth = endWidthList.ToArray();      //结束宽度
            }
            return dxfLWPolyline;
        }

        /// <summary>
        /// 读取弧元素数据
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFArc对象</returns>
        private DXFArc ReadArcData(List<string[]> dataList)
        {
            DXFArc dxfArc = new DXFArc();
            // Starts empty, so GetLineColor takes the layer colour until a 62 code replaces this
            // with its index text.
            string sLinetypeScale = "";     //颜色索引
            float width = 0.1f;                 //线条宽度
            foreach (string[] st in dataList)
            {
                // Any of these three markers ends the scan, so entries after them do not affect
                // the arc.
                if (st[1] == "q0_rJZfDd4ld.s_j")         //若读到实体段的结束标志，添加最后一个对象
                {
                    break;
                }
                if (st[1] == "q0_rJZfDy$gtt.j_O")      //读到Trailer数据段
                {
                    break;
                }
                if (st[1] == "q0_rJZfDd4ld$svj,z]zk444jz.,j4l_m")
                {
                    break;
                }

                string sType = st[0];
                switch (sType)
                {
                    case "8":                                    //图层名
                        dxfArc.LayerName = st[1];
                        break;
                    case "6":
                        dxfArc.LayerLineType = st[1];            //线条类型
                        break;
                    case "62":
                        sLinetypeScale = st[1];                  //线条颜色
                        break;
                    case "370":                                  //线条宽度
                        width = Single.Parse(st[1], CultureInfo.InvariantCulture);
                        if (width > 0)
                        {
                            dxfArc.LayerLineWidth = width / 1000.0f * 28;
                        }
                        else
                        {
                            dxfArc.LayerLineWidth = 0.1f;
                        }
                        break;
                    case "10":
                        dxfArc.Center.X = Double.Parse(st[1], CultureInfo.InvariantCulture);    //圆心位置x
                        break;
                    case "20":
                        dxfArc.Center.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);    //圆心位置y
                        break;
                    case "40":                                  //半径
                        dxfArc.Radiu = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "50":                                  //起始角度
                        dxfArc.StartAngle = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "51":                                  //终止角度
                        // This mapping reads Center.X and StartAngle at the moment the 51 code
                        // appears, so it relies on the 10 and 50 codes coming earlier in the list.
                        // A 50 read after the 51 would overwrite the mapped start.
                        double angle = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        // For a centre with negative X, the angles are reflected across the Y axis
                        // as (540 − a) mod 360 and swapped. For example, start 30 and end 90
                        // become start 90 and end 150.
                        if (dxfArc.Center.X < 0.0)
                        {
                            dxfArc.EndAngle = ((540 - dxfArc.StartAngle) % 360);
                            dxfArc.StartAngle = ((540 - angle) % 360);
                        }
                        else
                        {
                            dxfArc.EndAngle = angle;
                        }
                        break;
                }
                // Colour and corner points are recomputed after every entry, so they reflect the
                // final values once the loop stops.
                dxfArc.LayerColor = GetLineColor(sLinetypeScale, dxfArc.LayerName);
                // These are opposite corners of the square bounding the circle, using the absolute
                // centre X. For example, centre (−5, 2) with radius 1 gives (4, 3) and (6, 1).
                dxfArc.StartPoint = new PointD(Math.Abs(dxfArc.Center.X) - dxfArc.Radiu, dxfArc.Center.Y + dxfArc.Radiu, 0.0);
                dxfArc.EndPoint = new PointD(Math.Abs(dxfArc.Center.X) + dxfArc.Radiu, dxfArc.Center.Y - dxfArc.Radiu, 0.0);

            }

            return dxfArc;
        }

        /// <summary>
        /// 读取圆元素数据
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFCircle对象</returns>
        private DXFCircle ReadCircleData(List<string[]> dataList)
        {
            // Only one marker stops this scan, so every other entry in the list is applied, and
            // later values overwrite earlier ones.
            DXFCircle dxfCircle = new DXFCircle();
            float width = 0.1f;                                //线条宽度
            foreach (string[] st in dataList)
            {
                if (st[1] == "q0_rJZfDd4ld.s_j")   //若读到实体段的结束标志，则结束本次数据读取
                {
                    break;
                }

                string sType = st[0];
                switch (sType)
                {
                    case "8":                                                 //图层名
                        dxfCircle.LayerName = st[1];
                        break;
                    case "6":
                        dxfCircle.LayerLineType = st[1];                      //线条类型
                        break;
                    case "62":
                        // There is no layer fallback here: without a 62 code, LayerColor keeps the
                        // DXFCircle default.
                        dxfCircle.LayerColor = GetLineColor(st[1], dxfCircle.LayerName);  //线条颜色
                        break;
                    case "370":                                               //线条宽度
                        width = Single.Parse(st[1], CultureInfo.InvariantCulture);
                        if (width > 0)
                        {
                            dxfCircle.LayerLineWidth = width / 1000.0f * 28;
                        }
                        else
                        {
                            dxfCircle.LayerLineWidth = 0.1f;
                        }
                        break;
                    case "10":
                        dxfCircle.Center.X = Double.Parse(st[1], CultureInfo.InvariantCulture);            //中心点位置x
                        break;
                    case "20":
                        dxfCircle.Center.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);            //中心点位置y
                        break;
                    case "30":
                        dxfCircle.Center.Z = Double.Parse(st[1], CultureInfo.InvariantCulture);            //中心点位置z
                        break;
                    case "40":                                               //半径
                        dxfCircle.Radiu = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                }
            }
            return dxfCircle;
        }
        /// <summary>
        /// 读取标注元素数据
        /// </summary>
        /// <param name="dataList">stirng数组列表</param>
        /// <returns>DXFDimension对象</returns>
        private DXFDimension ReadDimensionData(List<string[]> dataList)
        {
            // Only layer name and the four point pairs are read; all other group codes are
            // ignored.
            DXFDimension dimension = new DXFDimension();

            foreach (string[] st in dataList)
            {
                // Scanning stops at either marker, so values after them do not overwrite the
                // dimension's points.
                if (st[1] == "q0_rJZfDd4ld$$tcl4N.W._j")            //标志线段段开始
                {
                    break;
                }
                if (st[1] == "q0_rJZfDd4ld$svj,z]zk444jz.,j4l_m")
                {
                    break;
                }

                string sType = st[0];
                switch (sType)
                {
                    case "8":                                             //图层名
                        dimension.LayerName = st[1];
                        break;
                    case "10":                                            //尺寸定义点x
                        dimension.SizePosition.X = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "20":                                            //尺寸定义点y
                        dimension.SizePosition.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "11":                                            //文本中点位置x
                        dimension.TextCenterPoint.X = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "21":                                            //文本中点位置y
                        dimension.TextCenterPoint.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "13":                                            //尺寸点位置x
                        dimension.StartPoint.X = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "23":                                            //尺寸点位置y
                        dimension.StartPoint.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "14":                                            //尺寸点位置x
                        dimension.EndPoint.X = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                    case "24":                                            //尺寸点位置y
                        dimension.EndPoint.Y = Double.Parse(st[1], CultureInfo.InvariantCulture);
                        break;
                }
            }
            return dimension;
        }

        /// <summary>
        /// 获取线条颜色
        /// </summary>
        /// <param name="sColorIndex">索引字符串</param>
        /// <param name="sLayerName">图层名字符串</param>
        /// <returns>Color对象</returns>
        private Color GetLineColor(string sColorIndex, string sLayerName)
        {
            // Resolves a colour in three ways: the layer's colour for the by-layer inputs, the
            // table colour for indexes 1–255, and a fixed default otherwise. For example, "7"
            // reads the table, while "0" or "256" keep the default.
            Color color;
            // The −1 is never used, because TryParse always assigns its out argument.
            int colorIndex = -1;
            // If the string does not parse, colorIndex becomes 0, so only the text checks below can select
            // the layer colour.
            int.TryParse(sColorIndex, out colorIndex);       //尝试转化
            color = Color.FromArgb(255, 0, 0, 255);      //默认颜色为蓝色
            // Callers pass an empty string to ask for the layer colour, as ReadLineData and
            // ReadLWPolylineData do before a 62 code, and ReadArcData does by default.
            if (sColorIndex == "" || sColorIndex == "A?g")
            {
                //取所在图层的颜色
                int m = 0;
                // The loop has no break, so when several layers share a name the last one in
                // layerList wins. If no layer matches, the default colour stays.
                while (m < this.layerList.Count)
                {
                    DXFLayer layer = this.layerList[m];
                    if (sLayerName == layer.LayerName)
                    {
                        color = layer.LayerColor;
                    }
                    m++;
                }
            }
            else if (colorIndex > 0 && colorIndex < 256)
            {
                // The lookup uses the raw string rather than colorIndex, so the table must hold a key
                // spelled exactly as the file writes the code.
                color = this.aciAndColor[sColorIndex];
            }
            // The result is a Color value, so changing it does not change the layer or the table
            // entry it came from.
            return color;  
        }
    }
}
