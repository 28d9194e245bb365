using System;
using System.Windows.Forms;
using Collector;
using SingleSurveyLib;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 测线文件窗口: 列出已记录的测线，勾选决定是否显示，双击定位到该测线的范围
    /// </summary>
    public class SurveyFilesFrm : Form
    {
        public delegate void SurveyLineGotoHandler(AreaRect rect);

        /// <summary>测线的显示勾选改变</summary>
        public event EventHandler LinesVisibleChanged;

        /// <summary>要求地图定位到测线范围</summary>
        public event SurveyLineGotoHandler SurveyLineGoto;

        /// <summary>自定义功能按钮（只在部分软件类型下可用）</summary>
        public Button buttonCustom = new Button();

        private readonly SurveyLine[] surveyLines;
        private readonly CheckedListBox listLines = new CheckedListBox();

        public SurveyFilesFrm(SurveyLine[] lines)
        {
            // A null array is treated as no lines, so the handlers never index a null array.
            surveyLines = lines ?? new SurveyLine[0];
            Text = "测线";
            ClientSize = new System.Drawing.Size(240, 320);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;

            listLines.Dock = DockStyle.Fill;
            listLines.CheckOnClick = true;
            // List rows match surveyLines one to one and in order, since both handlers index
            // surveyLines by the list row index.
            foreach (SurveyLine line in surveyLines)
                listLines.Items.Add(line.LineName, line.bShow);
            // Attached after the rows are filled, so the initial bShow ticks do not raise
            // LinesVisibleChanged.
            listLines.ItemCheck += new ItemCheckEventHandler(listLines_ItemCheck);
            listLines.DoubleClick += new EventHandler(listLines_DoubleClick);

            buttonCustom.Text = "自定义";
            buttonCustom.Dock = DockStyle.Bottom;
            buttonCustom.Enabled = false;

            Controls.Add(listLines);
            Controls.Add(buttonCustom);
        }

        private void listLines_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so NewValue is read rather than the
            // list's current state.
            surveyLines[e.Index].bShow = e.NewValue == CheckState.Checked;
            if (LinesVisibleChanged != null)
                LinesVisibleChanged(this, EventArgs.Empty);
        }

        private void listLines_DoubleClick(object sender, EventArgs e)
        {
            int index = listLines.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected.
            if (index < 0 || SurveyLineGoto == null)
                return;
            SurveyLineGoto(surveyLines[index].ShowRect);
        }
    }
}
