/*
 * Provides a dockable DataGridView table that subclasses fill through ShowData, with a right-click
 * menu to hide or restore columns, a menu to hide or show rows repeated for the same measuring
 * line, and an export of the visible cells to an .xls workbook. The constructor sets the grid's
 * look and subscribes UnitChange, so a unit change redraws displayDatas with the three stored unit
 * properties. Menu clicks act only after RefreshContextMenuStrip has set contextMenuOn to
 * "scroll". Row hiding reads seclectlines, which a subclass fills while building rows, and
 * compares the StartLineIndex column of neighbouring rows. Hidden rows and columns are left out of
 * the export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FCollector.Functions;

namespace FCollector.Controls;
/// <summary>
/// 基础GridView表格
/// </summary>
public partial class BaseGridViewer : WeifenLuo.WinFormsUI.Docking.DockContent
{
    /// <summary>
    /// 初始化
    /// </summary>
    public BaseGridViewer()
    {
        InitializeComponent();
        // InitMenu binds handlers to the items of ScrollContextMenu, so it needs
        // InitializeComponent to have run first.
        InitMenu();
        this.dataGridView.RowHeadersVisible = false;//关闭左边空白行
        this.dataGridView.AllowUserToAddRows = false;//关闭另外创建的空白行
        this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//设置为选择整行
        // Each unit change redraws this table; the Disposed handler on the next line removes the
        // subscription so the event no longer calls into a disposed control.
        iUnitTask.OnUnitTypeChange += UnitChange;
        this.Disposed += (s, e) => iUnitTask.OnUnitTypeChange -= UnitChange;
        this.dataGridView.ColumnHeadersHeight = 80;//设置列头高度
        this.dataGridView.MultiSelect = true;
        this.dataGridView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True; //设置标题列自动换行 
    }

    /// <summary>
    /// 取消单位变化事件订阅
    /// </summary>
    ~BaseGridViewer()
    {
        // The handler is removed when the table is disposed, and again here in the finalizer.
        iUnitTask.OnUnitTypeChange -= UnitChange;
    }
    /// <summary>
    /// UnitChange passes these three values to ShowData, so they decide the units of any redraw the
    /// event triggers.
    /// </summary>
    public FlowUnit flowUnit { get; set; }
    public AreaUnit areaUnit { get; set; }
    public SpeedUnit speedUnit { get; set; }

    /// <summary>
    /// 需要保留的单位换算类型
    /// </summary>
    public virtual void UnitChange()
    {
            ShowData(displayDatas, flowUnit, areaUnit, speedUnit);
    }

    /// <summary>
    /// 显示文件数据
    /// </summary>
    /// <param name="datas"></param>
    public virtual void ShowData(List<object> datas, FlowUnit flowUnit, AreaUnit areaUnit, SpeedUnit speedUnit)
    {
    }


    #region 表格控件右键事件实现
    /// <summary>
    /// Set to "scroll" only by RefreshContextMenuStrip; until then a column click just toggles its
    /// check and logs, and a same-line click only toggles its check.
    /// </summary>
    string contextMenuOn = "";
    /// <summary>
    /// Holds the texts of hidden columns, each followed by ';', e.g. hiding 时间 and then 总流量 gives
    /// "时间;总流量;".
    /// </summary>
    string temp = "";
    /// <summary>
    /// Positions of the rows to keep visible when repeated lines are hidden; a subclass refills it
    /// in ShowData and both row methods read it.
    /// </summary>
    public List<int> seclectlines { get; set; } = new List<int>();//选择行用于删除
    /// <summary>
    /// 菜单项单击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MenuItem_Click(object? sender, EventArgs e)
    {

        // A click on an unchecked item does the work and checks it, while a click on a checked
        // item only clears the check. So unless RefreshContextMenuStrip resets the item, only
        // every other click on it acts.
        if (!((ToolStripMenuItem)sender).Checked)
        {
            //更改当前item为选中状态
            ((ToolStripMenuItem)sender).Checked = true;

            if (contextMenuOn == "scroll")
            {
                // Parsed as (Name == "Hide") == false: every column entry goes this way, and only
                // the top-level 显示/隐藏列 item, named Hide, takes the restore branch.
                if (((ToolStripMenuItem)sender).Name == "Hide" == false)
                {
                    temp += ((ToolStripMenuItem)sender).Text + ";";

                    // 首行的隐藏
                    if (((ToolStripMenuItem)sender).Text == "序号")
                    {
                        // Checked was set just above, so clicking the 序号 entry also hides the
                        // first column.
                        dataGridView.Columns[0].Visible = !((ToolStripMenuItem)sender).Checked;
                    }

                    //隐藏当前列,将ToolStripMenu名字改完column名字
                    dataGridView.Columns[((ToolStripMenuItem)sender).Text].Visible = false;
                }
                else
                {
                    // Restores by walking the hidden list in order: each name before the one equal
                    // to the clicked text is shown again, and the matching name is removed, which
                    // ends the walk. With temp "A;B;C;" and click text B, A is shown, B is removed
                    // and temp becomes "A;C;;"; C stays hidden.
                    if (temp.IndexOf(';') != -1)
                    {
                        string[] arrayStr = temp.Split(';');
                        var list = new List<string>(arrayStr);
                        foreach (string item in arrayStr)
                        {
                            if (item == ((ToolStripMenuItem)sender).Text)
                            {

                                list.Remove(item);
                                //string array to string
                                temp = string.Join(";", list) + (";" == null || ";" == "" ? "" : ";");
                                if (((ToolStripMenuItem)sender).Text == "序号")
                                {
                                    dataGridView.Columns[0].Visible = !((ToolStripMenuItem)sender).Checked;
                                }

                                break;
                            }
                            else
                            {
                                // Names with no matching column, such as the empty piece after the
                                // last ';', are skipped by the null check.
                                if (dataGridView.Columns[item] != null) dataGridView.Columns[item].Visible = true;
                            }
                        }
                    }
                }

            }
            // Logged for every item that became checked, even when contextMenuOn is not "scroll"
            // and nothing was hidden.
            logForm.getInstance().AddFileMessage("部分列头以及" + ((ToolStripMenuItem)sender).Text + "列已经隐藏！");

        }
        else
        {
            //标记user点击了菜单项单击事件,但是点击的Item不是选中状态
            ((ToolStripMenuItem)sender).Checked = false;
        }

    }

    /// <summary>
    /// 菜单项单击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MenuItemCloseSameLine_Click(object? sender, EventArgs e)
    {
        // Uses the same check toggle as MenuItem_Click. RefreshContextMenuStrip never resets the
        // two entries under Show, so after one of them acts, the next click on it only clears its
        // check.
        if (!((ToolStripMenuItem)sender).Checked)
        {
            //更改当前item为选中状态
            ((ToolStripMenuItem)sender).Checked = true;

            if (contextMenuOn == "scroll")
            {
                // Only the two fixed entry texts act; any other text changes nothing but the
                // check.
                if (((ToolStripMenuItem)sender).Text != "显示同一个测线")
                {
                    if (((ToolStripMenuItem)sender).Text == "隐藏同一个测线")
                    {
                        // AddSameLineBtn runs in both branches before the rows change, so the
                        // arrow image, and any state an override keeps, flips on either choice.
                        AddSameLineBtn();
                        GridViewCloseSameLine();
                        logForm.getInstance().AddFileMessage("部分相同行已经隐藏！");
                    }
                }
                else
                {
                    if (((ToolStripMenuItem)sender).Text == "显示同一个测线")
                    {
                        AddSameLineBtn();
                        GridViewShowSameLine();
                        logForm.getInstance().AddFileMessage("部分相同行已经现实！");
                    }
                }

            }

        }
        else
        {
            //标记user点击了菜单项单击事件,但是点击的Item不是选中状态
            ((ToolStripMenuItem)sender).Checked = false;
        }
    }

    /// <summary>
    /// 需要增加同一个测线处理方法
    /// </summary>
    protected virtual void AddSameLineBtn()
    {
        if (closeBtn.Image == Properties.Resources.strRight)
        {
            closeBtn.Image = Properties.Resources.strLeft;
        }
        else
        {
            closeBtn.Image = Properties.Resources.strRight;
        }
    }

    /// <summary>
    /// 表格删除同一个测线
    /// </summary>
    /// <returns></returns>
    private bool GridViewCloseSameLine()
    {
        // With StartLineIndex at -1 there is no column to compare, and the grid is left as it is.
        if(StartLineIndex==-1)
        {
            return true;
        }


        List<int> rows = seclectlines;
        // Walks from the bottom. Rows not in seclectlines are hidden. At a kept row, the rows
        // below it up to the next kept row are hidden, then the rows just above it with the same
        // StartLineIndex value; the walk then resumes at the first row above with another value.
        // Example: kept {0,3}, line values 1,2,2,2,3. Row 4 is hidden, row 3 hides rows 2 and 1,
        // and row 0 stays, so only rows 0 and 3 remain visible.
        for(int i=dataGridView.Rows.Count-1;i>=0;i--)
        {
            if (!rows.Contains(i))
            {
                dataGridView.Rows[i].Visible = false;
            }
            else//当前行为需要显示行
            {
                int j = i + 1;
                while(j<dataGridView.Rows.Count)
                {
                    if (!rows.Contains(j))
                    {
                        dataGridView.Rows[j].Visible = false;
                        j++;
                    }
                    else
                    {
                        break;
                    }
                }

                // Convert.ToInt32 on the cell text needs a non-null whole number in the line
                // column of every row it reaches.
                int start = Convert.ToInt32(dataGridView.Rows[i].Cells[StartLineIndex].Value.ToString());
                int k = i-1;
                while(k>=0)
                {
                    if(start== Convert.ToInt32(dataGridView.Rows[k].Cells[StartLineIndex].Value.ToString()))
                    {
                        dataGridView.Rows[k].Visible = false;
                        k--;
                    }
                    else
                    {
                        break;
                    }
                }
                // Set to k+1 so that the loop's i-- lands on k, the first row above with a
                // different line value.
                i = k + 1;
            }
        }

        return true;
    }

    /// <summary>
    /// 表格显示同一个测线
    /// </summary>
    /// <returns></returns>
    private bool GridViewShowSameLine()
    {
        if (StartLineIndex == -1)
        {
            return true;
        }
        // Needs at least one kept position. The first kept row that is hidden is chosen; if none
        // is hidden, the first kept row is used.
        int showRow = seclectlines[0];
        //首先判断当前行是否是可显示的行
        for(int i=0;i<seclectlines.Count;i++)
        {
            if(!dataGridView.Rows[seclectlines[i]].Visible)
            {
                showRow = seclectlines[i];
                break;
            }
        }
        if(!dataGridView.Rows[showRow].Visible)//当前行隐藏，将该行显示，下面的行也显示
        {
            dataGridView.Rows[showRow].Visible = true;
        }
        //从上往下寻找直到为可显示的行
        for(int i=showRow+1;i<dataGridView.Rows.Count;i++)
        {
            // Shows the rows below showRow up to the next kept position, then the rows above it
            // with the same line value. Only that one group is restored per click. After the
            // example in GridViewCloseSameLine, the rows stay visible, so showRow is 0 and rows 1
            // and 2 reappear while row 4 stays hidden.
            if(!seclectlines.Contains(i))
            {
                dataGridView.Rows[i].Visible = true;
            }
            else
            {
                break;
            }
        }

        //向上找,同一个测段需要显示
        int start= Convert.ToInt32(dataGridView.Rows[showRow].Cells[StartLineIndex].Value.ToString());
        for(int i=showRow-1;i>=0;i--)
        {
            if(start== Convert.ToInt32(dataGridView.Rows[i].Cells[StartLineIndex].Value.ToString()))
            {
                dataGridView.Rows[i].Visible = true;
            }
            else
            {
                break;
            }
        }

        return true;
    }

    /// <summary>
    /// 表格右键菜单初始化
    /// </summary>
    private void InitMenu()
    {
        //绑定菜单项单击事件
        foreach (var item in this.ScrollContextMenu.DropDownItems)
        {
            // Only ToolStripMenuItem entries get the column handler, and separators are skipped.
            // Items added later by RightMenuItemColumn bind their own handlers.
            if (item is ToolStripMenuItem)
                //绑定菜单项单击事件
                ((ToolStripMenuItem)item).Click += new EventHandler(this.MenuItem_Click);
        }
    }

    /// <summary>
    /// 表格中列头菜单项
    /// </summary>
    /// <param name="scrollContext"></param>
    /// <param name="columnname"></param>
    public void RightMenuItemColumn(ContextMenuStrip scrollContext, List<string> columnname)
    {
        // Checking for the Hide key keeps a repeated call from adding the separator and the
        // submenu a second time.
        if (!scrollContext.Items.ContainsKey("Hide"))
        {
            //添加分隔线
            ToolStripSeparator sp = new ToolStripSeparator();
            sp.Tag = "auto";
            scrollContext.Items.Add(sp);

            //顶层菜单项
            ToolStripMenuItem want = new ToolStripMenuItem("显示/隐藏列");
            // The name Hide sends clicks on this top-level item into the restore branch of
            // MenuItem_Click, and it lets RefreshContextMenuStrip find the item.
            want.Name = "Hide";
            want.Tag = "auto";
            //绑定菜单单击事件
            want.Click += new EventHandler(this.MenuItem_Click);

            //二级菜单
            ToolStripMenuItem[] menuHide = new ToolStripMenuItem[columnname.Count];
            for (int i = 0; i < menuHide.Length; i++)
            {
                // Each text must equal a grid column Name, because MenuItem_Click looks up the
                // column by the clicked text.
                menuHide[i] = new ToolStripMenuItem(columnname[i]);

                //绑定子菜单单击事件
                menuHide[i].Click += new EventHandler(this.MenuItem_Click);

                //添加到菜单项
                want.DropDownItems.Add(menuHide[i]);
            }
            scrollContext.Items.Add(want);
        }
    }


    public void RightMenuItemSameLine(ContextMenuStrip scrollContext)
    {
        // Added only once; the check is on the Name "Show" that is given just below.
        if (!scrollContext.Items.ContainsKey("Show"))
        {
            ToolStripMenuItem want = new ToolStripMenuItem("隐藏/显示同一个测线");
            want.Name = "Show";
            want.Tag = "auto";

            //顶层菜单项
            ToolStripMenuItem[] menuShowSameLine = new ToolStripMenuItem[2] { new ToolStripMenuItem("隐藏同一个测线"), new ToolStripMenuItem("显示同一个测线") };
            // Both entries share one handler, which tells them apart only by these exact texts.
            for (int i = 0; i < menuShowSameLine.Length; i++)
            {
                menuShowSameLine[i].Click += new EventHandler(this.MenuItemCloseSameLine_Click);

            }

            // Both choices start unchecked, so the first click on either one takes effect.
            menuShowSameLine[0].Checked = false;
            want.DropDownItems.Add(menuShowSameLine[0]);
            want.DropDownItems.Add(menuShowSameLine[1]);

            scrollContext.Items.Add(want);
        }
    }

    /// <summary>
    /// 刷新菜单
    /// </summary>
    /// <param name="contextMenu"></param>
    public void RefreshContextMenuStrip(ContextMenuStrip contextMenu)
    {
        // Turns on the menu handlers, then re-enables and unchecks every entry under any item
        // whose Name contains Hide, so any column can be picked again on the next click.
        contextMenuOn = "scroll";
        foreach (ToolStripItem item in contextMenu.Items)
        {
            if (item.Name.Contains("Hide"))
            {
                item.Enabled = true;
                foreach (ToolStripMenuItem subItem in ((ToolStripMenuItem)item).DropDownItems)
                {
                    subItem.Enabled = true;
                    subItem.Checked = false;
                }
            }

        }
    }
    #endregion

    /// <summary>
    /// 设置报表列头文本
    /// </summary>
    /// <param name="col_heads"></param>
    public void SetColumnHeadText(Dictionary<string, string> col_heads)
    {
        // Columns whose Name is not a key keep their current header, and keys with no column are
        // ignored.
        foreach (DataGridViewColumn column in dataGridView.Columns)
        {
            if (col_heads.ContainsKey(column.Name))
            {
                column.HeaderText = col_heads[column.Name];
            }
        }
    }

    /// <summary>
    /// 导出EXCEL报表
    /// </summary>
    public void SaveAsReport()
    {
        SaveFileDialog dlg = new SaveFileDialog();
        dlg.Title = Properties.Resources.strSaveExcel;
        dlg.Filter = "Excel Files(*.xls)|*.xls";
        dlg.InitialDirectory = @"D:\";
        // RestoreDirectory puts the process's current directory back after the dialog closes.
        dlg.RestoreDirectory = true;
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            // Any exception thrown while writing is shown as its message in a box instead of
            // propagating.
            try
            {
                if (SaveDataGridViewToExcel(dlg.FileName, true))
                {
                    MessageBox.Show(Properties.Resources.strExportSuccess);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.strExportError);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }

    /// <summary>
    /// 获取导出Excel的可见列
    /// </summary>
    /// <returns></returns>
    public  List<int> GetExportExcelColumns()
    {
        // Indexes come in grid order, e.g. columns 0, 1 and 2 with column 1 hidden give [0, 2].
        List<int> columns = new List<int>();
        for (int i = 0; i < dataGridView.Columns.Count; i++)
        {
            if(dataGridView.Columns[i].Visible)
            {
                columns.Add(i);
            }
        }
        return columns;
    }

    /// <summary>
    /// DataGridView导出Excel
    /// </summary>
    /// <param name="FilePath"></param>
    /// <param name="isShowExcle"></param>
    /// <returns></returns>
    public bool SaveDataGridViewToExcel(string FilePath, bool isShowExcle)
    {
        // An HSSF workbook writes the older binary Excel format, which matches the .xls name.
        NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();

        NPOI.HSSF.UserModel.HSSFSheet sheet1 = (NPOI.HSSF.UserModel.HSSFSheet)workbook.CreateSheet(Properties.Resources.strFlowSummaryTable);
        NPOI.HSSF.UserModel.HSSFRow excelRow = (NPOI.HSSF.UserModel.HSSFRow)sheet1.CreateRow(0);
        for (int i = 0; i < dataGridView.Columns.Count; i++)
        {
            if(dataGridView.Columns[i].Visible==false)
            {
                continue;
            }
            // Cells keep the grid's column index, so a hidden column leaves an empty column in the
            // sheet instead of shifting the later ones left.
            NPOI.HSSF.UserModel.HSSFCell headercell = (NPOI.HSSF.UserModel.HSSFCell)excelRow.CreateCell(i, NPOI.SS.UserModel.CellType.String);
            headercell.SetCellValue(dataGridView.Columns[i].HeaderText);
        }//设置列头
        for (int i = 0; i < dataGridView.Rows.Count; i++)
        {
            if(dataGridView.Rows[i].Visible==false)
            {
                continue;
            }
            // A sheet row is the grid row plus one, below the header, so hidden rows leave gaps:
            // visible grid rows 0, 1 and 3 go to sheet rows 1, 2 and 4.
            NPOI.HSSF.UserModel.HSSFRow contentRow = (NPOI.HSSF.UserModel.HSSFRow)sheet1.CreateRow(i + 1);
            for (int j = 0; j < dataGridView.Columns.Count; j++)
            {
                if(dataGridView.Columns[j].Visible==false)
                {
                    continue;
                }
                NPOI.HSSF.UserModel.HSSFCell contentCell = (NPOI.HSSF.UserModel.HSSFCell)contentRow.CreateCell(j);
                // A cell with a null value is written as an empty string.
                contentCell.SetCellValue(dataGridView.Rows[i].Cells[j].Value?.ToString() ?? "");
            }//设置每行每列的单元格,  
        }
        for (int j = 0; j < dataGridView.Columns.Count; j++)
        {
            if(dataGridView.Columns[j].Visible==false)
            {
                continue;
            }
            // Sizing runs after all cells are written, so the widths fit every written value.
            sheet1.AutoSizeColumn(j);
        }
        // FileMode.Create replaces any existing file of that name.
        using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
        {
            workbook.Write(fs, false);
        }
        workbook = null;
        // Returns true whenever the write completes; failures reach SaveAsReport as exceptions.
        return true;
    }
}
