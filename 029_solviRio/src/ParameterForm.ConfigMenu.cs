/*
 * Opens a modal configuration dialog seeded with the viewer's current selection and, only when the
 * dialog returns OK, takes the edited selection back and calls RefrashPramsInfos.
 */
using iHCollector.DataStruct;
using FSurvey.Controls;
using FCollector.Controls;
using NPOI.HSSF.UserModel;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace solviRio
{
    public partial class ParameterForm : BaseInfoViewer
    {
        #region MyRegion
        /// <summary>
        /// 参数查看器菜单配置--context
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmConfig_Click(object sender, EventArgs e)
        {
            StatuConfigureForm fm = new StatuConfigureForm();
            fm.SelectedInfo = SelectedInfo;
            fm.ShowDialog(this);
            // Any result other than OK leaves SelectedInfo unchanged and skips the refresh.
            if (fm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                SelectedInfo = fm.SelectedInfo;
                // Called after the assignment so the refresh sees the new selection.
                RefrashPramsInfos();
            }
        }
        #endregion
    }
}
