/*
 * Shows a survey line's vertical-line data as a transposed, read-only grid and exports it to an
 * .xls file. CurrentLineChange subscribes to the line's OnVerticalDataChange event; each change is
 * handed to UpdateTableInfo, on the UI thread when a window handle exists. UpdateTableInfo builds
 * the row layout once and then writes one column per vertical. The context-menu export writes the
 * grid through NPOI, and hiding the docked window calls ChangeMenuView.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.IO;
using FCollector.Functions;
using FVerticalVelocity.Properties;

namespace FVerticalVelocity
{
    public partial class FVerticalProfileTable : FCollector.Controls.BaseWindow
    {
        /// <summary>
        /// The line whose OnVerticalDataChange event is subscribed; only one line is subscribed at
        /// a time.
        /// </summary>
        private FSurveyLine surveyLine;

        public MethodInvoker ChangeMenuView;//切换菜单为垂线流速菜单时候调用

        /// <summary>
        /// Number of cells per vertical. It is set when the grid has no rows and fixes how many
        /// flow rate and direction row pairs exist.
        /// </summary>
        private int cellCount = 0;

        public FVerticalProfileTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 垂线信息改变
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line is ignored, so the current subscription stays in place.
            if (line == null)
            {
                return;
            }

            // Unsubscribing the previous line first stops two lines from writing into the same
            // grid.
            if (surveyLine != null)
            {
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
            }

            surveyLine = line;
            if (surveyLine != null)
            {
                surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
            }
        }

        /// <summary>
        /// 垂线信息改变
        /// </summary>
        /// <param name="obj"></param>
        private void SurveyLine_OnCurVerticalInfoChange(object obj)
        {
            var line = obj as FSurveyLine;

            if(line == null)
            {
                return;
            }

            //没有垂线
            if (line.VerticalDataList.Count <= 0)
            {
                return;
            }

            //窗体没打开
            if (!this.IsHandleCreated)
            {
                // Invoke needs a window handle, so before the window has been shown the grid is
                // updated on the calling thread.
                UpdateTableInfo(line);
                return;
            }

            // Invoke runs the update on the UI thread and blocks the raising thread until it
            // finishes.
            this.Invoke(new EventHandler((s, e) => 
            {
                UpdateTableInfo(line);
            }));
        }

        /// <summary>
        /// 更新表格信息
        /// </summary>
        private void UpdateTableInfo(FSurveyLine line)
        {
            // The row layout is built only while the grid is empty. Later calls keep the existing
            // rows and the cellCount found here, even if a later vertical has more cells.
            if (dataGridView1.RowCount <= 0)
            {
                // cellCount comes from the first vertical with a non-empty CellVel. If every
                // vertical is empty it stays at its previous value, which starts at 0 and gives
                // just three rows.
                foreach (var item in line.VerticalDataList)
                {
                    if (item.CellVel.Length == 0)
                    {
                        continue;
                    }
                    this.cellCount = item.CellVel.Length;
                    break;
                }

                DataTable dt = new DataTable();
                dt.Columns.Add("");
                dataGridView1.DataSource = dt;

                // For example, cellCount = 3 gives 9 rows: row 0 is the vertical number, row 1 the
                // start distance, rows 2–7 the rate/direction pairs for cells 1–3, and row 8 the
                // mean velocity.
                for (int i = 0; i < cellCount * 2 + 3; i++)//垂线号、起点距+单元流速、流向+平均流速
                {
                    dt.Rows.Add();
                    if (i == 0)//垂线号
                    {
                        dataGridView1.Rows[i].HeaderCell.Value = Resources.strVerticalNum;
                    }
                    else if (i == 1)//起点距
                    {
                        dataGridView1.Rows[i].HeaderCell.Value = Resources.strStartDis;
                    }
                    else if (i == cellCount * 2 + 3 - 1)//平均流速
                    {
                        dataGridView1.Rows[i].HeaderCell.Value = Resources.strMeanWaterVel;
                    }
                    else
                    {
                        // On the rate row of a pair, i is even, so i / 2 gives the 1-based cell
                        // number: i = 2 gives cell 1 and i = 4 gives cell 2.
                        int cellNumber = i / 2;
                        string cellNumberText = cellNumber.ToString();
                        dataGridView1.Rows[i].HeaderCell.Value = Resources.strBins + cellNumberText + Resources.strFlowRate;
                        // The direction row is added here and i is advanced past it, so each loop
                        // pass in this branch produces two rows.
                        dt.Rows.Add();
                        i++;
                        dataGridView1.Rows[i].HeaderCell.Value = Resources.strBins + text + Resources.strFlowDirection;
                    }
                }
            }

            for (int x = 0; x < line.VerticalDataList.Count; x++)//填充数据
            {
                // Column x is added when the grid does not yet have it. Added columns are named by
                // their 1-based position, for example "2" for x = 1.
                if (dataGridView1.Columns.Count - 1 < x)
                {
                    dataGridView1.Columns.Add((x + 1).ToString(), "");
                }

                // Values are read from the Clone result rather than from the list entry itself.
                var data = (VerticalData)line.VerticalDataList[x].Clone();
                dataGridView1.Rows[0].Cells[x].Value = data.VerticalNum;
                dataGridView1.Rows[1].Cells[x].Value = iFlowUnit.ChangeLengthUnit(data.IP, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.000");
                // An invalid mean velocity is shown as a blank cell instead of a converted number.
                dataGridView1.Rows[cellCount * 2 + 3 - 1].Cells[x].Value = data.Velocity.IsValid() ? iFlowUnit.ChangeVelocityUnit(data.Velocity, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit).ToString("0.000") : string.Empty;

                for (int i = 0; i < cellCount; i++)
                {
                    // Verticals with fewer cells than cellCount get blanks in the missing rows,
                    // and so do invalid values. Velocities are converted to the task's velocity
                    // unit, while directions are written as stored.
                    if (data.CellVel.Length - 1 >= i && data.CellVel[i].IsValid())
                    {
                        dataGridView1.Rows[2 + i * 2].Cells[x].Value = iFlowUnit.ChangeVelocityUnit(data.CellVel[i], FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit).ToString("0.000");
                    }
                    else
                    {
                        dataGridView1.Rows[2 + i * 2].Cells[x].Value = string.Empty;
                    }

                    if (data.CellDir.Length - 1 >= i && data.CellDir[i].IsValid())
                    {
                        dataGridView1.Rows[2 + i * 2 + 1].Cells[x].Value = data.CellDir[i].ToString("0.000");
                    }
                    else
                    {
                        dataGridView1.Rows[2 + i * 2 + 1].Cells[x].Value = string.Empty;
                    }
                }
            }
        }

        private void FVerticalProfileTable_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden)
            {
                // ChangeMenuView is called without a null check, so it must be assigned before the
                // window can be hidden.
                ChangeMenuView();
            }
        }

        /// <summary>
        /// 导出表格内容
        /// </summary>
        private void tsmiExportToExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog
            {
                Title = Resources.strSaveFile,
                Filter = "Excel Files(*.xls)|*.xls",
                InitialDirectory = "",
                RestoreDirectory = true
            };

            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The file name has already been chosen at this point. An empty grid shows an error
            // and writes nothing.
            if (dataGridView1.ColumnCount <= 0)
            {
                MessageBox.Show(Resources.strExportError);
                return;
            }

            if (dataGridView1.RowCount <= 0)
            {
                MessageBox.Show(Resources.strExportError);
                return;
            }

            SaveConfigDataInExcel(sfd.FileName, dataGridView1, Resources.strProfileTable);

            // This runs only after the workbook has been written and its stream closed by
            // SaveConfigDataInExcel.
            WriteInformation(sfd.FileName);
            MessageBox.Show(Resources.strExportSuccess);
        }

        /// <summary>
        /// Excel文件保存
        /// </summary>
        /// <param name="filename">保存路径</param>
        /// <param name="dataGridView">待保存内容</param>
        /// <param name="title">工作表名称</param>
        public static void SaveConfigDataInExcel(string filename, DataGridView dataGridView, string title)
        {
            HSSFSheet sheet;
            // Create truncates an existing file, so no bytes from the old file remain after the
            // new workbook.
            using (FileStream myfile = new FileStream(filename, FileMode.Create))
            {
                HSSFWorkbook workbook = new HSSFWorkbook();
                sheet = (HSSFSheet)workbook.CreateSheet(title);

                //创建表头
                HSSFRow headerow = (HSSFRow)sheet.CreateRow(0);
                // Sheet row 0 holds the grid column names. Grid rows are written from sheet row 1,
                // so the row header captions are not exported.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    HSSFCell hssfcell = headerow.CreateCell(i, NPOI.SS.UserModel.CellType.String) as HSSFCell;
                    hssfcell.SetCellValue(dataGridView.Columns[i].Name);
                }

                for (int rowIndex = 0; rowIndex < dataGridView.RowCount; rowIndex++)
                {
                    HSSFRow row = (HSSFRow)sheet.CreateRow(rowIndex + 1);
                    for (int i = 0; i < dataGridView.Columns.Count; i++)
                    {
                        HSSFCell hssfcell = row.CreateCell(i) as HSSFCell;
                        hssfcell.SetCellType(CellType.String);
                        // Every cell is written as a string, and null grid values become empty
                        // strings.
                        hssfcell.SetCellValue(dataGridView.Rows[rowIndex].Cells[i].Value == null ? "" : dataGridView.Rows[rowIndex].Cells[i].Value.ToString());
                    }
                }

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    // Columns are auto-sized after all rows are filled, so the widths take the
                    // data into account.
                    sheet.AutoSizeColumn(i);
                }
                workbook.Write(myfile);
            }
        }
    }
}
