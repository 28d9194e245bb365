using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using iHCollector.DataStruct;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace solviRio
{
    /// <summary>
    /// Excel合并: joins the first sheets of several Excel files (.xls/.xlsx, such as the batch
    /// output) into one .xlsx: the header rows of the first file, then the data rows of every
    /// file in the order listed.
    /// </summary>
    public class MergeExcel : Form
    {
        private ListBox lbFiles;
        private NumericUpDown numHeaderRows;
        private Label lblHeader;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnMerge;

        public MergeExcel()
        {
            bool zh = iHFlowSys.CurrentLanguage == 0;
            lbFiles = new ListBox();
            numHeaderRows = new NumericUpDown();
            lblHeader = new Label();
            btnAdd = new Button();
            btnRemove = new Button();
            btnMerge = new Button();
            SuspendLayout();
            lbFiles.Location = new Point(8, 8);
            lbFiles.Size = new Size(420, 240);
            lbFiles.HorizontalScrollbar = true;
            lblHeader.Location = new Point(8, 258);
            lblHeader.Size = new Size(90, 20);
            lblHeader.Text = zh ? "表头行数" : "Header rows";
            numHeaderRows.Location = new Point(100, 256);
            numHeaderRows.Size = new Size(60, 20);
            numHeaderRows.Maximum = 100;
            numHeaderRows.Value = 1;
            btnAdd.Location = new Point(436, 8);
            btnAdd.Size = new Size(80, 25);
            btnAdd.Text = zh ? "添加" : "Add";
            btnAdd.Click += btnAdd_Click;
            btnRemove.Location = new Point(436, 40);
            btnRemove.Size = new Size(80, 25);
            btnRemove.Text = zh ? "移除" : "Remove";
            btnRemove.Click += (s, e) => { if (lbFiles.SelectedIndex >= 0) lbFiles.Items.RemoveAt(lbFiles.SelectedIndex); };
            btnMerge.Location = new Point(436, 223);
            btnMerge.Size = new Size(80, 25);
            btnMerge.Text = zh ? "合并" : "Merge";
            btnMerge.Click += btnMerge_Click;
            ClientSize = new Size(524, 290);
            Controls.AddRange(new Control[] { lbFiles, lblHeader, numHeaderRows, btnAdd, btnRemove, btnMerge });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = zh ? "Excel合并" : "Merge Excel";
            ResumeLayout(false);
        }

        /// <summary>
        /// Writes the merged workbook; returns the number of rows written.
        /// </summary>
        public static int Merge(IList<string> inputs, int headerRows, string output)
        {
            XSSFWorkbook result = new XSSFWorkbook();
            ISheet target = result.CreateSheet("Merge");
            int rowOut = 0;
            for (int f = 0; f < inputs.Count; f++)
            {
                IWorkbook book;
                using (FileStream fs = new FileStream(inputs[f], FileMode.Open, FileAccess.Read))
                {
                    book = Path.GetExtension(inputs[f]).Equals(".xls", StringComparison.OrdinalIgnoreCase)
                        ? new HSSFWorkbook(fs) : new XSSFWorkbook(fs);
                }
                ISheet sheet = book.GetSheetAt(0);
                // The header rows are taken from the first file only.
                for (int r = f == 0 ? 0 : headerRows; r <= sheet.LastRowNum; r++)
                {
                    IRow source = sheet.GetRow(r);
                    IRow row = target.CreateRow(rowOut++);
                    if (source == null)
                        continue;
                    for (int c = 0; c < source.LastCellNum; c++)
                    {
                        ICell cell = source.GetCell(c);
                        if (cell == null)
                            continue;
                        CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        if (type == CellType.Numeric)
                            row.CreateCell(c).SetCellValue(cell.NumericCellValue);
                        else if (type == CellType.Boolean)
                            row.CreateCell(c).SetCellValue(cell.BooleanCellValue);
                        else
                            row.CreateCell(c).SetCellValue(cell.ToString());
                    }
                }
            }
            using (FileStream fs = new FileStream(output, FileMode.Create, FileAccess.Write))
            {
                result.Write(fs);
            }
            return rowOut;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel (*.xlsx;*.xls)|*.xlsx;*.xls";
                dialog.Multiselect = true;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                    lbFiles.Items.AddRange(dialog.FileNames);
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            if (lbFiles.Items.Count == 0)
                return;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel (*.xlsx)|*.xlsx";
                dialog.FileName = "Merge.xlsx";
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                List<string> inputs = new List<string>();
                foreach (object item in lbFiles.Items)
                    inputs.Add((string)item);
                try
                {
                    Merge(inputs, (int)numHeaderRows.Value, dialog.FileName);
                    MessageBox.Show(MessageInfo.SaveFileSucceed);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
