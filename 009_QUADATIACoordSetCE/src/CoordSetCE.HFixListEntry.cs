/*
 * Commits the value typed into the inline box textHInput to the list row recorded in
 * nOldSelect_HFix. The row's first-column name picks which field of datumPar receives the value,
 * and the row's second column is set to the same text. Which group of fields is used (HPs, THPs or
 * FHPs) depends on the cBHeightFix selection. For index 1, cBHCaluse must also be non-zero. After
 * a commit the box is hidden and IsSaved is cleared.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        #region [高度拟合]

        //高度拟合输入完成
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ListHFix_EnterValue()
        {
            // A hidden box means no edit is in progress, so nothing is written and no state
            // changes.
            if (!textHInput.Visible)
            {
                return;
            }
            if (textHInput.Text == "")
            {
                return;
            }

            // With index 1 and cBHCaluse at index 0, every branch is skipped, so nothing is
            // written and the box stays visible.
            if ((cBHeightFix.SelectedIndex == 1) && (cBHCaluse.SelectedIndex != 0))
            {
                // The box is hidden before the row check, so an entry whose row index is invalid
                // is dropped rather than left open.
                textHInput.Visible = false;
                // nOldSelect_HFix must name an existing row. For example, -1, or 5 in a list of 5
                // rows, ends here without writing anything.
                if ((nOldSelect_HFix < 0) || (nOldSelect_HFix >= listHFix.Items.Count))
                {
                    return;
                }
                string szName = listHFix.Items[nOldSelect_HFix].SubItems[0].Text;
                if (szName != null)
                {
                    // Single-letter names A to F each map to the HPs field of that letter. Any
                    // other letter writes nothing to datumPar, yet the row text is still updated
                    // below.
                    if (szName.Length == 1)
                    {
                        switch (szName[0])
                        {
                            case 'A':
                                {
                                    datumPar.HPs.A = MyDoubleParse(textHInput.Text);
                                    break;
                                }
                            case 'B':
                                {
                                    datumPar.HPs.B = MyDoubleParse(textHInput.Text);
                                    break;
                                }
                            case 'C':
                                {
                                    datumPar.HPs.C = MyDoubleParse(textHInput.Text);
                                    break;
                                }
                            case 'D':
                                {
                                    datumPar.HPs.D = MyDoubleParse(textHInput.Text);
                                    break;
                                }
                            case 'E':
                                {
                                    datumPar.HPs.E = MyDoubleParse(textHInput.Text);
                                    break;
                                }
                            case 'F':
                                {
                                    datumPar.HPs.F = MyDoubleParse(textHInput.Text);
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }
                    else if (szName.Length == 2)
                    {
                        // Of the two-character names, only X0 and Y0 are recognised. A name such
                        // as "X1" passes the first-letter test but writes nothing.
                        if (szName[0] == 'X')
                        {
                            if (szName == "X0")
                            {
                                datumPar.HPs.X0 = MyDoubleParse(textHInput.Text);
                            }
                        }
                        else if (szName[0] == 'Y')
                        {
                            if (szName == "Y0")
                            {
                                datumPar.HPs.Y0 = MyDoubleParse(textHInput.Text);
                            }
                        }
                    }
                }
                // This runs whether or not a field matched, and it shows the raw typed text rather
                // than the parsed number.
                listHFix.Items[nOldSelect_HFix].SubItems[1].Text = textHInput.Text;
                textHInput.Visible = false;
                // Clearing IsSaved records that datumPar now differs from what was last saved.
                IsSaved = false;
            }
            else if (cBHeightFix.SelectedIndex == 2)
            {
                textHInput.Visible = false;
                if ((nOldSelect_HFix < 0) || (nOldSelect_HFix >= listHFix.Items.Count))
                {
                    return;
                }
                string szName = listHFix.Items[nOldSelect_HFix].SubItems[0].Text;
                // Names are compared exactly, brackets included. A row named "THPs.H0" without
                // brackets would update only the displayed text.
                if (szName == "[THPs.H0]")
                {
                    datumPar.THPs.H0 = MyDoubleParse(textHInput.Text);
                }
                else if (szName == "[THPs.Kb]")
                {
                    datumPar.THPs.Kb = MyDoubleParse(textHInput.Text);
                }
                else if (szName == "[THPs.Kl]")
                {
                    datumPar.THPs.Kl = MyDoubleParse(textHInput.Text);
                }
                else if (szName == "[THPs.N0]")
                {
                    datumPar.THPs.N0 = MyDoubleParse(textHInput.Text);
                }
                else if (szName == "[THPs.E0]")
                {
                    datumPar.THPs.E0 = MyDoubleParse(textHInput.Text);
                }
                listHFix.Items[nOldSelect_HFix].SubItems[1].Text = textHInput.Text;
                textHInput.Visible = false;
                IsSaved = false;
            }
            else if (cBHeightFix.SelectedIndex == 4)
            {
                textHInput.Visible = false;
                if ((nOldSelect_HFix < 0) || (nOldSelect_HFix >= listHFix.Items.Count))
                {
                    return;
                }
                string szName = listHFix.Items[nOldSelect_HFix].SubItems[0].Text;
                if (szName == "[FHPs.H0]")
                {
                    datumPar.FHPs.H0 = MyDoubleParse(textHInput.Text);
                }
                else if (szName == "[FHPs.Kb]")
                {
                    datumPar.FHPs.Kb = MyDoubleParse(textHInput.Text);
                }
                else if (szName == "[FHPs.Kl]")
                {
                    datumPar.FHPs.Kl = MyDoubleParse(textHInput.Text);
                }
                else if (szName == "[FHPs.B0]")
                {
                    // B0 and L0 are kept as the raw entered string in szB0 and szL0 instead of
                    // going through MyDoubleParse.
                    datumPar.FHPs.szB0 = textHInput.Text;
                }
                else if (szName == "[FHPs.L0]")
                {
                    datumPar.FHPs.szL0 = textHInput.Text;
                }
                // As in the other modes, the row shows the entered text even when no name matched.
                listHFix.Items[nOldSelect_HFix].SubItems[1].Text = textHInput.Text;
                textHInput.Visible = false;
                IsSaved = false;
            }
        }
        #endregion

    }
}
