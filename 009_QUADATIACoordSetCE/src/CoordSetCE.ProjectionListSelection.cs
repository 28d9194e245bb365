/*
 * Lets the user edit projection parameters in place in a list view whose column 0 holds a
 * parameter name and column 1 its value. When the selection is empty and an editor was open, the
 * value from the text box or the two-option combo box is committed into datumPar.PPs and written
 * back into the row, and IsSaved is cleared. When a row is selected, the matching editor is placed
 * over its value cell. nOldSelect carries the edited row from one call to the next, so a commit
 * only works if the row that was being edited was recorded on an earlier call.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Each call first tries to commit the edit for nOldSelect, then opens an editor for the
        /// current selection, if there is one.
        /// </summary>
        private void listProjection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //coord:之前没有显示任何编辑控件
                bool bNoEdit = !textInput.Visible && !cbTrueOrFlase.Visible;
                // bNoEdit is read before both editors are hidden; read afterwards it would always
                // be true and no commit would ever happen.
                textInput.Visible = false;
                cbTrueOrFlase.Visible = false;

                //coord:提交上一次编辑的值
                if (nOldSelect >= 0 && nOldSelect < listProjection.Items.Count
                    && listProjection.SelectedIndices.Count == 0 && !bNoEdit)
                {
                    // An empty entry is stored as szEmptyInputText, so an empty string never
                    // reaches the parameters or the list.
                    if (textInput.Text == "")
                    {
                        textInput.Text = szEmptyInputText;
                    }

                    // The name in column 0 picks the target field; a name that matches no branch
                    // changes nothing.
                    string szOldName = listProjection.Items[nOldSelect].SubItems[0].Text;
                    if (szOldName == CommPara.NameLo)
                    {
                        datumPar.PPs.szLo = textInput.Text;
                    }
                    else if (szOldName == CommPara.NameBo)
                    {
                        datumPar.PPs.szBo = textInput.Text;
                    }
                    else if (szOldName == CommPara.NameBc)
                    {
                        datumPar.PPs.szBc = textInput.Text;
                    }
                    else if (szOldName == CommPara.NameNF)
                    {
                        // NF, EF, Ko and PH are parsed as numbers, while the other text fields are
                        // stored as strings exactly as typed.
                        datumPar.PPs.NF = MyDoubleParse(textInput.Text);
                    }
                    else if (szOldName == CommPara.NameEF)
                    {
                        datumPar.PPs.EF = MyDoubleParse(textInput.Text);
                    }
                    else if (szOldName == CommPara.NameKo)
                    {
                        datumPar.PPs.Ko = MyDoubleParse(textInput.Text);
                    }
                    else if (szOldName == CommPara.NameB1)
                    {
                        datumPar.PPs.szB1 = textInput.Text;
                    }
                    else if (szOldName == CommPara.NameB2)
                    {
                        datumPar.PPs.szB2 = textInput.Text;
                    }
                    else if (szOldName == CommPara.NameB1Other)
                    {
                        // The "Other" variants write to the same szB1 and szB2 fields as NameB1
                        // and NameB2.
                        datumPar.PPs.szB1 = textInput.Text;
                    }
                    else if (szOldName == CommPara.NameB2Other)
                    {
                        datumPar.PPs.szB2 = textInput.Text;
                    }
                    else if (szOldName == CommPara.NamePH)
                    {
                        datumPar.PPs.PH = MyDoubleParse(textInput.Text);
                    }
                    else if (szOldName == CommPara.NameAddZone)
                    {
                        // Combo index 0 means true, and any other index, including -1, means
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
                    else if (szOldName == CommPara.NameNorth)
                    {
                        if (cbTrueOrFlase.SelectedIndex == 0)
                        {
                            datumPar.PPs.North = true;
                        }
                        else
                        {
                            datumPar.PPs.North = false;
                        }
                    }
                    else if (szOldName == CommPara.NameEath)
                    {
                        if (cbTrueOrFlase.SelectedIndex == 0)
                        {
                            datumPar.PPs.Eath = true;
                        }
                        else
                        {
                            datumPar.PPs.Eath = false;
                        }
                    }

                    //coord:把编辑值写回列表
                    if (szOldName == CommPara.NameLo || szOldName == CommPara.NameBo
                        || szOldName == CommPara.NameBc || szOldName == CommPara.NameNF
                        || szOldName == CommPara.NameEF || szOldName == CommPara.NameKo
                        || szOldName == CommPara.NameB1 || szOldName == CommPara.NameB2
                        || szOldName == CommPara.NameB1Other || szOldName == CommPara.NameB2Other
                        || szOldName == CommPara.NamePH)
                    {
                        // The row is updated only after the field assignment succeeds, so a parse
                        // exception leaves the old cell text in place. The text box is then
                        // cleared so it does not carry over to the next edit.
                        listProjection.Items[nOldSelect].SubItems[1].Text = textInput.Text;
                        textInput.Text = "";
                        textInput.Visible = false;
                        // Any committed edit marks the control as unsaved, even if the value is
                        // unchanged.
                        IsSaved = false;
                    }
                    else if (szOldName == CommPara.NameAddZone || szOldName == CommPara.NameNorth
                        || szOldName == CommPara.NameEath)
                    {
                        // The combo box's shown text is copied into the cell.
                        listProjection.Items[nOldSelect].SubItems[1].Text = cbTrueOrFlase.Text;
                        cbTrueOrFlase.Visible = false;
                        IsSaved = false;
                    }
                }

                //coord:确保有选中的项
                if (listProjection.SelectedIndices.Count <= 0)
                {
                    // With nothing selected, the call only commits; it opens no editor.
                    return;
                }

                int iRow = listProjection.SelectedIndices[0];    //coord:选中的行
                // The row is recorded here so the next call can commit it; nOldSelect_Projection
                // receives the same index.
                nOldSelect = iRow;
                nOldSelect_Projection = iRow;

                //coord:编辑项签的显示设置
                string szName = listProjection.Items[nOldSelect].SubItems[0].Text;
                if (szName == CommPara.NameLo || szName == CommPara.NameBo
                    || szName == CommPara.NameBc || szName == CommPara.NameNF
                    || szName == CommPara.NameEF || szName == CommPara.NameKo
                    || szName == CommPara.NameB1 || szName == CommPara.NameB2
                    || szName == CommPara.NameB1Other || szName == CommPara.NameB2Other
                    || szName == CommPara.NamePH)
                {
                    cbTrueOrFlase.Visible = false;
                    textInput.Visible = true;
                    // The editor covers column 1. Its x is the list's left edge plus the column 0
                    // width plus 7, and its y is the list's top plus the row's top plus 4. For
                    // example, a list at (10, 20) with a 120-wide column 0 and a row top of 40
                    // gives (137, 64).
                    textInput.Width = listProjection.Columns[1].Width - 5;
                    textInput.Location = new Point(listProjection.Location.X + listProjection.Columns[0].Width + 7,
                        listProjection.Location.Y + listProjection.Items[iRow].Bounds.Location.Y + 4);
                    // The current value is preloaded, focused and selected, so typing replaces it.
                    textInput.Text = listProjection.Items[iRow].SubItems[1].Text;
                    textInput.Focus();
                    textInput.SelectAll();
                }
                else if (szName == CommPara.NameAddZone || szName == CommPara.NameNorth
                    || szName == CommPara.NameEath)
                {
                    cbTrueOrFlase.Visible = true;
                    textInput.Visible = false;
                    cbTrueOrFlase.Width = listProjection.Columns[1].Width - 5;
                    cbTrueOrFlase.Location = new Point(listProjection.Location.X + listProjection.Columns[0].Width + 7,
                        listProjection.Location.Y + listProjection.Items[iRow].Bounds.Location.Y + 4);
                    // A cell text equal to any of the four first-option strings selects index 0
                    // (true); any other text selects index 1.
                    if (listProjection.Items[iRow].SubItems[1].Text == szFirstOptionA
                        || listProjection.Items[iRow].SubItems[1].Text == szFirstOptionB
                        || listProjection.Items[iRow].SubItems[1].Text == szFirstOptionC
                        || listProjection.Items[iRow].SubItems[1].Text == szFirstOptionD)
                    {
                        cbTrueOrFlase.SelectedIndex = 0;
                    }
                    else
                    {
                        cbTrueOrFlase.SelectedIndex = 1;
                    }
                }
            }
            catch
            {
                // Any exception from the commit or the placement shows the input-error message,
                // and the text box is reset from nOldSelect's cell, which still holds the old
                // value if the commit failed.
                MessageBox.Show(CommPara.StrInputError);
                textInput.Text = listProjection.Items[nOldSelect].SubItems[1].Text;
            }
        }
    }
}
