/*
 * Lets the user choose which status fields appear, and in what order. The caller sets SelectedInfo
 * before showing the dialog, which fills the chosen list. On Load the pool list is built from a
 * fixed catalogue, minus anything already chosen. Add and Remove move entries between the two
 * lists, and Up and Down shift one entry. OK rebuilds SelectedInfo from the chosen list in its
 * current order, while Cancel leaves SelectedInfo as it was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using SingleSurvey.Properties;
using FCollector.DataStruct;

namespace SingleSurvey.Controls
{
    /// <summary>
    ///     状态栏设置
    /// </summary>
    public partial class StatusConfigure : Form
    {
        /// <summary>
        /// Starts as an empty list from the constructor and is replaced by a newly numbered list
        /// when OK is pressed.
        /// </summary>
        private List<BaseStruct> allSelectedInfo;

        public List<BaseStruct> SelectedInfo
        {
            get => allSelectedInfo;
            // Appends one entry per record without clearing the chosen list. It must be set before
            // Load runs, or the pool will not exclude these entries.
            set
            {
                allSelectedInfo = value;
                foreach (var item in allSelectedInfo)
                {
                    var comboxItem = new ComboxItem(item.Name, item.Text);
                    listBoxMode.Items.Add(comboxItem);
                }
            }
        }

        public StatusConfigure()
        {
            allSelectedInfo = new List<BaseStruct>();
            InitializeComponent();
            // Theme colours are applied only after InitializeComponent, because the controls exist
            // only once it has run.
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            buttonOK.BackColor = HiMaxSys.themestyle.Button_backcolor;
            buttonCancel.BackColor = HiMaxSys.themestyle.Button_backcolor;
            groupBoxUser.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            buttonOK.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            buttonCancel.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBoxUser.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // Buttons in the group box take the button colour; the two list boxes take the
            // background colour.
            foreach (Control c in groupBoxUser.Controls)
            {
                if (c is Button)
                {
                    c.BackColor = HiMaxSys.themestyle.Button_backcolor;
                    c.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
                else
                {
                    c.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    c.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }

        private void StatusConfigure_Load(object sender, EventArgs e)
        {
            var addLib = new List<ComboxItem>
            {
                //GPS相关
                new ComboxItem(AllInfo.Status, Resources.StrStatusGPSStatus),
                new ComboxItem(AllInfo.StarNum, Resources.StrStatusGPSAmount),
                new ComboxItem(AllInfo.PDOP, Resources.StrStatusGPSPDOP),
                new ComboxItem(AllInfo.LOG, Resources.StrStatusGPSLOG),
                new ComboxItem(AllInfo.Time, Resources.StrStatusGPSTime),
                new ComboxItem(AllInfo.B, Resources.StrStatusGPSB),
                new ComboxItem(AllInfo.L, Resources.StrStatusGPSL),
                new ComboxItem(AllInfo.H, Resources.StrStatusGPSH),
                new ComboxItem(AllInfo.N, Resources.StrStatusGPSN),
                new ComboxItem(AllInfo.E, Resources.StrStatusGPSE),
                new ComboxItem(AllInfo.Height, Resources.StrStatusGPSHeight),
                //水深相关
                new ComboxItem(AllInfo.HighDepth, Resources.StrStatusSurveyHighDepth),
                new ComboxItem(AllInfo.LowDepth, Resources.StrStatusSurveyLowDepth),
                //测量相关
                new ComboxItem(AllInfo.Heading, Resources.StrStatusSurveyHeading),
                new ComboxItem(AllInfo.Speed, Resources.StrStatusSurveySpeed),
                new ComboxItem(AllInfo.BottomElevation, Resources.StrStatusSurveyBottomElevation),
                new ComboxItem(AllInfo.SurveyLine, Resources.StrStatusSurveySurveyLine),
                new ComboxItem(AllInfo.DataCollection, Resources.StrStatusSurveyDataCollection),
                new ComboxItem(AllInfo.Marking, Resources.StrStatusSurveyMarking),
                //姿态相关
                new ComboxItem(AllInfo.Roll, Resources.StrStatusAttitudeRoll),
                new ComboxItem(AllInfo.Pitch, Resources.StrStatusAttitudePitch),
                new ComboxItem(AllInfo.Heave, Resources.StrStatusAttitudeHeave),
                new ComboxItem(AllInfo.Headings, Resources.StrStatusAttitudeHeading),
                new ComboxItem(AllInfo.Draught, Resources.StrDraught)
            };
            // These three fields join the catalogue only for the two listed software types.
            if (HiMaxSys.SoftwareType == HiMaxType.DepthBySonarFullChinese ||
                HiMaxSys.SoftwareType == HiMaxType.BatheymetrySounder)
            {
                addLib.Add(new ComboxItem(AllInfo.DepthDiff, Resources.StringDepthD));
                addLib.Add(new ComboxItem(AllInfo.Temp, Resources.StrTemp));
                addLib.Add(new ComboxItem(AllInfo.SoundVolocity, Resources.StrSoundVolocity));
            }

            listBoxAttr.Items.AddRange(addLib.ToArray());

            // Drops from the pool every entry whose ToString text equals that of a chosen entry.
            // Both loops run backwards, so a Remove does not shift indices still to be visited.
            for (var j = listBoxMode.Items.Count - 1; j >= 0; j--)
            {
                for (var i = listBoxAttr.Items.Count - 1; i >= 0; i--)
                    if (listBoxAttr.Items[i].ToString() == listBoxMode.Items[j].ToString())
                        listBoxAttr.Items.Remove(listBoxAttr.Items[i]);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Copies first, then removes in a second pass from the end. Removing an item from
            // Items also drops it from SelectedItems, which would upset a forward loop.
            if (listBoxAttr.SelectedItems.Count <= 0) return;
            //获取属性库列表当前选中项
            for (var i = 0; i < listBoxAttr.SelectedItems.Count; i++)
            {
                var item = listBoxAttr.SelectedItems[i];
                listBoxMode.Items.Add(item);
            }

            for (var k = listBoxAttr.SelectedItems.Count - 1; k >= 0; k--)
            {
                var item = listBoxAttr.SelectedItems[k];
                listBoxAttr.Items.Remove(item);
            }
        }

        /// <summary>
        /// Same two-pass move in the other direction; with nothing selected, both loops do nothing.
        /// Returned entries go to the end of the pool, not back to their catalogue position.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listBoxMode.SelectedItems.Count; i++)
            {
                var item = listBoxMode.SelectedItems[i];
                listBoxAttr.Items.Add(item);
            }

            for (var k = listBoxMode.SelectedItems.Count - 1; k >= 0; k--)
            {
                var item = listBoxMode.SelectedItems[k];
                listBoxMode.Items.Remove(item);
            }
        }

        /// <summary>
        /// Only SelectedIndex, the first selected entry, moves. With [A,B,C,D] and C at index 2,
        /// Insert(3, B) gives [A,B,C,B,D] and RemoveAt(1) gives [A,C,B,D]. When the selection is
        /// last, the entry above it is appended with Add instead.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            var index = listBoxMode.SelectedIndex;
            if (index <= 0) return;
            if (index == listBoxMode.Items.Count - 1)
                listBoxMode.Items.Add(listBoxMode.Items[index - 1]);
            else
                listBoxMode.Items.Insert(index + 1, listBoxMode.Items[index - 1]);

            listBoxMode.Items.RemoveAt(index - 1);
        }

        /// <summary>
        /// Mirror of Up. With [A,B,C,D] and B at index 1, Insert(1, C) gives [A,C,B,C,D] and
        /// RemoveAt(3) gives [A,C,B,D]. A last entry or no selection (-1) does nothing.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            var index = listBoxMode.SelectedIndex;
            if (index >= 0 && index < listBoxMode.Items.Count - 1)
            {
                listBoxMode.Items.Insert(index, listBoxMode.Items[index + 1]);
                listBoxMode.Items.RemoveAt(index + 2);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The records the caller passed in are replaced, not updated. With an empty chosen
            // list the method returns here, leaving SelectedInfo empty and the dialog open.
            allSelectedInfo = new List<BaseStruct>();
            if (listBoxMode.Items.Count == 0) return;
            var i = 0;
            // Every entry is cast to ComboxItem, and its Data to AllInfo. Both lists are only ever
            // filled with ComboxItems, but each Data must hold an AllInfo.
            foreach (ComboxItem item in listBoxMode.Items)
            {
                var baseStruct = new BaseStruct();
                // Number is the position in the chosen list, with 0 for the top entry; ViewValue
                // starts as the placeholder "--".
                baseStruct.Number = i;
                baseStruct.Name = (AllInfo) item.Data;
                baseStruct.Text = item.Name;
                baseStruct.ViewValue = "--";
                baseStruct.IsSelected = true;
                allSelectedInfo.Add(baseStruct);
                i++;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // allSelectedInfo is left as the caller set it.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
