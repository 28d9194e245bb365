/*
 * Lets a user enter or import a cross-section profile of point number, distance and level, plots
 * it, and fits three area coefficients shown in numA1 to numA3. On calculation, levels are rebased
 * on the first level above 100. The range between the lowest point and the lower of the two end
 * levels is cut into 1000 water levels, HAreaCaculate.AreaCaculate gives an area for each, and
 * HAreaCaculate.MultiLine fits the coefficients. The m_State value passed to the constructor
 * decides where the starting coefficients come from and whether OK and Cancel are shown. It also
 * decides where OK writes the coefficients back: the line's BackParam, the global Param and, for
 * some states, the config file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using FCollector.Functions;
using iHCollector.Controls;
using System.Drawing;
using FCollector.Controls;
using iHCollector.Functions;
using iHCollector.DataStruct;

namespace solviRio.SystemSet
{
    /// <summary>
    /// 面积设置窗体类
    /// </summary>
    public class AreaSetupForm : Form
    {
        /// <summary>
        /// Profile table shared by import, plotting and calculation; once it is set by an Excel
        /// import or by the first manual calculation, btCaculate_Click reuses it and does not read
        /// the grid again.
        /// </summary>
        DataTable data;
        /// <summary>
        /// Survey line whose CurParam or BackParam supplies the starting coefficients and whose
        /// BackParam receives them on OK in states 2 and 3; it is null when the parameterless
        /// constructor is used.
        /// </summary>
        private HSurveyLine line;
        /// <summary>
        /// Filled by RefreshDataGridView for the plot only; btCaculate_Click works on its own local
        /// double arrays of the same names.
        /// </summary>
        private List<float> distance;//水平距离离散值        
        private List<float> elevation;//铅直高程离散值
        /// <summary>
        /// Only loaded in state 0, so it stays null in every other state.
        /// </summary>
        private string cmd;//命令行指令
        /// <summary>
        /// Mode 0 to 3 as handled in InitControl: 0 loads the saved command, 1 shows CurParam
        /// read-only, 2 and 3 edit BackParam, and only 3 shows OK and Cancel.
        /// </summary>
        public int m_State;

        /// <summary>
        /// 初始化   
        /// </summary>
        public AreaSetupForm()
        {
            InitializeComponent();
            // Created here so the lists are never null before the first plot replaces them.
            distance = new List<float>();
            elevation = new List<float>();
        }
        public AreaSetupForm(HSurveyLine line, int state) : this()
        {
            this.line = line;
            m_State = state;
            // Must run after line and m_State are assigned, because both decide which values are
            // loaded.
            InitControl();
        }
        /// <summary>
        /// 初始化控件值
        /// </summary>
        private void InitControl()
        {
            // Values outside 0 to 3 change no control state and fall through to the saved-command
            // branch with cmd still null.
            switch (m_State)
            {
                case 0:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = true;
                    // The config file path is the application start-up folder joined with
                    // ConstSet.LASTCONFIG_PATH; WriteValue writes to the same file.
                    FCollector.Functions.LastConfig config = new FCollector.Functions.LastConfig(Application.StartupPath + ConstSet.LASTCONFIG_PATH);
                    cmd = config.LoadLastPara(null, ConstSet.GLOBALSET_GRAPHPARAM, ConstSet.LASTCONFIG_AREAPRARM);
                    break;
                case 1:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    // Disabling the whole form makes state 1 a read-only view of the current
                    // parameters.
                    this.Enabled = false;
                    break;
                case 2:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = true;
                    break;
                case 3:
                    this.btOK.Visible = true;
                    this.btCancel.Visible = true;
                    this.Enabled = true;
                    break;
            }
            // Any failure while loading, such as a null line, a null or short cmd, text that does
            // not parse, or a value outside the controls' range, ends in the 1,1,1 defaults below.
            try
            {
                if (m_State == 1)
                {
                    // State 1 shows the line's current parameters, while states 2 and 3 show and
                    // later edit its BackParam.
                    this.numA1.Value = Convert.ToDecimal(line.CurParam.AreaCoff1);
                    this.numA2.Value = Convert.ToDecimal(line.CurParam.AreaCoff2);
                    this.numA3.Value = Convert.ToDecimal(line.CurParam.AreaCoff3);
                }
                else if (m_State == 2 || m_State == 3)
                {
                    this.numA1.Value = Convert.ToDecimal(line.BackParam.AreaCoff1);
                    this.numA2.Value = Convert.ToDecimal(line.BackParam.AreaCoff2);
                    this.numA3.Value = Convert.ToDecimal(line.BackParam.AreaCoff3);
                }
                else
                {

                    // The saved command has the form "A a1,a2,a3" as written by WriteValue; two
                    // characters are skipped before splitting on commas, and fewer than three
                    // values fall back to 1,1,1.
                    string[] list = cmd.Substring(2).Split(',');
                    if (list.Length > 2)
                    {
                        this.numA1.Value = decimal.Parse(list[0]);
                        this.numA2.Value = decimal.Parse(list[1]);
                        this.numA3.Value = decimal.Parse(list[2]);
                    }
                    else
                    {
                        this.numA1.Value = 1;
                        this.numA2.Value = 1;
                        this.numA3.Value = 1;
                    }
                }
            }
            catch
            {
                // Same 1,1,1 default as the short-command case, so the controls always start with
                // a value.
                this.numA1.Value = 1;
                this.numA2.Value = 1;
                this.numA3.Value = 1;
            }
        }
        /// <summary>
        /// 字符串空校验
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string ConvertNullToString(string value)
        {
            // Returns the empty string for null and the input unchanged otherwise.
            if (value == null) return "";
            return value;
        }
        /// <summary>
        /// 数据源更改
        /// </summary>
        /// <param name="table"></param>
        private void RefreshDataGridView(DataTable table)
        {
            try
            {
                // Axis limits are zeroed before new data is set, so the previous profile's extent
                // does not carry over.
                ptArea.MaxX = 0;
                ptArea.MaxY = 0;
                ptArea.MinY = 0;
                DisplayLineData dis = new DisplayLineData();
                List<PointF> p = new List<PointF>();
                // Fresh lists replace those from any earlier plot, so points never accumulate
                // across imports.
                distance = new List<float>();
                elevation = new List<float>();
                        
                dis.PenColor = Color.Black;
                dis.DisplayType = 0;
                dis.PenStyle = DashStyle.Solid;//设置曲线颜色、线型等属性        
                dis.PenLine = 1.8f;
                foreach (DataRow row in table.Rows)
                {
                    try
                    {
                        // Column 1 is distance and column 2 is level; rows for which
                        // ToolFunction.Justice2 returns true on the distance text are skipped, and
                        // a row that fails to convert is dropped by the inner catch.
                        if (!iHCollector.Functions.ToolFunction.Justice2(row.ItemArray[1].ToString()))
                        {
                            distance.Add(Convert.ToSingle(row.ItemArray[1]));
                            elevation.Add(Convert.ToSingle(row.ItemArray[2]));
                        }
                    }
                    catch { }
                }
                // Pairs the two lists by index into plot points in table order.
                for (int i = 0; i < distance.Count; i++)
                {
                    p.Add(new PointF(distance[i], elevation[i]));
                }
                dis.AddData(p.ToArray());//添加点（distance[i], elevation[i]）        
                ptArea.SetDisplayData(dis);//绘制图线
            }
            catch
            {

                // Any failure of the whole plotting step is reported as a file-format error.
                MessageBox.Show(Properties.Resources.StrFileFormatError);
            }
        }
        /// <summary>
        /// 计算面积主要函数及算法
        /// </summary>
        /// <param name="max">水位上限</param>
        /// <param name="min">水位下限</param>
        /// <param name="randomNum">将最大值和最小值之间切分成randomNum份，每份的长度赋值给变量k</param>
        /// <param name="evelation">高程离散值</param>
        /// <param name="distance">距离离散值</param>
        /// <param name="hArray">各分段处的水位值 k * n + min</param>
        /// <param name="areaArray">各分段水位对应的面积值</param>
        /// <returns>返回值</returns>
        private bool CaculateH(double max, double min, int randomNum, double[] evelation, double[] distance, ref double[] hArray, ref double[] areaArray)
        {
            try
            {
                List<double> hLst = new List<double>();//存水位h
                List<double> areaLst = new List<double>();//存面积值m2
                // For example, max 2.0, min 0.0 and randomNum 1000 give k = 0.002.
                double k = (max - min) / randomNum;//将最大值和最小值之间切分成randomNum份，每份的长度赋值给变量k
                // Counting from 1 makes the first level min + k and the last exactly max, so the
                // bed level min itself is never evaluated; in the example above the levels run
                // 0.002, 0.004 … 2.000.
                int n = 1;
                while (n <= randomNum)
                {
                    hLst.Add(k * n + min);//k*n+min 为当前分段的水位值
                    // The area at each level comes from HAreaCaculate.AreaCaculate over the whole
                    // profile, and each level and area pair is also written to the log.
                    areaLst.Add(iHDataProcess.HAreaCaculate.AreaCaculate(k * n + min, evelation, distance));
                    //计算当前水位下的面积值
                    iHCollector.Functions.HLogFunction.Log("k * n + min:" + (k * n + min).ToString() + "," + "areaLst:" + areaLst[areaLst.Count - 1].ToString());
                    n++;
                }
                // The ref arrays are assigned only after every level has been computed, so on
                // failure the caller keeps its own empty arrays.
                hArray = hLst.ToArray();//转换为Array数组
                areaArray = areaLst.ToArray();//转换为Array数组
                return true;
            }
            catch{
                // Any exception from the area routine or the log makes the whole calculation
                // report failure.
                return false;
            }
        }
        /// <summary>
        /// 保存参数到配置文件
        /// </summary>
        /// <param name="section">配置文件</param>
        private void WriteValue(string section)
        {
            FCollector.Functions.LastConfig config = new FCollector.Functions.LastConfig(Application.StartupPath + ConstSet.LASTCONFIG_PATH);//求出配置文件所储存的路径
            // Stored under key LASTCONFIG_AREAPRARM as "A " followed by the three values joined by
            // commas; InitControl reads this back in state 0 by skipping the first two characters.
            config.INIWriteValue(section, ConstSet.LASTCONFIG_AREAPRARM, "A " + this.numA1.Value.ToString() + "," + this.numA2.Value.ToString() + "," + this.numA3.Value.ToString());
        }
        /// <summary>
        /// 传参，向iHCollector.DataStruct.iHFlowCommand.IA传参
        /// </summary>
        /// <returns></returns>
        public void GetParam()
        {
            // Each coefficient is converted to float and formatted with four decimals, e.g. 0.5
            // becomes "A 0.5000,…", and the string is placed in the global command IA.
            iHCollector.DataStruct.iHFlowSys.Command.IA = "A " + Convert.ToSingle(this.numA1.Value).ToString("0.0000") + "," + Convert.ToSingle(this.numA2.Value).ToString("0.0000") + "," + Convert.ToSingle(this.numA3.Value).ToString("0.0000");
        }
        /// <summary>
        /// 计算按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCaculate_Click(object sender, EventArgs e)
        {
            // With no imported table, the grid is copied and plotted first.
            if (data == null)
            {
                // A row count of 1 means only the grid's empty new-row placeholder is present.
                if (dgvData.RowCount == 1) return;
                data = GetDataTableFromManualInput(dgvData);
                RefreshDataGridView(data);
            }
            List<double> distanceLst = new List<double>();//声明Double型数组变量
            List<double> elevationLst = new List<double>();//声明Double型数组变量
            double[] hArray = new double[0];//声明Double型数组变量
            double[] areaArray = new double[0];//声明Double型数组变量
            double[] areaParam = new double[0];//声明Double型数组变量
            double[] distance;//声明Double型数组变量
            double[] elevation;//声明Double型数组变量
            double before = 0;
            foreach (DataRow row in data.Rows)
            {
                try
                {
                    if (!iHCollector.Functions.ToolFunction.Justice2(row.ItemArray[1].ToString()))
                    {
                        distanceLst.Add(Convert.ToDouble(row.ItemArray[1]));
                        double level = Convert.ToDouble(row.ItemArray[2]);
                        // The first level above 100 becomes the baseline, and it and every later
                        // level are stored relative to it; rows before it keep their raw value.
                        // Levels 105.2, 103.0, 105.5 become 0, -2.2, 0.3.
                        if (level > 100 && before == 0) before = level;
                        elevationLst.Add(Convert.ToDouble(row.ItemArray[2]) - before);
                    }
                }
                catch
                {
                }
            }
            // Without any usable row there is nothing to slice, and the coefficient boxes keep
            // their values.
            if (elevationLst.Count == 0) return;

            double max;
            // The upper level is the lower of the two end points, so water never rises above
            // either bank; with ends 0 and 0.3, max is 0.
            if (elevationLst[0] <= elevationLst.Last()) max = elevationLst[0];
            else max = elevationLst.Last();
            // The lowest point of the profile is the bottom of the level range; in the example
            // above it is -2.2.
            double min = elevationLst.Min();

            distance = distanceLst.ToArray();//距离离散值
            elevation = elevationLst.ToArray();//高程离散值

            // The range is cut into 1000 levels; if the area step fails, the coefficients are left
            // unchanged.
            if (!CaculateH(max, min, 1000, elevation, distance, ref hArray, ref areaArray))
                return;

            // MultiLine receives the 1000 level and area pairs together with 1000 and 2; the first
            // three entries of its result are used as the coefficients.
            areaParam = iHDataProcess.HAreaCaculate.MultiLine(hArray, areaArray, 1000, 2);

            // Values are rounded to three places to match the controls' DecimalPlaces.
            this.numA1.Value = Math.Round(Convert.ToDecimal(areaParam[0]), 3);
            this.numA2.Value = Math.Round(Convert.ToDecimal(areaParam[1]), 3);
            this.numA3.Value = Math.Round(Convert.ToDecimal(areaParam[2]), 3);
        }
        

        /// <summary>
        /// 将DataGridVidw中的数据存储到DataTable中
        /// </summary>
        /// <returns>DataTable</returns>
        /// <param name="dgv">Dgv.</param>
        public DataTable GetDataTableFromManualInput(DataGridView dgv)
        {
            //先“搭”好DataTable的架构
            if (dgv.Rows.Count == 0)
                return null;
            // Only visible grid columns become table columns, typed as string when the grid column
            // has no ValueType.
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn dc in dgv.Columns)
            {
                if (!dc.Visible) continue;
                Type type = dc.ValueType;
                if (type == null) type = typeof(string);
                dt.Columns.Add(dc.Name, type);
            }
            //将DataGridView中的数据导入到DataTable中
            foreach (DataGridViewRow dvr in dgv.Rows)
            {
                // The grid's editing placeholder row holds no entered data.
                if (dvr.IsNewRow) continue;
                //在dt中添加一行数据
                DataRow newRow = dt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Cells are copied by position, and null cells become DBNull because a DataRow
                    // does not accept null.
                    if (i >= dvr.Cells.Count) continue;
                    newRow[i] = dvr.Cells[i].Value == null ? DBNull.Value : dvr.Cells[i].Value; //解决不允许valuetype为dbnull
                }
                dt.Rows.Add(newRow);
            }
            return dt;
        }

        /// <summary>
        /// 从Excel导入数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = FCollector.DataStruct.IFlowSys.OpenFileInitPath;
            ofd.Filter = "Excel 2003 (*.xls)|*.xls|Excel 2007 (*.xlsx)|*.xlsx";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() != DialogResult.OK) return;

            // Captured before DataSource is cleared below.
            DataTable table = (DataTable)dgvData.DataSource;
            data = iHDataProcess.ExcelDataProcess.ReadExcelData(ofd.FileName);
            int index = 0;
            if (data == null) return;
            dgvData.DataSource = null;
            // The first three spreadsheet columns are renamed to Num, Distance and Level, so the
            // file needs at least three columns.
            data.Columns[0].ColumnName = "Num";
            data.Columns[1].ColumnName = "Distance";
            data.Columns[2].ColumnName = "Level";
            if (table == null) table = new DataTable();
            table.Columns.Add("Num", typeof(double));
            table.Columns.Add("Distance", typeof(double));
            table.Columns.Add("Level", typeof(double));
            table.Rows.Clear();
            // Only the first row is checked; a sheet wider than three columns is rejected,
            // although data already holds it.
            if (data.Rows[0].ItemArray.Length > 3)
            {
                MessageBox.Show(Properties.Resources.StrFileFormatError);
                return;
            }
            // The grid is rebuilt row by row rather than bound to the imported table.
            dgvData.Rows.Clear();
            for (int i = 0; i < data.Rows.Count; i++)
            {
                double pointNumber = 0;
                double dist = 0;
                double level = 0;
                // A row is kept only if all three cells parse as numbers, so header or text rows
                // are dropped from the grid.
                if (!double.TryParse(data.Rows[i][0].ToString(), out pointNumber)) continue;
                if (!double.TryParse(data.Rows[i][1].ToString(), out dist)) continue;
                if (!double.TryParse(data.Rows[i][2].ToString(), out level)) continue;
                index = dgvData.Rows.Add();
                dgvData.Rows[index].Cells[0].Value = pointNumber;
                dgvData.Rows[index].Cells[1].Value = dist;
                dgvData.Rows[index].Cells[2].Value = level;
            }
            // Sorting is disabled so the grid keeps the imported point order.
            for (int i = 0; i < dgvData.Columns.Count; i++)
            {
                dgvData.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // The plot is drawn from the raw imported table, whose non-numeric rows
            // RefreshDataGridView drops through its per-row catch.
            RefreshDataGridView(data);
        }

        /// <summary>
        /// 数据输出至Excel中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOutPut_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            //设置对话框的标题
            dialog.Title = Properties.Resources.strDataOutput;
            //设置对话框文件类型的过滤器   
            dialog.Filter = "Excel 2003 (*.xls)|*.xls|Excel 2007 (*.xlsx)|*.xlsx";
            dialog.RestoreDirectory = true;

            //弹出保存文件对话框
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is stored in IFlowSys.FileHistoryPath before the export is
                // attempted.
                FCollector.DataStruct.IFlowSys.FileHistoryPath = dialog.FileName;
                try
                {
                    DataTable table = iHDataProcess.ExcelDataProcess.DataGridViewToDatatable(dgvData);
                    int typefilter = 0;
                    // FilterIndex is 1-based; the first filter selects the .xls format code 0, and
                    // the second selects code 1 for .xlsx.
                    if (dialog.FilterIndex == 1)
                    {
                        //2003-excel 表格格式
                        typefilter = 0;
                    }
                    else if (dialog.FilterIndex == 2 || dialog.FilterIndex == 3)
                    {
                        //2007-excel 表格格式
                        typefilter = 1;
                    }

                    iHDataProcess.ExcelDataProcess.DataTableToExcel(table, dialog.FileName, typefilter);
                    MessageBox.Show(Properties.Resources.strFileSaveCompleted);
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.strFileSaveFailed);
                }
            }
        }

        /// <summary>
        /// 按钮取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 按钮确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btOK_Click(object sender, EventArgs e)
        {
            // In states 2 and 3 the edited values go back into the line's BackParam.
            if (m_State == 2 || m_State == 3)
            {
                line.BackParam.AreaCoff1 = Convert.ToSingle(this.numA1.Value);
                line.BackParam.AreaCoff2 = Convert.ToSingle(this.numA2.Value);
                line.BackParam.AreaCoff3 = Convert.ToSingle(this.numA3.Value);
            }
            // The global parameters are updated in every state.
            iHCollector.DataStruct.iHFlowSys.Param.AreaCoff1 = Convert.ToSingle(this.numA1.Value);
            iHCollector.DataStruct.iHFlowSys.Param.AreaCoff2 = Convert.ToSingle(this.numA2.Value);
            iHCollector.DataStruct.iHFlowSys.Param.AreaCoff3 = Convert.ToSingle(this.numA3.Value);
            // Only states other than 2 and 3 save the values to the config file, which is where
            // state 0 loads them from next time.
            if (m_State != 2 && m_State != 3)
            {
                WriteValue(ConstSet.GLOBALSET_GRAPHPARAM);
            }
            // Setting DialogResult to OK lets a caller using ShowDialog see that the values were
            // accepted.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAdd_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgvr = new DataGridViewRow();
            // Adds an empty row for manual point entry.
            dgvData.Rows.Add(dgvr);
        }
        /// <summary>
        /// 删除选中数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDelete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dvr in dgvData.SelectedRows)
            {
                // The grid's new-row placeholder cannot be removed, so it is skipped.
                if (dvr.IsNewRow) continue;
                dgvData.Rows.Remove(dvr);
            }
        }

        /// <summary>
        /// 限定面积参数范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numA1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the value inside the control's range of -1,000,000 to 1,000,000; setting Value
            // here raises ValueChanged again, which then passes both checks.
            if (this.numA1.Value < this.numA1.Minimum)
            {
                this.numA1.Value = this.numA1.Minimum;
                return;
            }
            if (this.numA1.Value > this.numA1.Maximum)
            {
                this.numA1.Value = this.numA1.Maximum;
                return;
            }
        }
        /// <summary>
        /// 限定面积参数范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numA2_ValueChanged(object sender, EventArgs e)
        {
            // Same clamping as numA1, applied to the second coefficient.
            if (this.numA2.Value < this.numA2.Minimum)
            {
                this.numA2.Value = this.numA2.Minimum;
                return;
            }
            if (this.numA2.Value > this.numA2.Maximum)
            {
                this.numA2.Value = this.numA2.Maximum;
                return;
            }
            
        }
        /// <summary>
        /// 限定面积参数范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numA3_ValueChanged(object sender, EventArgs e)
        {
            // Same clamping as numA1, applied to the third coefficient.
            if (this.numA3.Value < this.numA3.Minimum)
            {
                this.numA3.Value = this.numA3.Minimum;
                return;
            }
            if (this.numA3.Value > this.numA3.Maximum)
            {
                this.numA3.Value = this.numA3.Maximum;
                return;
            }
        }
        /// <summary>
        /// 清除资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns ptArea, before the base form disposes
            // its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaSetupForm));
            FCollector.Controls.GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numA3 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numA2 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numA1 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDist = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btInput = new System.Windows.Forms.Button();
            this.btOutPut = new System.Windows.Forms.Button();
            this.btCaculate = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btAdd = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.ptArea = new FCollector.Controls.PlotViewer(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numA3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptArea)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numA3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numA2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numA1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numA3
            // 
            resources.ApplyResources(this.numA3, "numA3");
            this.numA3.DecimalPlaces = 3;
            this.numA3.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numA3.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numA3.Name = "numA3";
            this.numA3.ValueChanged += new System.EventHandler(this.numA3_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numA2
            // 
            resources.ApplyResources(this.numA2, "numA2");
            this.numA2.DecimalPlaces = 3;
            this.numA2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numA2.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numA2.Name = "numA2";
            this.numA2.ValueChanged += new System.EventHandler(this.numA2_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numA1
            // 
            resources.ApplyResources(this.numA1, "numA1");
            this.numA1.DecimalPlaces = 3;
            this.numA1.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numA1.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numA1.Name = "numA1";
            this.numA1.ValueChanged += new System.EventHandler(this.numA1_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // dgvData
            // 
            resources.ApplyResources(this.dgvData, "dgvData");
            this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dgvData.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNum,
            this.colDist,
            this.colLevel});
            this.dgvData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvData.Name = "dgvData";
            this.dgvData.RowTemplate.Height = 23;
            // 
            // colNum
            // 
            resources.ApplyResources(this.colNum, "colNum");
            this.colNum.Name = "colNum";
            // 
            // colDist
            // 
            resources.ApplyResources(this.colDist, "colDist");
            this.colDist.Name = "colDist";
            // 
            // colLevel
            // 
            resources.ApplyResources(this.colLevel, "colLevel");
            this.colLevel.Name = "colLevel";
            // 
            // btInput
            // 
            resources.ApplyResources(this.btInput, "btInput");
            this.btInput.Name = "btInput";
            this.btInput.UseVisualStyleBackColor = true;
            this.btInput.Click += new System.EventHandler(this.btInput_Click);
            // 
            // btOutPut
            // 
            resources.ApplyResources(this.btOutPut, "btOutPut");
            this.btOutPut.Name = "btOutPut";
            this.btOutPut.UseVisualStyleBackColor = true;
            this.btOutPut.Click += new System.EventHandler(this.btOutPut_Click);
            // 
            // btCaculate
            // 
            resources.ApplyResources(this.btCaculate, "btCaculate");
            this.btCaculate.Name = "btCaculate";
            this.btCaculate.UseVisualStyleBackColor = true;
            this.btCaculate.Click += new System.EventHandler(this.btCaculate_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btAdd
            // 
            resources.ApplyResources(this.btAdd, "btAdd");
            this.btAdd.Name = "btAdd";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDelete
            // 
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.Name = "btDelete";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // ptArea
            // 
            resources.ApplyResources(this.ptArea, "ptArea");
            this.ptArea.BackColor = System.Drawing.SystemColors.Window;
            this.ptArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ptArea.Checked = false;
            this.ptArea.CoordMode = FCollector.Controls.CoordModeType.原点;
            this.ptArea.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("ptArea.CurserPoint")));
            this.ptArea.DADCP = 0.075F;
            this.ptArea.Data = null;
            this.ptArea.DisplayName = "";
            this.ptArea.Extremum = true;
            this.ptArea.GradationData = gradientColor1;
            this.ptArea.HRulerDisplay = FCollector.Controls.HRulerType.Center;
            this.ptArea.HRulerFormat = "";
            this.ptArea.HScale = 26.3F;
            this.ptArea.IsCursor = false;
            this.ptArea.IsMouse = false;
            this.ptArea.IsMouseWheel = true;
            this.ptArea.IsMove = false;
            this.ptArea.IsToolTip = false;
            this.ptArea.MaxX = 10F;
            this.ptArea.MaxY = 10F;
            this.ptArea.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("ptArea.MergeViewer")));
            this.ptArea.Name = "ptArea";
            this.ptArea.PlotMode = FCollector.DataStruct.PlotType.线图;
            this.ptArea.TabStop = false;
            this.ptArea.ToolMsgList = null;
            this.ptArea.VectorColor = System.Drawing.Color.Blue;
            this.ptArea.VRulerDisplay = FCollector.Controls.VRulerType.Right;
            this.ptArea.VRulerFormat = "";
            this.ptArea.VRulerMarkUnit = "%";
            this.ptArea.VScale = 20.5F;
            // 
            // AreaSetupForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btCaculate);
            this.Controls.Add(this.ptArea);
            this.Controls.Add(this.btOutPut);
            this.Controls.Add(this.btInput);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupBox1);
            this.Name = "AreaSetupForm";
            this.ShowIcon = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numA3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptArea)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container created in InitializeComponent, passed to ptArea, and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numA1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numA2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numA3;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Button btInput;
        private System.Windows.Forms.Button btOutPut;
        private FCollector.Controls.PlotViewer ptArea;
        private System.Windows.Forms.Button btCaculate;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDist;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLevel;
    }
}
