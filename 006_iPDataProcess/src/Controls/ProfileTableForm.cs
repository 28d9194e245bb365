/*
 * Shows a table of per-cell results for the selected survey lines and lets the user export it to
 * an .xls file. The manager passed to the constructor raises OnCurLineChange. The handler moves
 * onto the UI thread, gathers the raw ping data of the selected lines, passes it to
 * DataCalculator.PingsLayerAverage and writes the returned five-string rows into a grid bound to a
 * DataTable. The context menu's export item asks for a path, records its folder through
 * HistoryDirectory and writes the grid's visible columns with NPOI.
 */
using FCollector.Controls;
using iPCollector.DataStruct;
using iPCollector.Functions;
using iPDataProcess.Function;
using iPDataProcess.Properties;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace iPDataProcess.Controls
{
    public class ProfileTableForm : BaseWindow
    {
        // ライブリーダー
        private brateZaManager bratezaManager = null;
        // 履歴管理ファイル
        HistoryDirectory historyDirectory = null;
        // データ計算処理、説明：pings層の平均速度計算そして、出勤な信号のpingsのカウントを行う。データ
        private DataCalculator dataCalculator = new DataCalculator();
        /// <summary>
        /// DataAvgTable_DockStateChanged calls this directly when the window becomes hidden, so the
        /// owner must assign it before the window can be hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        private IContainer components = null;
        private ContextMenuStrip cmsTable;
        private ToolStripMenuItem tsmiExport;
        public DataGridView dataGridView1;

        /// <summary>
        /// コントロール描画
        /// </summary>
        public ProfileTableForm()
        {
            InitializeComponent();
            DataGridViewInit();
        }

        /// <summary>
        /// Chaining to this() builds the grid and its 30 blank rows before subscribing, so an
        /// OnCurLineChange raised right after subscribing finds the DataTable already bound.
        /// </summary>
        public ProfileTableForm(brateZaManager manager) : this()
        {
            bratezaManager = manager;
            bratezaManager.OnCurLineChange += SurveyLine_OnCurLineChange;
        }
        /// <summary>
        /// ページ大きさ変更イベント
        /// </summary>
        private void DataAvgTable_DockStateChanged(object sender, EventArgs e)
        {
            // もしも、本項目は隠す状態なら、
            if (this.IsHidden)
            {
                // 閉じる操作を実施
                ChangeMenuView();
            }
        }
        /// <summary>
        /// Tableに反映
        /// </summary>
        private void DataGridViewInit()
        {
            // Existing columns are cleared so that the only columns are the ones generated from
            // the DataTable bound below.
            this.dataGridView1.Columns.Clear();
            // ヘッダー配置の制御
            this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataTable table = new DataTable();
            table.Columns.Add(Resources.strCell);
            table.Columns.Add(Resources.strDepth);
            table.Columns.Add(Resources.strAverSpeed);
            table.Columns.Add(Resources.strAverSpeedDir);
            table.Columns.Add(Resources.strEffectivePing);
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.DataSource = table;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Sorting is turned off so grid row i always stays DataTable row i; UpdateTableInfo
            // writes results by row index and relies on that order.
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // 最大は30行みたいので、予め30行だけ作っておく
            RowRefresh(30);
        }
        /// <summary>
        /// 表の行数調整（増減数表行の表記数を応じて）
        /// </summary>
        /// <param name="rowCount">表示する行数</param>
        private void RowRefresh(int rowCount)
        {
            // The cast holds because DataGridViewInit binds a DataTable before the first call.
            // Clearing and re-adding rows keeps the columns and discards all previous values.
            DataTable tempTable = (DataTable)this.dataGridView1.DataSource;
            // テーブルをクリア
            tempTable.Rows.Clear();
            // 行数が0の場合は、既定の30行を作る
            if (rowCount == 0)
            {
                rowCount = 30;
            }
            for (int i = 0; i < rowCount; i++)
            {
                tempTable.Rows.Add();
            }
        }

        /// <summary>
        /// SurveyLineクラス更新時のTable表記更新保証
        /// </summary>
        /// <param name="lines">測線データ</param>
        public void SurveyLine_OnCurLineChange(iPSurveyLine[] lines)
        {
            // Invoke waits until UpdateTableInfo finishes on the UI thread, so the lines array is
            // read before the caller moves on. Before the handle exists there is nothing to
            // marshal to, so the update runs on the calling thread.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, e) =>
                {
                    // UIスレッドで表を更新する
                    UpdateTableInfo(lines);
                }));

            }
            else
            {
                // 自分の関数を呼び出します。
                UpdateTableInfo(lines);
            }
        }


        /// <summary>
        /// TableInfo情報更新
        /// </summary>
        /// <param name="lines"></param>
        private void UpdateTableInfo(iPSurveyLine[] lines)
        {
            // 表に表記するセルの行数
            List<string[]> avgList = new List<string[]>();
            // 平均速度計算の対象素データ
            List<ORIDATA> oriDataList = new List<ORIDATA>();
            // For each selected line, this holds the index in oriDataList of that line's last ping
            // whose Mcell array is non-empty.
            List<int> sigHeaders = new List<int>();
            // 選択された測線
            foreach (var item in lines)
            {
                if (item.IsSelect)
                {
                    // 生データが無い測線は対象外
                    if (item.oriData == null)
                    {
                        continue;
                    }
                    // 末尾から有効なセルを持つpingを探す
                    int t;
                    // The backwards scan stops at the first ping with a non-empty Mcell. If every
                    // ping is empty, t ends at -1, and the line adds its data but no index.
                    for (t = item.oriData.Count - 1; t >= 0; t--)
                    {
                        if (item.oriData[t].Mcell.Length == 0)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (t >= 0)
                    {
                        // Offsetting by the count gathered so far turns a per-line index into an
                        // index of the combined list. For example, lines of 10 and 5 pings whose
                        // last useful pings are 8 and 4 give 8 and 10 + 4 = 14.
                        sigHeaders.Add(oriDataList.Count + t);
                    }
                    oriDataList.AddRange(item.oriData);
                }
            }
            // When no selected line holds data, the calculator is skipped, avgList stays empty and
            // RowRefresh below shows 30 blank rows.
            if (oriDataList.Count > 0)
            {
                dataCalculator.PingsLayerAverage(oriDataList, sigHeaders, ref avgList);
            }
            RowRefresh(avgList.Count);
            if (avgList.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < avgList.Count; i++)
            {
                // Each result row is expected to hold five strings, one for each column created in
                // DataGridViewInit, in the same order.
                this.dataGridView1.Rows[i].Cells[0].Value = avgList[i][0];
                this.dataGridView1.Rows[i].Cells[1].Value = avgList[i][1];
                this.dataGridView1.Rows[i].Cells[2].Value = avgList[i][2];
                this.dataGridView1.Rows[i].Cells[3].Value = avgList[i][3];
                this.dataGridView1.Rows[i].Cells[4].Value = avgList[i][4];
            }
        }

        /// <summary>
        /// エクスポートボタンイベント
        /// </summary>
        private void tsmiExport_Click(object sender, EventArgs e)
        {
            // HistoryDirectory supplies the dialog's starting folder. It is given the chosen
            // folder only after the dialog is confirmed and the file check passes.
            historyDirectory = new HistoryDirectory();
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // ファイルパスとファイル名の指定
            saveFileDialog.Title = Resources.strSaveFile;
            saveFileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
            // 拡張子の指定
            saveFileDialog.Filter = "Excel 97-2003 (*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                // チャンセル処理
                return;
            }
            // If the chosen file is reported as open, a message is shown and nothing is written or
            // recorded.
            if (FileFunction.FileIsOpen(saveFileDialog.FileName))
            {
                MessageBox.Show(Resources.strFileOpen);
                return;
            }
            historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(saveFileDialog.FileName));
            WriteInformation(saveFileDialog.FileName);
            MessageBox.Show(Resources.strDataOutPut);
        }
        
        /// <summary>
        /// Excal　２００３出力
        /// </summary>
        /// <param name="path">出力場合のフルパス</param>
        private void WriteInformation(string path)
        {
            // With no columns there is nothing to export, and no file is created.
            if (this.dataGridView1.ColumnCount == 0) return;

            HSSFWorkbook workbook = new HSSFWorkbook();
            HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet(Resources.strProfileTable);
            HSSFRow headerRow = (HSSFRow)sheet.CreateRow(0);

            // 列の表示状態
            List<bool> visableColumns = new List<bool>();
            // visableColumns holds one flag per grid column, so the data loop can skip hidden
            // columns by grid index while cellIndex packs the visible ones into consecutive sheet
            // columns. For example, with column 1 hidden, grid columns 0, 2, 3 and 4 go to sheet
            // columns 0 to 3.
            int cellIndex = 0;
            // 表示中の列の項目保存
            for (int j = 0; j < this.dataGridView1.ColumnCount; j++)
            {
                if (!this.dataGridView1.Columns[j].Visible)
                {
                    visableColumns.Add(false);
                }
                else
                {
                    HSSFCell cell = (HSSFCell)headerRow.CreateCell(cellIndex, CellType.String);
                    cell.SetCellValue(this.dataGridView1.Columns[j].HeaderText);
                    visableColumns.Add(true);
                    cellIndex++;
                }
            }

            //データ処理
            for (int i = 0; i < this.dataGridView1.RowCount; i++)
            {
                // Sheet row 0 holds the headers, so grid row i goes to sheet row i + 1. Blank
                // padding rows from RowRefresh are exported as well.
                HSSFRow dataRow = (HSSFRow)sheet.CreateRow(i + 1);
                DataGridViewRow row = this.dataGridView1.Rows[i];
                cellIndex = 0;
                for (int j = 0; j < row.Cells.Count; j++)
                {
                    if (visableColumns[j])
                    {
                        HSSFCell newCell = (HSSFCell)dataRow.CreateCell(cellIndex);
                        newCell.SetCellType(CellType.String);
                        // Null cell values, as in padding rows, become empty strings, so every
                        // visible cell is written as text.
                        string drValue = "";
                        if (row.Cells[j].Value != null)
                        {
                            drValue = row.Cells[j].Value.ToString();
                        }
                        newCell.SetCellValue(drValue);
                        cellIndex++;
                    }
                }
            }

            // 列幅の自動調整
            for (int j = 0; j < this.dataGridView1.Columns.Count; j++)
            {
                sheet.AutoSizeColumn(j);
            }

            // FileMode.Create replaces any existing file of that name. The using block closes the
            // stream when writing ends, including when an exception is thrown.
            using (var fileStream = new FileStream(path, FileMode.Create))
            {
                workbook.Write(fileStream, false);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it releases the menu together with
            // the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileTableForm));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmsTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.cmsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.cmsTable;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            // 
            // cmsTable
            // 
            this.cmsTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExport});
            this.cmsTable.Name = "cmsTable";
            resources.ApplyResources(this.cmsTable, "cmsTable");
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            resources.ApplyResources(this.tsmiExport, "tsmiExport");
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // ProfileTableForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.cmsTable;
            this.Controls.Add(this.dataGridView1);
            this.HideOnClose = true;
            this.Name = "ProfileTableForm";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.DataAvgTable_DockStateChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.cmsTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
