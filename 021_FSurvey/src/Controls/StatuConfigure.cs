/*
 * A dialog for picking which measurement and device parameters to show, and in what order. The
 * caller sets showSurface first, then SelectedInfo, which fills listBoxMode with the current
 * choice. When the form loads, it fills listBoxAttr with every available parameter, labelled with
 * the current task's units, and drops the ones already chosen. The Add and Remove buttons move
 * items between the two lists, and Up and Down reorder listBoxMode. OK rebuilds the list behind
 * SelectedInfo from listBoxMode's final order, while Cancel leaves it as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using ResourceLibrary.Properties;

namespace FSurvey.Controls
{
    public partial class StatuConfigure : Form
    {
        /// <summary>
        /// Holds the caller's list until OK is clicked. OK then replaces it with a new list, so the
        /// caller's original list object is not modified.
        /// </summary>
        private List<BaseStruct> allSelectedInfo = new List<BaseStruct>();
        /// <summary>
        /// Controls whether the two middle-surface parameters appear in either list. It must be set
        /// before SelectedInfo is assigned and before the form loads, because both read it only at
        /// that moment.
        /// </summary>
        public bool showSurface = false;

        /// <summary>
        /// Getting returns the result built by OK, or the assigned list if OK was not used. Setting
        /// stores the list and also appends its entries to listBoxMode, so the form should not be
        /// shown until this has been assigned.
        /// </summary>
        public List<BaseStruct> SelectedInfo
        {
            get
            {
                return allSelectedInfo;
            }
            set
            {
                this.allSelectedInfo = value;
                foreach (BaseStruct v in allSelectedInfo)
                {
                    // The item's Data comes from v.Name, which is an AllParams value. That is why
                    // the cast on the next line works.
                    ComboxItem item = new ComboxItem(v.Name, v.Text);
                    // When showSurface is false, surface bin-count and surface cell-size entries
                    // are kept in allSelectedInfo but are not displayed. They are then lost if OK
                    // rebuilds the list.
                    if(showSurface || ((AllParams)item.Data!= AllParams.AllParams_MiddleSurfaceBinsNum&&(AllParams)item.Data != AllParams.AllParams_MiddleSurfaceCellSize))
                        listBoxMode.Items.Add(item);
                }
            }
        }

        public StatuConfigure()
        {
            InitializeComponent();
            // Only the liquid-flow design type gets this icon; for any other type the icon is left
            // unchanged.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.LiquidFlow)
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
        }

        /// <summary>
        /// Depends on listBoxMode already holding the caller's selection, because that is what it
        /// filters against.
        /// </summary>
        private void StatuConfigure_Load(object sender, EventArgs e)
        {
            // Each entry pairs an AllParams value with a localized label. Labels for measured
            // quantities get the current unit name appended, so, for example, the depth label
            // becomes the text followed by the length unit in parentheses.
            ComboxItem[] itmes = new ComboxItem[]{
                new ComboxItem(AllParams.AllParams_PingCollectNum,FSurvey.Properties.Resources.strPingCollectNum),
                new ComboxItem(AllParams.AllParams_PingNum1,FSurvey.Properties.Resources.strPingNum1),
                new ComboxItem(AllParams.AllParams_EffectivePing,FSurvey.Properties.Resources.strEffectivePing),
                new ComboxItem(AllParams.AllParams_BadPing,FSurvey.Properties.Resources.strBadPing),
                new ComboxItem(AllParams.AllParams_ValidaCell,FSurvey.Properties.Resources.strValidCell),
                new ComboxItem(AllParams.AllParams_CurTime,FSurvey.Properties.Resources.strCurTime),
                new ComboxItem(AllParams.AllParams_SectionTime,FSurvey.Properties.Resources.strPeriodTime),
                new ComboxItem(AllParams.AllParams_StartTime,FSurvey.Properties.Resources.strStartTime),
             new ComboxItem(AllParams.AllParams_WaterDepth1,  FSurvey.Properties.Resources.strWaterDepth1+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_VerticalDepth,FSurvey.Properties.Resources.strverticalDepth+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_TotalQ1, FSurvey.Properties.Resources.strTotalQ1+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)+")"), 
              new ComboxItem(AllParams.AllParams_TopQ1,  FSurvey.Properties.Resources.strTopQ1+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)+")"),
              new ComboxItem(AllParams.AllParams_qReal,  FSurvey.Properties.Resources.strQReal+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)+")"), 
              new ComboxItem(AllParams.AllParams_BottomQ, FSurvey.Properties.Resources.strBottomQ+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)+")"), 
              new ComboxItem(AllParams.AllParams_LeftQ1, FSurvey.Properties.Resources.strLeftQ1+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)+")"), 
              new ComboxItem(AllParams.AllParams_RightQ1,FSurvey.Properties.Resources.strRightQ1+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)+")"),
              new ComboxItem(AllParams.AllParams_CurWaterVel,FSurvey.Properties.Resources.strCurrentWaterVel+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)+")"),
              new ComboxItem(AllParams.AllParams_CurWaterDir, FSurvey.Properties.Resources.strCurrentWaterDir),
              new ComboxItem(AllParams.AllParams_CurBoatVel,FSurvey.Properties.Resources.strCurrentBoatVel+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)+")"),
              new ComboxItem(AllParams.AllParams_CurBoatDir, FSurvey.Properties.Resources.strCurrentBoatDir),
              new ComboxItem(AllParams.AllParams_PathLength1,FSurvey.Properties.Resources.strPathLength1+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"),
              new ComboxItem(AllParams.AllParams_LineDis,FSurvey.Properties.Resources.strLineDis1+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"),
              new ComboxItem(AllParams.AllParams_Drtrack,FSurvey.Properties.Resources.strDrtrack),
              new ComboxItem(AllParams.AllParams_Longitude1,FSurvey.Properties.Resources.strLongitude1),
              new ComboxItem(AllParams.AllParams_Latitude1,FSurvey.Properties.Resources.strLatitude1), 
              new ComboxItem(AllParams.AllParams_Head,FSurvey.Properties.Resources.strHead), 
              new ComboxItem(AllParams.AllParams_Pitch,FSurvey.Properties.Resources.strPitch), 
              new ComboxItem(AllParams.AllParams_Roll,FSurvey.Properties.Resources.strRoll), 
              new ComboxItem(AllParams.AllParams_Temperature, FSurvey.Properties.Resources.strTemperature), 
              new ComboxItem(AllParams.AllParams_Dadcp,FSurvey.Properties.Resources.strDadcp+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_Blank,FSurvey.Properties.Resources.strBlank+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_BinsNum,FSurvey.Properties.Resources.strBinsNum), 
              new ComboxItem(AllParams.AllParams_CellSize,FSurvey.Properties.Resources.strCellSize+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"),
              new ComboxItem(AllParams.AllParams_FuzzySpeed,FSurvey.Properties.Resources.strFuzzySpeed+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)+")"),
              new ComboxItem(AllParams.AllParams_ImpulseNumToWater,FSurvey.Properties.Resources.strImpulseNumToWater), 
              new ComboxItem(AllParams.AllParams_ImpulseNumToEarth, FSurvey.Properties.Resources.strImpulseNumToEarth), 
              new ComboxItem(AllParams.AllParams_PingNumOfFifthBeam, FSurvey.Properties.Resources.strPingNumOfFifthBeam), 
              new ComboxItem(AllParams.AllParams_PingSurface,FSurvey.Properties.Resources.strPingSurface),
              new ComboxItem(AllParams.AllParams_TimeBetPings, FSurvey.Properties.Resources.strTimeBetPings),
              new ComboxItem(AllParams.AllParams_MiddleGroupBytes, FSurvey.Properties.Resources.strGroupBytes), 
              new ComboxItem(AllParams.AllParams_MiddleWide, FSurvey.Properties.Resources.strWide+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_MiddleSumArea, FSurvey.Properties.Resources.strSumArea+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)+")"), 
              new ComboxItem(AllParams.AllParams_MiddleQPerS, FSurvey.Properties.Resources.strQPerS+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankLeftDistance,FSurvey.Properties.Resources.strLeftDistance+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankLeftVelocity,FSurvey.Properties.Resources.strLeftVelocity+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankLeftDepth, FSurvey.Properties.Resources.strLeftDepth+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankLeftArea, FSurvey.Properties.Resources.strLeftArea+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankRightDistance, FSurvey.Properties.Resources.strRightDistance+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankRightVelocity, FSurvey.Properties.Resources.strRightVelocity+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankRightDepth, FSurvey.Properties.Resources.strEndDepth+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"), 
              new ComboxItem(AllParams.AllParams_BankRightArea, FSurvey.Properties.Resources.strEndArea+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)+")"),
              new ComboxItem(AllParams.AllParams_Model, FSurvey.Properties.Resources.strModel), 
              new ComboxItem(AllParams.AllParams_DeviceSerialNum,FSurvey.Properties.Resources.strDeviceSerialNum), 
              new ComboxItem(AllParams.AllParams_DspVersion,FSurvey.Properties.Resources.strDspVersion),
              new ComboxItem(AllParams.AllParams_FpgaVersion,FSurvey.Properties.Resources.strFpgaVersion),
              new ComboxItem(AllParams.AllParams_Voltage,FSurvey.Properties.Resources.strVoltage),
              new ComboxItem(AllParams.AllParams_WaterLevel,FSurvey.Properties.Resources.strWaterlevel),
            }; 
            listBoxAttr.Items.AddRange(itmes);
            // These two entries are added only in surface mode, which matches the filter used in
            // the SelectedInfo setter.
            if (showSurface)
            {
                listBoxAttr.Items.Add(new ComboxItem(AllParams.AllParams_MiddleSurfaceBinsNum, FSurvey.Properties.Resources.strSurfaceBinsNum));
                listBoxAttr.Items.Add(new ComboxItem(AllParams.AllParams_MiddleSurfaceCellSize, FSurvey.Properties.Resources.strSurfaceCellSize+"("+UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)+")"));
            }           
            // Removes from the available list every item whose ToString text equals an already
            // chosen item, so nothing is offered twice. The inner loop runs backwards so that
            // removing item k does not shift the indices still to be checked.
            for (int i = listBoxMode.Items.Count - 1; i >= 0; i--)
            {
                for (int k = listBoxAttr.Items.Count - 1; k >= 0; k--)
                {
                    if (listBoxAttr.Items[k].ToString() == listBoxMode.Items[i].ToString())
                    {
                        listBoxAttr.Items.Remove(listBoxAttr.Items[k]);
                    }
                }
            }

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A fresh list is built each time, so the result reflects only what listBoxMode holds
            // now.
            allSelectedInfo = new List<BaseStruct>();
            // With nothing chosen, the dialog closes with an empty list and without setting
            // DialogResult to OK.
            if (listBoxMode.Items.Count == 0)
            {

                this.Close();
                return;
            }
            int index = 0;
            foreach (ComboxItem item in listBoxMode.Items)
            {
                BaseStruct baseStruct = new BaseStruct();
                baseStruct.ViewValue = "";
                // Number records the display position. The first item gets 0, the next 1, and so
                // on, following listBoxMode's current order.
                baseStruct.Number = index;               
                baseStruct.Name = (AllParams)item.Data;
                baseStruct.Text = item.Name;
                // Every returned entry is marked selected, and ViewValue starts empty.
                baseStruct.IsSelected = true;
                allSelectedInfo.Add(baseStruct);
                index++;
            }
            // Callers should read SelectedInfo only when the result is OK, since the empty-list
            // path above does not set it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
           
            // Items are copied first. Adding to the other list does not change listBoxAttr's
            // selection, so a forward loop is fine here.
            for (int i = 0; i < listBoxAttr.SelectedItems.Count; i++)
            {
                listBoxMode.Items.Add(listBoxAttr.SelectedItems[i]);
            }
            // Removing an item also drops it from SelectedItems. Going from the end keeps the
            // remaining indices valid; a forward loop would skip every second item.
            for (int i = listBoxAttr.SelectedItems.Count - 1; i >= 0; i--)
            {
                listBoxAttr.Items.Remove(listBoxAttr.SelectedItems[i]);
            }

        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
          
            // Moved items go to the end of listBoxAttr, so its original order is not restored.
            for (int i = 0; i < listBoxMode.SelectedItems.Count; i++)
            {
                listBoxAttr.Items.Add(listBoxMode.SelectedItems[i]);
            }
            // Runs backwards for the same reason as in buttonAdd_Click: each removal shrinks
            // SelectedItems.
            for (int i = listBoxMode.SelectedItems.Count - 1; i >= 0; i--)
            {
                listBoxMode.Items.Remove(listBoxMode.SelectedItems[i]);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // allSelectedInfo is not touched, so SelectedInfo still returns the list the caller
            // assigned.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Only SelectedIndex is used, so with several items selected, only the first one moves.
        /// Nothing happens if the first item is selected or nothing is selected (index -1).
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            int selectedIndex = listBoxMode.SelectedIndex;
            if (selectedIndex > 0)
            {
                // Swaps the selected item with the one above it by putting a copy of the upper
                // item below the selection, then removing the original. Example: [A,B,C] with B at
                // 1 becomes [A,B,A,C], then [B,A,C]. For the last item Add is used, for example
                // [A,B] becomes [A,B,A], then [B,A].
                if (selectedIndex == listBoxMode.Items.Count - 1)
                    listBoxMode.Items.Add(listBoxMode.Items[selectedIndex - 1]);
                else
                    listBoxMode.Items.Insert(selectedIndex + 1, listBoxMode.Items[selectedIndex - 1]);
                // Removing the upper item shifts everything after it up by one, which finishes the
                // swap.
                listBoxMode.Items.RemoveAt(selectedIndex - 1);
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            int selectedIndex = listBoxMode.SelectedIndex;
            // Allows any selected item except the last, since there has to be a next item to swap
            // with.
            if (selectedIndex >= 0 && selectedIndex < listBoxMode.Items.Count - 1)
            {
                // Puts a copy of the next item in front of the selection, which pushes the
                // original next item to selectedIndex + 2. Example: [A,B,C] with A at 0 becomes
                // [B,A,B,C], and the removal below gives [B,A,C].
                listBoxMode.Items.Insert(selectedIndex, listBoxMode.Items[selectedIndex + 1]);
                listBoxMode.Items.RemoveAt(selectedIndex + 2);
            }
        }


        /// <summary>
        /// Frees the designer's component container, if one was created, before the base form
        /// cleans itself up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
