namespace iPDataProcess.Controls
{
    public partial class TimeSeriesTable : FCollector.Controls.BaseWindow
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DataDisplay()
        {
            JudgeShowOrHide(tsmiGroupId.Checked, 0);
            JudgeShowOrHide(tsmiTime.Checked, 1);
            JudgeShowOrHide(tsmiVelY0.Checked, 2);
            JudgeShowOrHide(tsmiVelX0.Checked, 3);
            JudgeShowOrHide(tsmiVel0.Checked, 4);
            JudgeShowOrHide(tsmiDir0.Checked, 5);
            if (bratezaManager.extractSet.CacuType == 0)
            {
                JudgeShowOrHide(tsmiVelY0_5.Checked, 14);
                JudgeShowOrHide(tsmiVelX0_5.Checked, 15);
                JudgeShowOrHide(tsmiVel0_5.Checked, 16);
                JudgeShowOrHide(tsmiDir0_5.Checked, 17);
            }
            else
            {
                JudgeShowOrHide(tsmiVelY0_2.Checked, 6);
                JudgeShowOrHide(tsmiVelX0_2.Checked, 7);
                JudgeShowOrHide(tsmiVel0_2.Checked, 8);
                JudgeShowOrHide(tsmiDir0_2.Checked, 9);
                if (bratezaManager.extractSet.CacuType == 2)
                {
                    JudgeShowOrHide(tsmiVelY0_4.Checked, 10);
                    JudgeShowOrHide(tsmiVelX0_4.Checked, 11);
                    JudgeShowOrHide(tsmiVel0_4.Checked, 12);
                    JudgeShowOrHide(tsmiDir0_4.Checked, 13);
                }
                JudgeShowOrHide(tsmiVelY0_6.Checked, 18);
                JudgeShowOrHide(tsmiVelX0_6.Checked, 19);
                JudgeShowOrHide(tsmiVel0_6.Checked, 20);
                JudgeShowOrHide(tsmiDir0_6.Checked, 21);
                JudgeShowOrHide(tsmiVelY0_8.Checked, 22);
                JudgeShowOrHide(tsmiVelX0_8.Checked, 23);
                JudgeShowOrHide(tsmiVel0_8.Checked, 24);
                JudgeShowOrHide(tsmiDir0_8.Checked, 25);
            }
            JudgeShowOrHide(tsmiVelY.Checked, 26);
            JudgeShowOrHide(tsmiVelX.Checked, 27);
            JudgeShowOrHide(tsmiVel.Checked, 28);
            JudgeShowOrHide(tsmiDir.Checked, 29);
            JudgeShowOrHide(tsmiPingAvgVelY.Checked, 30);
            JudgeShowOrHide(tsmiPingAvgVelX.Checked, 31);
            JudgeShowOrHide(tsmiPingAvgVel.Checked, 32);
            JudgeShowOrHide(tsmiPingAvgDir.Checked, 33);
            JudgeShowOrHide(tsmiWaterDepth.Checked, 34);
            JudgeShowOrHide(tsmiLatitude.Checked, 35);
            JudgeShowOrHide(tsmiLongitude.Checked, 36);
            JudgeShowOrHide(tsmiAvgShipVel.Checked, 37);
            JudgeShowOrHide(tsmiAvgShipDir.Checked, 38);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void JudgeShowOrHide(bool isChecked, int columnIndex)
        {
            if (isChecked)
            {
                dataGridView1.Columns[columnIndex].Visible = true;
            }
            else
            {
                dataGridView1.Columns[columnIndex].Visible = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TimeSeriesTable_DockStateChanged(object sender, System.EventArgs e)
        {
            if (this.IsHidden)
            {
                ChangeMenuView.Invoke();
            }
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
