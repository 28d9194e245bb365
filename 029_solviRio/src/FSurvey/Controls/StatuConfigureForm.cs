/*
 * Lets the user pick which status parameters to show and in what order. The caller assigns
 * SelectedInfo before showing the dialog, which fills the chosen list (listBoxMode). Load then
 * fills the available list (listBoxAttr) with a fixed catalogue and drops every entry whose text
 * matches an already chosen one, so the setter must run before Load for that filtering to see
 * anything. Add and Remove move items between the two lists, and Up and Down reorder the chosen
 * list. OK rebuilds allSelectedInfo from the chosen list in its on-screen order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using FCollector.DataStruct;
using iHCollector.DataStruct;
using iHCollector.Functions;
using solviRio.Properties;

namespace FSurvey.Controls
{
    /// <summary>
    /// 状态参数配置界面
    /// </summary>
    public partial class StatuConfigureForm : System.Windows.Forms.Form
    {
        // 选中项（当前）
        private List<HBaseStruct> allSelectedInfo;

        /// <summary>
        /// Gets the chosen parameters, or sets them and fills listBoxMode; after OK the getter
        /// returns the list rebuilt by buttonOK_Click.
        /// </summary>
        public List<HBaseStruct> SelectedInfo
        {
            get { return allSelectedInfo; }
            // Items are appended without clearing listBoxMode, so each assignment adds to what the
            // list already holds. The value must not be null, because the loop walks it directly.
            set
            {
                this.allSelectedInfo = value;
                foreach (HBaseStruct baseStruct in allSelectedInfo)
                {
                    ComboxItem item = new ComboxItem(baseStruct.Name, baseStruct.Text);
                    this.listBoxMode.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public StatuConfigureForm()
        {
            this.InitializeComponent();
            // Starts with an empty list so the getter has a list to return even if SelectedInfo is
            // never set.
            allSelectedInfo = new List<HBaseStruct>();
        }
        /// <summary>
        /// 加载界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatuConfigure_Load(object sender, System.EventArgs e)
        {
            // Labels with units are built when the form loads, using the units in
            // iHFlowSys.CurUnit at that moment. The order of this array is the order of the
            // available list.
            this.listBoxAttr.Items.AddRange(new ComboxItem[]{
            new ComboxItem(AllParam.OrigPingNum, solviRio.Properties.Resources.strEnsNmb),
            new ComboxItem(AllParam.PingNum, solviRio.Properties.Resources.StringPingNum),
            new ComboxItem(AllParam.CurTime, solviRio.Properties.Resources.strCurTime),
            new ComboxItem(AllParam.Time, solviRio.Properties.Resources.strDuration),
            new ComboxItem(AllParam.StartTime, solviRio.Properties.Resources.strStartTime),
            new ComboxItem(AllParam.Hmean,solviRio.Properties.Resources.strWaterDepth + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit) + ")"),
            new ComboxItem(AllParam.DeviceModel,solviRio.Properties.Resources.strModel),
            new ComboxItem(AllParam.DeviceSerialNum,solviRio.Properties.Resources.strEquiptNum),
            new ComboxItem(AllParam.GroupBytes,solviRio.Properties.Resources.strGroupBytes),
            new ComboxItem(AllParam.AvgInterval,solviRio.Properties.Resources.strAvgInterval),
            new ComboxItem(AllParam.CurQTotal,solviRio.Properties.Resources.strTotalQ + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Flowunit) + ")"),
            new ComboxItem(AllParam.SumArea,solviRio.Properties.Resources.strSumArea + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Areaunit) + ")"),
            new ComboxItem(AllParam.CurVel,solviRio.Properties.Resources.strCurWaterVel + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit) + ")"),
            new ComboxItem(AllParam.Pitch,solviRio.Properties.Resources.strPitch),
            new ComboxItem(AllParam.Roll,solviRio.Properties.Resources.strRoll),
            new ComboxItem(AllParam.Temperature,solviRio.Properties.Resources.strTemperature),
            new ComboxItem(AllParam.Dadcp,solviRio.Properties.Resources.strADCPDepth + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit) + ")"),
            new ComboxItem(AllParam.Blank,solviRio.Properties.Resources.strBlank + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit) + ")"),
            new ComboxItem(AllParam.BinsNum,solviRio.Properties.Resources.strBinsNum),
            new ComboxItem(AllParam.CellSize,solviRio.Properties.Resources.strCellSize + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit) + ")"),
            new ComboxItem(AllParam.FuzzySpeed,solviRio.Properties.Resources.strFuzzySpeed + "(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit) + ")"),
            new ComboxItem(AllParam.TimeBetPings,solviRio.Properties.Resources.strTimeBetPings),
            new ComboxItem(AllParam.ImpulseNumToWater,solviRio.Properties.Resources.strImpulseNumToWater),
            new ComboxItem(AllParam.PingNumOfFifthBeam,solviRio.Properties.Resources.strPingNumtoVeltical),
            new ComboxItem(AllParam.Voltage,solviRio.Properties.Resources.strVoltage),
            new ComboxItem(AllParam.XVel,solviRio.Properties.Resources.strVelX+"(" +UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit)+")"),
            new ComboxItem(AllParam.YVel,solviRio.Properties.Resources.strVelY+"(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit)+")"),
            new ComboxItem(AllParam.Pressure,solviRio.Properties.Resources.strPressure+"(" + UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit)+")"),
            new ComboxItem(AllParam.DspVersion,solviRio.Properties.Resources.strDSPVersion),
            new ComboxItem(AllParam.FpgaVersion,solviRio.Properties.Resources.StrFpgaVersoin)
            });

            // 移除已选中的状态
            for (int n = this.listBoxMode.Items.Count - 1; n >= 0; n--)
            {
                // Entries are matched by their ToString text. Both loops count down so a removal
                // only shifts indices that have already been visited, and every matching entry is
                // removed.
                for (int o = this.listBoxAttr.Items.Count - 1; o >= 0; o--)
                {
                    if (this.listBoxAttr.Items[o].ToString() == this.listBoxMode.Items[n].ToString())
                    {
                        this.listBoxAttr.Items.Remove(this.listBoxAttr.Items[o]);
                    }
                }
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The list is reset before the empty check. With nothing chosen, the method returns
            // before DialogResult is set or Close is called, so the dialog stays open and
            // SelectedInfo is left empty.
            allSelectedInfo = new List<HBaseStruct>();
            if (this.listBoxMode.Items.Count == 0)
            {
                return;
            }
            int index = 0;
            foreach (ComboxItem item in this.listBoxMode.Items)
            {
                HBaseStruct baseStruct = new HBaseStruct();
                baseStruct.Name = (AllParam)item.Data;
                baseStruct.Text = item.Name;
                // Number records the position in the chosen list, so the third item shown gets 2.
                baseStruct.Number = index;
                baseStruct.ViewValue = "";
                index++;
                baseStruct.IsSelected=true;
                allSelectedInfo.Add(baseStruct);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 添加状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // Nothing is selected, so there is nothing to move.
            if (listBoxAttr.SelectedItems.Count <= 0)
            {
                return;
            }
            int count;
            // All selected items are copied first. Removing them from listBoxAttr also shrinks its
            // SelectedItems, so removing while walking forward would skip entries.
            for (int i = 0; i < listBoxAttr.SelectedItems.Count; i++)
            {
                this.listBoxMode.Items.Add(this.listBoxAttr.SelectedItems[i]);
            }
            count = listBoxAttr.SelectedItems.Count - 1;
            // The walk runs from the last selected item so that each removal leaves the lower
            // SelectedItems indices unchanged.
            for (int i = count; i >= 0; i--)
            {
                this.listBoxAttr.Items.Remove(this.listBoxAttr.SelectedItems[i]);
            }
        }
        /// <summary>
        /// 点击移除按钮 移除已选中的属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            // Moved items are appended to the end of the available list, not put back at their
            // catalogue position. With no selection both loops run zero times.
            for (int i = 0; i < listBoxMode.SelectedItems.Count; i++)
            {
                this.listBoxAttr.Items.Add(this.listBoxMode.SelectedItems[i]);
            }

            // The same reverse walk as in buttonAdd_Click, because each removal shrinks
            // listBoxMode.SelectedItems.
            for (int j = listBoxMode.SelectedItems.Count - 1; j >= 0; j--)
            {
                this.listBoxMode.Items.Remove(this.listBoxMode.SelectedItems[j]);
            }
        }
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // allSelectedInfo is not touched here, so SelectedInfo still returns the list the
            // caller assigned.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 点击上调按钮，修改listBoxMode中的item顺序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            // 获得当前被选中的索引
            int index = listBoxMode.SelectedIndex;

            //如果是第0项或未选中，则返回
            if (index <= 0)
            {
                // With the MultiExtended selection mode, SelectedIndex is the lowest selected
                // index, and only that item moves.
                return;
            }

            //将上一项复制到当前项之后
            if (index == listBoxMode.Items.Count - 1)
            {
                // When the item is last, there is no index + 1 slot to insert into, so the
                // previous item is appended instead. For example, [A,B,C] with C selected becomes
                // [A,B,C,B], and removing at 1 then gives [A,C,B].
                listBoxMode.Items.Add(listBoxMode.Items[index - 1]);
            }
            else
            {
                // For [A,B,C,D] with B selected (index 1), A is inserted at 2 to give [A,B,A,C,D].
                // The RemoveAt below then removes the first A, by position, leaving [B,A,C,D].
                listBoxMode.Items.Insert(index + 1, listBoxMode.Items[index - 1]);
            }
            // Removal is by position because the same item object is briefly in the list twice.
            listBoxMode.Items.RemoveAt(index - 1);
        }
        /// <summary>
        /// 点击下调按钮，修改listBoxMode中的item顺序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            // 获得当前被选中的索引
            int index = listBoxMode.SelectedIndex;

            // 如果未选中或是最后一项，则返回
            if (index < 0)
            {
                return;
            }
            // The last item has no next item to swap with.
            if (index >= listBoxMode.Items.Count - 1)
            {
                return;
            }

            //将下一项插入当前项之前
            listBoxMode.Items.Insert(index, listBoxMode.Items[index + 1]);
            // For [A,B,C] with A selected (index 0), inserting B at 0 gives [B,A,B,C]. The old
            // copy of B is now at index + 2, and removing it leaves [B,A,C].
            listBoxMode.Items.RemoveAt(index + 2);
        }
    }
}
