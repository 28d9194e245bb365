/*
 * Shows every vertical of a survey line as a row in a grid, with a check box beside each row that
 * chooses which verticals count toward the total and average rows at the bottom. Display calls
 * BindDataTable to build the table and fill the value lists, overlays the check boxes, and then
 * swaps the two placeholder rows for the figures from DataGrid_Average. Each check box change goes
 * through UpdateTableInfos, which rebinds the table, refills the lists from checklist and
 * recomputes the bottom rows. checklist, the value lists and dataTable are shared by all of these
 * steps and are indexed by position in surveyLine.VerticalDataList. surveyLine must be set before
 * Display runs, and Display must run before any check box event, because the later steps index
 * checklist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.GlobalConstant;
using System.Linq;
using FCollector.Functions;
using FVerticalVelocity.Properties;

namespace FVerticalVelocity
{
    public partial class FVerticalSummary : DockContent
    {
        /// <summary>
        /// The nine lists hold one entry per selected vertical, all in the same order.
        /// BindDataTable or GetListSummary fills them, and ListClear empties them. Filling them
        /// without clearing first would count each vertical twice in the totals.
        /// </summary>
        List<double> flow = new List<double>();              //单垂线流量
        List<double> area = new List<double>();              //面积
        List<double> speed = new List<double>();             //流速
        /// <summary>
        /// Direction is stored as read from the vertical, with no unit conversion.
        /// </summary>
        List<double> speeddir = new List<double>();          //流向
        List<double> depth = new List<double>();             //水深
        List<double> linelength = new List<double>();        //起点距
        List<double> interval = new List<double>();          //垂线间隔
        /// <summary>
        /// This holds the raw Dadcp value, not the unit-converted figure shown in the table column.
        /// </summary>
        List<double> ADCPDepth = new List<double>();          //ADCP的探头下沉深度hADCP
        List<double> times = new List<double>();             //数据包数量

        /// <summary>
        /// The list may contain null entries. A null entry gets no table row and no check box, but
        /// it still takes an index, so checklist positions and check box names stay aligned with
        /// this list.
        /// </summary>
        FCollector.DataStruct.FSurveyLine surveyLine;

        /// <summary>
        /// BindDataTable replaces this table, and DataGrid_Average appends rows to whichever table
        /// is current. The grid stays bound to it, so removing grid rows also removes rows from it.
        /// </summary>
        System.Data.DataTable dataTable = new System.Data.DataTable();

        List<string> rowData = new List<string>();

        /// <summary>
        /// This holds the per-vertical check box created most recently by Display.
        /// </summary>
        System.Windows.Forms.CheckBox ckBox = new CheckBox();
        /// <summary>
        /// Holds the check boxes of the non-null verticals in list order. The scroll handler moves
        /// them and the master box sets them.
        /// </summary>
        List<CheckBox> ckBoxList = new List<System.Windows.Forms.CheckBox>();
        System.Windows.Forms.CheckBox ckBoxSum = new CheckBox();
        /// <summary>
        /// Has one entry per VerticalDataList index and is true when that vertical counts in the
        /// totals. Entries for null verticals are always false, so while any null vertical exists
        /// the list never becomes all true.
        /// </summary>
        List<bool> checklist = new List<bool>();

        /// <summary>
        /// While this is 0, the next cell paint rebuilds the total and average rows once and then
        /// sets it to 1.
        /// </summary>
        public int paintFlag = 0;

        double QTotalMean = 0;

        private System.Windows.Forms.Button btnExportToExcel = new System.Windows.Forms.Button();
        private System.Windows.Forms.Button btnExportToPDF = new System.Windows.Forms.Button();
        private System.Windows.Forms.Button btnFlowResult = new System.Windows.Forms.Button();
        private System.Windows.Forms.Button btnClose = new System.Windows.Forms.Button();

        List<string> ColnameList = new List<string>();

        /// <summary>
        /// The survey-result toolbar handlers invoke this callback. When it is null, clicking those
        /// buttons does nothing.
        /// </summary>
        public Action<object, EventArgs> ShowFlowResultTable;

        public FVerticalSummary()
        {
            InitializeComponent();
        }

        public void Display()
        {
            // Counts the check boxes placed so far and sets each box's row offset.
            int a = 0;

            // With Init true every non-null vertical enters the lists, which matters because
            // checklist is still empty here.
            dataGridView1.DataSource = BindDataTable(true);
            dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[0].MinimumWidth = 70;
            dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // ColnameList is appended on every call, so a second Display call would list the
            // column names twice.
            for (int d = 0; d < dataTable.Columns.Count; d++)
            {
                ColnameList.Add(dataTable.Columns[d].ColumnName);
            }

            for (int e = 0; e < dataGridView1.Columns.Count; e++)
            {
                dataGridView1.Columns[e].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // This loop skips the last two rows, the Total and Average placeholders.
            for (int i = 0; i < dataGridView1.RowCount - 2; i++)
            {
                dataGridView1[0, i].Value = "";
                dataGridView1.EndEdit();
            }

            for (int m = dataGridView1.RowCount - 2; m < dataGridView1.RowCount; m++)
            {
                dataGridView1.Rows[m].ReadOnly = true;
            }

            AddAllCheckBox();

            // Adds one checklist entry per index, including null verticals, which stay false.
            for (int n = 0; n < surveyLine.VerticalDataList.Count(); n++)
            {
                checklist.Add(false);
                if (surveyLine.VerticalDataList[n] == null)
                {
                    continue;
                }

                ckBox = new CheckBox();
                ckBox.Checked = true;
                ckBoxList.Add(ckBox);
                // The name uses the list index n, not the row index, and UpdateTableInfos uses
                // that name to map the box back to checklist.
                ckBox.Name = "ckBox" + n.ToString();
                Rectangle rect = dataGridView1.GetCellDisplayRectangle(1, 2, true);
                ckBox.Size = new Size(13, 13);
                // Every box is offset from cell (1,2) by 38 plus 23 times a, where 23 is the row
                // template height. For example, the third box (a = 2) sits at rect.Y + 84.
                ckBox.Location = new System.Drawing.Point(rect.Location.X + dataGridView1.Columns[0].Width / 2 - 40, rect.Location.Y + 38 + 23 * a);
                ckBox.CheckedChanged += new EventHandler(ckBox_CheckedChanged);
                dataGridView1.Controls.Add(ckBox);
                checklist[checklist.Count - 1] = true;
                dataGridView1.EndEdit();
                a++;
            }

            // Removes the placeholder Total and Average rows so that DataGrid_Average can append
            // rows holding the computed values.
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
            DataGrid_Average(dataGridView1);

            // The form is resized only when the grid is at least as tall as the form's minimum
            // height.
            if (dataGridView1.Height >= this.MinimumSize.Height)
            {
                this.Height = dataGridView1.Height + 10;
            }

            // This loop acts only on boxes that are unchecked. Boxes are created checked, so at
            // this point it normally finds none.
            foreach (CheckBox box in ckBoxList)
            {
                if (!box.Checked)
                {
                    UpdateTableInfos(box);
                }
            }

            UpdateSelectLinesNum();
        }

        /// <summary>
        /// Rebuilds the table and totals for the box that changed, then refreshes the
        /// selected-vertical count.
        /// </summary>
        void ckBox_CheckedChanged(object sender, EventArgs e) //当ckbox选择状态发生改变时，修改table
        {
            CheckBox ck;
            if (sender != null)
            {
                ck = (System.Windows.Forms.CheckBox)sender;
                UpdateTableInfos(ck);
                UpdateSelectLinesNum(); // 计算选中的测线数量，并显示
            }
        }

        /// <summary>
        /// Finds the checklist index encoded in the box name. ckBoxSum's name never matches, so
        /// that box changes nothing here. For a match, it rebuilds the table with the current
        /// selection and replaces the bottom rows with recomputed totals.
        /// </summary>
        void UpdateTableInfos(System.Windows.Forms.CheckBox ckb)
        {
            for (int a = 0; a < surveyLine.VerticalDataList.Count(); a++)
            {
                if (ckb.Name == "ckBox" + a.ToString())
                {
                    checklist[a] = ckb.Checked && surveyLine.VerticalDataList[a] != null;
                    // With Init false, BindDataTable fills the lists only for checked verticals,
                    // but the table still shows a row for every vertical.
                    dataTable = BindDataTable(false);
                    dataGridView1.DataSource = dataTable;
                    ListClear();
                    GetListSummary(dataGridView1);
                    dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                    dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                    DataGrid_Average(dataGridView1);
                }
            }

            // When nothing is selected the master box is cleared. That fires
            // ckBoxSum_CheckedChanged, which cascades to every box.
            if (!checklist.Contains(true))
            {
                if (ckBoxSum.Checked == true)
                {
                    ckBoxSum.Checked = false;
                    return;
                }
            }

            // The master box is re-checked only when every entry is true, which cannot happen
            // while the list holds a null vertical.
            if (!checklist.Contains(false))
            {
                if (ckBoxSum.Checked == false)
                {
                    ckBoxSum.Checked = true;
                }
            }
        }

        void UpdateLineSelectStatus(System.Windows.Forms.CheckBox ckb)
        {
            return;
        }

        /// <summary>
        /// Counts the true checklist entries and shows the count in the toolbar text box. It shows
        /// 0 when there is no survey line or the line has no verticals.
        /// </summary>
        private void UpdateSelectLinesNum()
        {
            int i = 0;
            if (surveyLine != null && surveyLine.VerticalDataList.Count > 0)
            {
                for (int a = 0; a < checklist.Count; a++)
                {
                    if (checklist[a])
                    {
                        i++;
                    }
                }
            }

            tsbTextShow.Text = i.ToString();
        }

        /// <summary>
        /// Runs the update once per index through a detached temporary box that carries the master
        /// state, which rebuilds the table N times. It then sets each real box, and each real box
        /// whose state changes fires its own update again.
        /// </summary>
        private void ckBoxSum_CheckedChanged(object sender, EventArgs e)
        {
            for (int a = 0; a < surveyLine.VerticalDataList.Count; a++)
            {
                CheckBox ckbox = new CheckBox();
                ckbox.Name = "ckBox" + a.ToString();
                ckbox.Checked = ckBoxSum.Checked;
                ckBox_CheckedChanged(ckbox, e);
            }

            if (ckBoxList.Count > 0)
            {
                foreach (CheckBox box in ckBoxList)
                {
                    box.Checked = ckBoxSum.Checked;
                }
            }
        }

        /// <summary>
        /// The master box sits in the first row's area, 10 pixels below cell (1,1). Checked is set
        /// before the handler is attached and set to the same value afterwards, so no event fires
        /// during setup.
        /// </summary>
        private void AddAllCheckBox()
        {
            ckBoxSum = new CheckBox();
            ckBoxSum.Checked = true;
            ckBoxSum.Name = "合计";

            Rectangle rect = dataGridView1.GetCellDisplayRectangle(1, 1, true);

            ckBoxSum.Size = new Size(13, 13);
            ckBoxSum.Location = new System.Drawing.Point(rect.Location.X + dataGridView1.Columns[0].Width / 2 - 40, rect.Location.Y + 10);

            ckBoxSum.CheckedChanged += new EventHandler(ckBoxSum_CheckedChanged);
            dataGridView1.Controls.Add(ckBoxSum);
            ckBoxSum.Checked = true;
        }

        /// <summary>
        /// Each call allocates a new weak GCHandle and returns it as an IntPtr. The handle stays
        /// allocated until GCHandle.Free is called on it.
        /// </summary>
        public IntPtr getMemory(Object obj)
        {
            GCHandle handle = GCHandle.Alloc(obj, GCHandleType.WeakTrackResurrection);
            IntPtr pobj = GCHandle.ToIntPtr(handle);

            return pobj;
        }

        //创建子项目
        private System.Data.DataTable BindDataTable(bool Init)
        {
            // A fresh table replaces the previous one on every call.
            dataTable = new System.Data.DataTable();

            FCollector.Functions.UnitSystem unit = FCollector.DataStruct.IFlowSys.IFowTask.CurUnit;

            dataTable.Columns.Add(Resources.strUse, typeof(string));
            dataTable.Columns.Add(Resources.strVerticalNum, typeof(string));
            dataTable.Columns.Add(Resources.strStartDis, typeof(string));
            dataTable.Columns.Add(Resources.strWaterDepth + "(" + FCollector.Functions.UnitSystem.GetUnitName(unit.Lengthunit) + ")", typeof(string));
            dataTable.Columns.Add(Resources.strInterval, typeof(string));
            dataTable.Columns.Add(Resources.strArea + "(" + FCollector.Functions.UnitSystem.GetUnitName(unit.Areaunit) + ")", typeof(string));
            dataTable.Columns.Add(Resources.strMeanWaterVel + "(" + FCollector.Functions.UnitSystem.GetUnitName(unit.Velocityunit) + ")", typeof(string));
            dataTable.Columns.Add(Resources.strMeanWaterDir, typeof(string));
            dataTable.Columns.Add(Resources.strADCPDepth + "(" + FCollector.Functions.UnitSystem.GetUnitName(unit.Lengthunit) + ")", typeof(string));
            dataTable.Columns.Add(Resources.strTotalQ + "(" + FCollector.Functions.UnitSystem.GetUnitName(unit.Flowunit) + ")", typeof(string));
            dataTable.Columns.Add(Resources.strStartTime, typeof(string));
            dataTable.Columns.Add(Resources.strTime, typeof(string));

            // pr1 gives two decimals and pr gives one. For example, 1.234 is shown as "1.23" or
            // "1.2".
            string pr1 = "0.00";
            string pr = "0.0";
            // k tracks the position in VerticalDataList, counting null entries too, so that it
            // lines up with checklist.
            int k = 0;

            // The lists are cleared before refilling so that totals reflect only this pass.
            ListClear();

            foreach (var vdata in surveyLine.VerticalDataList)
            {
                if (vdata == null)
                {
                    k++;
                    continue;
                }

                float FlowQ = (float)iFlowUnit.ChangeFlowUnit(vdata.FlowData, unit.Flowunit);
                float Area = (float)iFlowUnit.ChangeAreaUnit(vdata.Area, unit.Areaunit);
                float vertical_speed = (float)iFlowUnit.ChangeVelocityUnit(vdata.Velocity, unit.Velocityunit);
                double Depth = iFlowUnit.ChangeLengthUnit(vdata.Depth, unit.Lengthunit);
                float DisOfFromHomeSideToVCenter = (float)iFlowUnit.ChangeLengthUnit(vdata.IP, unit.Lengthunit);

                // Every non-null vertical gets a row whatever its check state. Only the lists that
                // feed the totals depend on the selection. A StartTime of 0 is shown as "-".
                dataTable.Rows.Add("",
                                   vdata.VerticalNum,
                                   CorrectStringDatas(DisOfFromHomeSideToVCenter.ToString(pr)),
                                   CorrectStringDatas(Depth.ToString(pr)),
                                   CorrectStringDatas(iFlowUnit.ChangeLengthUnit(vdata.Wide, unit.Lengthunit).ToString(pr1)),
                                   CorrectStringDatas(Area.ToString(pr)),
                                   CorrectStringDatas(vertical_speed.ToString(pr1)),
                                   CorrectStringDatas(vdata.Direction.ToString(pr)),
                                   CorrectStringDatas(iFlowUnit.ChangeLengthUnit(vdata.Dadcp, unit.Lengthunit).ToString(pr)),
                                   CorrectStringDatas(FlowQ.ToString(pr1)),
                                   vdata.StartTime == 0 ? "-" : SecondsToDateTime(vdata.StartTime).ToString("hh:mm:ss"),
                                   vdata.PingNum);

                // Init short-circuits before checklist[k] is read, so the first call works while
                // checklist is still empty.
                if (Init || checklist[k])
                {
                    flow.Add(FlowQ);  //单垂线流量
                    area.Add(Area);              //面积
                    speed.Add(vertical_speed);
                    speeddir.Add((double)vdata.Direction);
                    depth.Add(Depth);             //水深
                    linelength.Add(DisOfFromHomeSideToVCenter);        //起点距
                    interval.Add(iFlowUnit.ChangeLengthUnit(vdata.Wide, unit.Lengthunit));          //垂线间隔
                    ADCPDepth.Add((double)vdata.Dadcp);     //ADCP的探头下沉深度hADCP
                    times.Add((double)vdata.PingNum);
                }

                k++;
            }

            // These are placeholder rows, and every caller removes them before DataGrid_Average
            // appends the computed ones.
            dataTable.Rows.Add("", Resources.strTotal, "", "", "", "", "", "", "", "", "", "");
            dataTable.Rows.Add("", Resources.strAverage, "", "", "", "", "", "", "", "", "", "");

            return dataTable;
        }

        /// <summary>
        /// Treats the value as seconds since 1970-01-01 00:00, read as UTC, because ToLocalTime
        /// converts an unspecified-kind DateTime as UTC. For example, 3600 is 01:00 UTC converted
        /// to local time.
        /// </summary>
        private DateTime SecondsToDateTime(double second)
        {
            DateTime basetime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return basetime.AddSeconds(second).ToLocalTime();
        }

        /// <summary>
        /// Turns an empty string, or a value equal to one of the listed markers, into "空". Because
        /// the check runs on the already formatted text, it sees the rounded value. For example,
        /// -32768 formatted as "-32768.0" parses back to -32768 and returns "空".
        /// </summary>
        private string CorrectStringDatas(string str)
        {
            if (str == "")
            {
                return "空";
            }

            double data = Convert.ToDouble(str);

            if (data == 32767 || data == -32768 || data == -32.768 || data == 32.767 ||
                data == 327.67 || data == -327.68)
            {
                return "空";
            }

            return str;
        }

        /// <summary>
        /// Returns with no bottom rows when the line has no verticals. Otherwise it appends a Total
        /// row (interval, area and flow sums) and an Average row computed from the current lists.
        /// Callers must first remove the previous two bottom rows and fill the lists.
        /// </summary>
        private void DataGrid_Average(DataGridView dv)
        {
            if (this.surveyLine.VerticalDataList.Count() <= 0)
            {
                return;
            }

            //获取汇总流量
            double sumq = GetSum(flow, false);

            //获取汇总面积
            double sumArea = GetSum(area, false);

            //获取汇总间隔
            double sumInterval = GetSum(interval, false);

            //合计
            dataTable.Rows.Add("",
                               Resources.strTotal,
                               "",
                               "",
                               CorrectStringDatas(sumInterval.ToString("0.0")),
                               CorrectStringDatas(sumArea.ToString("0.00")),
                               "",
                               "",
                               "",
                               CorrectStringDatas(sumq.ToString("0.00")),
                               "",
                               "");

            //计算平均流速 = 汇总流量 / 汇总面积 (taken back to m³/s and m², then converted like the vertical speeds)
            double averageSpeed = iFlowUnit.ChangeVelocityUnit(sumq / sumArea * iFlowUnit.ChangeAreaUnit(1, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Areaunit) / iFlowUnit.ChangeFlowUnit(1, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Flowunit), FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit);

            //计算平均流向
            double averageSpeedDir = GetAverageDirection(speeddir);

            //计算平均水深 = 汇总面积 / 汇总间隔 (taken back to m² and m, then converted like the vertical depths)
            double averageDepth = iFlowUnit.ChangeLengthUnit(sumArea / sumInterval * iFlowUnit.ChangeLengthUnit(1, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit) / iFlowUnit.ChangeAreaUnit(1, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Areaunit), FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);

            // Zero ping counts are left out. For example, counts [10, 0, 20] average to 15.
            double averageIntime = GetAverage(times.Where(x => x != 0).ToList(), false);

            //平均
            dataTable.Rows.Add("",
                               Resources.strAverage,
                               "",
                               CorrectStringDatas(averageDepth.ToString("0.0")),
                               "",
                               "",
                               CorrectStringDatas(averageSpeed.ToString("0.00")),
                               CorrectStringDatas(averageSpeedDir.ToString("0.0")),
                               "",
                               "",
                               "",
                               CorrectStringDatas(averageIntime.ToString("0.0")));
        }

        /// <summary>
        /// With check true, only values that FMath.IsValid accepts count. If none pass, the result
        /// is 0/0, which is NaN. An empty list returns 0. For example, [2, 4] gives 3.
        /// </summary>
        public double GetAverage(List<double> arr, bool check)
        {
            if (arr.Count > 0)
            {
                double sum_value = 0;
                int count_value = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    if (check)
                    {
                        if (FCollector.Functions.FMath.IsValid((float)arr[i]))
                        {
                            sum_value += arr[i];
                                count_value ++;
                        }
                    }
                    else
                    {
                        sum_value += arr[i];
                            count_value++;
                    }
                }

                    return sum_value / count_value;
            }

            return 0;
        }

        /// <summary>
        /// Averages compass directions as unit vectors, so 350 and 10 give 0 rather than 180. An
        /// empty list returns 0, a list with no valid value returns NaN, and results always fall in
        /// [0, 360).
        /// </summary>
        private double GetAverageDirection(List<double> arr)
        {
            if (arr.Count == 0)
            {
                return 0;
            }

            double sumSin = 0;
            double sumCos = 0;
            int count_value = 0;
            foreach (double d in arr)
            {
                if (FCollector.Functions.FMath.IsValid((float)d))
                {
                    double r = d * Math.PI / 180.0;
                    sumSin += Math.Sin(r);
                    sumCos += Math.Cos(r);
                    count_value++;
                }
            }

            if (count_value == 0)
            {
                return double.NaN;
            }

            double deg = Math.Atan2(sumSin, sumCos) * 180.0 / Math.PI;
            // Atan2 returns a value from -180 to 180, and negative results are shifted into range.
            // For example, -90 becomes 270.
            return deg < 0 ? deg + 360 : deg;
        }

        /// <summary>
        /// Returns 0 for an empty list. With check true, values that FMath.IsValid rejects are
        /// skipped. For example, [1.5, 2.5] gives 4.
        /// </summary>
        public double GetSum(List<double> arr, bool check)
        {
            if (arr.Count > 0)
            {
                double sum_value = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    if (check)
                    {
                        if (FCollector.Functions.FMath.IsValid((float)arr[i]))
                        {
                            sum_value += arr[i];
                        }
                    }
                    else
                    {
                        sum_value += arr[i];
                    }
                }

                return sum_value;
            }

            return 0;
        }

        /// <summary>
        /// Must run before any refill of the lists, otherwise the totals would double count.
        /// </summary>
        private void ListClear()
        {
            times.Clear();
            flow.Clear();
            speeddir.Clear();
            linelength.Clear();
            depth.Clear();
            area.Clear();
            speed.Clear();

            ADCPDepth.Clear();
            interval.Clear();
        }

        //数据表cell内容改变后，更新统计框，不含反值
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on clicks in the first column of data rows. Header clicks and the two
            // bottom rows are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex != 0)
            {
                return;
            }

            string a = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
            if (e.RowIndex >= dataGridView1.RowCount - 2)
            {
                return;
            }

            // The text "False" becomes true, and any other value becomes false. The totals are
            // then rebuilt.
            if (a == "False")
            {
                dataGridView1[e.ColumnIndex, e.RowIndex].Value = true;
            }
            else
            {
                dataGridView1[e.ColumnIndex, e.RowIndex].Value = false;
            }

            dataGridView1.EndEdit();
            ListClear();
            GetListSummary(dataGridView1);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
            DataGrid_Average(dataGridView1);
        }

        /// <summary>
        /// Refills the lists from checklist, reading every vertical index. Null verticals are
        /// always unchecked, so they are skipped before Clone. checklist must hold one entry per
        /// vertical, as Display builds it.
        /// </summary>
        private void GetListSummary(DataGridView dv)
        {
            FCollector.Functions.UnitSystem unit = FCollector.DataStruct.IFlowSys.IFowTask.CurUnit;

            int count = System.Linq.Enumerable.Count(surveyLine.VerticalDataList);
            for (int i = 0; i < count; i++)
            {
                bool check = checklist[i];
                if (check == false)
                {
                    continue;
                }

                // Values are read from a clone of the vertical, not from the list entry itself.
                FCollector.DataStruct.VerticalData vdata = (FCollector.DataStruct.VerticalData)surveyLine.VerticalDataList[i].Clone();

                float FlowQ = (float)iFlowUnit.ChangeFlowUnit(vdata.FlowData, unit.Flowunit);                                      //流量
                float Area = (float)iFlowUnit.ChangeAreaUnit(vdata.Area, unit.Areaunit);                                                //面积
                float vertical_speed = (float)iFlowUnit.ChangeVelocityUnit(vdata.Velocity, unit.Velocityunit);
                double Depth = iFlowUnit.ChangeLengthUnit(vdata.Depth, unit.Lengthunit);
                float DisOfFromHomeSideToVCenter = (float)iFlowUnit.ChangeLengthUnit(vdata.IP, unit.Lengthunit);

                flow.Add(FlowQ);
                area.Add(Area);              //面积
                speed.Add(vertical_speed);
                speeddir.Add((double)vdata.Direction);
                depth.Add(Depth);
                linelength.Add(DisOfFromHomeSideToVCenter);
                interval.Add(iFlowUnit.ChangeLengthUnit(vdata.Wide, unit.Lengthunit));
                ADCPDepth.Add((double)vdata.Dadcp);     //ADCP的探头下沉深度hADCP
                times.Add((double)vdata.PingNum);
            }
        }

        /// <summary>
        /// Sets DialogResult to OK whenever the form closes, including through the window's own
        /// close button.
        /// </summary>
        private void FlowSummary_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// On the first paint only, this removes the two bottom rows and appends fresh ones from
        /// the unchanged lists. paintFlag is public, so code outside this class can reset it to
        /// force another rebuild.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (paintFlag == 0)
            {
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                DataGrid_Average(dataGridView1);
                paintFlag = 1;
            }
        }

        private void btnFlowResult_Click(object sender, EventArgs e)
        {
           // Invokes the callback only when one is set.
           this.ShowFlowResultTable?.Invoke(sender,e);
        }

        /// <summary>
		    /// 关闭流速实测汇总窗口
		    /// </summary>
		    /// <param name="sender">触发对象</param>
		    /// <param name="e">触发事件</param>
		    private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExportToPDF_Click(object sender, EventArgs e)
        {
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
        }

        private void WriteInformation(DataGridView dgv, string path)
        {
        }

        private void tsbServeyResult_Click(object sender, EventArgs e)
        {
            this.ShowFlowResultTable?.Invoke(sender,e);
        }

        /// <summary>
        /// Clearing the master box cascades through ckBoxSum_CheckedChanged and deselects every
        /// vertical.
        /// </summary>
        private void tsbClearSelect_Click(object sender, EventArgs e)
        {
            ckBoxSum.Checked = false;
        }

        /// <summary>
        /// The boxes are child controls, not cells, so they do not scroll with the rows. Each
        /// scroll unit moves them 23 pixels, one row height, the opposite way.
        /// </summary>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            // Horizontal scrolling is ignored, so the boxes keep their x position.
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }

            if (ckBoxList.Count > 0)
            {
                for (int a = 0; a < ckBoxList.Count; a++)
                {
                    // For example, scrolling down two rows gives a factor of 2, which moves each
                    // box up 46 pixels. ckBoxSum is not in ckBoxList, so it does not move.
                    int y_factor = e.NewValue - e.OldValue;
                    int x = ckBoxList[a].Location.X;
                    int y = ckBoxList[a].Location.Y;

                    y -= y_factor * 23;
                    ckBoxList[a].Location = new System.Drawing.Point(x, y);
                }
            }
        }
    }
}
