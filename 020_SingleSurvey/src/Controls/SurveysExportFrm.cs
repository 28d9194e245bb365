/*
 * A dialog that sets up a text export for a set of survey files. The constructor takes the input
 * paths, keeps the array in the file box's Tag, shows the paths quoted, and applies the theme
 * colours. On load it fills the format, attribute and separator choices, then restores the last
 * column list and separator from a per-user record file. The add, remove and up handlers move
 * attributes between the available list (listBoxAttr) and the chosen list (listBoxMode), and
 * reorder the chosen list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using WeifenLuo.WinFormsUI.Docking;




using HCollector.DataSturct;

using Survey;
using FCollector.DataStruct;
namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {
        public SurveysExportFrm(string[] fileNames)
        {
            this.InitializeComponent();
            // The file name is appended directly, so the path is only well formed if
            // UserFormatDirectoy ends with a directory separator.
            userRecordFile = HiMaxSys.UserFormatDirectoy + "userrecord.txt";
            // Tag keeps the raw path array, while Text below only gets a display string.
            this.textBoxFiles.Tag = fileNames;

            string infoFileNames = "";
            for (int i = 0; i < fileNames.Length; i++)
            {
                string inputPath = fileNames[i];
                // Each path is quoted and padded with spaces, so ["a.txt","b.txt"] displays as `
                // "a.txt"  "b.txt" `.
                infoFileNames = infoFileNames + " \"" + inputPath + "\" ";
            }
            this.textBoxFiles.Text = infoFileNames;

            this.groupBoxUser.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            this.groupBoxUser.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // Only direct children are themed here. The controls inside groupBoxUser get the same
            // treatment in the next loop. Buttons are tested first so they get the button colour
            // rather than the form colour.
            foreach (Control control in this.Controls)
            {
                if (control is Button)
                {
                    control.BackColor = HiMaxSys.themestyle.Button_backcolor;
                    control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    continue;
                }
                control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }

            foreach (Control control in this.groupBoxUser.Controls)
            {
                if (control is Button)
                {
                    control.BackColor = HiMaxSys.themestyle.Button_backcolor;
                    control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    continue;
                }
                control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
        }

        private string userRecordFile;
        private bool IsExporting = false;
        private bool CancelExport = false;

        private void SurveysExportFrm_Load(object sender, EventArgs e)
        {
            //格式
            this.cbxFormmat.DataSource = new object[]
            {
                new CustomFormat("TXT/CSV",1,"TXT/CSV"),
                new CustomFormat("SRC",2,"SRC"),
                new CustomFormat("CSV（列形式）",9,"CSV（列形式）")
            };
            // The combo shows each entry's DisplayText property.
            this.cbxFormmat.DisplayMember = "DisplayText";


            // Each item pairs a RecordAttr value with its label. The load code below matches saved
            // columns against these items by their RecordAttr value.
            ComboxItem[] itemA = new ComboxItem[]
                {
                    new ComboxItem(RecordAttr.code, "测深码"),
                    new ComboxItem(RecordAttr.GpsNum, "GPS星数"),
                    new ComboxItem(RecordAttr.GpsStatus, "解状态"),
                    new ComboxItem(RecordAttr.PDOP, "PDOP"),
                    new ComboxItem(RecordAttr.Time, "采集时间"),
                    new ComboxItem(RecordAttr.North, "北坐标"),
                    new ComboxItem(RecordAttr.East, "东坐标"),
                    new ComboxItem(RecordAttr.Height, "大地高"),
                    new ComboxItem(RecordAttr.DepthH, "升level值"),
                    new ComboxItem(RecordAttr.DepthL, "深度原始值"),
                    new ComboxItem(RecordAttr.B, "纬度"),
                    new ComboxItem(RecordAttr.L, "经度"),
                    new ComboxItem(RecordAttr.H, "水面大地高"),
                    new ComboxItem(RecordAttr.Roll, "横倾"),
                    new ComboxItem(RecordAttr.Pitch, "纵倾"),
                    new ComboxItem(RecordAttr.Heave, "升沉"),
                    new ComboxItem(RecordAttr.Heading, "航向"),
                    new ComboxItem(RecordAttr.Speed, "船速"),
                    new ComboxItem(RecordAttr.Other,"自定义"),
                    new ComboxItem(RecordAttr.DepthD, "测深值")
                };

            this.listBoxAttr.Items.AddRange(itemA);
            // The char 0 entry stands for a custom separator. When the saved separator matches
            // none of the others, this entry is selected and the character goes into
            // textBoxSeparator.
            ComboxItem[] itemB = new ComboxItem[] 
            { 
                new ComboxItem(',', "逗号 (,)"),
                new ComboxItem(' ', "空格 ( )"),
                new ComboxItem('\t', "Tab 键"),
                new ComboxItem(Convert.ToChar(0), "自定义")
            };
            this.comboBoxSeparator.Items.AddRange(itemB);
            
            // Comma is the default and stays selected if the record file is missing or unreadable.
            this.comboBoxSeparator.SelectedIndex = 0;


            // The record file holds comma-separated RecordAttr names on its first line, and the
            // separator as the first character of its second line. Any failure is swallowed by the
            // empty catch, leaving whatever was set so far. This covers a missing file, an empty
            // file (ReadLine returns null, so Split throws) and an unknown name (Enum.Parse throws
            // before any column is added).
            try
            {
                using (StreamReader sr = new StreamReader(userRecordFile))
                {
                    string rc = sr.ReadLine();

                    string[] fieldNames = rc.Split(',');
                    List<ComboxItem> list = new List<ComboxItem>();
                    for (int i = 0; i < fieldNames.Length; i++)
                    {
                        // Skips empty entries, such as the one a trailing comma produces in
                        // "North,East,".
                        if (fieldNames[i] == "")
                            continue;

                        RecordAttr attr = (RecordAttr)Enum.Parse(typeof(RecordAttr), fieldNames[i]);
                        for (int j = 0; j < itemA.Length; j++)
                        {
                            if ((RecordAttr)itemA[j].Data == attr)
                            {
                                // The very item instance from itemA is reused, so the same object
                                // ends up in listBoxMode.
                                list.Add(itemA[j]);
                                break;
                            }
                        }
                    }

                    listBoxMode.Items.AddRange(list.ToArray());

                    // If the file has only one line, rc is null and the Length check throws. The
                    // columns are already restored by then, but the separator stays at comma.
                    rc = sr.ReadLine();
                    if (rc.Length > 0)
                    {
                        bool found = false;
                        for (int i = 0; i < itemB.Length; i++)
                        {
                            if ((char)itemB[i].Data == rc[0])
                            {
                                found = true;
                                comboBoxSeparator.SelectedItem = itemB[i];
                                break;
                            }
                        }

                        // For example, a second line starting with ";" selects the custom entry
                        // and puts ";" into textBoxSeparator.
                        if (!found)
                        {
                            comboBoxSeparator.SelectedItem = itemB[3];
                            textBoxSeparator.Text = rc.Substring(0, 1);
                        }
                    }
                }
            }
            catch
            {
            }

            // Removes each restored column from the available list, so an attribute sits in only
            // one list. Matching is by ToString text, and at most one available item is removed
            // per chosen column.
            for (int i = listBoxMode.Items.Count - 1; i >= 0; i--)
            {
                for (int j = listBoxAttr.Items.Count - 1; j >= 0; j--)
                {
                    if (listBoxMode.Items[i].ToString() == listBoxAttr.Items[j].ToString())
                    {
                        listBoxAttr.Items.Remove(listBoxAttr.Items[j]);
                        break;
                    }
                }
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (listBoxAttr.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listBoxAttr.SelectedItems.Count; i++)
                {
                    // Selected items are appended to the end of the chosen list in their selection
                    // order.
                    listBoxMode.Items.Add(listBoxAttr.SelectedItems[i]);
                }

                // Removing an item from Items also drops it from SelectedItems. Walking back from
                // the end keeps the remaining indices valid, whereas a forward loop would skip
                // items.
                for (int i = listBoxAttr.SelectedItems.Count - 1; i >= 0; i--)
                {
                    listBoxAttr.Items.Remove(listBoxAttr.SelectedItems[i]);
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // Returned items go to the end of listBoxAttr, not back to their old position.
            for (int i = 0; i < listBoxMode.SelectedIndices.Count; i++)
            {
                listBoxAttr.Items.Add(listBoxMode.SelectedItems[i]);
            }

            for (int i = listBoxMode.SelectedIndices.Count - 1; i >= 0; i--)
            {
                listBoxMode.Items.Remove(listBoxMode.SelectedItems[i]);
            }
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Swaps the selection with its predecessor by copying the predecessor to just after
            // the selection, then removing the original. For [A,B,C] with B selected (index 1):
            // inserting A at 2 gives [A,B,A,C], and removing index 0 gives [B,A,C].
            int index = this.listBoxMode.SelectedIndex;
            if (index > 0)
            {
                // When the selection is last, index + 1 equals Count, so the predecessor is
                // appended instead. For [A,B,C] with C selected: [A,B,C,B], then removing index 1
                // gives [A,C,B].
                if (index != this.listBoxMode.Items.Count - 1)
                {
                    this.listBoxMode.Items.Insert(index + 1, this.listBoxMode.Items[index - 1]);
                }
                else
                {
                    this.listBoxMode.Items.Add(this.listBoxMode.Items[index - 1]);
                }
                this.listBoxMode.Items.RemoveAt(index - 1);
            }

        }

        private string filePath;
        private string format = "";

        /// <summary>
        /// Holds a CustomFormat, the same type as the three entries the load handler puts into
        /// cbxFormmat.
        /// </summary>
        CustomFormat currentFormat;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The handlers read and fill these controls. textBoxFiles carries the input paths in its
        /// Tag, listBoxAttr and listBoxMode hold the available and chosen columns, and
        /// comboBoxSeparator with textBoxSeparator give the separator.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFiles;
        private System.Windows.Forms.GroupBox groupBoxUser;
        private System.Windows.Forms.TextBox textBoxSeparator;
        private System.Windows.Forms.ComboBox comboBoxSeparator;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListBox listBoxMode;
        private System.Windows.Forms.ListBox listBoxAttr;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxSavePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox checkBoxOnlyMark;
        private System.Windows.Forms.CheckBox cbxFileCombine;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ComboBox cbxFormmat;
    }
}
