/*
 * Edits chart display settings. The constructor applies the theme colours and takes the settings
 * from the ParamGather into the local mapParams. OnLoad calls SetReadParams to fill the controls,
 * then subscribes to ApplyUpdataParams; OnClosed unsubscribes. Every control handler writes one
 * setting into mapParams and then assigns mapParams back to param.mapparams. When
 * ApplyUpdataParams is raised, the controls are refilled only if param.mapparams no longer equals
 * the local mapParams. The constructor must set mapParams before OnLoad runs, because
 * SetReadParams and every handler read it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Collector;

namespace Survey.Controls
{
    public partial class MapSettingForm : HCollector.Controls.FlashForm
    {
        /// <summary>
        /// Holds the settings object shared with the rest of the program; the handlers push changes
        /// to it through its mapparams property.
        /// </summary>
        Mariner.ParamGather param;
        /// <summary>
        /// Local working set that the controls read from and write to. param_ApplyUpdataParams
        /// compares it with param.mapparams to tell outside changes from this form's own.
        /// </summary>
        MapParams mapParams = null; //记录海图参数改变时的参数
        public MapSettingForm(Mariner.ParamGather pa)
        {
            // Double-buffered user painting is switched on before the controls are created.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            InitializeComponent();
            // Records the size the designer gave the form, before any load-time resizing. OnLoad
            // uses it as the base of the scale ratio.
            oldSize = this.Size;
            // The two group boxes and the panel get the theme background and text colours first.
            // The loops below then restyle their children, because a child with its own colours
            // set does not follow its container.
            this.groupBox1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.groupBox1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            this.groupBox10.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.groupBox10.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            this.panel1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.panel1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            // groupBox10 holds the checked list and the three link labels.
            foreach (var item in groupBox10.Controls)
            {
                Control control = (Control)item;
                // A LinkLabel draws its link text with LinkColor rather than ForeColor, so
                // LinkColor is also set to the theme text colour to keep the links readable.
                if (control is LinkLabel)
                {
                    (control as LinkLabel).BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    (control as LinkLabel).ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                    (control as LinkLabel).LinkColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
                else
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
            }
            // groupBox1 holds the three NumericUpDowns and their labels. A Button would get the
            // theme button colour and any other control the background colour; every child gets
            // the theme text colour.
            foreach (var item in groupBox1.Controls)
            {
                Control control = (Control)item;
                if (control is Button)
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                }
                control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            }
            // Only Labels and ComboBoxes in the panel are recoloured here. The group boxes were
            // coloured above, and the picture box keeps its own colours.
            foreach (var item in panel1.Controls)
            {
                Control control = (Control)item;
                if (control is Label)
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
                if (control is ComboBox)
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
            }
            // Must come before OnLoad, since SetReadParams dereferences mapParams.
            this.param = pa;
            this.mapParams = param.mapparams;
            // ItemCheck is raised before the check state changes, so the write-back is queued to run after it.
            ChartDisplay.ItemCheck += (s, ev) => BeginInvoke(new MethodInvoker(() => ChartDisplay_SelectedIndexChanged(ChartDisplay, EventArgs.Empty)));
        }

        /// <summary>
        /// Designer size captured in the constructor. It is the denominator of both scale factors
        /// in OnLoad.
        /// </summary>
        private System.Drawing.Size oldSize;
        /// <summary>
        /// Rescales the child controls from the designed size to the size the form has at load,
        /// then refills the controls and starts listening for outside changes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Saved because Scale also resizes the form itself. The form is set back to this size
            // right after scaling.
            System.Drawing.Size tempSize = this.Size;

            //基于分辨率不同SIZE与写好窗体设计大小不同，在虚拟机下又不会出现。故而在此设置窗体大小
            this.Scale(new SizeF(Width / (float)oldSize.Width, Height / (float)oldSize.Height));
            this.Size = tempSize;
            // The controls are filled before subscribing, so a change raised during filling does
            // not re-enter this handler. Setting SelectedIndex and Value here raises their changed
            // events, which write the same values back to param.mapparams.
            SetReadParams();
            // Subscribed here and removed in OnClosed, so a closed form is not kept alive or
            // refilled by the event.
            param.ApplyUpdataParams += new Mariner.ParamGather.UpdateParamsHandler(param_ApplyUpdataParams);

            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Removal works with a new delegate instance because delegates compare equal when they
            // have the same target and method.
            param.ApplyUpdataParams -= new Mariner.ParamGather.UpdateParamsHandler(param_ApplyUpdataParams);
            base.OnClosed(e);
        }

        /// <summary>
        /// Runs whenever ApplyUpdataParams is raised. When the values differ, it adopts
        /// param.mapparams as the new working set and refills every control from it.
        /// </summary>
        void param_ApplyUpdataParams()
        {
            //本窗口修改数据之后的参数变化不反应到窗口中来
            //当点击了参数重置或参数加载就变化
            if (!mapParams.Equals(param.mapparams))
            {
                //更新参数
                mapParams = param.mapparams;
                // Refilling fires the control handlers again, which assign the new values back to
                // param.mapparams.
                SetReadParams();
            }
        }

        /// <summary>
        /// 设置海图显示参数
        /// </summary>
        private void SetReadParams()
        {
            // The list is rebuilt from mapParams before the combo boxes and number boxes are set.
            GetChartItems();

            //颜色
            if (mapParams.depthSetting.DeepTwoColor)
                comboBoxColor.SelectedIndex = 0;
            else
                comboBoxColor.SelectedIndex = 1;

            // Any SymbolStyle other than Plain selects item 1, the same item that
            // comboBoxStyle_SelectedIndexChanged maps to Symbollized.
            if (mapParams.SymbolStyle == SymbolShowStyle.Plain)
            {
                comboBoxStyle.SelectedIndex = 0;
            }
            else
            {
                comboBoxStyle.SelectedIndex = 1;
            }

            // Expects the enum's integer value to equal the item position: 0 to 4 here and 0 to 2
            // for the standard list. A value outside that range makes the SelectedIndex setter
            // throw ArgumentOutOfRangeException, and these two lines are outside the try block.
            comboBoxColorMode.SelectedIndex = (int)mapParams.MapColorMode;
            comboBoxStandard.SelectedIndex = (int)mapParams.ShowMode;
            // NumericUpDown.Value throws when the value is outside Minimum..Maximum, which is 0 to
            // 100000 here. Casting NaN or infinity to decimal also throws. The empty catch stops
            // at the first failure. For example, a ShallowWater of -1 leaves all three boxes
            // unchanged, because SafeDepthNumUD and DeepContour are set after it.
            try
            {
                //等深线
                ShallowContour.Value = (decimal)mapParams.depthSetting.ShallowWater;
                SafeDepthNumUD.Value = (decimal)mapParams.depthSetting.SafeWater;
                DeepContour.Value = (decimal)mapParams.depthSetting.DeepContour;
            }
            catch
            { }
        }

        /// <summary>
        /// 得到海图列表
        /// </summary>
        private void GetChartItems()
        {
            // BeginUpdate and EndUpdate stop the list from repainting once for each of the 25
            // additions.
            ChartDisplay.BeginUpdate();
            // Clear first, so calling this again after an outside change does not add duplicate
            // entries.
            ChartDisplay.Items.Clear();
            // Each entry is the resource display string, added with the current boolean as its
            // checked state. The handlers find an entry again by comparing its text with these
            // same resource strings, so the display order can change without breaking the mapping.
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringShowWorld, mapParams.ShowWorldMap);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringUnknowObj, mapParams.chartGroup.UnknowObj);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringDataCover, mapParams.chartGroup.DataCover);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringLandFeatures, mapParams.chartGroup.LandFeatures);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringLessSafeyContour, mapParams.chartGroup.LessSafeyContour);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringWaterFeature, mapParams.chartGroup.WaterFeature);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringTraficRoute, mapParams.chartGroup.TraficRoute);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringCautionaryArea, mapParams.chartGroup.CautionaryArea);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringInfomationArea, mapParams.chartGroup.InfomationArea);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringLightAndBeacons, mapParams.chartGroup.LightAndBeacons);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringFogSignal, mapParams.chartGroup.FogSignal);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringChartData, mapParams.chartGroup.ChartData);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringSoundings, mapParams.chartGroup.Soundings);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringDepthAndCurrents, mapParams.chartGroup.DepthAndCurrents);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringSeabedAnObstructions, mapParams.chartGroup.SeabedAnObstructions);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringServices, mapParams.chartGroup.Services);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringGeographicNameText, mapParams.textDisplay.GeographicNameText);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringImportText, mapParams.textDisplay.ImportText);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringMagneticText, mapParams.textDisplay.MagneticText);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringOtherText, mapParams.textDisplay.OtherText);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringSeabedText, mapParams.textDisplay.SeabedText);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringLightsShowInf, mapParams.LightShowInf);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringShallowFill, mapParams.ShallowFill);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringShowDeepWaterway, mapParams.ShowDeepWaterWay);
            ChartDisplay.Items.Add(Survey.Properties.Resources.StringShowPrimitive, mapParams.ShowPrimitive);
            ChartDisplay.EndUpdate();

        }
        /// <summary>
        /// 海图资料列表改变的时候
        /// </summary>
        private void ChartDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no entry is selected. In that case the method returns
            // without writing anything. Otherwise it writes back only the check state of the
            // selected entry. It is reached both as the SelectedIndexChanged handler and through
            // the deferred ItemCheck call set up in the constructor.
            if (ChartDisplay.SelectedIndex <= ChartDisplay.Items.Count)
            {
                if (ChartDisplay.SelectedIndex >= 0)
                {
                    GetChartDispaySelectIndexChecked(ChartDisplay.SelectedIndex);
                }
                else
                {
                    return;
                }

            }
            else
            {
                return;
            }
            //更改参数
            param.mapparams = mapParams;
        }

        /// <summary>
        /// 全部选择
        /// </summary>
        private void SelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each SetItemChecked that changes a state also raises ItemCheck, which queues a
            // deferred write of the selected entry. The full read below already covers every
            // entry.
            for (int i = 0; i < ChartDisplay.Items.Count; i++)
            {
                ChartDisplay.SetItemChecked(i, true);
            }
            // Reads all 25 check states into mapParams at once instead of one entry at a time.
            GetChartDisplaysChecked();
            param.mapparams = mapParams;
        }

        /// <summary>
        /// 全部不选
        /// </summary>
        private void SelectNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < ChartDisplay.Items.Count; i++)
            {
                ChartDisplay.SetItemChecked(i, false);
            }
            GetChartDisplaysChecked();
            param.mapparams = mapParams;
        }

        /// <summary>
        /// 反向选择
        /// </summary>
        private void InverseSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Flips each entry: checked becomes unchecked and the reverse. The state of every
            // entry is then read back in full.
            for (int i = 0; i < ChartDisplay.Items.Count; i++)
            {
                if (ChartDisplay.GetItemChecked(i))
                {
                    ChartDisplay.SetItemChecked(i, false);
                }
                else
                {
                    ChartDisplay.SetItemChecked(i, true);
                }
            }

            GetChartDisplaysChecked();
            param.mapparams = mapParams;
        }

        /// <summary>
        /// Finds which setting the entry at Index stands for by comparing its text with each
        /// resource string in turn. Only the first match is written. Text that matches none leaves
        /// mapParams unchanged. Index must be a valid list position.
        /// </summary>
        private void GetChartDispaySelectIndexChecked(int Index)
        {
            if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringUnknowObj)
            {
                mapParams.chartGroup.UnknowObj = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringDataCover)
            {
                mapParams.chartGroup.DataCover = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringLandFeatures)
            {
                mapParams.chartGroup.LandFeatures = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringLessSafeyContour)
            {
                mapParams.chartGroup.LessSafeyContour = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringWaterFeature)//水域特征
            {
                mapParams.chartGroup.WaterFeature = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringTraficRoute)
            {
                mapParams.chartGroup.TraficRoute = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringCautionaryArea)
            {
                mapParams.chartGroup.CautionaryArea = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringInfomationArea)
            {
                mapParams.chartGroup.InfomationArea = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringLightAndBeacons)//航标
            {
                mapParams.chartGroup.LightAndBeacons = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringFogSignal)//声标
            {
                mapParams.chartGroup.FogSignal = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringChartData)//海图数据
            {
                mapParams.chartGroup.ChartData = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringSoundings)
            {
                mapParams.chartGroup.Soundings = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringDepthAndCurrents)
            {
                mapParams.chartGroup.DepthAndCurrents = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringSeabedAnObstructions)//海底及障碍物
            {
                mapParams.chartGroup.SeabedAnObstructions = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringServices)
            {
                mapParams.chartGroup.Services = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringGeographicNameText)
            {
                mapParams.textDisplay.GeographicNameText = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringImportText)
            {
                mapParams.textDisplay.ImportText = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringMagneticText)
            {
                mapParams.textDisplay.MagneticText = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringOtherText)//其他文字
            {
                mapParams.textDisplay.OtherText = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringSeabedText)
            {
                mapParams.textDisplay.SeabedText = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringLightsShowInf)
            {
                mapParams.LightShowInf = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringShallowFill)//浅水区填充
            {
                mapParams.ShallowFill = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringShowDeepWaterway)//深水航线
            {
                mapParams.ShowDeepWaterWay = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringShowPrimitive)//原始数据
            {
                mapParams.ShowPrimitive = ChartDisplay.GetItemChecked(Index);
            }
            else if (ChartDisplay.Items[Index].ToString() == Survey.Properties.Resources.StringShowWorld)//世界地图
            {
                mapParams.ShowWorldMap = ChartDisplay.GetItemChecked(Index);
            }
            //不显示的都是没有选择的，显示的都是被选中的
        }

        /// <summary>
        /// 取得海图资料的CHECKED
        /// </summary>
        private void GetChartDisplaysChecked()
        {
            // IndexOf returns -1 for text not in the list, and GetItemChecked(-1) throws. So this
            // method needs all 25 resource strings present, which GetChartItems ensures. The order
            // of assignments here does not matter, because each line looks up its own entry.
            mapParams.chartGroup.LessSafeyContour = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringLessSafeyContour));
            mapParams.textDisplay.SeabedText = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringSeabedText));
            mapParams.chartGroup.LandFeatures = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringLandFeatures));
            mapParams.chartGroup.UnknowObj = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringUnknowObj));
            mapParams.ShowDeepWaterWay = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringShowDeepWaterway));//深水航线
            mapParams.chartGroup.InfomationArea = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringInfomationArea));
            mapParams.chartGroup.DepthAndCurrents = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringDepthAndCurrents));
            mapParams.chartGroup.WaterFeature = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringWaterFeature));//水域特征
            mapParams.textDisplay.ImportText = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringImportText));
            mapParams.ShallowFill = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringShallowFill));//浅水区填充
            mapParams.ShowWorldMap = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringShowWorld));//世界地图
            mapParams.chartGroup.LightAndBeacons = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringLightAndBeacons));//航标
            mapParams.chartGroup.SeabedAnObstructions = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringSeabedAnObstructions));//海底及障碍物
            mapParams.chartGroup.ChartData = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringChartData));//海图数据，（使用度量，）
            mapParams.chartGroup.Services = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringServices));
            mapParams.LightShowInf = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringLightsShowInf));
            mapParams.ShowPrimitive = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringShowPrimitive));
            mapParams.chartGroup.DataCover = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringDataCover));//信息区（封面）
            mapParams.chartGroup.TraficRoute = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringTraficRoute));
            mapParams.textDisplay.OtherText = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringOtherText));//（其他文字）
            mapParams.chartGroup.CautionaryArea = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringCautionaryArea));
            mapParams.chartGroup.Soundings = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringSoundings));
            mapParams.chartGroup.FogSignal = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringFogSignal));//声标
            mapParams.textDisplay.GeographicNameText = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringGeographicNameText));
            mapParams.textDisplay.MagneticText = ChartDisplay.GetItemChecked(ChartDisplay.Items.IndexOf(Survey.Properties.Resources.StringMagneticText));
        }

        private void ShallowContour_ValueChanged(object sender, EventArgs e)
        {
            // The box holds one decimal place and steps by 0.1 from a default of 2. A value of 2.5
            // is stored as 2.5f.
            mapParams.depthSetting.ShallowWater = (float)ShallowContour.Value; 
            //更改参数
            param.mapparams = mapParams;
        }

        private void SafeDepthNumUD_ValueChanged(object sender, EventArgs e)
        {
            // Same conversion as the shallow contour. The default value is 30.
            mapParams.depthSetting.SafeWater = (float)SafeDepthNumUD.Value; 
            //更改参数
            param.mapparams = mapParams;
        }

        private void DeepContour_ValueChanged(object sender, EventArgs e)
        {
            // Same conversion as the shallow contour. The default value is also 30.
            mapParams.depthSetting.DeepContour = (float)DeepContour.Value; 
            //更改参数
            param.mapparams = mapParams;
        }

        private void comboBoxColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 turns two-colour shading on. Any other index, including -1 for no selection,
            // turns it off.
            if (comboBoxColor.SelectedIndex == 0)
            {
                mapParams.depthSetting.DeepTwoColor = true;
            }
            else
            {
                mapParams.depthSetting.DeepTwoColor = false;
            }
            //更改参数
            param.mapparams = mapParams;
        }

        private void comboBoxStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 selects plain symbols. Every other index, including -1, selects symbolised
            // display.
            if (comboBoxStyle.SelectedIndex == 0)
            {
                mapParams.SymbolStyle = SymbolShowStyle.Plain;
            }
            else
            {
                mapParams.SymbolStyle = SymbolShowStyle.Symbollized;
            }
            param.mapparams = mapParams;
        }

        private void comboBoxColorMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices follow the five combo items in order: 0 is Day and 4 is AllDay. An index
            // outside 0 to 4, such as -1, leaves MapColorMode unchanged, but the settings are
            // still assigned back.
            switch (comboBoxColorMode.SelectedIndex)
            {
                case 0:
                    mapParams.MapColorMode = ColorMode.Day;
                    break;
                case 1:
                    mapParams.MapColorMode = ColorMode.Dusk;
                    break;
                case 2:
                    mapParams.MapColorMode = ColorMode.Night;
                    break;
                case 3:
                    mapParams.MapColorMode = ColorMode.Twilight;
                    break;
                case 4:
                    mapParams.MapColorMode = ColorMode.AllDay;
                    break;
            }
            param.mapparams = mapParams;
        }

        private void comboBoxStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices follow the three combo items: 0 is BSB, 1 is SC1 and 2 is SC2010. Any other
            // index leaves ShowMode unchanged before the assignment back.
            switch (comboBoxStandard.SelectedIndex)
            {
                case 0:
                    mapParams.ShowMode = ShowStandard.BSB;
                    break;
                case 1:
                    mapParams.ShowMode = ShowStandard.SC1;
                    break;
                case 2:
                    mapParams.ShowMode = ShowStandard.SC2010;
                    break;
            }
            param.mapparams = mapParams;
        }
    }
}
