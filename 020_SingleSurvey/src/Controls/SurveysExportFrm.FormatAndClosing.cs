/*
 * Supports an export form by computing speed in knots between two timed east/north positions,
 * saving an export format to the user record file and handling the form's controls. Closing during
 * an export asks the user: confirming sets CancelExport, and declining keeps the window open.
 * Checking the file-combine box disables format selection, and unchecking it resets the format
 * choice, which updates the format field.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Crom.Controls;

using HCollector.Controls;
using Survey;
using WeifenLuo.WinFormsUI.Docking;
using HCollector;
using SurveyLib;
using System.Runtime.CompilerServices;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {
        #region 计算指定点线的速度
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetSpeed(DateTime T1, double E1, double N1, DateTime T2, double E2, double N2)
        {
            double S, V;
            TimeSpan T;
            // Straight-line distance in the plane between the two points, from their east and
            // north differences.
            S = Math.Sqrt((N2 - N1) * (N2 - N1) + (E2 - E1) * (E2 - E1));//计算两者之间的距离
            T = T2.Subtract(T1);//T2-T1
            V = T.TotalSeconds;//计算总计的秒数
            // Equal timestamps give zero elapsed seconds, so 0 is returned instead of dividing by
            // zero.
            if (V == 0)
            {
                return 0;
            }
            // For example, 100 m over 10 s is 10 m/s, and 10 × 1.9438… gives about 19.44 knots.
            return 1.9438444924406046 * S / V;//由米/秒转换为节
        }
        #endregion

        #region 格式输出
        /// <summary>
        /// 将格式输出到用户记录中
        /// </summary>
        /// <param name="format">格式对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveFormat(CustomFormat format)
        {
            // Any failure while writing is swallowed, so the format may silently not be saved.
            try
            {
                // Opening the writer on a path replaces the file's previous contents.
                StreamWriter writer = new StreamWriter(this.userRecordFile);
                int count = 0;
                string strformat = "";
                RecordAttr attr;
                RecordAttr[] attrs = format.data;

                for (count = 0; count < attrs.Length; count++)
                {
                    attr = attrs[count];
                    // Every attribute, including the last, is followed by a semicolon, e.g.
                    // "A;B;".
                    strformat += attr.ToString() + ";";
                }
                writer.WriteLine(strformat);
                // The separator goes on the second line with no trailing newline.
                writer.Write(format.Separator);
                writer.Close();
            }
            catch
            {
            }
        }
        #endregion

        #region 取消
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 窗体关闭
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveysExportFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsExporting)
            {
                // Yes stops the export and lets the window close; No keeps both the export and
                // the window.
                if (SPMessageBox.ShowQuestion("Are you sure you want to cancel the exporting ? ","SinglePoint Message"))
                {
                    CancelExport = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region 选中连续文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxFileCombine_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbxFileCombine.Checked)
            {
                cbxFormmat.Enabled = false;
                lblFormat.Enabled = false;
            }
            else
            {
                cbxFormmat.Enabled = true;
                lblFormat.Enabled = true;
                // Resetting the index to 0 raises cbxFormmat_SelectedIndexChanged whenever the
                // index actually changes, which refreshes the format field.
                cbxFormmat.SelectedIndex = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxFormmat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbxFormmat.SelectedIndex == 2)
            {
                // The third format forces the first separator option.
                comboBoxSeparator.SelectedIndex = 0;
            }
            format = cbxFormmat.SelectedItem.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
