/*
 * Handlers in a partial UserControl that write edits from the input widgets back into the shared
 * datumPar object and mark it unsaved through IsSaved. The height-fix file handler acts only in
 * height fitting mode 3: it loads the selected grid header through DatumReader and shows it, or
 * clears the shown values and file name. listProjection_EnterValue commits whichever overlay
 * editor is visible (textInput or cbTrueOrFlase) to the row remembered in nOldSelect_Projection,
 * then hides that editor. listConvert_EnterValue copies clones of the two sub-editors' parameters
 * into datumPar.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 平面参数设置类
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
        #region  项目列表刷新

        /// <summary>
        /// 改变高程拟合文件选择框
        /// </summary>
        private void cBHFixFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In any other height fitting mode, changes to the file box are ignored.
            if (cBHeightFix.SelectedIndex != 3)
            {
                return;
            }
            // Index 0 and -1 (nothing selected) both take the clearing branch, so the first entry
            // acts as "no file".
            if (cBHFixFile.SelectedIndex > 0)
            {
                datumPar.SHeadFile = cBHFixFile.SelectedItem.ToString();
                // The file name is set on datumPar before this call so the reader receives it.
                // Because datumPar is passed by ref, the reader can update or replace it before
                // ShowHGridHead displays it.
                DatumReader.GetHGridHead(SysPath, ref datumPar);

                ShowHGridHead();
                IsSaved = false;
            }
            else
            {
                for (int i = 0; i < listHFix.Items.Count; i++)
                {
                    // Only the value column is blanked; the row captions stay.
                    listHFix.Items[i].SubItems[1].Text = "";
                }
                datumPar.SHeadFile = "";
                IsSaved = false;
            }
        }

        /// <summary>
        /// 键入投影参数
        /// </summary>
        private void listProjection_EnterValue()
        {
            // There is nothing to commit unless one of the overlay editors is showing.
            if (!textInput.Visible && !cbTrueOrFlase.Visible)
            {
                return;
            }
            // Guards against -1 or an index that no longer fits the list.
            if (nOldSelect_Projection < 0 || nOldSelect_Projection >= listProjection.Items.Count)
            {
                return;
            }

            ListViewItem item = listProjection.Items[nOldSelect_Projection];
            bool byCombo = false;

            // Rows are matched by their TH_PROJECTION position. String fields take the raw text,
            // and numeric fields go through MyDoubleParse.
            if (item == listProjection.Items[(int)TH_PROJECTION.Xs])
            {
                datumPar.PPs.szLo = textInput.Text;
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.AdZone])
            {
                datumPar.PPs.szBo = textInput.Text;
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.N])
            {
                datumPar.PPs.szBc = textInput.Text;
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.NorthCenter])
            {
                datumPar.PPs.NF = MyDoubleParse(textInput.Text);
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.WabCenter])
            {
                datumPar.PPs.EF = MyDoubleParse(textInput.Text);
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.Amen])
            {
                datumPar.PPs.Ko = MyDoubleParse(textInput.Text);
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.B1])
            {
                datumPar.PPs.szB1 = textInput.Text;
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.B2])
            {
                datumPar.PPs.szB2 = textInput.Text;
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.BjZone])
            {
                datumPar.PPs.szB1 = textInput.Text;
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.L2])
            {
                datumPar.PPs.szB2 = textInput.Text;
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.Height])
            {
                datumPar.PPs.PH = MyDoubleParse(textInput.Text);
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.Add])
            {
                byCombo = true;
                // Combo index 0 means true; any other index, including -1 for no selection, stores
                // false.
                if (cbTrueOrFlase.SelectedIndex == 0)
                {
                    datumPar.PPs.bAdd = true;
                }
                else
                {
                    datumPar.PPs.bAdd = false;
                }
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.NandS])
            {
                byCombo = true;
                if (cbTrueOrFlase.SelectedIndex == 0)
                {
                    datumPar.PPs.North = true;
                }
                else
                {
                    datumPar.PPs.North = false;
                }
            }
            else if (item == listProjection.Items[(int)TH_PROJECTION.L1])
            {
                byCombo = true;
                if (cbTrueOrFlase.SelectedIndex == 0)
                {
                    datumPar.PPs.Eath = true;
                }
                else
                {
                    datumPar.PPs.Eath = false;
                }
            }
            else
            {
                // Rows not listed above return early, leaving the editor visible and IsSaved
                // unchanged.
                return;
            }

            if (byCombo)
            {
                // The row shows the combo's display text, not the stored bool.
                item.SubItems[1].Text = cbTrueOrFlase.Text;
                cbTrueOrFlase.Visible = false;
            }
            else
            {
                item.SubItems[1].Text = textInput.Text;
                // Clearing the text means the next text edit starts empty. The combo keeps its
                // selection when hidden.
                textInput.Text = "";
                textInput.Visible = false;
            }
            IsSaved = false;
        }

        /// <summary>
        ///  键入数据
        /// </summary>
        private void listConvert_EnterValue()
        {
            // SaveFromUI runs before each property is read so that the latest UI input is copied.
            // datumPar stores a Clone rather than the editor's own object. This method does not
            // touch IsSaved.
            ctl7ParaEditor1.SaveFromUI();
            datumPar.SPs = ctl7ParaEditor1.SPs.Clone();

            ctlParaPolyRegressionEditor1.SaveFromUI();
            datumPar.PolyRegression = ctlParaPolyRegressionEditor1.PolyRegression.Clone();
        }
        #endregion
    }
}
