/*
 * Lets the user build a checked list of data files and hands the checked ones back as survey
 * lines. On Load the list is filled from the manager's existing lines; the Add button appends
 * files picked in a multi-select dialog, and the Clear button removes checked rows. FullPathList
 * mirrors each row's Tag path so that repeated paths are skipped. A header checkbox laid over the
 * list checks or unchecks all rows, and tlvFiles_ItemChecked keeps it in step with the rows. On OK
 * the checked rows become cloned iPSurveyLine objects in lines, and the dialog result is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using iPCollector.DataStruct;
using iPCollector.Functions;

namespace iPDataProcess.Controls.SystemSet
{
    public partial class FileImportForm : Form
    {
        private brateZaManager manager = null;
        private TreeListViewItem treeItem = null;
        private ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
        private HistoryDirectory historyDirectory = new HistoryDirectory();
        /// <summary>
        /// AddAllCheckBox replaces this instance, so the header checkbox in use is the one it
        /// creates.
        /// </summary>
        CheckBox ckBoxSum = new CheckBox();
        /// <summary>
        /// Raised while btAdd_Click inserts rows, so tlvFiles_ItemChecked ignores the check events
        /// those rows fire.
        /// </summary>
        private bool isBatchUpdating = false;
        /// <summary>
        /// 完整路径
        /// </summary>
        public List<string> FullPathList = new List<string>();
        /// <summary>
        /// 返回的测线
        /// </summary>
        public List<iPSurveyLine> lines = new List<iPSurveyLine>();
        public FileImportForm()
        {
            InitializeComponent();
            // This has to follow InitializeComponent, because it reads tlvFiles and its first
            // column.
            AddAllCheckBox();
        }

        /// <summary>
        /// FileImportForm_Load reads manager.Lines, so this constructor supplies the list the form
        /// starts from.
        /// </summary>
        public FileImportForm(brateZaManager manager) : this()
        {
            this.manager = manager;
        }
        //添加
        private void btAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                // The dialog opens in the folder last stored by historyDirectory, and the folder
                // of the first chosen file is saved back below.
                openFileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = "cps files (*" + brateZaFileSys.DataExt + ")|*" + brateZaFileSys.DataExt +
                                        "|SCx files (*" + brateZaFileSys.ADPExt + ")|*" + brateZaFileSys.ADPExt +
                                        "|Txt files (*" + brateZaFileSys.TextExt + ")|*" + brateZaFileSys.TextExt;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(openFileDialog.FileName));
                        // Matching ignores case, so C:\A.cps and c:\a.cps are the same entry; Add
                        // returns false both for paths already listed and for repeats within this
                        // selection.
                        HashSet<string> existing = new HashSet<string>(FullPathList, StringComparer.OrdinalIgnoreCase);
                        List<TreeListViewItem> addedItems = new List<TreeListViewItem>();

                        isBatchUpdating = true;
                        tlvFiles.BeginUpdate();

                        foreach (string path in openFileDialog.FileNames)
                        {
                            if (!existing.Add(path)) continue;

                            string directory = Path.GetDirectoryName(path);
                            string name = Path.GetFileNameWithoutExtension(path);
                            string ext = Path.GetExtension(path);

                            FullPathList.Add(path);
                            // The row text is the name without its extension, the directory and
                            // extension go into sub-items, and the Tag keeps the full path that
                            // btDelete_Click and btLoad_Click read back.
                            var lvItem = new TreeListViewItem(name, 0);
                            lvItem.Tag = path;
                            lvItem.Items.Sortable = false;

                            var sub1 = new ListViewItem.ListViewSubItem();
                            sub1.Text = directory;
                            lvItem.SubItems.Add(sub1);

                            var sub2 = new ListViewItem.ListViewSubItem();
                            sub2.Text = ext;
                            lvItem.SubItems.Add(sub2);

                            tlvFiles.Items.Add(lvItem);
                            addedItems.Add(lvItem);
                        }

                        // New rows copy the select-all state: they start checked only when the
                        // header box is checked.
                        if (ckBoxSum.Checked)
                        {
                            foreach (var item in addedItems)
                                item.Checked = true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        // The return skips the header update below, but the finally block still
                        // ends the update and clears the flag.
                        return;
                    }
                    finally
                    {
                        tlvFiles.EndUpdate();
                        isBatchUpdating = false;
                    }
                    // Setting the header box here fires ckBoxSum_CheckedChanged and checks every
                    // row. For example, with an unchecked row A and a new row B, both end up
                    // checked.
                    if (!ckBoxSum.Checked && tlvFiles.ItemsCount > 0) ckBoxSum.Checked = true;
                }

            }
            finally
            {
                if (openFileDialog != null) openFileDialog.Dispose();
            }
        }
        //删除
        private void btDelete_Click(object sender, EventArgs e)
        {
            //没有选择任何文件，则直接返回
            if (tlvFiles.CheckedItems.Length == 0)
            {
                return;
            }

            // The checked rows are read once into an array, so removing rows inside the loop does
            // not change what is being iterated.
            TreeListViewItem[] checkedItems = tlvFiles.CheckedItems;
            for (int i = 0; i < checkedItems.Length; i++)
            {
                TreeListViewItem item = checkedItems[i];
                // Dropping the path keeps FullPathList in step, so the same file can be added
                // again later.
                FullPathList.Remove(item.Tag as string);
                tlvFiles.Items.Remove(item);
            }
        }
        private void AddAllCheckBox()
        {
            ckBoxSum = new CheckBox();
            // This is set before the handler is attached, so it runs no select-all on the still
            // empty list.
            ckBoxSum.Checked = true;
            ckBoxSum.Name = "全选";
            ColumnHeader header = tlvFiles.Columns[0] /* namely first col */;
            Point loc = header.ListView.Location;
            ckBoxSum.Size = new Size(13, 13);
            ckBoxSum.Location = new Point(loc.X+1, loc.Y- 15);
            ckBoxSum.CheckedChanged += new EventHandler(ckBoxSum_CheckedChanged);
            tlvFiles.Controls.Add(ckBoxSum);
            ckBoxSum.Checked = true;
            ckBoxSum.BringToFront();
        }

        /// <summary>
        /// The per-row events these loops fire don't flip the header back: tlvFiles_ItemChecked
        /// only sets it when the count reaches 0 or the total, which matches the value it already
        /// has.
        /// </summary>
        void ckBoxSum_CheckedChanged(object sender, EventArgs e)
        {
            if (ckBoxSum.Checked == true)
            {
                btAll_Click(sender, e);
            }
            else btCancelAll_Click(sender, e);
        }
        private void btLoad_Click(object sender, EventArgs e)
        {
            // The list is replaced, so the manager's lines preset in FileImportForm_Load give way
            // to the checked rows only.
            lines = new List<iPSurveyLine>();
            iPSurveyLine line;
            TreeListViewItem[] checkedItems = tlvFiles.CheckedItems;
            for (int i = 0; i < checkedItems.Length; i++)
            {
                TreeListViewItem item = checkedItems[i];
                line = new iPSurveyLine();
                line.LineName = item.Text;
                line.FilePath = item.Tag as string;
                line.FileName = Path.GetFileName(line.FilePath);
                // Each entry added is a clone of the line built from the row's text and Tag path.
                lines.Add(line.Clone() as iPSurveyLine);
            }
            // Setting DialogResult closes a modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
        private void FileImportForm_Load(object sender, EventArgs e)
        {
            // Every manager line is added as a checked row, and isChecked ends true whenever at
            // least one line exists. With no lines, the header box is left unchecked.
            tlvFiles.Items.Clear();
            bool isChecked = false;
            //初识化列表
            foreach (var line in manager.Lines)
            {
                FullPathList.Add(line.FilePath);
                //创建一级节点
                treeItem = new TreeListViewItem(line.LineName, 0);
                treeItem.Tag = line.FilePath;
                treeItem.Items.Sortable = false;
                treeItem.Checked = true;
                if (treeItem.Checked)
                {
                    isChecked = true;
                }
                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = Path.GetDirectoryName(line.FilePath);
                treeItem.SubItems.Add(subItem);
                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = Path.GetExtension(line.FilePath);
                treeItem.SubItems.Add(subItem);

                tlvFiles.Items.Add(treeItem);
            }
            // Until btLoad_Click runs, lines holds the manager's own lines.
            lines = manager.Lines.ToList();
            ckBoxSum.Checked = isChecked;
        }

        private void FileImportForm_Shown(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The form closes without setting DialogResult, so lines keeps whatever it held before.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tlvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        //鼠标按下事件
        private void tlvFiles_MouseDown(object sender, MouseEventArgs e)
        {
        }

        //全选
        private void btAll_Click(object sender, EventArgs e)
        {
            // Each top-level row is checked by index, and each change raises tlvFiles_ItemChecked.
            for (int i = 0; i < tlvFiles.Items.Count; i++)
            {
                tlvFiles.GetTreeListViewItemFromIndex(i).Checked = true;
            }
        }
        //全不选
        private void btCancelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tlvFiles.Items.Count; i++)
            {
                tlvFiles.GetTreeListViewItemFromIndex(i).Checked = false;
            }
        }
        /// <summary>
        /// Syncs the header with the rows by counting checked ones. With 3 rows, 3 checked sets it
        /// true and 0 checked sets it false. With 1 or 2 checked it is left as it was.
        /// </summary>
        private void tlvFiles_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (isBatchUpdating) return;

            if (tlvFiles.ItemsCount <= 0)
            {
                return;
            }


            int i = 0;
            foreach (TreeListViewItem item in tlvFiles.Items)
            {
                if (item.Checked)
                    i++;
            }
            if (i == 0)
                ckBoxSum.Checked = false;
            else if (i == tlvFiles.ItemsCount)
                ckBoxSum.Checked = true;

        }
    }
}
