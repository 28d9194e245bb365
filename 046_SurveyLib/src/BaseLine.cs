/*
 * Holds a survey route as a list of control points plus a list of Line objects (stakes), and lets
 * the mouse drag the whole route or one control point. It also writes and reads routes in a binary
 * file and rebuilds each one from a library and type name stored in the file. Each record starts
 * with the type and library names, then the name, type, width and colour. The subclass's own
 * parameters follow, then the control points and the stake lines. The static version field set by
 * the reader decides how later records read width and colour. Only the stake list is guarded by
 * baseLineLock; control points are changed without it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using Collector;

namespace SurveyLib
{
    /// <summary>
    /// 测量线路对象,所有线路对象的基类，线与桩都是从此类继承而来的。本类是配属于测量系统的测量对象，配属于自然系统可以是另外的样子。
    /// 测量系统的测量对象特点：有需要对标准测量工经常处理的线桩数据，例如横断面，在野外常常是导入或导出。
    /// </summary>
    public abstract class BaseLine:MouseOperationH,IReaderWriter
    {
        /// <summary>
        /// 线路名称
        /// </summary>
        public string lineName;
       
        /// <summary>
        /// Appends a stake line under baseLineLock, makes this route its Container and numbers it
        /// by its position in the list.
        /// </summary>
        public void AddLine(Line line)
        {
            object lockObject = baseLineLock;
            bool lockTaken = false;
            try
            {
                // The lock is taken through a lockTaken so that finally releases it only when Enter
                // really succeeded.
                Monitor.Enter(lockObject,ref lockTaken);
                // addNum is read as lines.Count before the Add, so it is the new line's zero-based
                // index: with three lines already present the new one gets 3.
                line.Container = this;
                //当前桩的后边插入一个桩
                line.addNum = lines.Count;
                this.lines.Add(line);
            }
            finally
            { 
                if (lockTaken)
                {
                    //退出
                    Monitor.Exit(lockObject);
                }
            }
        }

        //清空
        public void ClearLines()
        {
            // Empties the stake list under the same lock. Later AddLine calls number lines from 0
            // again, because addNum comes from the list count.
            object lockObject = baseLineLock;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject,ref lockTaken);
                    this.lines.Clear();
            }
            finally
            { 
                if (lockTaken)
                {
                    //退出
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// Takes baseLineLock and then calls AddLine, which takes the same lock again. Monitor is
        /// re-entrant for the owning thread, so this does not block, and the whole batch goes in
        /// without another thread's line between its items.
        /// </summary>
        public void AddLines(Line[] line)
        {
            object lockObject = baseLineLock;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject,ref lockTaken);
                    Line[] _line = line;
                    for (int i = 0; i < _line.Length; i++)
                    {
                        Line l = _line[i];
                        AddLine(l);
                    }
                
            }
            finally
            { 
                if (lockTaken)
                {
                    //退出
                    Monitor.Exit(lockObject);
                }
            }
        }


        /// <summary>
        /// 获取索引器
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public Line this[int Index]
        {
            get
            {
                // Out-of-range indexes, negative ones included, give null instead of throwing.
                if (Index >= 0 && Index < this.lines.Count)
                {
                    return this.lines[Index];
                }
                return null;
            }
        }

        public int LineCount
        {
            get { return this.lines.Count; }
        }

        public Line[] Lines
        {
            get
            {
                 // Returns a new array each call, so callers can loop over it while the list
                 // changes. Writes into the array do not change the route.
                 return lines.ToArray();
            }
        }

        #region 线路控制点部分

        public void AddBasePoint(PointXY point)
        {
            linePoints.Add(point);
        }

        public void BasePointClear()
        {
            this.linePoints.Clear();
        }

        public override string ToString()
        {
            return lineName;
        }

        /// <summary>
        /// Replaces the control points rather than appending: any existing points are cleared
        /// before the new ones are added.
        /// </summary>
        public void AddBasePoints(PointXY[] point)
        {
            if (this.linePoints.Count > 0)
            {
                BasePointClear();
            }
            linePoints.AddRange(point);
        }

        public PointXY[] BaseLines
        {
            get
            {
                // Always a copy, and an empty array when there are no points, so callers never get
                // null and cannot change linePoints through it.
                return (this.linePoints.Count>0)?linePoints.ToArray():new PointXY[0];
            }
        }

        public void SetIndexCoord(int i,PointXY pt)
        {
            // An index at or past the end is ignored silently, so a stale index from an edit does
            // nothing.
            if ((this.linePoints.Count > 0) && (i < this.linePoints.Count))
            {
                this.linePoints[i] = pt;
            }
        }

        public virtual void UpdateColor(int color)
        {
            this.color = color;
        }

        public virtual void UpdateLineWidth(float width)
        {
            lineWidth = width;
        }

        public float LineWidth
        {
            get
            {
                return lineWidth;
            }
            set
            {
                this.lineWidth = value;
                // After storing the value the setter calls the virtual UpdateLineWidth, so a
                // subclass override can react to every change, including the one made while a file
                // is read.
                this.UpdateLineWidth(this.lineWidth);
            }
        }

        public int LineColor
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
                // Same pattern as LineWidth: the stored colour is handed to the virtual
                // UpdateColor so overrides are told of each change.
                this.UpdateColor(this.color);
            }
        }

        //线路拉伸, leftRate/rightRate为系数，例如为0.25则拉长原来的25%;负数则缩短
        public void ExtendLineByRate(double leftRate, double rightRate)
        {
            // Stretches the route in plane coordinates: control points go from BL to XY, the total
            // length is measured, and ComputeNewCoord rebuilds the points between a start and an
            // end mileage. The result goes back to BL before it replaces the control points.
            PointXY[] buff;
            int k;
            buff = CoordOperation.BLtoXY(BaseLines);
            k = 0;
            double sumLen = CoordOperation.ComulateMileage(buff);
            // With sumLen 100, leftRate 0.25 and rightRate 0.1, the new route runs from mileage
            // -25 to 110. Negative rates move the ends inward instead.
            CoordOperation.ComputeNewCoord(-leftRate * sumLen, (1 + rightRate) * sumLen, ref buff, ref k);
            BasePointClear();
            buff = CoordOperation.XYtoBL(buff);
            AddBasePoints(buff);
        }

        public void ExtendLineByLength(double leftLen, double rightLen)
        {
            PointXY[] buff;
            buff = CoordOperation.BLtoXY(BaseLines);
            int k = 0;
            double sumLen = CoordOperation.ComulateMileage(buff);
            // Lengths are absolute here. With sumLen 100, leftLen 10 and rightLen 20, the route is
            // rebuilt from mileage -10 to 120.
            CoordOperation.ComputeNewCoord(-leftLen, rightLen + sumLen, ref buff, ref k);
            BasePointClear();
            buff = CoordOperation.XYtoBL(buff);
            AddBasePoints(buff);
        }

        /// <summary>
        /// Starts an edit. A hit on the route body sets lineObject mode and records the press
        /// position in map coordinates, but still returns false. A control point whose screen
        /// position is within 5 pixels then switches to baseLineCoord mode, remembers its index and
        /// returns true. The first such point wins.
        /// </summary>
        public virtual bool MouseDownS(Point pos)
        {
            // 直接在当前的线路对象上
            if (this.IsSelected(pos, this.coordLayer))
            {
                args.PressType = PressingType.lineObject;
                args.IsPressing = true;
                if (this.coordLayer != null)
                {
                    args.PrePressCoord = this.coordLayer.ScreenToCoord(pos);
                }
            }

            // 线路节点上
            for (int i = 0; i < BaseLines.Length; i++)
            {
                Point p = coordLayer.CoordToScreen(BaseLines[i]);
                // The catch box is 10 by 10 pixels centred on the vertex, so a press counts when
                // it lies within about 5 pixels on each axis.
                Rectangle catchRegion = new Rectangle(p.X - 5, p.Y - 5, 10, 10);
                if (catchRegion.Contains(pos))
                {
                    args.IsPressing = true;
                    args.PressType = PressingType.baseLineCoord;
                    args.index = i;
                    return true;
                }
            }
            return false;
        }

        public virtual bool MouseMoveS(PointXY pos)
        {
            PointXY[] baseList;
            double deltaX, deltaY;
            if (args.IsPressing)
            {
                switch (args.PressType)
                {
                    case PressingType.lineObject:
                        {
                            // Whole-route drag: every control point is shifted by the offset from
                            // the last recorded position. If the last position was dNorth 100,
                            // dEast 200 and the mouse is now at 103, 198, each point moves +3
                            // north and -2 east.
                            baseList = this.BaseLines;
                            //坐标的移动量
                            deltaY = pos.dNorth - args.PrePressCoord.dNorth;
                            deltaX = pos.dEast - args.PrePressCoord.dEast;

                            //设置线路的坐标 
                            for (int i = 0; i < baseList.Length; i++)
                            {
                                baseList[i].dNorth = baseList[i].dNorth + deltaY;
                                baseList[i].dEast = baseList[i].dEast + deltaX;
                            }
                            //保存为上一点
                            args.PrePressCoord = pos;
                            //改写的线路点到线路对象里面
                            this.AddBasePoints(baseList);
                        }
                        break;
                    case PressingType.baseLineCoord:
                        // Single-point drag: the vertex chosen in MouseDownS is set to the mouse
                        // position. An index past the end is ignored by SetIndexCoord.
                        this.SetIndexCoord(this.args.index, pos);
                        break;
                    default:
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends any drag and always returns true; args keeps the last press type and index until
        /// the next MouseDownS.
        /// </summary>
        public virtual bool MouseUpS(PointXY pos)
        {
            if (args.IsPressing == true)
            {
                args.IsPressing = false;
            }
            return true;
        }


        /// <summary>
        /// 将基线/桩线数据转换为二进制流
        /// </summary>
        /// <returns></returns>
        public static byte[] ToFileStream(BaseLine[] lines, bool bBL)
        {
            // File header: one kind byte ('P' for base lines, 'S' for stake lines), a version byte
            // of 5, eight zero bytes and an Int32 route count. That makes 14 bytes, followed by
            // one record per route.
            List<byte> fileStream = new List<byte>();
            //写入文件标识符：基线为P，桩线为S
            if (bBL)
            {
                fileStream.Add((byte)'P');
            }
            else
            {
                fileStream.Add((byte)'S');
            }
            //写入版本号
            fileStream.Add(5);
            //保留字节
            fileStream.AddRange(new byte[8]);
            //写入线路数量
            fileStream.AddRange(BitConverter.GetBytes(lines.Length));
            //开始写入线路数据
            foreach (BaseLine bl in lines)
            {
                // Each record comes from the instance ToFileStream, so the bBL flag also decides
                // how that route's stake points are written.
                fileStream.AddRange(bl.ToFileStream(bBL));
            }
            //输出字节流
            return fileStream.ToArray();
        }

        /// <summary>
        /// Defaults to the base-line ('P') form.
        /// </summary>
        public static byte[] ToFileStream(BaseLine[] lines)
        {
            return ToFileStream(lines, true);
        }

        public static BaseLine[] FromFile(string filePath)
        {
            return BaseLine.FromFile(filePath, true);
        }

        /// <summary>
        /// 从文件中读取管线数据,返回管线对象
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static BaseLine[] FromFile(string filePath, bool bBL)
        {
            // Any failure, such as a missing file or bad data, comes back as null rather than an
            // exception. FileShare.ReadWrite lets the file be read while another process has it
            // open for writing.
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return FromFileStream(fs, bBL);
                }
            }
            catch
            {
                return null;
            }
        }


        public static BaseLine[] FromFileStream(Stream data)
        {
            return FromFileStream(data, true);
        }

        /// <summary>
        /// 从byte[] 流中读取管线数据，返回管线对象
        /// </summary>
        /// <param ReaderWriter="data"></param>
        /// <returns></returns>
        public static BaseLine[] FromFileStream(Stream stream, bool bBL)
        {
            BaseLine line = null;
            List<BaseLine> Lines = new List<BaseLine>();
            BinaryReader br = null;
            try
            {
                br = new BinaryReader(stream);
                // An empty stream gives null before any field is read.
                if (br.PeekChar() == -1)
                {
                    return null;
                }
                // 通过判断标识符来区分基线(P)与桩线(S)数据
                char lineKind = br.ReadChar();
                // A file whose kind byte does not match the requested form, for example an 'S'
                // file read with bBL true, is rejected with null.
                if (bBL ? lineKind != 'P' : lineKind != 'S')
                {
                    return null;
                }
                // Stored in the static field, so the file's version applies to every route read
                // afterwards, in this and later calls, until another file is read.
                version = br.ReadByte();
                // 保留字节
                br.ReadBytes(8);
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    // 线路类型名称
                    int strTypeNameLen = br.ReadInt32();
                    // String lengths are byte counts of UTF-16 text, matching what the instance
                    // ToFileStream writes.
                    string typeName = Encoding.Unicode.GetString(br.ReadBytes(strTypeNameLen));
                    // 线路对应的Dll共享库名称
                    int strLibNameLen = br.ReadInt32();
                    // The type name is stored first and the library name second, but
                    // CreateBaseline takes the library first; both strings are read in file order
                    // before the call.
                    line = BaseLine.CreateBaseline(Encoding.Unicode.GetString(br.ReadBytes(strLibNameLen)), typeName);
                    //解析线路数据
                    line.FromFileStream(br, bBL);
                    //添加到线路集合对象
                    Lines.Add(line);
                    line = null;
                }
            }
            finally
            {
                if (br != null)
                {
                    // Closing the BinaryReader also closes the stream passed in, so the caller
                    // cannot reuse it after this method returns.
                    br.Close();
                    br = null;
                }
            }
            // A file with a count of zero gives null, not an empty array.
            if (Lines.Count == 0)
            {
                return null;
            }
            return Lines.ToArray();
        }

        /// <summary>
        /// 按照自定义数据对象文件格式将线路转换文件流形式
        /// </summary>
        /// <returns></returns>
        public byte[] ToFileStream(bool bBL)
        {
            // Record layout: type name, library module name, route name (each an Int32 byte length
            // followed by UTF-16 bytes), then Int32 lineType, Single width and Int32 colour. The
            // subclass parameters and the lines data follow. The reader must consume the same
            // fields in the same order.
            List<byte> data = new List<byte>();
            byte[] strBuff;

            //写入类型的名称
            strBuff = System.Text.Encoding.Unicode.GetBytes(this.GetType().ToString());
            // The length is a byte count, so a three-character name writes 6 here.
            data.AddRange(BitConverter.GetBytes(strBuff.Length));
            data.AddRange(strBuff);

            //写入线对应的Dll共享库名称
            strBuff = System.Text.Encoding.Unicode.GetBytes((this.GetType().Assembly).ManifestModule.Name);
            // ManifestModule.Name is the file name of the module, which CreateBaseline later
            // resolves against the application's base directory.
            data.AddRange(BitConverter.GetBytes(strBuff.Length));
            data.AddRange(strBuff);

            //线路名称写入
            strBuff = System.Text.Encoding.Unicode.GetBytes(lineName);
            data.AddRange(BitConverter.GetBytes(strBuff.Length));
            data.AddRange(strBuff);

            // lineType, width and colour are written through BitConverter in the machine's byte
            // order, as 4 bytes each.
            data.AddRange(BitConverter.GetBytes(lineType));
            data.AddRange(BitConverter.GetBytes(LineWidth));
            data.AddRange(BitConverter.GetBytes(LineColor));

            //写入子类展开的参数数据
            data.AddRange(this.ParameterToStream());

            //写入线路数据
            data.AddRange(LinesDataToStream(bBL));

            return data.ToArray();
        }

        /// <summary>
        ///  读取自定义文件格式的数据，返回一个object对象
        /// </summary>
        /// <param ReaderWriter="br"></param>
        public void FromFileStream(BinaryReader br, bool bBL)
        {
            byte[] nameBytes;
            try
            {
                // 读取名称 取出线路的名称
                int strNameLen = br.ReadInt32();
                nameBytes = br.ReadBytes(strNameLen);
                lineName = Encoding.Unicode.GetString(nameBytes);
                //线路的类型
                this.lineType = br.ReadInt32();

                // Reads the rest of the record in the same order ToFileStream wrote it; the type
                // and library names were already consumed by the static reader.
                this.ReadCommPara(br);
                //展开形式
                this.ReadParameter(br);
                //展开线路数据
                this.ReadLinesData(br, bBL);
            }
            catch
            {
                // Any read failure is replaced by one generic exception, so the original exception
                // and its position in the stream are not kept.
                throw new Exception("转换管线对象时出错!");
            }
        }

        /// <summary>
        /// 读取公用型参数，如颜色等等
        /// </summary>
        protected virtual void ReadCommPara(System.IO.BinaryReader br)
        {
            // Only version 5 has width and colour; for any other version nothing is read here and
            // both keep their current values.
            if (version==5)
            {
                this.ReadVersion5(br);
            }
      
        }

        private void ReadVersion5(System.IO.BinaryReader br)
        {
            // Set through the properties, so UpdateLineWidth and UpdateColor run for the loaded
            // values.
            this.LineWidth = br.ReadSingle();

            this.LineColor = br.ReadInt32();
        }

        /// <summary>
        /// Starts at 5 and is overwritten by every static FromFileStream call.
        /// </summary>
        protected static byte version = 5;

        /// <summary>
        /// 从文件中读取折线数据
        /// </summary>
        /// <param ReaderWriter="br"></param>
        protected virtual void ReadLinesData(BinaryReader br, bool bBL)
        {
            Line newLine;
            PointXY pt;
            double y, x;
            int pointCount;
            try
            {
                // Lines data: Int32 lineNum, an Int32 control-point count with two doubles per
                // point, then an Int32 stake-line count. Each stake line has an Int32 type, three
                // Int64 values and an Int32 point count followed by its points.
                this.lineNum = br.ReadInt32();
                //基线数据
                int bLen = br.ReadInt32();
                // Control points are added to whatever points the route already holds, since
                // AddBasePoint appends.
                for (int i = 0; i < bLen; i++)
                {
                    x = br.ReadDouble();
                    y = br.ReadDouble();
                    AddBasePoint(new PointXY(x, y));
                }
                int linesNum = br.ReadInt32();
                for (int k = 0; k < linesNum; k++)
                {
                    newLine = new Line();
                    newLine.lineType =(LineType) br.ReadInt32();
                    newLine.totalNum = br.ReadInt64();
                    // The addNum read here is replaced by AddLine, which sets it to the line's
                    // position in the list.
                    newLine.addNum = br.ReadInt64();
                    newLine.LineNumber = br.ReadInt64();
                    pointCount = br.ReadInt32();
                    for (int i = 0; i < pointCount; i++)
                    {
                        pt = new PointXY();
                        // In the base-line form the two doubles are stored as they are; otherwise
                        // they are treated as plane x, y and converted to BL through the current
                        // coordinate system.
                        if (bBL)
                        {
                            pt.dNorth = br.ReadDouble();
                            pt.dEast = br.ReadDouble();
                        }
                        else
                        {
                            x = br.ReadDouble();
                            y = br.ReadDouble();
                            // 从大地坐标系转换为BL
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(x, y, ref pt.dNorth, ref pt.dEast);
                        }
                        newLine.Add(pt);
                    }
                    // Each line goes through AddLine, so it gets this route as its Container.
                    AddLine(newLine);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 实例线路数据转为文件数据
        /// </summary>
        /// <returns></returns>
        public virtual byte[] LinesDataToStream(bool bBL)
        {
            // Mirrors ReadLinesData field for field; both must change together.
            List<byte> stream = new List<byte>();
            stream.AddRange(BitConverter.GetBytes(lineNum));
            //写入线路控制点数据
            stream.AddRange(BitConverter.GetBytes(BaseLines.Length));
            // Control points are written as dNorth then dEast, and the reader passes them to new
            // PointXY(x, y) in that order.
            foreach (PointXY p in linePoints)
            {
                stream.AddRange(BitConverter.GetBytes(p.dNorth));
                stream.AddRange(BitConverter.GetBytes(p.dEast));
            }
            //写入折线数据
            stream.AddRange(BitConverter.GetBytes(LineCount));
            Line[] tmpLine = this.Lines;
            double x, y;
            for (int i = 0; i < tmpLine.Length; i++)
            {
                Line l = tmpLine[i];
                stream.AddRange(BitConverter.GetBytes((int)l.lineType));
                stream.AddRange(BitConverter.GetBytes(l.totalNum));
                stream.AddRange(BitConverter.GetBytes(l.addNum));
                stream.AddRange(BitConverter.GetBytes(l.LineNumber));
                //写入顶点
                PointXY[] pts = l.LinePoints;
                stream.AddRange(BitConverter.GetBytes(pts.Length));
                // The point count was written from LinePoints.Length and the loop runs to l.Count,
                // so the two must agree for the file to read back.
                for (int j = 0; j < l.Count; j++)
                {
                    if (bBL)
                    {
                        stream.AddRange(BitConverter.GetBytes(l[j].dNorth));
                        stream.AddRange(BitConverter.GetBytes(l[j].dEast));
                    }
                    else
                    {
                        //写入的是大地坐标系
                        x = 0;
                        y = 0;
                        // In the stake form BL is converted to plane x, y through the current
                        // coordinate system, the reverse of the conversion in ReadLinesData.
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(l[j].dNorth, l[j].dEast, ref x, ref y);

                        stream.AddRange(BitConverter.GetBytes(x));
                        stream.AddRange(BitConverter.GetBytes(y));
                    }
                }
            }

            return stream.ToArray();

        }

        /// <summary>
        /// 选取点的时候，从点中判断是否穿过这个线路，如果穿过，声明此线路，
        /// 用户编辑使用,摒弃。使用IsSelected判断
        /// </summary>
        /// <param ReaderWriter="pos"></param>
        /// <returns></returns>
        public virtual Line SelectLineFromPoint(Point pos)
        {
            // 捕捉域
            Rectangle catchPos = new Rectangle(pos.X - 5, pos.Y - 5, 10, 10);
            // Holds baseLineLock for the whole search, so lines cannot change while they are
            // projected.
            lock (baseLineLock)
            foreach (Line l in lines)
            {
                if (this.coordLayer == null)
                {
                    return null;
                }
                Point[] pts = new Point[l.Count];
                for (int i = 0; i < l.Count; i++)
                {
                    pts[i] = coordLayer.CoordToScreen(l[i]);
                }
                // Each stake line is projected to screen points and clipped against the 10 by 10
                // pixel box around the click. The first line with any piece inside the box is
                // returned.
                Point[][] clipPolyLine = Collector.AreaClip.ClipPolyline(pts, catchPos);
                if (clipPolyLine.Length > 0)
                {
                    return l;
                }
            }
            return null;

        }

        /// <summary>
        /// 从动态库中创建基线对象
        /// </summary>
        /// <param ReaderWriter="libPath"></param>
        /// <param ReaderWriter="name"></param>
        /// <returns></returns>
        public static BaseLine CreateBaseline(string libPath, string name)
        {
            //插件目录
            string dllDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar);
            // GetFullPath resolves any "..\" segments in libPath. The StartsWith check then
            // refuses a library that would resolve outside the startup path.
            string fullPath = Path.GetFullPath(dllDir + libPath);
            if (!fullPath.StartsWith(dllDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("插件库路径不在插件目录中!");
            }
            //导入插件模板
            Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(fullPath));
            //使用插件模板 name 为类型名称
            Type type = assembly.GetType(name);
            // A type name that the assembly does not contain gives null.
            if (type == null)
            {
                return null;
            }
            // A type that exists but does not derive from BaseLine is refused with an exception,
            // so only route classes are created.
            if (!typeof(BaseLine).IsAssignableFrom(type))
            {
                throw new InvalidDataException("插件类型不是线路对象!");
            }
            // CreateInstance uses a public parameterless constructor, so a loadable subclass needs
            // one; the base constructor is protected.
            return (BaseLine)assembly.CreateInstance(name);
        }

        #region 测量桩点对象绘制部分,这些对象的绘制是系统的必须操作

        /// <summary>
        /// 绘制桩点对象
        /// </summary>
        /// <param ReaderWriter="hdc"></param>
        public bool DrawBaseLine(IntPtr hdc, CoordinateLayer coord)
        {
            // Nothing is drawn without a renderer, and the method still returns true. IsOnScreen
            // is cleared before each drawing pass.
            if (UserRender != null)
            {
                IsOnScreen = false;
                UserRender.DrawBaseLine(hdc, coord);
                //绘制线路到屏幕上
                UserRender.DrawLineObject(hdc, coord, (int)LineWidth, LineColor);
                UserRender.DrawOperationCoord(hdc, coord);
            }
            return true;
        }

        /// <summary>
        /// 桩点绘制器
        /// </summary>
        public virtual LineRender UserRender
        {
            get { return render; }
            set { render = value; }
        }

        /// <summary>
        /// Linear search over a snapshot of the stake lines for the first line whose addNum
        /// matches; null when none does.
        /// </summary>
        public virtual Line CatchLine(long addNumber)
        {
            Line[] ls = Lines;
            for (int i = 0; i < ls.Length; i++)
            {
                Line l = ls[i];
                if (addNumber==l.addNum)
                {
                    //返回桩实例
                    return l;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 展开每一类型全局参数成流，提供利用文件保存所有线路的方式
        /// </summary>
        /// <returns></returns>
        public abstract byte[] ParameterToStream();

        /// <summary>
        /// Must read exactly the bytes ParameterToStream writes, since ReadLinesData continues at
        /// the next stream position.
        /// </summary>
        protected abstract void ReadParameter(BinaryReader br);

        /// <summary>
        /// 重新计算一下线路的属性
        /// </summary>
        public abstract void ReCompute();

        /// <summary>
        /// 判断屏幕点是否选中了此线路
        /// </summary>
        public abstract bool IsSelected(Point pos, CoordinateLayer cord);

        #endregion

        /// <summary>
        /// 基线控制点
        /// </summary>
        List<PointXY> linePoints;

        /// <summary>
        /// 构成此基线的桩集合
        /// </summary>
        List<Line> lines;

        /// <summary>
        /// 线路类型
        /// </summary>
        public int lineType;


        /// <summary>
        /// Colour as an Int32, 0 until set through LineColor or UpdateColor.
        /// </summary>
        int color;
        public bool IsOnScreen;

        float lineWidth = 1;
        /// <summary>
        /// Written first in the lines data and read back first in ReadLinesData.
        /// </summary>
        public int lineNum;
        /// <summary>
        /// 构造方法
        /// </summary>
        protected BaseLine()
        {
            linePoints = new List<PointXY>();
            lines = new List<Line>();
            this.lineName = "";
            this.args = new EditArgs();
            this.lineWidth = 1.0f;
            // Each route has its own lock object, so routes do not block each other.
            this.baseLineLock = new object();
        }

        /// <summary>
        /// Edit state shared by MouseDownS, MouseMoveS and MouseUpS: whether a press is active, its
        /// type, the vertex index and the last press position.
        /// </summary>
        protected EditArgs args;

        #region 操作桩与线路时的锁对象
        //线路编辑锁，用于线路编辑资料的中断保护
        object baseLineLock;
        #endregion

        /// <summary>
        /// 线路情沙坐标
        /// </summary>  
        public CoordinateLayer coordLayer;

        /// <summary>
        /// Backing field for ShowLineNum, false by default.
        /// </summary>
        bool w = false;
        /// <summary>
        /// 是否显示线路标识符，点击时右键显示菜单当中的设置开关变量。
        /// </summary>
        public bool ShowLineNum
        {
            get
            {
                return this.w;
            }
            set
            {
                this.w = value;
            }
        }

        /// <summary>
        /// 是否被选择了
        /// </summary>
        public bool Selected = false;

        /// <summary>
        /// Backing field for UserRender; DrawBaseLine draws nothing while it is null.
        /// </summary>
        protected LineRender render;

        /// <summary>
        /// 创建参数修改窗体
        /// </summary>
        /// <returns></returns>
        public abstract Form CreateLineForm();
    }
}
