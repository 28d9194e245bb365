/*
 * Handles the summary form's context menu and grid scroll events, and declares a header cell that
 * carries checkbox state. Opening the menu shows the chart toggle only for one databaseId value.
 * Clicking the toggle flips its check mark and passes the matching ChartDisplayed value to
 * ElementFilter. Scrolling records the last orientation in dataGridViewScroll.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using SurveyLib;
using Collector;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using FCollector.Functions;

namespace FVerticalVelocity
{
    /// <summary>
    /// 垂向流速数据汇总显示类。
    /// </summary>
    public partial class FVerticalSummary : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region 控件事件

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Only 1 shows the chart toggle; 0 and 2 hide it.
            switch (databaseId)
            {
                case 0:
                    CMenu_AllChart.Visible = false;
                    break;
                case 1:
                    CMenu_AllChart.Visible = true;
                    break;
                case 2:
                    CMenu_AllChart.Visible = false;
                    break;
                // Any other id keeps whatever visibility the item last had.
                default:
                    break;
            }            
        }

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if(e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                dataGridViewScroll = DataGridViewScroll.Vertical;
            }
            else
            {
                // Every non-vertical scroll counts as horizontal.
                dataGridViewScroll = DataGridViewScroll.Horizontal;
            }
        }

        private void CMenu_AllChart_Click(object sender, EventArgs e)
        {
            // The check state is flipped here by hand, and the item starts checked, so the first
            // click hides the charts.
            if(CMenu_AllChart.Checked)
            {
                CMenu_AllChart.CheckState = CheckState.Unchecked;
                ElementFilter(ChartDisplayed.Hide);
            }
            else
            {
                CMenu_AllChart.CheckState = CheckState.Checked;
                ElementFilter(ChartDisplayed.Show);
            }
        }

        #endregion

        public partial class DatagridviewCheckboxHeaderCell : DataGridViewColumnHeaderCell
        {
            public delegate void HeaderEventHander(object sender, DatagridviewCheckboxHeaderEventArgs e);
            public event HeaderEventHander CheckBoxClicked;

            /// <summary>
            /// Checkbox position and size start as empty values.
            /// </summary>
            private Point checkBoxLocation = new Point();
            private Size checkBoxSize = new Size();
            /// <summary>
            /// Public flag, kept apart from the drawn state in cbState.
            /// </summary>
            public bool checkState = false;
            private Point cellLocation = new Point();
            private System.Windows.Forms.VisualStyles.CheckBoxState cbState = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
        }
    }
}
