/*
 * Turns one or more chosen point files into ".dep" files whose paths are built from the current
 * project path. The combo box index picks the reader: index 0 and 1 use ProjectMapFile readers,
 * and index 2 uses a user-built column layout and separator. On load, the lists are filled and the
 * last saved custom layout is restored from userDepthFile. Browsing stores full paths in
 * textBoxFiles.Tag, and changing the format clears them, so files must be picked after the format.
 * OK validates and saves the layout, then converts each file and records every written path in
 * importFilePath, which ImportFilePath hands out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using ComboxItem = FCollector.DataStruct.ComboxItem;

namespace MapImport
{
    public partial class DepthFormatFrm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Column meanings for the custom layout; SaveFormat stores them by name and Load restores
        /// them with Enum.Parse, so renaming a member stops older saved layouts from loading.
        /// </summary>
        public enum DepthAttr
        {
            Other=0, code, North, East, Height, Depth
        }
        /// <summary>
        /// The i-th entry of data describes the i-th field after a line is split on Separator.
        /// </summary>
        struct CustomFormat
        {
            public DepthAttr[] data;

            public char Separator;
        }

        string userDepthFile;
        /// <summary>
        /// Output prefix; buttonOK_Click appends the file name directly, with no separator added.
        /// </summary>
        string mapDirectory;

        /// <summary>
        /// Paths of successfully written targets, kept without duplicates across repeated OK
        /// clicks; ImportFilePath returns them as a new array.
        /// </summary>
        List<string> importFilePath;
        public string[] ImportFilePath { get { return importFilePath.ToArray(); } }

        public DepthFormatFrm()
        {
            InitializeComponent();
            mapDirectory = Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + MapImport.Properties.Resources.StringSplit1;
            userDepthFile = HCollector.DataSturct.HiMaxSys.UserFormatDirectoy + MapImport.Properties.Resources.StringUserFormat;
            importFilePath = new List<string>();
        }

        private void DepthFormatFrm_Load(object sender, EventArgs e)
        {
            // Order matters: index 3 is the '\0' entry, which the separator handler, Load and
            // buttonOK_Click all treat as "read textBoxSeparator instead".
            ComboxItem[] separatorItems = new ComboxItem[] { 
                new ComboxItem(',',MapImport.Properties.Resources.StringComma),
                new ComboxItem(' ',MapImport.Properties.Resources.StringSpace),
                new ComboxItem('\t',MapImport.Properties.Resources.StringTab),
                new ComboxItem('\0',MapImport.Properties.Resources.StringOther)
            };

            // Moving from -1 to 0 fires comboBoxFormat_SelectedIndexChanged, which disables the
            // custom group and clears any file selection.
            comboBoxFormat.SelectedIndex = 0;
            comboBoxSeparator.Items.AddRange(separatorItems);
            comboBoxSeparator.SelectedIndex = 0;
            // These instances are reused when restoring the saved layout, so listBoxMode holds the
            // same objects as listBoxAttr.
            ComboxItem[] attrItems = new ComboxItem[] {
                new ComboxItem(DepthAttr.code,MapImport.Properties.Resources.StringCode),
                new ComboxItem(DepthAttr.North,MapImport.Properties.Resources.StringNorth),
                new ComboxItem(DepthAttr.East,MapImport.Properties.Resources.StringEast),
                new ComboxItem(DepthAttr.Height,MapImport.Properties.Resources.StringHeight),
                new ComboxItem(DepthAttr.Depth,MapImport.Properties.Resources.StringDepth),
                new ComboxItem(DepthAttr.Other,MapImport.Properties.Resources.StringOther)
            };
            listBoxAttr.Items.AddRange(attrItems);

            //读取用户自定义格式，作为选择项。
            try
            {
                // A missing or unreadable file throws here; the empty catch below leaves
                // listBoxMode empty and the comma separator selected.
                using (StreamReader read = new StreamReader(userDepthFile))
                {
                    string line = read.ReadLine();
                    //信息格式配置。
                    {
                        List<ComboxItem> list = new List<ComboxItem>();

                        // A saved line "North,East,Depth," splits into four parts, and the
                        // trailing empty one is skipped.
                        string[] fieldNames = line.Split(',');
                        int c;
                        for (int i = 0; i < fieldNames.Length; i++)
                        {
                            if (fieldNames[i] == "") continue;
                            // Enum.Parse is case-sensitive and throws on an unknown name, which
                            // ends the rest of the loading.
                            DepthAttr attr = (DepthAttr)Enum.Parse(typeof(DepthAttr), fieldNames[i]);
                            ComboxItem matchedItem = null;
                            // Linear search for the item with the same attribute; a parsed value
                            // with no matching item is skipped.
                            for (c = 0; matchedItem == null && c < attrItems.Length; c++) if ((DepthAttr)attrItems[c].Data == attr) matchedItem = attrItems[c];
                            if (matchedItem != null) list.Add(matchedItem);
                        }

                        listBoxMode.Items.AddRange(list.ToArray());
                    }
                    // With no second line, ReadLine gives null and the resulting exception leaves
                    // the separator at comma.
                    line = read.ReadLine();
                    //分割符配置。
                    if (line.Length > 0)
                    {
                        int c;
                        ComboxItem matchedItem = null;
                        // Compares the first character of each option's Data with the saved
                        // character; a saved tab matches the tab option.
                        for (c = 0; matchedItem == null && c < separatorItems.Length; c++) if (separatorItems[c].Data.ToString()[0] == line[0]) matchedItem = separatorItems[c];
                        if (matchedItem != null) comboBoxSeparator.SelectedItem = matchedItem;
                        else
                        {
                            // An unrecognized character selects the "other" option and goes into
                            // the text box.
                            comboBoxSeparator.SelectedItem = separatorItems[3];
                            textBoxSeparator.Text = line.Substring(0, 1);
                        }
                    }
                }
            }
            catch { }
        }

        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the user-defined format (index 2) enables the layout and separator controls.
            if (comboBoxFormat.SelectedIndex == 2) groupBoxUser.Enabled = true;
            else groupBoxUser.Enabled = false;
            textBoxFiles.Text = "";
            // The file filter depends on the format, so the old selection is dropped and must be
            // browsed again.
            textBoxFiles.Tag = null;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The same attribute can be added more than once.
            if (listBoxAttr.SelectedItem != null) listBoxMode.Items.Add(listBoxAttr.SelectedItem);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listBoxMode.SelectedIndex >= 0) listBoxMode.Items.RemoveAt(listBoxMode.SelectedIndex);
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Moves the selected item up by copying the item above it to just below it, then
            // removing the original. For example, with [A,B,C] and C selected, B is added to give
            // [A,B,C,B], and removing index 1 leaves [A,C,B].
            int index = listBoxMode.SelectedIndex;
            if (index > 0)
            {
                if (index == listBoxMode.Items.Count - 1) listBoxMode.Items.Add(listBoxMode.Items[index - 1]);
                else listBoxMode.Items.Insert(index + 1, listBoxMode.Items[index - 1]);
                listBoxMode.Items.RemoveAt(index - 1);
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            int index = listBoxMode.SelectedIndex;
            if (index >= 0 && index < listBoxMode.Items.Count - 1)
            {
                // With [A,B,C] and A selected, inserting B at 0 gives [B,A,B,C], and removing
                // index 2 leaves [B,A,C].
                listBoxMode.Items.Insert(index, listBoxMode.Items[index + 1]);
                listBoxMode.Items.RemoveAt(index + 2);
            }
        }

        private void comboBoxSeparator_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBoxSeparator.SelectedIndex)
            {
                // Index 3 is the '\0' "other" option, which needs a typed character.
                case 3:
                    textBoxSeparator.Visible = true;
                    break;
                default:
                    textBoxSeparator.Visible = false;
                    break;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (comboBoxFormat.SelectedIndex == 0) dialog.Filter = MapImport.Properties.Resources.StringMapFilter;
            else if (comboBoxFormat.SelectedIndex == 1) dialog.Filter = MapImport.Properties.Resources.StringDepFilter;
            else dialog.Filter = MapImport.Properties.Resources.StringCoverMapFilter;
            dialog.Multiselect = true;
            // Display text is each file name in quotes followed by a space, such as "a.xyz"
            // "b.xyz" ; full paths go to Tag.
            string names = "";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string[] files = dialog.FileNames;
                if (files != null)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        names += "\"" + Path.GetFileName(files[i]) + "\" ";
                    }
                    textBoxFiles.Tag = files;
                    textBoxFiles.Text = names;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            CustomFormat custom = new CustomFormat();
            // With no files chosen, nothing happens and the dialog stays open.
            if (textBoxFiles.Tag == null) return;
            string[] files = (string[])textBoxFiles.Tag;
            // Bit 1 is North, bit 2 is East and bit 4 is Height or Depth; all three must be
            // present. For example, code,North,East,Depth gives 7, while a layout without East
            // gives 5 and is rejected.
            byte bit = 0;
            char separator;
            if (comboBoxFormat.SelectedIndex == 2)
            {
                custom.Separator = '\0';
                List<DepthAttr> list = new List<DepthAttr>();
                foreach (ComboxItem item in listBoxMode.Items)
                {
                    switch ((DepthAttr)item.Data)
                    {
                        case DepthAttr.code:
                                break;
                        case DepthAttr.North:
                                bit |= 0x01;
                                break;
                        case DepthAttr.East:
                                bit |= 0x02;
                                break;
                        case DepthAttr.Height:
                                bit |= 0x04;
                                break;
                        case DepthAttr.Depth:
                                bit |= 0x04;
                                break;
                    }
                    list.Add((DepthAttr)item.Data);
                }
                custom.data = list.ToArray();
                if (bit != 0x07)
                {
                    MessageBox.Show(MapImport.Properties.Resources.StringError1);
                    return;
                }
                // A '\0' Data value marks the "other" option, and then the first typed character
                // is used.
                separator = (char)((ComboxItem)comboBoxSeparator.SelectedItem).Data;
                if (separator != '\0') custom.Separator = separator;
                else
                {
                    if (textBoxSeparator.Text.Length <= 0)
                    {
                        MessageBox.Show(MapImport.Properties.Resources.StringError2);
                        return;
                    }
                    custom.Separator = textBoxSeparator.Text[0];
                }
                // The layout is saved before any import, so it persists even if a file later
                // fails.
                SaveFormat(custom);
            }
            for (int i = 0; i < files.Length; i++)
            {
                PointNED[] buffer;
                // For example, "survey.xyz" becomes mapDirectory + "survey.dep"; inputs with the
                // same base name map to one target.
                string targetFile = mapDirectory + Path.GetFileNameWithoutExtension(files[i]) + ".dep";
                string name = Path.GetFileName(files[i]);
                if (File.Exists(targetFile))
                {
                    // Answering No skips only this file and continues with the next one.
                    if (MessageBox.Show(name + MapImport.Properties.Resources.StringCoverMap, MapImport.Properties.Resources.StringTip, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        continue;
                    }
                }
                buffer = null;
                if (comboBoxFormat.SelectedIndex == 0) buffer = ProjectMapFile.ReadDatFile(files[i]);
                else if (comboBoxFormat.SelectedIndex == 1) buffer = ProjectMapFile.ReadXyzFile(files[i]);
                else if (comboBoxFormat.SelectedIndex == 2)
                {
                    // Any parse or read error in a custom file becomes a null buffer, and then the
                    // failure message is shown.
                    try { buffer = ReadCustomFile(files[i], custom); }
                    catch (Exception) { buffer = null; }
                }
                // On success the path is recorded once and the loop moves on; otherwise the method
                // returns with the dialog still open and earlier files already written.
                if (buffer != null && ProjectMapFile.WriteDepFile(targetFile, buffer))
                {
                    if (importFilePath.FindIndex(a => a == targetFile) == -1)
                    {
                        importFilePath.Add(targetFile);
                    }
                    continue;
                }
                MessageBox.Show(MapImport.Properties.Resources.StringImportFail + "\"" + name + "\"");
                return;
            }
            // Reached only when every file was written or skipped by the user.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        PointNED[] ReadCustomFile(string filePath, CustomFormat format)
        {
            List<PointNED> list;
            using (StreamReader read = new StreamReader(filePath))
            {
                int index = 0;
                PointNED dep;
                string line;
                string[] cols;
                list = new List<PointNED>();
                while (!read.EndOfStream)
                {
                    index++;
                    dep = new PointNED();
                    dep.Code = index;
                    line = read.ReadLine();
                    if (line == "") continue;
                    int i;
                    cols = line.Split(format.Separator);
                    for (i = 0; i < format.data.Length; i++)
                    {
                        DepthAttr attr = format.data[i];
                        switch (attr)
                        {
                            case DepthAttr.Depth: dep.Depth = double.Parse(cols[i]); break;
                            case DepthAttr.East: dep.Y = double.Parse(cols[i]); break;
                            case DepthAttr.North: dep.X = double.Parse(cols[i]); break;
                            case DepthAttr.Height: dep.Depth = -double.Parse(cols[i]); break;
                            case DepthAttr.code: dep.Code = int.Parse(cols[i]); break;
                        }
                    }
                    list.Add(dep);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Writes the format that Load reads: the first line holds the attribute names, each
        /// followed by a comma, and the second line holds the separator character; write errors are
        /// ignored.
        /// </summary>
        void SaveFormat(CustomFormat format)
        {
            StringBuilder build;
            try
            {
                using (StreamWriter write = new StreamWriter(userDepthFile))
                {
                    build = new StringBuilder();
                    DepthAttr[] attr = format.data;
                    for (int i = 0; i < attr.Length; i++)
                    {
                        build.Append(attr[i].ToString() + ",");
                    }
                    write.WriteLine(build);
                    write.WriteLine(format.Separator);
                }
            }
            catch { }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Leaves importFilePath untouched, so files converted by an earlier failed OK stay
            // listed.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void textBoxFiles_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
