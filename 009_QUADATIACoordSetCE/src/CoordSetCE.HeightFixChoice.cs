/*
 * Three event handlers that keep the height-fix and XY-grid panels of the CoordSetCE control in
 * step with the datumPar settings object. Picking a height model in cBHeightFix clears the
 * parameter list, sets which of the label, method and grid-file controls are enabled, and fills
 * listHFix with that model's parameters. The method and grid-file handlers are called from it to
 * finish the list. Each handler writes the choice back into datumPar and clears IsSaved, so any
 * change marks the datum as unsaved.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Rebuilds listHFix for the chosen height model. The text box is cleared and disabled each
        /// time, so no half-typed value is carried into the new list. The chosen model is stored in
        /// datumPar.HighModel only after the list is built.
        /// </summary>
        private void cBHeightFix_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ListHFix_EnterValue is called while the old rows are still in listHFix, before the
            // Clear on the next line empties it.
            ListHFix_EnterValue();
            listHFix.Items.Clear();
            textHInput.Enabled = false;
            textHInput.Text = "";

            // The combo index is cast straight to Coord.HighEnum, so the order of the combo's
            // entries must match the order of the enum's values.
            Coord.HighEnum hModel = (Coord.HighEnum)cBHeightFix.SelectedIndex;
            switch (hModel)
            {
                case Coord.HighEnum.UN:
                    labelHModel.Enabled = false;
                    cBHCaluse.Enabled = false;
                    cBHFixFile.Enabled = false;

                    break;
                case Coord.HighEnum.CS:
                    labelHModel.Enabled = true;
                    cBHCaluse.Enabled = true;
                    // WinForms raises SelectedIndexChanged only when the index actually changes.
                    // The explicit call on the next line makes sure the method list is built even
                    // when the stored HFix equals the current index.
                    cBHCaluse.SelectedIndex = (int)datumPar.HFix;
                    cBHCaluse_SelectedIndexChanged(this, e);
                    cBHFixFile.Enabled = false;

                    break;
                case Coord.HighEnum.TP:
                    // Each row shows a label with the matching THPs value as its second column.
                    // Rows appear in the order of the Add calls below, not the order they are
                    // created.
                    ListViewItem itemH0 = new ListViewItem("通用椭球高");
                    itemH0.SubItems.Add(datumPar.THPs.H0.ToString());

                    ListViewItem itemKb = new ListViewItem("通用椭球扁率倒数");
                    itemKb.SubItems.Add(datumPar.THPs.Kb.ToString());

                    ListViewItem itemKl = new ListViewItem("通用椭球长半径改正数");
                    itemKl.SubItems.Add(datumPar.THPs.Kl.ToString());

                    ListViewItem itemN0 = new ListViewItem("北向加常数");
                    itemN0.SubItems.Add(datumPar.THPs.N0.ToString());

                    ListViewItem itemE0 = new ListViewItem("东向加常数");
                    itemE0.SubItems.Add(datumPar.THPs.E0.ToString());

                    labelHModel.Enabled = false;
                    cBHCaluse.Enabled = false;
                    cBHFixFile.Enabled = false;

                    listHFix.Items.Add(itemH0);
                    listHFix.Items.Add(itemKb);
                    listHFix.Items.Add(itemKl);
                    listHFix.Items.Add(itemN0);
                    listHFix.Items.Add(itemE0);

                    break;
                case Coord.HighEnum.HF:
                    // Grid bounds and steps are added as the stored strings. The two start heights
                    // are numeric values converted with ToString.
                    ListViewItem itemMinB = new ListViewItem("起始纬度");
                    itemMinB.SubItems.Add(datumPar.pHFixGrid.szMinB);

                    ListViewItem itemMinL = new ListViewItem("起始经度");
                    itemMinL.SubItems.Add(datumPar.pHFixGrid.szMinL);

                    ListViewItem itemMaxB = new ListViewItem("终止纬度");
                    itemMaxB.SubItems.Add(datumPar.pHFixGrid.szMaxB);

                    ListViewItem itemMaxL = new ListViewItem("终止经度");
                    itemMaxL.SubItems.Add(datumPar.pHFixGrid.szMaxL);

                    ListViewItem itemStepB = new ListViewItem("纬度间隔");
                    itemStepB.SubItems.Add(datumPar.pHFixGrid.szStepB);

                    ListViewItem itemFgrid = new ListViewItem("参考面起算高");
                    itemFgrid.SubItems.Add(datumPar.pHFixGrid.FB0.ToString());

                    ListViewItem itemgrid = new ListViewItem("椭球面起算高");
                    itemgrid.SubItems.Add(datumPar.pHFixGrid.HT0.ToString());

                    ListViewItem itemStepL = new ListViewItem("经度间隔");
                    itemStepL.SubItems.Add(datumPar.pHFixGrid.szStepL);

                    ListViewItem itemUnit = new ListViewItem("格网单位");
                    itemUnit.SubItems.Add(datumPar.pHFixGrid.szUnit);

                    labelHModel.Enabled = true;
                    cBHCaluse.Enabled = false;
                    cBHFixFile.Enabled = true;

                    // The displayed order puts both steps and the unit before the two start
                    // heights, unlike the order the items are created in.
                    listHFix.Items.Add(itemMinB);
                    listHFix.Items.Add(itemMinL);
                    listHFix.Items.Add(itemMaxB);
                    listHFix.Items.Add(itemMaxL);
                    listHFix.Items.Add(itemStepB);
                    listHFix.Items.Add(itemStepL);
                    listHFix.Items.Add(itemUnit);
                    listHFix.Items.Add(itemFgrid);
                    listHFix.Items.Add(itemgrid);

                    // With no grid files loaded, nothing is selected and the list shows only the
                    // header fields from datumPar.
                    if (cBHFixFile.Items.Count > 0)
                    {
                        if (datumPar.HFixFile != "")
                        {
                            // Setting Text may not raise SelectedIndexChanged, so the file handler
                            // is called directly to load the stored grid file.
                            cBHFixFile.Text = datumPar.HFixFile;
                            cBHFixFile_SelectedIndexChanged(sender, e);
                        }
                        else
                        {
                            // Going from no selection to index 0 raises SelectedIndexChanged,
                            // which lets the file handler run for the first file.
                            cBHFixFile.SelectedIndex = 0;
                        }
                    }

                    break;
                case Coord.HighEnum.SP:
                    ListViewItem itemFH0 = new ListViewItem("椭球高");
                    itemFH0.SubItems.Add(datumPar.FHPs.H0.ToString());

                    ListViewItem itemFKb = new ListViewItem("椭球扁率倒数");
                    itemFKb.SubItems.Add(datumPar.FHPs.Kb.ToString());

                    ListViewItem itemFHxXs = new ListViewItem("椭球长半径改正数");
                    itemFHxXs.SubItems.Add(datumPar.FHPs.Kl.ToString());

                    ListViewItem itemFB0 = new ListViewItem("起算纬度");
                    itemFB0.SubItems.Add(datumPar.FHPs.szB0);

                    ListViewItem itemFHPs = new ListViewItem("合作椭球");
                    itemFHPs.SubItems.Add(datumPar.FHPs.szL0);

                    labelHModel.Enabled = false;
                    cBHCaluse.Enabled = false;
                    cBHFixFile.Enabled = false;

                    listHFix.Items.Add(itemFH0);
                    listHFix.Items.Add(itemFKb);
                    listHFix.Items.Add(itemFHxXs);
                    listHFix.Items.Add(itemFB0);
                    listHFix.Items.Add(itemFHPs);

                    break;
            }

            listHFix.Refresh();
            datumPar.HighModel = (Coord.HighEnum)cBHeightFix.SelectedIndex;
            IsSaved = false;
        }

        /// <summary>
        /// Fills listHFix with the HPs values needed by the selected height-fix method. None adds
        /// no rows, Fixed adds A, Plane adds A, B, C, X0 and Y0, and Surface adds all eight. All
        /// eight rows are built each time, even though only some of them are added. The method is
        /// then passed to datumPar.AddHPars.
        /// </summary>
        private void cBHCaluse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1 of the height-fix combo rebuilds the list. The CS branch above calls
            // this handler directly, so its list depends on this check passing.
            if (cBHeightFix.SelectedIndex != 1)
                return;

            // Clearing here overwrites whatever cBHeightFix_SelectedIndexChanged left in the list.
            listHFix.Items.Clear();

            ListViewItem itemA = new ListViewItem("高程原点以上到定位面的高差A");
            itemA.SubItems.Add(datumPar.HPs.A.ToString());

            ListViewItem itemB = new ListViewItem("定位面到大地原点沿法线方向的距离");
            itemB.SubItems.Add(datumPar.HPs.B.ToString());

            ListViewItem itemC = new ListViewItem("定位面到大地原点沿法线与椭球短轴交点的距离");
            itemC.SubItems.Add(datumPar.HPs.C.ToString());

            ListViewItem itemD = new ListViewItem("定位面到椭球中心的距离");
            itemD.SubItems.Add(datumPar.HPs.D.ToString());

            ListViewItem itemE = new ListViewItem("通用椭球高及高程原点以上到大地原面的高差");
            itemE.SubItems.Add(datumPar.HPs.E.ToString());

            ListViewItem itemF = new ListViewItem("高程异常大地起伏值");
            itemF.SubItems.Add(datumPar.HPs.F.ToString());

            ListViewItem itemX = new ListViewItem("误差站位X0");
            itemX.SubItems.Add(datumPar.HPs.X0.ToString());

            ListViewItem itemY = new ListViewItem("误差站位Y0");
            itemY.SubItems.Add(datumPar.HPs.Y0.ToString());

            textHInput.Enabled = false;
            textHInput.Text = "";

            // As with the height model, the method combo's index order must match Coord.HFixEnum.
            Coord.HFixEnum hFix = (Coord.HFixEnum)cBHCaluse.SelectedIndex;
            switch (hFix)
            {
                case Coord.HFixEnum.None:
                    break;
                case Coord.HFixEnum.Fixed:
                    listHFix.Items.Add(itemA);

                    break;
                case Coord.HFixEnum.Plane:
                    listHFix.Items.Add(itemA);
                    listHFix.Items.Add(itemB);
                    listHFix.Items.Add(itemC);
                    listHFix.Items.Add(itemX);
                    listHFix.Items.Add(itemY);

                    break;
                case Coord.HFixEnum.Surface:
                    listHFix.Items.Add(itemA);
                    listHFix.Items.Add(itemB);
                    listHFix.Items.Add(itemC);
                    listHFix.Items.Add(itemD);
                    listHFix.Items.Add(itemE);
                    listHFix.Items.Add(itemF);
                    listHFix.Items.Add(itemX);
                    listHFix.Items.Add(itemY);

                    break;
            }

            listHFix.Refresh();
            // The method is passed to AddHPars after the list has been refreshed.
            datumPar.AddHPars((Coord.HFixEnum)cBHCaluse.SelectedIndex);
            IsSaved = false;
        }

        /// <summary>
        /// Loads the header of the chosen XY grid file and shows it. Nothing is read when no file
        /// is selected or when cBPane is not at index 3.
        /// </summary>
        private void cBXYGridFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cBXYGridFile.SelectedIndex == -1)
                return;
            else if (cBPane.SelectedIndex != 3)
                return;

            // The file name is stored in datumPar before GetXYGridHead runs, because that call
            // receives datumPar by ref together with GeoPath.
            datumPar.XYGridFile = cBXYGridFile.SelectedItem.ToString();
            DatumReader.GetXYGridHead(GeoPath, ref datumPar);
            // ShowXYGridHead is called only after GetXYGridHead has written the header into
            // datumPar.
            ShowXYGridHead();
            IsSaved = false;
        }
    }
}
