/*
 * Rebuilds the parameter pane whenever the user picks a transformation type in cBPane. It first
 * commits pending list input, then hides every pane control and empties the shared listXYGrid.
 * Next it fills the list with name/value rows read from the matching datumPar block, or shows the
 * polynomial-fit editor instead. Finally it records the chosen index as datumPar.Pane and flags
 * the settings as unsaved.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        private void cBPane_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewItem itemDX, itemDY, itemK, itemT, itemX0, itemY0;
            ListViewItem itemFile, itemStartB, itemStartL, itemEndB, itemEndL, itemStepB, itemStepL, itemRows, itemCols;

            // Runs before the list is cleared, so whatever it reads from listXYGrid still holds
            // the previous pane's rows.
            ListXYGrid_EnterValue();
            // Every pane control starts hidden; each case re-shows only its own. Index 0, or any
            // index without a case, leaves the pane empty.
            listXYGrid.Visible = false;
            ctlParaPolyFitEditor1.Visible = false;
            labelPane.Visible = false;
            cBXYGridFile.Visible = false;
            listXYGrid.Items.Clear();
            textPInput.Visible = false;
            textPInput.Text = "";

            switch (cBPane.SelectedIndex)
            {
                // Index 1 shows datumPar.FPs. The angle row uses szT, a text form in d.ms layout,
                // rather than a number.
                case 1:
                    //four parameters
                    itemDX = new ListViewItem("△E(m)");
                    itemDX.SubItems.Add(datumPar.FPs.DX.ToString());
                    itemDY = new ListViewItem("△N(m)");
                    itemDY.SubItems.Add(datumPar.FPs.DY.ToString());
                    itemK = new ListViewItem("K");
                    itemK.SubItems.Add(datumPar.FPs.K.ToString());
                    itemT = new ListViewItem("∠αAB(d.ms)");
                    itemT.SubItems.Add(datumPar.FPs.szT);
                    // Rows go in as DX, DY, T, K, so the angle sits above the scale factor. This
                    // differs from the order the items were built.
                    listXYGrid.Items.Add(itemDX);
                    listXYGrid.Items.Add(itemDY);
                    listXYGrid.Items.Add(itemT);
                    listXYGrid.Items.Add(itemK);
                    listXYGrid.Visible = true;
                    break;
                // Index 2 reads datumPar.TFPs and adds origin rows X0 and Y0, giving six rows in
                // all.
                case 2:
                    itemDX = new ListViewItem("DX(m)");
                    itemDX.SubItems.Add(datumPar.TFPs.DX.ToString());
                    itemDY = new ListViewItem("DY(m)");
                    itemDY.SubItems.Add(datumPar.TFPs.DY.ToString());
                    itemK = new ListViewItem("K'");
                    itemK.SubItems.Add(datumPar.TFPs.K.ToString());
                    itemT = new ListViewItem("∠αBA(d.ms)");
                    itemT.SubItems.Add(datumPar.TFPs.szT);
                    itemX0 = new ListViewItem("X0(m)");
                    itemX0.SubItems.Add(datumPar.TFPs.X0.ToString());
                    itemY0 = new ListViewItem("Y0(m)");
                    itemY0.SubItems.Add(datumPar.TFPs.Y0.ToString());
                    listXYGrid.Items.Add(itemDX);
                    listXYGrid.Items.Add(itemDY);
                    listXYGrid.Items.Add(itemT);
                    listXYGrid.Items.Add(itemK);
                    listXYGrid.Items.Add(itemX0);
                    listXYGrid.Items.Add(itemY0);
                    listXYGrid.Visible = true;
                    break;
                // Index 3 shows the grid-file bounds from datumPar.pHFixGrid. The grid-file
                // selector and its label are shown alongside.
                case 3:
                    //grid file
                    itemFile = new ListViewItem("XYGridFile");
                    itemFile.SubItems.Add(datumPar.pHFixGrid.FileName);
                    itemStartB = new ListViewItem("B0");
                    itemStartB.SubItems.Add(datumPar.pHFixGrid.StartB.ToString());
                    itemStartL = new ListViewItem("L0");
                    itemStartL.SubItems.Add(datumPar.pHFixGrid.StartL.ToString());
                    itemEndB = new ListViewItem("B1");
                    itemEndB.SubItems.Add(datumPar.pHFixGrid.EndB.ToString());
                    itemEndL = new ListViewItem("L1");
                    itemEndL.SubItems.Add(datumPar.pHFixGrid.EndL.ToString());
                    itemStepB = new ListViewItem("dB");
                    itemStepB.SubItems.Add(datumPar.pHFixGrid.StepB.ToString());
                    itemStepL = new ListViewItem("dL");
                    itemStepL.SubItems.Add(datumPar.pHFixGrid.StepL.ToString());
                    itemRows = new ListViewItem("Rows");
                    itemRows.SubItems.Add(datumPar.pHFixGrid.Rows.ToString());
                    itemCols = new ListViewItem("Cols");
                    itemCols.SubItems.Add(datumPar.pHFixGrid.Cols.ToString());
                    // Rows and Cols are placed before the step sizes dB and dL, not in creation
                    // order.
                    listXYGrid.Items.Add(itemFile);
                    listXYGrid.Items.Add(itemStartB);
                    listXYGrid.Items.Add(itemStartL);
                    listXYGrid.Items.Add(itemEndB);
                    listXYGrid.Items.Add(itemEndL);
                    listXYGrid.Items.Add(itemRows);
                    listXYGrid.Items.Add(itemCols);
                    listXYGrid.Items.Add(itemStepB);
                    listXYGrid.Items.Add(itemStepL);
                    // A ComboBox throws ArgumentOutOfRangeException when SelectedIndex is set to 0
                    // while it has no items, so the first file is picked only when one exists.
                    if (cBXYGridFile.Items.Count > 0)
                    {
                        cBXYGridFile.SelectedIndex = 0;
                    }
                    listXYGrid.Visible = true;
                    labelPane.Visible = true;
                    cBXYGridFile.Visible = true;
                    break;
                // Index 4 mirrors case 2 row for row, but reads datumPar.FFPs instead of TFPs.
                case 4:
                    itemDX = new ListViewItem("DX(m)");
                    itemDX.SubItems.Add(datumPar.FFPs.DX.ToString());
                    itemDY = new ListViewItem("DY(m)");
                    itemDY.SubItems.Add(datumPar.FFPs.DY.ToString());
                    itemK = new ListViewItem("K'");
                    itemK.SubItems.Add(datumPar.FFPs.K.ToString());
                    itemT = new ListViewItem("∠αBA(d.ms)");
                    itemT.SubItems.Add(datumPar.FFPs.szT);
                    itemX0 = new ListViewItem("X0(m)");
                    itemX0.SubItems.Add(datumPar.FFPs.X0.ToString());
                    itemY0 = new ListViewItem("Y0(m)");
                    itemY0.SubItems.Add(datumPar.FFPs.Y0.ToString());
                    listXYGrid.Items.Add(itemDX);
                    listXYGrid.Items.Add(itemDY);
                    listXYGrid.Items.Add(itemT);
                    listXYGrid.Items.Add(itemK);
                    listXYGrid.Items.Add(itemX0);
                    listXYGrid.Items.Add(itemY0);
                    listXYGrid.Visible = true;
                    break;
                // Index 5 uses no list rows. Instead it hands datumPar.PolyFit to the dedicated
                // editor control.
                case 5:
                    //polynomial fit
                    ctlParaPolyFitEditor1.PolyFit = datumPar.PolyFit; ctlParaPolyFitEditor1.Show2UI();
                    // Raised above sibling controls so that the hidden list or other panes cannot
                    // cover it.
                    ctlParaPolyFitEditor1.BringToFront();
                    ctlParaPolyFitEditor1.Visible = true;
                    break;
            }

            listXYGrid.Refresh();
            // The combo index is cast straight to Coord.PaneEnum, so the combo's item order must
            // match the enum's values. An index of -1 is cast as well.
            datumPar.Pane = (Coord.PaneEnum)cBPane.SelectedIndex;
            // Any pane change counts as an unsaved edit, even when no value was altered.
            IsSaved = false;
        }
    }
}
