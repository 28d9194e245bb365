/*
 * Two selection handlers for the coordinate settings control. The projection handler rebuilds the
 * projection parameter list from the current values in datumPar.PPs and then records the chosen
 * projection index in datumPar. The conversion handler first makes both parameter editors save
 * their contents. It then hides them, shows and rebinds the one that fits the chosen conversion,
 * and records that choice in datumPar. Both handlers share datumPar and end by clearing IsSaved.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 坐标系统、高程系统、组合选项卡设置控件
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// 椭球投影制变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cBProjection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A row is built for every possible parameter on each call, but only the rows the
            // switch adds, plus the three common ones, ever reach the list.
            ListViewItem lvItemL0;
            ListViewItem lvItemBc;
            ListViewItem lvItemNF;
            ListViewItem lvItemEF;
            ListViewItem lvItemK0;
            ListViewItem lvItemH0;
            ListViewItem lvItemBo;
            ListViewItem lvItemB1;
            ListViewItem lvItemB2;
            ListViewItem lvItemM;
            ListViewItem lvItemN;
            ListViewItem lvItemBAdd;
            ListViewItem lvItemNorth;
            ListViewItem lvItemEath;

            // This runs while the previous rows and the inline editors still exist, before those
            // editors are hidden and the rows cleared below.
            listProjection_EnterValue();
            // The inline text box and true/false combo are hidden so that neither is left floating
            // over a row that is about to be removed.
            textInput.Visible = false;
            cbTrueOrFlase.Visible = false;
            listProjection.Items.Clear();

            lvItemL0 = new ListViewItem("起始经度(度)");  //起始经度
            lvItemL0.SubItems.Add(datumPar.PPs.szLo);

            lvItemBc = new ListViewItem("计算常数");   //计算常数
            lvItemBc.SubItems.Add(datumPar.PPs.szBc);

            lvItemNF = new ListViewItem("北伪偏移");   //北伪偏移
            lvItemNF.SubItems.Add(datumPar.PPs.NF.ToString());

            lvItemEF = new ListViewItem("东伪偏移");   //东伪偏移
            lvItemEF.SubItems.Add(datumPar.PPs.EF.ToString());

            lvItemK0 = new ListViewItem("比例系数");   //比例系数
            lvItemK0.SubItems.Add(datumPar.PPs.Ko.ToString());

            lvItemH0 = new ListViewItem("高程基准");   //高程基准
            lvItemH0.SubItems.Add(datumPar.PPs.PH.ToString());

            lvItemBo = new ListViewItem("增加常数");   //增加常数
            lvItemBo.SubItems.Add(datumPar.PPs.szBo);

            lvItemB1 = new ListViewItem("西标准纬线");    //西标准纬线
            lvItemB1.SubItems.Add(datumPar.PPs.szB1);

            lvItemB2 = new ListViewItem("东标准纬线");   //东标准纬线
            lvItemB2.SubItems.Add(datumPar.PPs.szB2);

            lvItemM = new ListViewItem("滚动比");   //滚动比
            lvItemM.SubItems.Add(datumPar.PPs.szB1);

            lvItemN = new ListViewItem("滚动量");   //滚动量
            lvItemN.SubItems.Add(datumPar.PPs.szB2);

            lvItemBAdd = new ListViewItem("使用辅助参数");   //使用辅助参数
            lvItemBAdd.SubItems.Add(datumPar.PPs.bAdd.ToString());

            lvItemNorth = new ListViewItem("北半球");   //北半球
            lvItemNorth.SubItems.Add(datumPar.PPs.North.ToString());

            lvItemEath = new ListViewItem("使用中国地理坐标预置值");   //使用中国地理坐标预置值
            lvItemEath.SubItems.Add(datumPar.PPs.Eath.ToString());

            // The combo index is cast straight to ProjectionEnum, so the combo items must be in
            // enum order. With index -1 or an index that no case matches, no projection-specific
            // rows are added and only the three common rows appear.
            QUADATIA.CoordLib.Coord.ProjectionEnum pe = (QUADATIA.CoordLib.Coord.ProjectionEnum)cBProjection.SelectedIndex;

            // Within each case, the order of the Add calls sets the order of the rows on screen.
            switch(pe)  //根据不同类型加载不同的参数
            {
                case (QUADATIA.CoordLib.Coord.ProjectionEnum.Gauss): //高斯投影
                case (QUADATIA.CoordLib.Coord.ProjectionEnum.WtsGauss):  //WTS90使用的高斯投影
                case (QUADATIA.CoordLib.Coord.ProjectionEnum.CGCS2000Gauss): //与CGCS2000椭球匹配的高斯投影
                    listProjection.Items.Add(lvItemL0);
                    listProjection.Items.Add(lvItemNF);
                    listProjection.Items.Add(lvItemEF);
                    listProjection.Items.Add(lvItemH0);
                    listProjection.Items.Add(lvItemBc);
                    listProjection.Items.Add(lvItemK0);
                    break;

                // UTM shows the same rows as the Gauss group, with the 增加常数 row inserted between
                // 高程基准 and 计算常数.
                case (QUADATIA.CoordLib.Coord.ProjectionEnum.UTM):   //UTM投影
                    listProjection.Items.Add(lvItemL0);
                    listProjection.Items.Add(lvItemNF);
                    listProjection.Items.Add(lvItemEF);
                    listProjection.Items.Add(lvItemH0);
                    listProjection.Items.Add(lvItemBo);
                    listProjection.Items.Add(lvItemBc);
                    listProjection.Items.Add(lvItemK0);
                    break;

                // These two show the Gauss-group rows without 高程基准.
                case Coord.ProjectionEnum.BL50V15263: //兰伯特-50度投影
                case Coord.ProjectionEnum.BL50V38737: //兰伯特-61度投影
                    listProjection.Items.Add(lvItemL0);
                    listProjection.Items.Add(lvItemNF);
                    listProjection.Items.Add(lvItemEF);
                    listProjection.Items.Add(lvItemBc);
                    listProjection.Items.Add(lvItemK0);
                    break;

                // These four replace 高程基准 and 计算常数 with 增加常数.
                case Coord.ProjectionEnum.Transverse://Transverse Mercator
                case Coord.ProjectionEnum.PolarStereographic://Polar Stereographic
                case Coord.ProjectionEnum.BasinMercator://BasinMercator
                case Coord.ProjectionEnum.Lambert://Lambert, 1 Std. Parallel
                    listProjection.Items.Add(lvItemL0);
                    listProjection.Items.Add(lvItemNF);
                    listProjection.Items.Add(lvItemEF);
                    listProjection.Items.Add(lvItemBo);
                    listProjection.Items.Add(lvItemK0);
                    break;

                // This case is the only one that shows both standard-parallel rows, placed between
                // 增加常数 and 比例系数.
                case Coord.ProjectionEnum.Lambert2Para://Lambert, 2 Std. Parallels
                    listProjection.Items.Add(lvItemL0);
                    listProjection.Items.Add(lvItemNF);
                    listProjection.Items.Add(lvItemEF);
                    listProjection.Items.Add(lvItemBo);
                    listProjection.Items.Add(lvItemB1);
                    listProjection.Items.Add(lvItemB2);
                    listProjection.Items.Add(lvItemK0);
                    break;

                // These two add the 滚动比 and 滚动量 rows after 比例系数.
                case Coord.ProjectionEnum.AlbersEqualAreaConic://阿尔伯斯等积投影
                case (QUADATIA.CoordLib.Coord.ProjectionEnum.LambertConical):
                    listProjection.Items.Add(lvItemL0);
                    listProjection.Items.Add(lvItemNF);
                    listProjection.Items.Add(lvItemEF);
                    listProjection.Items.Add(lvItemBo);
                    listProjection.Items.Add(lvItemK0);
                    listProjection.Items.Add(lvItemM);
                    listProjection.Items.Add(lvItemN);
                    break;
            }

            // The three common rows are added after the switch, so they end the list for every
            // selection, including unmatched ones.
            listProjection.Items.Add(lvItemBAdd);
            listProjection.Items.Add(lvItemNorth);
            listProjection.Items.Add(lvItemEath);
            listProjection.Refresh();

            // The raw index is passed on only after the rows have been filled from the values
            // datumPar held before this change.
            datumPar.SetProjectionEnum(cBProjection.SelectedIndex);

            IsSaved = false;    //编辑系统参数时，系统保存标识始终设为假
        }

        /// <summary>
        /// 椭球转换变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cBConvert_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both editors write back what was typed in them before either one is hidden or given
            // a new object, so edits made under the previous conversion type are kept.
            ctl7ParaEditor1.SaveFromUI();
            ctlParaPolyRegressionEditor1.SaveFromUI();
            // Both editors start hidden, and at most one is shown again below. Conversion types
            // without a case leave neither visible.
            ctl7ParaEditor1.Visible = false;
            ctlParaPolyRegressionEditor1.Visible = false;

            // As with the projection combo, the index is cast directly, so the combo items must
            // follow ConvertEnum order.
            QUADATIA.CoordLib.Coord.ConvertEnum ce = (QUADATIA.CoordLib.Coord.ConvertEnum)cBConvert.SelectedIndex;
            switch (ce)
            {
                case Coord.ConvertEnum.KklConvert:
                case Coord.ConvertEnum.Convert7Para:
                // These three conversion types share the seven-parameter editor, all bound to the
                // same datumPar.SPs object.
                case Coord.ConvertEnum.BurstaVSICG2ConvertPara:    //分区参数
                    ctl7ParaEditor1.Visible = true;
                    // The parameter object is assigned before Show2UI so that the editor displays
                    // datumPar's current values.
                    ctl7ParaEditor1.SPs = datumPar.SPs;
                    ctl7ParaEditor1.Show2UI();
                    break;
                case Coord.ConvertEnum.PolyParameters:
                    ctlParaPolyRegressionEditor1.Visible = true;
                    // The regression object from datumPar is bound before Show2UI so that the
                    // editor displays its current values.
                    ctlParaPolyRegressionEditor1.PolyRegression = datumPar.PolyRegression;
                    ctlParaPolyRegressionEditor1.Show2UI();
                    break;
            }

            // The choice is stored in datumPar only after the matching editor has been rebound and
            // refreshed.
            datumPar.SetConvertEnum(cBConvert.SelectedIndex);

            IsSaved = false;    //编辑系统参数时，系统保存标识始终设为假
        }
    }
}
