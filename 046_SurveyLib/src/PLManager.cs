/*
 * Keeps an ordered list of profile-line groups (BaseLine), saves them as one byte snapshot to a
 * per-project file, and offers bounded undo and redo over those snapshots. Public Save serializes
 * the groups, writes the file and raises SaveEvent. When EnableRedo is set, it first pushes the
 * previous snapshot onto the undo stack and empties the redo stack. Undo and Redo swap the held
 * snapshot with the top of the other stack, reload it into memory and rewrite the file. Load()
 * should run first, since it seeds the held snapshot that Undo and Redo need. Adding, removing or
 * recomputing a group renumbers group positions (lineNum) and the running numbers of child lines
 * (totalNum), so numbering continues across groups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Collector;

namespace SurveyLib
{
    /// <summary>
    /// 剖面线管理器
    /// </summary>
    public class PLManager
    {
        /// <summary>
        /// 修改引发的事件
        /// </summary>
        public event EventHandler SaveEvent;

        /// <summary>
        /// 允许重做
        /// </summary>
        bool enableRedo = false;
        /// <summary>
        /// 允许重做
        /// </summary>
        public bool EnableRedo
        {
            // Only the public Save reads this flag; Undo and Redo work whether it is set or not.
            get { return enableRedo; }
            set { enableRedo = value; }
        }

        /// <summary>
        /// Last 保存的数据
        /// </summary>
        byte[] lastData = null;

        /// <summary>
        /// 记录撤销的历史记录
        /// </summary>
        Stack<byte[]> history = null;
        /// <summary>
        /// 记录可重做的数据
        /// </summary>
        Stack<byte[]> now = null;

        /// <summary>
        /// 所有剖面线的矩形范围
        /// </summary>
        public Collector.AreaRect AllView;

        /// <summary>
        /// 最后的剖面线编号
        /// </summary>
        public long lastLineNum;

        /// <summary>
        /// 剖面线列表
        /// </summary>
        List<Line> planLines;

        /// <summary>
        /// 剖面系列表
        /// </summary>
        List<BaseLine> baseLines;

        /// <summary>
        /// 当前剖面系
        /// </summary>
        public BaseLine CurrentBaseLine;

        /// <summary>
        /// 剖面线总序号
        /// </summary>
        long totalLineNum;

        #region

        /// <summary>
        /// 是否可撤销
        /// </summary>
        public bool CanUndo
        {
            get
            {
                // A non-empty stack is not enough on its own: Undo also returns false while no
                // snapshot is held in lastData.
                return history.Count > 0;
            }
        }

        /// <summary>
        /// 是否可重做
        /// </summary>
        public bool CanRedo
        {
            get
            {
                return now.Count > 0;
            }
        }

        /// <summary>
        /// 将数据发送到历史记录中，
        /// 当多于100个时，只保留最近的50个
        /// </summary>
        /// <param name="data">需要添加的历史数据</param>
        void AddToHistory(byte[] data)
        {
            history.Push(data);
            // Trimming happens at 101 entries: the newest 50 are parked on the redo stack, the 51
            // oldest are dropped, and the 50 are pushed back so the newest is on top again. The
            // redo stack ends as it was.
            if (history.Count > 100)
            {
                // 当超过100个的时候
                // 将最近的50个数据暂存到now中
                //
                for (int i = 0; i < 50; i++)
                    now.Push(history.Pop());
                // 刷新历史记录
                // 
                history.Clear();
                // Popping from the redo stack in reverse restores the original order, because the
                // parked entries were pushed newest-last.
                for (int i = 0; i < 50; i++)
                    history.Push(now.Pop());
            }
        }
        /// <summary>
        /// 实现撤销后，添加对应当前数据，
        /// 当多于100个时，只保留最近的50个
        /// </summary>
        /// <param name="data"></param>
        void AddToNow(byte[] data)
        {
            // 记录当前数据
            //
            now.Push(data);
            // This mirrors AddToHistory, with the undo stack used as temporary space: at 101
            // entries the newest 50 are kept in order and the 51 oldest are dropped.
            if (now.Count > 100)
            {
                // 将最近的50个数据暂存到history中
                //
                for (int i = 0; i < 50; i++)
                    history.Push(now.Pop());
                // 刷新now数据
                //
                now.Clear();
                for (int i = 0; i < 50; i++)
                    now.Push(history.Pop());
            }
        }

        /// <summary>
        /// 撤销操作
        /// </summary>
        public bool Undo()
        {
            // The current snapshot moves to the redo stack before the previous one is popped. This
            // lets Redo restore exactly the state that Undo leaves.
            if (CanUndo)
            {
                if (lastData != null)
                {
                    AddToNow(lastData);
                    lastData = history.Pop();
                    // 保存本次数据
                    //
                    MemoryStream data = new MemoryStream(lastData);
                    // The private Save(byte[]) is used so that the file is rewritten without
                    // touching the stacks. The public Save would push to history and clear the
                    // redo stack, which would destroy the redo chain. The return value of Load is
                    // ignored.
                    try
                    {
                        // 导入数据
                        Load(data);
                        // 保存数据 
                        Save(lastData);
                    }
                    finally
                    {
                        // 释放资源
                        if (data != null)
                            data.Dispose();
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 重做操作
        /// </summary>
        public bool Redo()
        {
            // This mirrors Undo: the held snapshot goes back onto the undo stack through
            // AddToHistory, so the trimming at 100 entries applies here as well.
            if (lastData != null)
            {
                if (CanRedo)
                {
                    AddToHistory(lastData);
                    lastData = now.Pop();
                    MemoryStream data = new MemoryStream(lastData);
                    try
                    {
                        // 导入数据
                        Load(data);
                        // 保存数据 
                        Save(lastData);
                    }
                    finally
                    {
                        // 释放资源
                        if (data != null)
                            data.Dispose();
                    }
                    return true;
                }
            }
            return false;
        }

        #endregion

        private object planLinesLock;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PLManager()
        {
            // The lock must exist before any indexer or property below runs, since they all lock
            // on it.
            planLinesLock = new object();
            // 创建剖面线缓存目录
            //
            if (HCollector.DataSturct.HiMaxSys.CurrentProjectPath != string.Empty)
            {
                // The cache folder sits beside the project file. The data file name is a fixed
                // prefix followed by the project number, with no extension.
                string savePath = string.Format("{0}\\剖面线缓存",
                    System.IO.Path.GetDirectoryName(
                    HCollector.DataSturct.HiMaxSys.CurrentProjectPath));
                if (!Directory.Exists(savePath))
                    Directory.CreateDirectory(savePath);

                filePath = string.Format("{0}\\剖面线文件{1}", savePath,
                    HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectInfo.ProjectNumber);
            }

            // 开辟新空间存放剖面线和剖面系
            //
            planLines = new List<Line>();
            baseLines = new List<BaseLine>();
            // 开辟新空间存放history
            //
            now = new Stack<byte[]>();
            history = new Stack<byte[]>();
        }

        /// <summary>
        /// 根据索引获取剖面系
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public BaseLine this[int Index]
        {
            get
            {
                lock (planLinesLock)
                {
                    // An out-of-range index returns null instead of throwing.
                    if ((Index >= 0) && (Index < baseLines.Count))
                        return baseLines[Index];
                }
                return null;
            }
        }

        #region 保存和加载

        /// <summary>
        /// 文件路径
        /// </summary>
        string filePath;
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
        }

        /// <summary>
        /// 获取所有剖面线
        /// </summary>
        public Line[] PlanLines
        {
            get
            {
                // Callers get a copy of the list's array, so they can enumerate it after the lock
                // is released. The Line objects in it are still shared.
                lock (planLinesLock)
                    return planLines.ToArray();
            }
        }

        /// <summary>
        /// 剖面线的数量
        /// </summary>
        public int PlanLinesCount
        {
            get { lock (planLinesLock) return planLines.Count; }
        }

        /// <summary>
        /// 从文件读取
        /// </summary>
        public bool Load()
        {
            // Any failure to open or parse the file is swallowed and reported as false.
            bool result = false;
            try
            {
                // 导入数据
                //
                using (FileStream stream = new FileStream(filePath, FileMode.Open))
                    result = Load(stream);
            }
            catch
            {
            }

            // 重置旧数据
            //
            lastData = ToStreamBytes();
            // The held snapshot is taken from whatever is in memory afterwards, even when loading
            // failed. A missing file leaves the previous groups in place. A file that parsed to
            // null leaves the list empty, because Load(Stream) clears it first.
            return result;
        }
        /// <summary>
        /// 导出文件流
        /// </summary>
        /// <returns></returns>
        byte[] ToStreamBytes()
        {
            // The BaseLines property takes the lock and copies the list, so serialization runs on
            // a stable array.
            return BaseLine.ToFileStream(BaseLines);
        }
        /// <summary>
        /// 从文件流中导入
        /// </summary>
        /// <param name="data"></param>
        bool Load(Stream data)
        {
            // 清除旧的剖面系
            //
            lock (planLinesLock)
                baseLines.Clear();
            // The list is already cleared at this point. If FromFileStream returns null or throws,
            // the manager is left with no groups and AllView is not recalculated. Group and line
            // numbers are not recomputed here; they come from the deserialized objects as they
            // are.
            BaseLine[] lines = BaseLine.FromFileStream(data);
            if (lines != null)
            {
                lock (planLinesLock)
                    baseLines.AddRange(lines);
                ResetRect();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 保存到文件中
        /// </summary>
        public bool Save()
        {
            // The snapshot held from the last save or load is the state before this edit. It
            // becomes the undo target, and the redo stack is emptied because the new edit starts a
            // new branch.
            if (enableRedo)
            {
                // 添加撤销
                //
                if (lastData != null)
                    AddToHistory(lastData);
                now.Clear();
            }
            // 重置矩形:
            //
            ResetRect();
            // 保存到文件中
            // 当前文件
            lastData = ToStreamBytes();
            // lastData is replaced even if the file write then fails.
            return Save(lastData);
        }

        /// <summary>
        /// 将数据导出到文件中
        /// </summary>
        /// <param name="data">需要保存的数据</param>
        bool Save(byte[] data)
        {
            try
            {
                // FileMode.Create overwrites any existing file. SaveEvent is raised only after a
                // successful write, and its handlers run outside the try block.
                using(FileStream stream = new FileStream(filePath, FileMode.Create))
                    stream.Write(data, 0, data.Length);
            }
            catch 
            {
                return false;
            }
            //
            // 执行保存文件Event
            //
            if (SaveEvent != null)
                SaveEvent(this, new EventArgs());
            // 保存成功
            //
            return true;
        }

        #endregion


        #region 管理剖面线
        /// <summary>
        /// 添加多个剖面系
        /// </summary>
        /// <param name="lines"></param>
        public void AddRange(BaseLine[] lines)
        {
            // Each group goes through Add, so every group gets the next position and continues the
            // running line count.
            for (int i = 0; i < lines.Length; i++)
                Add(lines[i]);
        }

        /// <summary>
        /// 根据索引删除一个剖面线
        /// </summary>
        /// <param name="Index"></param>
        public void RemoveAt(int Index)
        {
            // BaseLineRemove fires while the group is still in the list. The inner lock on the
            // same object re-enters on the same thread. For example, removing index 2 of four
            // groups makes the old fourth group position 2. The removed group keeps lineNum 2, so
            // renumbering restarts at that position from the totals of group 1.
            lock (planLinesLock)
            {
                if ((Index >= 0) && (Index < baseLines.Count))
                {
                    BaseLine bl = baseLines[Index];
                    if (BaseLineRemove != null)
                        BaseLineRemove(bl);
                    lock (planLinesLock)
                    {
                        baseLines.RemoveAt(Index);
                        ReIndex();
                    }
                    // 接收刷新消息 
                    //
                    ReComputeLineNums(StatusRe.Delete, bl);
                }
                // 不存在此序列的剖面线
                // 直接返回
            }
        }
        /// <summary>
        /// 删除指定的剖面线
        /// </summary>
        /// <param name="line"></param>
        public void Remove(Line line)
        {
            // This touches only the flat line list; the groups and their numbering are unchanged.
            lock (planLinesLock)
                planLines.Remove(line);
        }
        /// <summary>
        /// 清除所有子项内容
        /// </summary>
        public void Clear()
        {
            lock (planLinesLock)
            {
                baseLines.Clear();
                // The extent is reset together with the groups, so AllView does not keep
                // describing removed data.
                AllView = new Collector.AreaRect();
            }
        }
        /// <summary>
        /// 计算矩形范围
        /// </summary>
        void ResetRect()
        {
            lock (planLinesLock)
            {
                AllView = new Collector.AreaRect();
                // The first point found seeds all four edges, so the initial values of a new
                // AreaRect never enter the result. If there are no points at all, AllView stays a
                // fresh AreaRect.
                bool enable = false;
                foreach (BaseLine line in baseLines)
                {
                    Line[] mylines = line.Lines;
                    for (int n = 0; n < mylines.Length; n++)
                    {
                        Line l = mylines[n];
                        for (int r = 0; r < l.Count; r++)
                        {
                            // 获取当前点
                            //
                            Collector.PointXY pt = l[r];
                            // 确定矩形范围
                            //
                            if (enable == false)
                            {
                                enable = true;
                                AllView.ToEast = pt.dEast;
                                AllView.ToWest = pt.dEast;
                                AllView.ToNorth = pt.dNorth;
                                AllView.ToSouth = pt.dNorth;
                                continue;
                            }
                            //
                            if (pt.dEast > AllView.ToEast)
                                AllView.ToEast = pt.dEast;
                            if (pt.dEast < AllView.ToWest)
                                AllView.ToWest = pt.dEast;
                            if (pt.dNorth > AllView.ToNorth)
                                AllView.ToNorth = pt.dNorth;
                            if (pt.dNorth < AllView.ToSouth)
                                AllView.ToSouth = pt.dNorth;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除指定的剖面系
        /// </summary>
        /// <param name="baseline"></param>
        public void Remove(BaseLine baseline)
        {
            // The event fires outside the lock and before removal. Renumbering then uses the
            // removed group's old lineNum, as in RemoveAt.
            if (BaseLineRemove != null)
                BaseLineRemove(baseline);
            lock (planLinesLock)
            {
                baseLines.Remove(baseline);
                ReIndex();
                ReComputeLineNums(StatusRe.Delete, baseline);
            }
        }
        /// <summary>
        /// 添加一个剖面系
        /// </summary>
        /// <param name="line"></param>
        public void Add(BaseLine line)
        {
            lock (planLinesLock)
            {
                baseLines.Add(line);
                // A new group always goes at the end, so its position is Count - 1.
                line.lineNum = baseLines.Count - 1;
                // Add mode continues from the running total. For example, with totalLineNum at 5
                // and three new lines numbered 0 to 2 within the group, the lines get 5, 6 and 7,
                // and the total becomes 8.
                ReComputeLineNums(StatusRe.Add, line);
            }
        }
        /// <summary>
        /// 当删除和添加时，重新对列表编排
        /// </summary>
        public void ReIndex()
        {
            // lineNum must equal the list position, because ReComputeLineNums and
            // GetPreLine/GetNextLine use it as an index.
            for (int i = 0; i < baseLines.Count; i++)
                baseLines[i].lineNum = i;
        }
        /// <summary>
        /// 获取所有剖面系
        /// </summary>
        public BaseLine[] BaseLines
        {
            get
            {
                lock (planLinesLock)
                    return baseLines.ToArray();
            }
        }

        /// <summary>
        /// 获取剖面系数量
        /// </summary>
        public int BaseLinesCount
        {
            get
            {
                lock (planLinesLock)
                    return baseLines.Count;
            }
        }

        /// <summary>
        /// 重新计算剖面系，并重新计算编号
        /// </summary>
        /// <param name="line"></param>
        public void ReComputeLines(BaseLine line)
        {
            // The event fires before renumbering. Modify mode then recalculates numbers from this
            // group onward, since its line count may have changed.
            line.ReCompute();
            if (ReFreshChanged != null)
                ReFreshChanged(line);
            ReComputeLineNums(StatusRe.Modify, line);
        }

        /// <summary>
        /// 指示剖面系是否被改变
        /// </summary>
        public event Action<BaseLine> ReFreshChanged;
        /// <summary>
        /// 剖面系删除事件
        /// </summary>
        public event Action<BaseLine> BaseLineRemove;

        /// <summary>
        /// 寻找一个能用的剖面系名称
        /// </summary>
        /// <returns></returns>
        public int FindAvailableIndex()
        {
            // With no groups, or no parseable names, the result is 1.
            if (baseLines.Count == 0)
                return 1;
            List<int> idlist = new List<int>();
            baseLines.ForEach(n =>
            {
                try
                {
                    // Only names made of the three-character prefix plus a number count. An empty
                    // suffix, or one that Convert.ToInt16 rejects, is skipped; the return inside
                    // the lambda skips just that group.
                    if (n.lineName.StartsWith("剖面线"))
                    {
                        string numstr = n.lineName.Substring(3, n.lineName.Length - 3);
                        if (numstr.Length == 0)
                            return;
                        int lineNumber = Convert.ToInt16(numstr);
                        idlist.Add(lineNumber);
                    }
                }
                catch
                {
                    // 转换失败
                    // 跳出
                    return;   
                }
            });
            // 排序
            idlist.Sort();
            // 寻找空缺的编号
            for (int i = 1; i <= idlist.Count; i++)
            {
                // This returns the first gap in the sorted numbers. For example, 1, 2, 4 returns
                // 3; 1, 2, 3 falls through and returns 4.
                if (idlist[i - 1] != i)
                    return i;
            }
            return idlist.Count + 1;
        }

        /// <summary>
        /// 重新计算之后子剖面线的编号
        /// </summary>
        public void ReComputeLineNums(StatusRe reStatus, BaseLine Planeline)
        {
            Line[] mylines;
            int n;
            int i;
            switch (reStatus)
            {
                case StatusRe.Delete:
                case StatusRe.Modify:
                    {
                        // At position 0 the whole list is renumbered from zero. Afterwards
                        // totalLineNum equals the line total of all groups, which the next Add
                        // continues from.
                        if (Planeline.lineNum == 0)
                        {
                            // 从第一个剖面系开始重新计算
                            //
                            totalLineNum = 0;
                            foreach (BaseLine planeline in baseLines)
                            {
                                mylines = planeline.Lines;
                                for (i = 0; i < mylines.Length; i++)
                                {
                                    Line mline = mylines[i];
                                    mline.totalNum = mline.addNum + totalLineNum;
                                }
                                totalLineNum += planeline.LineCount;
                            }
                        }
                        else if (Planeline.lineNum > 0)
                        {
                            //
                            // 根据前一部分的总序号  计算
                            //
                            BaseLine pre = baseLines[Planeline.lineNum - 1];
                            // If the preceding group has no lines, there is no last number to
                            // start from, so renumbering stops and later numbers stay as they
                            // were.
                            if (pre.LineCount - 1 < 0)
                                return;
                            mylines = pre.Lines;
                            // For example, if the previous group's last line has number 7 and this
                            // group has four lines, they become 8 to 11 and the next group starts
                            // at 12.
                            totalLineNum = mylines[pre.LineCount - 1].totalNum + 1;

                            for (n = Planeline.lineNum; n < baseLines.Count; n++)
                            {
                                BaseLine planeline = baseLines[n];
                                mylines = planeline.Lines;
                                for (i = 0; i < mylines.Length; i++)
                                {
                                    Line mline = mylines[i];
                                    mline.totalNum = mline.addNum + totalLineNum;
                                }
                                totalLineNum += planeline.LineCount;
                            }
                        }
                    }
                    break;
                case StatusRe.Add:
                    // Add mode does not look at earlier groups. It relies on totalLineNum already
                    // holding the line total of all groups before this one.
                    mylines = Planeline.Lines;
                    for (i = 0; i < mylines.Length; i++)
                    {
                        Line pline = mylines[i];
                        pline.totalNum = pline.addNum + totalLineNum;
                    }
                    totalLineNum += Planeline.LineCount;
                    break;
            }
        }
        /// <summary>
        /// 查找剖面线系
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public BaseLine FindBaseLineByLineNum(int num)
        {
            // num is matched against cumulative line counts. For example, with groups of 3 and 2
            // lines, 1 to 3 give the first group, 4 to 5 give the second, and 6 gives null. Zero
            // or below gives the first group.
            int i = 0;
            foreach (BaseLine pline in baseLines)
            {
                i += pline.LineCount;
                if (num <= i)
                    return pline;
            }
            return null;
        }

        /// <summary>
        /// 获取剖面系前一道剖面线
        /// </summary>
        /// <param name="curLine"></param>
        /// <returns></returns>
        public Line GetPreLine(Line curLine)
        {
            if (curLine != null)
            {
                if (baseLines.Contains(curLine.Container))
                {
                    // addNum is the line's 0-based position inside its group, so 0 means the first
                    // line and the neighbour lies in the previous group.
                    if (curLine.addNum == 0)
                    {
                        // 获取上一个剖面系
                        //
                        if (curLine.Container.lineNum - 1 >= 0)
                        {
                            // This indexes by lineNum, which relies on ReIndex keeping it equal to
                            // the list position. Each BaseLines access builds a new copy of the
                            // array.
                            var previousBaseLine = BaseLines[curLine.Container.lineNum - 1];
                            // An empty neighbouring group returns the same curLine instance.
                            // Returning the input unchanged is how the method signals that there
                            // is no other line.
                            if (previousBaseLine.Lines.Length == 0)
                                return curLine;

                            // The width is written onto the stored line itself before cloning, so
                            // the group keeps that change.
                            previousBaseLine.Lines[previousBaseLine.LineCount - 1].LineWidth = (int)BaseLines[curLine.Container.lineNum - 1].LineWidth;
                            return previousBaseLine.Lines[previousBaseLine.LineCount - 1].Clone() as Line;
                        }
                    }
                    else
                        // 获取上一子剖面线
                        return curLine.Container.Lines[(int)(curLine.addNum - 1)].Clone() as Line;
                }
                else
                {
                    // 查找不到此剖面线
                    return null;
                }
            }
            else
                return null;
            // 不存在前一个剖面线
            return curLine;
        }
        /// <summary>
        /// 获取后一个剖面线
        /// </summary>
        /// <param name="curLine"></param>
        /// <returns></returns>
        public Line GetNextLine(Line curLine)
        {
            // This mirrors GetPreLine. A last line in the last group falls through and returns
            // curLine itself.
            if (curLine != null)
            {
                if (baseLines.Contains(curLine.Container))
                {
                    if (curLine.addNum == curLine.Container.LineCount - 1)
                    {
                        // 获取下一个剖面系
                        //
                        if (curLine.Container.lineNum + 1 < BaseLinesCount)
                        {
                            BaseLine nextBaseLine = BaseLines[curLine.Container.lineNum + 1];
                            int childCount = nextBaseLine.Lines.Length;
                            if (childCount == 0)
                                return curLine;

                            // As in GetPreLine, the group's width is written onto its stored first
                            // line before a clone is returned.
                            nextBaseLine.Lines[0].LineWidth = (int)BaseLines[curLine.Container.lineNum + 1].LineWidth;
                            return nextBaseLine.Lines[0].Clone() as Line;
                        }
                    }
                    else
                        // 获取下一子剖面线
                        return curLine.Container.Lines[(int)(curLine.addNum + 1)].Clone() as Line;
                }
                else
                {
                    // 查找不到此剖面线
                    return null;
                }
            }
            else
                return null;
            // 不存在后一个剖面线
            return curLine;
        }
        #endregion

    }
}
