/*
 * Copies values from the shared datumPar object into the control's list views and polynomial
 * editor, and writes choices from the combo boxes, menu items and radio buttons back into
 * datumPar. The two update methods cast a combo box's selected index to an enum to decide which
 * rows to fill. The Show...GridHead methods fill fixed rows with grid header fields. Handlers that
 * change datumPar set IsSaved to false. Every list row is addressed by a fixed index and needs at
 * least two subitems.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// CoordSeting is the user control to set parameters of datum parameter
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
        // fill the .Items of list views with datumPar.
        private void cBPaneListUpdate()
        {
            // All pane widgets are hidden first so that only the ones the chosen case turns back
            // on are shown; an index that matches no case leaves everything hidden.
            listXYGrid.Visible = false;
            ctlParaPolyFitEditor1.Visible = false;
            labelPane.Visible = false;
            cBXYGridFile.Visible = false;

            // The order of the items in cBPane must follow the PaneEnum values, because the
            // selected index is cast directly to the enum.
            switch ((Coord.PaneEnum)cBPane.SelectedIndex)
            {
                // This case only shows the widgets; the grid header rows are filled separately by
                // ShowXYGridHead.
                case Coord.PaneEnum.XYGrid:
                    listXYGrid.Visible = true;
                    labelPane.Visible = true;
                    cBXYGridFile.Visible = true;
                    break;
                case Coord.PaneEnum.FourPara:
                    // Rows 0-3 hold the shift, rotation text and scale. szT is already text, and
                    // the numbers are formatted with ToString.
                    listXYGrid.Items[0].SubItems[1].Text = datumPar.FPs.DX.ToString();
                    listXYGrid.Items[1].SubItems[1].Text = datumPar.FPs.DY.ToString();
                    listXYGrid.Items[2].SubItems[1].Text = datumPar.FPs.szT;
                    listXYGrid.Items[3].SubItems[1].Text = datumPar.FPs.K.ToString();
                    listXYGrid.Visible = true;
                    break;
                case Coord.PaneEnum.FFourPara:
                    // This case also writes the origin X0 and Y0 to rows 4-5, so the list must
                    // have at least six rows here.
                    listXYGrid.Items[0].SubItems[1].Text = datumPar.FFPs.DX.ToString();
                    listXYGrid.Items[1].SubItems[1].Text = datumPar.FFPs.DY.ToString();
                    listXYGrid.Items[2].SubItems[1].Text = datumPar.FFPs.szT;
                    listXYGrid.Items[3].SubItems[1].Text = datumPar.FFPs.K.ToString();
                    listXYGrid.Items[4].SubItems[1].Text = datumPar.FFPs.X0.ToString();
                    listXYGrid.Items[5].SubItems[1].Text = datumPar.FFPs.Y0.ToString();
                    listXYGrid.Visible = true;
                    break;
                case Coord.PaneEnum.TFourPara:
                    listXYGrid.Items[0].SubItems[1].Text = datumPar.TFPs.DX.ToString();
                    listXYGrid.Items[1].SubItems[1].Text = datumPar.TFPs.DY.ToString();
                    listXYGrid.Items[2].SubItems[1].Text = datumPar.TFPs.szT;
                    listXYGrid.Items[3].SubItems[1].Text = datumPar.TFPs.K.ToString();
                    listXYGrid.Items[4].SubItems[1].Text = datumPar.TFPs.X0.ToString();
                    listXYGrid.Items[5].SubItems[1].Text = datumPar.TFPs.Y0.ToString();
                    listXYGrid.Visible = true;
                    break;
                case Coord.PaneEnum.PolyFit:
                    // The editor receives datumPar.PolyFit and Show2UI pushes it to the editor's
                    // own controls, while listXYGrid stays hidden.
                    ctlParaPolyFitEditor1.PolyFit = datumPar.PolyFit;
                    ctlParaPolyFitEditor1.Show2UI();
                    ctlParaPolyFitEditor1.Visible = true;
                    break;
            }
        }

        // fill the .Items of list views with datumPar.
        private void cBHCaluseListUpdate()
        {
            // The empty catch swallows any exception, such as an index out of range when listHFix
            // has fewer rows than the case writes; rows written before the failure keep their new
            // text.
            try
            {
                // Rows are filled only when index 1 of cBHeightFix is selected; any other index
                // leaves listHFix untouched.
                if (cBHeightFix.SelectedIndex == 1)
                {
                    switch ((Coord.HFixEnum)cBHCaluse.SelectedIndex)
                    {
                        case Coord.HFixEnum.Condition1:
                            // An empty list exits without writing anything.
                            if (listHFix.Items.Count <= 0)
                                return;
                            listHFix.Items[0].SubItems[1].Text = datumPar.HPs.A.ToString();
                            break;
                        case Coord.HFixEnum.Condition2:
                            if (listHFix.Items.Count <= 0)
                                return;
                            listHFix.Items[0].SubItems[1].Text = datumPar.HPs.A.ToString();
                            listHFix.Items[1].SubItems[1].Text = datumPar.HPs.B.ToString();
                            listHFix.Items[2].SubItems[1].Text = datumPar.HPs.C.ToString();
                            break;
                        case Coord.HFixEnum.Condition3:
                            if (listHFix.Items.Count <= 0)
                                return;
                            // Condition3 writes the six coefficients A to F to rows 0-5.
                            listHFix.Items[0].SubItems[1].Text = datumPar.HPs.A.ToString();
                            listHFix.Items[1].SubItems[1].Text = datumPar.HPs.B.ToString();
                            listHFix.Items[2].SubItems[1].Text = datumPar.HPs.C.ToString();
                            listHFix.Items[3].SubItems[1].Text = datumPar.HPs.D.ToString();
                            listHFix.Items[4].SubItems[1].Text = datumPar.HPs.E.ToString();
                            listHFix.Items[5].SubItems[1].Text = datumPar.HPs.F.ToString();
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        // show parameter to the users
        private void ShowXYGridHead()
        {
            // The row order here differs from ShowHGridHead: row 2 holds dLon0 and row 6 holds
            // dLat0, while the height grid puts latitude in row 2 and longitude in row 4.
            listXYGrid.Items[0].SubItems[1].Text = datumPar.pXYGrid.szEllips;
            listXYGrid.Items[1].SubItems[1].Text = datumPar.pXYGrid.AA.ToString();
            listXYGrid.Items[2].SubItems[1].Text = datumPar.pXYGrid.dLon0.ToString();
            listXYGrid.Items[3].SubItems[1].Text = datumPar.pXYGrid.BB.ToString();
            listXYGrid.Items[4].SubItems[1].Text = datumPar.pXYGrid.dLatStep.ToString();
            listXYGrid.Items[5].SubItems[1].Text = datumPar.pXYGrid.dLonStep.ToString();
            listXYGrid.Items[6].SubItems[1].Text = datumPar.pXYGrid.dLat0.ToString();
            listXYGrid.Items[7].SubItems[1].Text = datumPar.pXYGrid.Rows.ToString();
            listXYGrid.Items[8].SubItems[1].Text = datumPar.pXYGrid.Blat.ToString();
            // Refresh repaints the list immediately with the new texts.
            listXYGrid.Refresh();
        }

        // show parameter to the users
        private void ShowHGridHead()
        {
            // Most height grid header fields are already strings; only Rows and Blat are
            // formatted.
            listHFix.Items[0].SubItems[1].Text = datumPar.pHFixGrid.szEllips;
            listHFix.Items[1].SubItems[1].Text = datumPar.pHFixGrid.szAA;
            listHFix.Items[2].SubItems[1].Text = datumPar.pHFixGrid.szLat0;
            listHFix.Items[3].SubItems[1].Text = datumPar.pHFixGrid.szBB;
            listHFix.Items[4].SubItems[1].Text = datumPar.pHFixGrid.szLon0;
            listHFix.Items[5].SubItems[1].Text = datumPar.pHFixGrid.szLatStep;
            listHFix.Items[6].SubItems[1].Text = datumPar.pHFixGrid.szLonStep;
            listHFix.Items[7].SubItems[1].Text = datumPar.pHFixGrid.Rows.ToString();
            listHFix.Items[8].SubItems[1].Text = datumPar.pHFixGrid.Blat.ToString();
            listHFix.Refresh();
        }

        /// <summary>
        /// Loads the datum chosen from the menu and notifies the save handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void datumNamemi_Click(object sender, EventArgs e)
        {
            // The menu item's caption becomes the datum name and is stored before reading, so
            // m_szDatumName changes even when ReadDatum returns false.
            m_szDatumName = (sender as MenuItem).Text;
            if (ReadDatum(m_szDatumName))
            {
                // Only after a successful read is the datum shown, the control marked unsaved and
                // p invoked with the same sender and arguments, when p is not null.
                ShowDatum();
                IsSaved = false;
                if (p != null)
                    p(sender, e);
            }
        }

        private void cBDatumNames_TextChanged(object sender, EventArgs e)
        {

        }

        // the XYGridFile2 is changed.
        private void cBXYGridFile2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, and returning here keeps the combo
            // text from being stored in that case.
            if (cBXYGridFile2.SelectedIndex == -1)
                return;

            // The combo text is stored as datumPar.XYGridFile2.
            datumPar.XYGridFile2 = cBXYGridFile2.Text.ToString();
            IsSaved = false;
        }

        private void rbexpand_CheckedChanged(object sender, EventArgs e)
        {
            // The radio buttons are checked in order and the first one that is checked decides the
            // method; rbunknow stores -1 cast to ExpandMethod. When none is checked, expandmethod
            // keeps its old value.
            if (rbexpand.Checked)
                datumPar.expandmethod = QUADATIA.CoordLib.ExpandMethod.Expand;
            else if (rbtranslation.Checked)
                datumPar.expandmethod = QUADATIA.CoordLib.ExpandMethod.Shift;
            else if (rbmorph.Checked)
                datumPar.expandmethod = QUADATIA.CoordLib.ExpandMethod.Deformation;
            else if (rbunknow.Checked)
                datumPar.expandmethod = ((QUADATIA.CoordLib.ExpandMethod)(-1));
            // IsSaved is set to false even when no radio button was checked.
            IsSaved = false;
        }
    }
}
