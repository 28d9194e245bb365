/*
 * Validates the source and target ellipsoid text boxes, stores their values in datumPar, and fills
 * the projection, conversion, zone and grid-file combo boxes. Each Validating handler applies a
 * value only when CZHControlHelper.CheckCellValueIsNull returns true. When it does, the handler
 * marks that side's ellipsoid as "自定义" and clears one grid-file selection. Parse failures keep
 * focus in the box and show the message through errorProvider1. The Init methods select entries by
 * casting datumPar fields to int, so datumPar and SysPath must be set before they run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        //椭球参数
        private void textSA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (CZHControlHelper.CheckCellValueIsNull(sender as TextBox))
                {
                    CZHControlHelper.SetComboListValue(cbLGridFile, "");
                    this.cBSEllipse.Text = "自定义";
                    datumPar.Ellipsoid.A = Convert.ToDouble(textSA.Text);
                }
                e.Cancel = false;
            }
            catch (Exception ex)
            {
                this.errorProvider1.SetError((Control)sender, ex.Message);
                // Setting Cancel keeps focus in the box until the text parses.
                e.Cancel = true;
            }
        }

        //扁率倒数
        private void textSF_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (CZHControlHelper.CheckCellValueIsNull(sender as TextBox))
                {
                        CZHControlHelper.SetComboListValue(cbLGridFile, "");
                    this.cBSEllipse.Text = "自定义";
                    // The typed value x is stored as 1 - 1/x: 298.257223563 gives about 0.9966472.
                    // An input of 0 throws nothing and yields negative infinity.
                    datumPar.Ellipsoid.F = 1- 1 / Convert.ToDouble(textSF.Text);
                }
                e.Cancel = false;
            }
            catch (Exception ex)
            {
                this.errorProvider1.SetError((Control)sender, ex.Message);
                e.Cancel = true;
            }
        }


        //目标椭球参数
        private void textDA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (CZHControlHelper.CheckCellValueIsNull(sender as TextBox))
                {
                        // Editing the target ellipsoid clears the B grid selection, while source
                        // edits clear the L grid selection.
                        CZHControlHelper.SetComboListValue(cbBGridFile, "");
                    // Here A is assigned before the label changes, so a parse failure leaves
                    // cBDEllipse.Text untouched but the B grid selection already cleared.
                    datumPar.IEllipsoid.A = Convert.ToDouble(textDA.Text);
                    this.cBDEllipse.Text = "自定义";
                }
                e.Cancel = false;
            }
            catch (Exception ex)
            {
                this.errorProvider1.SetError((Control)sender, ex.Message);
                e.Cancel = true;
            }

        }

        //扁率倒数
        private void textDF_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (CZHControlHelper.CheckCellValueIsNull(sender as TextBox))
                {
                        CZHControlHelper.SetComboListValue(cbBGridFile, "");
                    this.cBDEllipse.Text = "自定义";
                    // Uses the same 1 - 1/x transform as the source value, applied to the target
                    // ellipsoid.
                    datumPar.IEllipsoid.F =1- 1 / Convert.ToDouble(textDF.Text);
                }
                e.Cancel = false;
            }
            catch (Exception ex)
            {
                this.errorProvider1.SetError((Control)sender, ex.Message);
                e.Cancel = true;
            }
        }

        //设置各个参数的只读状态
        private void SetAllParsReadOnly(bool bReadOnly)
        {
            // Each control gets the negation of bReadOnly, so true disables them all and false
            // enables them. cBXYGridFile2, cbBGridFile and cbLGridFile are left as they are.
            cBPane.Enabled = !bReadOnly;
            cBDEllipse.Enabled = !bReadOnly;
            textDA.Enabled = !bReadOnly;
            textDF.Enabled = !bReadOnly;
            cBSEllipse.Enabled = !bReadOnly;
            textSA.Enabled = !bReadOnly;
            textSF.Enabled = !bReadOnly;
            cBProjection.Enabled = !bReadOnly;
            cBConvert.Enabled = !bReadOnly;
            
            cBXYGridFile.Enabled = !bReadOnly;
            listXYGrid.Enabled = !bReadOnly;
            listProjection.Enabled = !bReadOnly;
            cBHCaluse.Enabled = !bReadOnly;
            cBHeightFix.Enabled = !bReadOnly;
            cBHFixFile.Enabled = !bReadOnly;
            listHFix.Enabled = !bReadOnly;
            textInput.Enabled = !bReadOnly;
            textPInput.Enabled = !bReadOnly;
            textHInput.Enabled = !bReadOnly;

            buttonSave.Enabled = !bReadOnly;
        }

        //初始化投影面
        private void InitProjection()
        {
            // BeginUpdate/EndUpdate stop the list from redrawing while the thirteen items are
            // rebuilt.
            cBProjection.BeginUpdate();
            cBProjection.Items.Clear();
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.Pj_3Strip));//0
            cBProjection.Items.Add("自定义");//1
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.Gauss));//2
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.Pj_45Strip));//3
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.SweDish));//4
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.Pj_6Strip));//5
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.Danmak));//6
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.Pj_1dot5Strip));//7
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.UTM));//8
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.Austria));//9
            cBProjection.Items.Add(CoordConvert.sProjectionDesc((Int16)QUADATIACoordConvert.Projection.StateGrid));//10
            cBProjection.Items.Add("");//11
            cBProjection.Items.Add("");//12
            // The item position has to match the numeric value of datumPar.Projection, so the
            // value must be 0 to 12. Anything else makes the SelectedIndex setter throw. The
            // placeholder strings at 1, 11 and 12 keep that alignment.
            cBProjection.SelectedIndex = (int)datumPar.Projection;
            cBProjection.EndUpdate();
        }

        //初始化转换方式
        private void InitConvert()
        {
            //设置参考基准集
            cBConvert.BeginUpdate();
            cBConvert.Items.Clear();
            cBConvert.Items.Add("无");
            cBConvert.Items.Add("批量");
            cBConvert.Items.Add("七参数");
            cBConvert.Items.Add("七参(补维)");
            cBConvert.Items.Add("六参数");
            // Values 0 to 4 of datumPar.DatumConvert map to the five entries above, in order.
            cBConvert.SelectedIndex = (int)datumPar.DatumConvert;
            cBConvert.EndUpdate();
        }

        //初始化投影带
        private void InitPane()
        {
            cBPane.BeginUpdate();
            cBPane.Items.Clear();
            cBPane.Items.Add("无");
            cBPane.Items.Add("");
            cBPane.Items.Add("");
            cBPane.Items.Add("");
            cBPane.Items.Add("");
            cBPane.Items.Add("");
            // The list holds "无" and five blank entries, so datumPar.Pane must be between 0 and 5.
            cBPane.SelectedIndex = (int)datumPar.Pane;
            cBPane.EndUpdate();

            //获取格网文件列表
            DirectoryInfo dirInfo = new DirectoryInfo(SysPath);
            // GetFiles throws if SysPath does not exist. The patterns match by name prefix, so a
            // file such as BGrid.dat lands in bGridFiles.
            FileInfo[] xyGridFiles = dirInfo.GetFiles("XYGrid.*");
            FileInfo[] bGridFiles = dirInfo.GetFiles("BGrid.*");
            FileInfo[] lGridFiles = dirInfo.GetFiles("LGrid.*");
            FileInfo[] hGridFiles = dirInfo.GetFiles("HGrid.*");

            cBXYGridFile.BeginUpdate();
            cBXYGridFile.Items.Clear();
            cBXYGridFile.Items.Add("无");
            // The first XY list gets "无" followed by B, XY, L and H grid names, in that order.
            FileInfo[] fileInofs = bGridFiles;
            for (int j = 0; j < fileInofs.Length; j++)
            {
                FileInfo fileInfo = fileInofs[j];
                cBXYGridFile.Items.Add(fileInfo.Name);
            }
            fileInofs = xyGridFiles;
            for (int j = 0; j < fileInofs.Length; j++)
            {
                FileInfo fileInfo = fileInofs[j];
                cBXYGridFile.Items.Add(fileInfo.Name);
            }
            fileInofs = lGridFiles;
            for (int j = 0; j < fileInofs.Length; j++)
            {
                FileInfo fileInfo = fileInofs[j];
                cBXYGridFile.Items.Add(fileInfo.Name);
            }
            fileInofs = hGridFiles;
            for (int j = 0; j < fileInofs.Length; j++)
            {
                FileInfo fileInfo = fileInofs[j];
                cBXYGridFile.Items.Add(fileInfo.Name);
            }
            // This count is at least 1 because "无" was just added, so index 0 is always selected
            // here.
            if (cBXYGridFile.Items.Count > 0)
            {
                cBXYGridFile.SelectedIndex = 0;
            }
            cBXYGridFile.EndUpdate();

            // All three lists are put into update mode together and rebuilt before any selection
            // is made.
            cBXYGridFile2.BeginUpdate();
            cbBGridFile.BeginUpdate();
            cbLGridFile.BeginUpdate();
            cBXYGridFile2.Items.Clear();
            cbBGridFile.Items.Clear();
            cbLGridFile.Items.Clear();
            cBXYGridFile2.Items.Add("无");
            cbBGridFile.Items.Add("无");
            cbLGridFile.Items.Add("无");
            // The second XY list is filled from HGrid.* files, the B and L lists from their own grid files.
            fileInofs = hGridFiles;
            for (int j = 0; j < fileInofs.Length; j++)
            {
                FileInfo fileInfo = fileInofs[j];
                cBXYGridFile2.Items.Add(fileInfo.Name);
            }
            for (int j = 0; j < bGridFiles.Length; j++)
            {
                cbBGridFile.Items.Add(bGridFiles[j].Name);
            }
            for (int j = 0; j < lGridFiles.Length; j++)
            {
                cbLGridFile.Items.Add(lGridFiles[j].Name);
            }

            // A count above 1 means at least one file was found. Only then is the stored name
            // applied, or "无" chosen when the stored name is empty. With no files the list holds
            // only "无" and has no selection after Clear.
            if (cBXYGridFile2.Items.Count > 1)
            {
                if (datumPar.XYGridFile2 != "")
                {
                    cBXYGridFile2.Text = datumPar.XYGridFile2;
                }
                else
                {
                    cBXYGridFile2.SelectedIndex = 0;
                }
            }
            // Same rule for the B grid list, driven by datumPar.BGridFile.
            if (cbBGridFile.Items.Count > 1)
            {
                if (datumPar.BGridFile != "")
                {
                    cbBGridFile.Text = datumPar.BGridFile;
                }
                else
                {
                    cbBGridFile.SelectedIndex = 0;
                }
            }
            // Same rule for the L grid list, driven by datumPar.LGridFile.
            if (cbLGridFile.Items.Count > 1)
            {
                if (datumPar.LGridFile != "")
                {
                    cbLGridFile.Text = datumPar.LGridFile;
                }
                else
                {
                    cbLGridFile.SelectedIndex = 0;
                }
            }
            // The three lists leave update mode only after their selections are set, so each
            // redraws once.
            cBXYGridFile2.EndUpdate();
            cbBGridFile.EndUpdate();
            cbLGridFile.EndUpdate();
        }
    }
}
