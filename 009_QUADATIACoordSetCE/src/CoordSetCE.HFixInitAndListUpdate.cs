/*
 * Fills the height-fix controls and pushes the stored datum parameters in datumPar into the
 * projection list and conversion editors, so the UI shows what datumPar holds. Two init methods
 * build the height-fix mode, height-fix file and height-calculation combo boxes, then select
 * entries from values stored in datumPar. Two update methods read the current projection or
 * conversion selection and copy the matching datumPar fields into the list view or the editor
 * controls. Each combo box gets its items before its selection is set, because a selection index
 * needs those items to exist.
 */
using System.IO;
using System.Windows.Forms;

using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
  public partial class CoordSetCE : UserControl
  {
    private void InitHFix()
    {
        cBHeightFix.BeginUpdate();
        cBHeightFix.Items.Clear();
        cBHeightFix.Items.Add("无");
        cBHeightFix.Items.Add(HeightFixItemText1());
        cBHeightFix.Items.Add(HeightFixItemText2());
        cBHeightFix.Items.Add(HeightFixItemText3());
        cBHeightFix.Items.Add(HeightFixItemText4());
        // HeightFix must be -1 to 4, since five items were just added, or this assignment throws
        // ArgumentOutOfRangeException; 0 selects the first, placeholder entry.
        cBHeightFix.SelectedIndex = datumPar.HeightFix;
        cBHeightFix.EndUpdate();

        // GetFiles throws if SysPath does not exist; only the top directory is searched.
        DirectoryInfo dirinf = new DirectoryInfo(SysPath);
        FileInfo[] fifBJG = dirinf.GetFiles("*.bjg");
        FileInfo[] fifBHG = dirinf.GetFiles("*.bhg");
        FileInfo[] fifSDBHG = dirinf.GetFiles("*.sdbhg");
        FileInfo[] fifSDDPL = dirinf.GetFiles("*.ddpl");

        cBHFixFile.BeginUpdate();
        cBHFixFile.Items.Clear();
        cBHFixFile.Items.Add("无");

        // Items are grouped by extension in this fixed order (bhg, bjg, sdbhg, ddpl), not in the
        // order the arrays were fetched, so index 1 is the first .bhg file when one exists.
        foreach (FileInfo f in fifBHG)
        {
            cBHFixFile.Items.Add(f.Name);
        }

        foreach (FileInfo f in fifBJG)
        {
            cBHFixFile.Items.Add(f.Name);
        }

        foreach (FileInfo f in fifSDBHG)
        {
            cBHFixFile.Items.Add(f.Name);
        }

        foreach (FileInfo f in fifSDDPL)
        {
            cBHFixFile.Items.Add(f.Name);
        }

        // The placeholder added above means the count is at least one here.
        if (cBHFixFile.Items.Count > 0)
        {
            // A stored file name is restored through Text, which selects the item with that name;
            // an empty name falls back to the placeholder at index 0.
            if (datumPar.HFit != "")
            {
                cBHFixFile.Text = datumPar.HFit;
            }
            else
            {
                cBHFixFile.SelectedIndex = 0;
            }
        }

        cBHFixFile.EndUpdate();
    }

        /// <summary>
        /// Same pattern as the height-fix mode list: four items, so HCaluse must be -1 to 3 before
        /// the selection is applied.
        /// </summary>
        private void InitHFixCalus()
        {
            cBHCaluse.BeginUpdate();
            cBHCaluse.Items.Clear();
            cBHCaluse.Items.Add("无");
            cBHCaluse.Items.Add(HeightCalcItemText1());
            cBHCaluse.Items.Add(HeightCalcItemText2());
            cBHCaluse.Items.Add(HeightCalcItemText3());
            cBHCaluse.SelectedIndex = datumPar.HCaluse;
            cBHCaluse.EndUpdate();
        }

        /// <summary>
        /// Copies datumPar.PPs into the second column of existing rows of listProjection; those
        /// rows and their subitems must already exist, or indexing throws. Row count used depends
        /// on the projection: indices 0 and 1 fill one row, 2 and 3 fill six, 4, 5, 6 and 8 fill
        /// five, and 7 fills seven. Any other index, including -1 for no selection, leaves the list
        /// unchanged.
        /// </summary>
        private void CBProjectionListUpdate_()
        {
            int proj;

            proj = cBProjection.SelectedIndex;

            switch (proj)
            {
                case 0:
                    // Cases 0 and 1 write the same single field.
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    break;

                case 1:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    break;

                case 2:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    listProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                    listProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                    listProjection.Items[3].SubItems[1].Text = datumPar.PPs.PH.ToString();
                    // Cases 2 and 3 differ only in this row: szBc here, szBo in case 3.
                    listProjection.Items[4].SubItems[1].Text = datumPar.PPs.szBc;
                    // Numeric fields are formatted with ToString under the current culture, so the
                    // decimal separator follows the system settings.
                    listProjection.Items[5].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                    break;

                case 3:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    listProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                    listProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                    listProjection.Items[3].SubItems[1].Text = datumPar.PPs.PH.ToString();
                    listProjection.Items[4].SubItems[1].Text = datumPar.PPs.szBo;
                    listProjection.Items[5].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                    break;

                case 4:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    listProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                    listProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                    listProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBc;
                    listProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                    break;

                case 5:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    listProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                    listProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                    listProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBc;
                    listProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                    break;

                case 6:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    listProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                    listProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                    listProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBo;
                    listProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                    break;

                case 7:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    listProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                    listProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                    listProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBo;
                    // Only this case shows szB1 and szB2, pushing Ko down to row 6.
                    listProjection.Items[4].SubItems[1].Text = datumPar.PPs.szB1;
                    listProjection.Items[5].SubItems[1].Text = datumPar.PPs.szB2;
                    listProjection.Items[6].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                    break;

                case 8:
                    listProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                    listProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                    listProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                    listProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBo;
                    listProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                    break;
            }
        }

        //转换方法下拉列表的更新
       private void cBConvertListUpdate()
        {
            int convert;
            convert = cBConvert.SelectedIndex;

            // Indices 1 to 3 share one parameter editor fed from SPs; 4 uses the polynomial
            // regression editor; 0 and any other index change no editor.
            switch (convert)
            {
                case 1:
                case 2:
                case 3:
                    ctl7ParaEditor1.SPs = datumPar.SPs;
                    // Show2UI runs after the assignment, so it works on the parameters just copied
                    // from datumPar.
                    ctl7ParaEditor1.Show2UI();
                    break;

                case 4:
                    ctlParaPolyRegressionEditor1.PolyRegression = datumPar.PolyRegression;
                    ctlParaPolyRegressionEditor1.Show2UI();
                    break;
            }
        }
    }
}
