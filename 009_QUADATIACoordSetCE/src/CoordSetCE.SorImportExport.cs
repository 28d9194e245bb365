/*
 * Loads and saves the control's settings as .sor files through SorFunClass, and fills the UTM
 * transfer grid from datum events. On import, SorFunClass reads a file into its four parts
 * (LocalGeoid, ConvPar, TopoCassProj, HighFix), and each stored index is mapped back onto a
 * projection selector or combo box. Export reads the same controls in reverse into a fresh
 * SorFunClass and saves it. A radio button picks the projection selector: with radioButton1
 * checked, import uses ucCassSoldner1; with radioButton3 checked, export uses ucCassSoldner2. Both
 * directions depend on the same index layouts, so reordering combo items needs matching edits on
 * both sides.
 */
using System;
using System.Resources;
using System.IO;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        public ResourceManager ResManager { get; set; }

        /// <summary>
        /// Setting this replaces only the listView1 field reference; it does not add or remove a
        /// control in the Controls collection.
        /// </summary>
        public ListView PR
        {
            get
            {
                return this.listView1;
            }
            set
            {
                this.listView1 = value;
            }
        }
        /// <summary>
        /// These read-only properties each return a string from Resource on every read; nothing is
        /// cached here.
        /// </summary>
        private string ProjectName
        {
            get { return Resource.IDS_Project_CassiniSoldner; }
        }
        private string NON
        {
            get { return Resource.IDS_NONE; }
        }
        private string Bursa
        {
            get { return Resource.IDS_Convert_Bursa; }
        }
        private string Modensky
        {
            get { return Resource.IDS_Convert_Modensky; }
        }
        private string OneTouch
        {
            get { return Resource.IDS_Convert_Onetouch; }
        }
        private string Poly_Regression
        {
            get { return Resource.IDS_Convert_PolyRegression; }
        }
        private string STR_FOUR
        {
            get { return Resource.IDS_Pane_Four; }
        }
        private string TGOP
        {
            get { return Resource.IDS_PANE_TGOPANE; }
        }
        private string STR_GRID
        {
            get { return Resource.IDS_Pane_Grid; }
        }
        private string FREEP
        {
            get { return Resource.IDS_PANE_FREEPANE; }
        }
        private string POLYFIT
        {
            get { return Resource.IDS_Pane_PolyFit; }
        }
        private string NoUO
        {
            get { return Resource.IDS_HFix_Pars; }
        }
        private string TGOPOINT
        {
            get { return Resource.IDS_HFIX_TGO; }
        }
        private string GRIDPOINT
        {
            get { return Resource.IDS_HFix_Grid; }
        }
        private string FreeP
        {
            get { return Resource.IDS_HFIX_FREE; }
        }
        private string Const
        {
            get { return Resource.IDS_HFIX_CONSTANT; }
        }
        private string Panel
        {
            get { return Resource.IDS_HFIX_PANE; }
        }
        private string Curve
        {
            get { return Resource.IDS_HFIX_CURVE; }
        }
        /// <summary>
        /// Cuts a suffix off the selected parameter item: the suffix is taken to be EditML's text
        /// plus two more characters. For example, item "ABC[Edit]" (9 chars) with text "Edit" gives
        /// 9 - 4 - 2 = 3, leaving "ABC". An item shorter than the suffix makes Substring throw.
        /// </summary>
        private void EditML_Click(object sender, EventArgs e)
        {
            int len = cMB_ParaMeter.SelectedItem.ToString().Length - new MenuItem(EditML.Text).Text.Length - 2;
            cMB_ParaMeter.SelectedItem = cMB_ParaMeter.SelectedItem.ToString().Substring(0, len);
        }
        /// <summary>
        /// The .sor dialog opens only when ImportFile returns OK. Success disables this button;
        /// failure warns and leaves it enabled.
        /// </summary>
        private void openAllFile_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == ImportFile())
            {
                if (!ImportSorFile())
                    MessageBox.Show(Resource.strFailed2Read, "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    openAllFile.Enabled = false;
            }
        }

		
		//导入转换文件(.sor)
        private void CoordSetCE_EvtDropOKFiles(string fileName)
        {
            // The result is ignored because the overload already warns when the file cannot be
            // read.
            ImportSorFile(fileName);
        }
		
		//导入转换文件(.sor)
        private bool ImportSorFile(string fileName)
        {
            // Returns false only when SorFunClass cannot read the file, after warning. Once the
            // file is read, every path returns true, even when a stored index matches none of the
            // cases below.
            SorFunClass sorfuncobj = new SorFunClass();
            if (!sorfuncobj.ImportSor(fileName))
            {
                MessageBox.Show(Resource.StringImportErr, "Warning", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            LocalGeoid localObj = sorfuncobj.Locobj;
            ConvPar convparObj = sorfuncobj.Convparobj;
            TopoCassProj cassobj = sorfuncobj.Cassobj;
            HighFix higFixObj = sorfuncobj.HigFixObj;

            // This branch fills ucCassSoldner1 and returns early, so comboBox4.Text is not
            // restored from strUD here.
            if (radioButton1.Checked == true)
            {
                // Reverses the export layout: iUseId 1 is a built-in at iIndex + 2, and iUseId 0
                // is user-defined after the built-ins. With ProjectList.Count 3, iUseId 0 and
                // iIndex 0 select index 5. iUseId 2 adds Count + 2 to the current selection, and
                // -1 (saved for none) leaves it as is.
                if (cassobj.iUseId == 1)
                {
                    ucCassSoldner1.SelectedIndex = cassobj.iIndex + 2;
                }
                if (cassobj.iUseId == 2)
                {
                    ucCassSoldner1.SelectedIndex += ucCassSoldner1.ProjectList.Count + 2;
                }
                if (cassobj.iUseId == 0)
                {
                    ucCassSoldner1.SelectedIndex = cassobj.iIndex + 2 + ucCassSoldner1.ProjectList.Count;
                }
                // iIndex 0 or 1 is selected directly, while 2 and 3 match neither branch and keep
                // the current selection. Above 3, one item per strList entry is inserted before
                // the last two items. For example, two entries in a six-item list go in at 4 and
                // 5, growing it to eight.
                if (higFixObj.iIndex < 2)
                {
                    cMB_ParaMeter.SelectedIndex = higFixObj.iIndex;
                }
                else if (higFixObj.iIndex > 3)
                {
                    // Each loop is a single statement, so the else pairs with this if: TGO-format
                    // items when bUseH is false, grid-format items when it is true.
                    if (!higFixObj.bUseH)
                        for (int k = 0; k < higFixObj.strList.Count; k++)
                            cMB_ParaMeter.Items.Insert(cMB_ParaMeter.Items.Count - 2,
                                string.Format(Resource.strTGOFormat, k.ToString()));
                    else
                        for (int k = 0; k < higFixObj.strList.Count; k++)
                            cMB_ParaMeter.Items.Insert(cMB_ParaMeter.Items.Count - 2,
                                string.Format(Resource.strGrIDFormat, k.ToString()));
                    if (higFixObj.iIndex == 4)
                        cMB_ParaMeter.SelectedIndex = 2;
                    else
                        cMB_ParaMeter.SelectedIndex = 3;
                }
                // A file-based entry is saved as ConvIndex 1 with its item text as sIndex, so a
                // non-empty sIndex marks it.
                if (convparObj.ConvIndex < 2 && string.IsNullOrEmpty(convparObj.sIndex))
                {
                    comboBox7.SelectedIndex = convparObj.ConvIndex;
                }
                else
                {
                    string strPath = convparObj.sIndex;
                    string fileExt = Path.GetExtension(strPath);
                    // An empty path leaves comboBox7's selection unchanged. Otherwise the index
                    // counts from the end of the list, minus one for a ".par" extension.
                    if (strPath != "")
                        comboBox7.SelectedIndex = comboBox7.Items.Count - 1 +
                            ((fileExt != ".par") ? 0 : -1);
                }
                // ComboBox throws ArgumentOutOfRangeException when iCurindex is below -1 or not
                // less than the item count.
                comboBox4.SelectedIndex = localObj.iCurindex;
                return true;
            }
			
			//导入投影信息
            if (cassobj.iUseId == 1)
            {
                // The same mapping onto ucCassSoldner2, chained with else so only one case runs.
                // Here iUseId 2 adds Count + 1 to the current selection.
                ucCassSoldner2.SelectedIndex = cassobj.iIndex + 2;
            }
            else if (cassobj.iUseId == 2)
            {
                ucCassSoldner2.SelectedIndex += ucCassSoldner2.ProjectList.Count + 1;
            }
            else if (cassobj.iUseId == 0)
            {
                ucCassSoldner2.SelectedIndex = cassobj.iIndex + 2 + ucCassSoldner2.ProjectList.Count;
            }
            else if (cassobj.iIndex == 0)
            {
                // Reached only when iUseId is outside 0 to 2, such as the -1 saved for none;
                // iIndex 0 then selects item 0.
                ucCassSoldner2.SelectedIndex = cassobj.iIndex;
            }
			
			//导入异常高信息
            if (higFixObj.iIndex < 2)
            {
                cMB_ParaMeter.SelectedIndex = higFixObj.iIndex;
            }
            else if (higFixObj.iIndex >= 5)
            {
                if (!higFixObj.bUseH)
                    for (int k = 0; k < higFixObj.strList.Count; k++)
                        cMB_ParaMeter.Items.Insert(cMB_ParaMeter.Items.Count - 2,
                            string.Format(Resource.strTGOFormat, k.ToString()));
                else
                    for (int k = 0; k < higFixObj.strList.Count; k++)
                        cMB_ParaMeter.Items.Insert(cMB_ParaMeter.Items.Count - 2,
                            string.Format(Resource.strGrIDFormat, k.ToString()));
                // In this branch, iIndex 5 selects item 2 and any higher value selects item 3.
                // Values 2 to 4 reach neither branch and keep the current selection.
                if (higFixObj.iIndex == 5)
                    cMB_ParaMeter.SelectedIndex = 2;
                else
                    cMB_ParaMeter.SelectedIndex = 3;
            }
			
			//导入转换参数
            if (convparObj.ConvIndex < 2 && string.IsNullOrEmpty(convparObj.sIndex))
            {
                comboBox7.SelectedIndex = convparObj.ConvIndex;
            }
            else
            {
                string strPath = convparObj.sIndex;
                string fileExt = Path.GetExtension(strPath);
                if (strPath != "")
                    comboBox7.SelectedIndex = comboBox7.Items.Count - 1 + 
						((fileExt != ".par") ? 0 : -1);
            }

			//导入全局信息
            comboBox4.SelectedIndex = localObj.iCurindex;
            // Set after SelectedIndex so the stored strUD text replaces the selected item's text
            // in the box.
            comboBox4.Text = convparObj.strUD;

            return true;
        }
        /// <summary>
        /// Opens the dialog in localpath and returns false when the user cancels. It also returns
        /// false when the "all file" filter was active at close, since FilterIndex is 1-based and 1
        /// is the .sor filter.
        /// </summary>
        private bool ImportSorFile()
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "sor file | *.sor|all file | *.*";
            openfile.InitialDirectory = localpath;

            if (openfile.ShowDialog() != DialogResult.OK || openfile.FilterIndex > 1)
                return false;
            if (!ImportSorFile(openfile.FileName))
            {
                MessageBox.Show(Resource.StringImportErr, "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works as a two-step protocol. An event with ShowMessage true opens a new current row,
        /// and later events fill that row. Data sent without a preceding opening event overwrites
        /// whichever row is current.
        /// </summary>
        void uTM1_SendDatum(object sender, ctl.UTM.SendDarumEventArgs e)
        {
            // Every exception is swallowed, for example when no row is current and CurrentRow is
            // null. Steps already done stay done.
            try
            {
                if (e.ShowMessage == true)
                {
                    // Deselecting the old row first means only the new row stays selected after
                    // Rows.Add.
                    dGV_UTMTran.CurrentRow.Selected = false;
                    textBox17.Text = e.Source;
                    int newRow = dGV_UTMTran.Rows.Add();
                    dGV_UTMTran.CurrentCell = dGV_UTMTran.Rows[newRow].Cells[0];
                    dGV_UTMTran.Rows[newRow].Selected = true;
                }
                else
                {
                    dGV_UTMTran.CurrentRow.Cells[0].Value = e.X;
                    dGV_UTMTran.CurrentRow.Cells[1].Value = e.Y;
                    dGV_UTMTran.CurrentRow.Cells[2].Value = e.H;
                    dGV_UTMTran.CurrentRow.Cells[3].Value = e.P;
                    dGV_UTMTran.CurrentRow.Cells[4].Value = e.L;
                    // The event carries no value for column 5, so an existing value is kept and
                    // only an empty cell gets 0.
                    if (dGV_UTMTran.CurrentRow.Cells[5].Value == null)
                        dGV_UTMTran.CurrentRow.Cells[5].Value = 0;
                    dGV_UTMTran.CurrentRow.Cells[6].Value = e.ZoneNum;
                    dGV_UTMTran.CurrentRow.Cells[7].Value = e.EX;
                    dGV_UTMTran.CurrentRow.Cells[8].Value = e.EY;
                    dGV_UTMTran.CurrentRow.Cells[9].Value = e.dUYV1;
                    dGV_UTMTran.CurrentRow.Cells[10].Value = e.dUYV2;
                    dGV_UTMTran.CurrentRow.Cells[11].Value = e.dDXV1;
                    dGV_UTMTran.CurrentRow.Cells[12].Value = e.dDXV2;
                    dGV_UTMTran.CurrentRow.Cells[13].Value = e.dDYV1;
                    dGV_UTMTran.CurrentRow.Cells[14].Value = e.dDYV2;
                    dGV_UTMTran.CurrentRow.Cells[15].Value = e.dQXV1;
                    dGV_UTMTran.CurrentRow.Cells[16].Value = e.dQXV2;
                    dGV_UTMTran.CurrentRow.Cells[17].Value = e.dQYV1;
                    dGV_UTMTran.CurrentRow.Cells[18].Value = e.dQYV2;
                    dGV_UTMTran.CurrentRow.Cells[19].Value = e.dKX;
                    dGV_UTMTran.CurrentRow.Cells[20].Value = e.dKY;
                    dGV_UTMTran.CurrentRow.Cells[21].Value = e.dAX;
                    dGV_UTMTran.CurrentRow.Cells[22].Value = e.dAY;
                }
            }
            catch { ;}
        }

		
		//导出转换文件(.sor)
        private void m_BtnSaveAs_Click(object sender, EventArgs e)
        {
            // A null stream means no file was chosen, and the handler returns before building
            // anything.
            FileStream file = FileStreamUtil.OpenFileForWrite("", "sor file | *.sor");
			
            if (file == null)
                return;
            // Starts from a fresh SorFunClass, so any field a branch below does not set keeps the
            // value SorFunClass gives it.
            SorFunClass sorfuncobj = new SorFunClass();
            LocalGeoid localObj = sorfuncobj.Locobj;
            ConvPar convparObj = sorfuncobj.Convparobj;
            TopoCassProj cassobj = sorfuncobj.Cassobj;
            HighFix higFixObj = sorfuncobj.HigFixObj;
            // This branch reads ucCassSoldner2 and returns early, skipping the ucCassSoldner1 path
            // below.
            if (radioButton3.Checked == true)
            {
                // Index 0 is saved as iIndex 0 with iUseId -1. Index 1 matches none of the three
                // cases and leaves cassobj unchanged.
                if (ucCassSoldner2.SelectedIndex == 0)
                {
                    cassobj.iIndex = 0;
                    cassobj.iUseId = -1;
                }
                // Selection index layout: 0 means none, then from 2 the built-in projects, then
                // the user-defined ones. With ProjectList.Count 3, index 3 saves ProjectList[1]
                // with iUseId 1, and index 5 saves UDProjectList[0] with iUseId 0.
                if (ucCassSoldner2.SelectedIndex >= 2 && ucCassSoldner2.SelectedIndex < 2 + ucCassSoldner2.ProjectList.Count)
                {
                    cassobj.Para = ucCassSoldner2.ProjectList[ucCassSoldner2.SelectedIndex - 2];
                    cassobj.iIndex = ucCassSoldner2.SelectedIndex - 2;
                    cassobj.iUseId = 1;
                }
                if (ucCassSoldner2.SelectedIndex >= 2 + ucCassSoldner2.ProjectList.Count)
                {
                    cassobj.Para = ucCassSoldner2.UDProjectList[ucCassSoldner2.SelectedIndex - 2 - ucCassSoldner2.ProjectList.Count];
                    cassobj.iIndex = ucCassSoldner2.SelectedIndex - 2 - ucCassSoldner2.ProjectList.Count;
                    cassobj.iUseId = 0;
                }
                // Items from 4 up need checkUserProjectParameter to pass. If it fails, the stream
                // is closed and the handler returns before Save, so nothing is written through
                // SorFunClass.
                if (cMB_ParaMeter.SelectedIndex >= 4)
                {
                    if (!checkUserProjectParameter())
                    {
                        file.Close();
                        MessageBox.Show(Resource.HeightNotNull, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // bUseH is true only for index 4. On import, bUseH true inserts grid-format
                    // items, and false inserts TGO-format items.
                    higFixObj.bUseH = (cMB_ParaMeter.SelectedIndex == 4);
                    higFixObj.iIndex = cMB_ParaMeter.SelectedIndex;
                    // double.Parse throws FormatException on text that is not a number in the
                    // current culture, and nothing here catches it.
                    higFixObj.dHeigh = double.Parse(txtHeigh.Text);
                    // Copies Items.Count - 6 items, starting at item 2, into strList by index, so
                    // strList must already hold that many slots. With 8 items, items 2 and 3 go to
                    // strList[0] and strList[1]. With 6 or fewer items, nothing is copied.
                    for (int i = 0; i < cMB_ParaMeter.Items.Count - 6; i++)
                        higFixObj.strList[i] = cMB_ParaMeter.Items[i + 2].ToString();
                }
                else
                {
                    higFixObj.iIndex = cMB_ParaMeter.SelectedIndex;
                    higFixObj.bUseH = false;
                    higFixObj.dHeigh = 0;
                }
                // No selection (-1) also falls here and is saved as ConvIndex -1 with an empty
                // sIndex.
                if (comboBox7.SelectedIndex < 2)
                {
                    convparObj.ConvIndex = comboBox7.SelectedIndex;
                    convparObj.sIndex = "";
                }
                else if (comboBox7.SelectedIndex >= 2)
                {
                    convparObj.ConvIndex = 1;
                    convparObj.sIndex = (string)comboBox7.SelectedItem;
                }
                localObj.iCurindex = comboBox4.SelectedIndex;
                // strUD is written through the same Convparobj property that convparObj was read
                // from above.
                sorfuncobj.Convparobj.strUD = comboBox4.Text;
                sorfuncobj.Save(file.Name);
                file.Close();
                return;
            }
			
			//导出投影信息
            if (ucCassSoldner1.SelectedIndex == 0)
            {
                // The same projection mapping, read from ucCassSoldner1. Selection 1 again leaves
                // cassobj as SorFunClass created it.
                cassobj.iIndex = 0;
                cassobj.iUseId = -1;
            }
            if (ucCassSoldner1.SelectedIndex >= 2 && ucCassSoldner1.SelectedIndex < 2 + ucCassSoldner1.ProjectList.Count)
            {
                cassobj.Para = ucCassSoldner1.ProjectList[ucCassSoldner1.SelectedIndex - 2];
                cassobj.iIndex = ucCassSoldner1.SelectedIndex - 2;
                cassobj.iUseId = 1;
            }
            if (ucCassSoldner1.SelectedIndex >= 2 + ucCassSoldner1.ProjectList.Count)
            {
                cassobj.Para = ucCassSoldner1.UDProjectList[ucCassSoldner1.SelectedIndex - 2 - ucCassSoldner1.ProjectList.Count];
                cassobj.iIndex = ucCassSoldner1.SelectedIndex - 2 - ucCassSoldner1.ProjectList.Count;
                cassobj.iUseId = 0;
            }
			//导出异常高信息
            if (cMB_ParaMeter.SelectedIndex >= 4)
            {
                // The same height rules as the branch above, including abandoning the save when
                // the check fails.
                if (!checkUserProjectParameter())
                {
                    file.Close();
                    MessageBox.Show(Resource.HeightNotNull, "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                higFixObj.bUseH = (cMB_ParaMeter.SelectedIndex == 4);
                higFixObj.iIndex = cMB_ParaMeter.SelectedIndex;
                higFixObj.dHeigh = double.Parse(txtHeigh.Text);
                for (int i = 0; i < cMB_ParaMeter.Items.Count - 6; i++)
                    higFixObj.strList[i] = cMB_ParaMeter.Items[i + 2].ToString();
            }
            else
            {
                higFixObj.iIndex = cMB_ParaMeter.SelectedIndex;
                higFixObj.bUseH = false;
                higFixObj.dHeigh = 0;
            }
			//导出坐标转换参数
            if (comboBox7.SelectedIndex < 2)
            {
                convparObj.ConvIndex = comboBox7.SelectedIndex;
                convparObj.sIndex = "";
            }
            else if (comboBox7.SelectedIndex >= 2)
            {
                convparObj.ConvIndex = 1;
                convparObj.sIndex = (string)comboBox7.SelectedItem;
            }

            // Both the index and the text of comboBox4 are saved. On import, the text is restored
            // only when radioButton1 is not checked.
            localObj.iCurindex = comboBox4.SelectedIndex;
			//导出椭球及投影带信息
            sorfuncobj.Convparobj.strUD = comboBox4.Text;
            sorfuncobj.Save(file.Name);
            file.Close();
        }
		
    }
}
