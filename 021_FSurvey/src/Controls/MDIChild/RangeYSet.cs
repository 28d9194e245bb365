/*
 * A dialog for choosing the top and bottom of a Y range. Each range is edited in a numeric box
 * allowing -20000 to 20000 with one decimal place, or restored by ticking the recovery box. Apply
 * checks that top is below bottom, keeps the pair in topDepth and btmDepth, and raises
 * RangeYChange; with recovery ticked it raises the kept pair with recover set to true and resets
 * the boxes to oriTop and oriBottom. OK applies and then hides, and Cancel only hides, so one
 * instance and its fields survive between showings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace FSurvey.Controls.MDIChild
{
    public partial class RangeYSet : Form
    {
        /// <summary>
        /// Values the boxes are reset to after a recovery Apply; as float fields they are 0 until
        /// assigned.
        /// </summary>
        private float oriTop, oriBottom;
        /// <summary>
        /// Last accepted range: Load shows it, a rejected Apply puts it back in the boxes, and a
        /// recovery Apply sends it.
        /// </summary>
        private float topDepth, btmDepth;
        private RangeYChangedEventHandler rangeYChanged;

        public delegate void RangeYChangedEventHandler(float top, float bottom, bool recover);

        public RangeYSet()
        {

            InitializeComponent();
        }
        /// <summary>
        /// OK时，更新视图，关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            btApply_Click(sender, e);
            this.Hide();
        }
        /// <summary>
        /// 取消更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        /// <summary>
        /// 应用，更新视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btApply_Click(object sender, EventArgs e)
        {
            // Example: top 10.5 and bottom 3.0 fail the check below and revert the boxes; equal
            // values fail too, so top must be strictly smaller.
            if (cbRecovery.Checked != true)
            {
                //判定Y坐标范围是否有效
                if (float.Parse(numTop.Text ) >= float.Parse(numBottom.Text ))
                {
                    MessageBox.Show(Properties.Resources.strRange);
                    numTop.Value = (decimal)topDepth;
                    numBottom.Value = (decimal)btmDepth;
                    return;
                }

                // Reads Text rather than Value, so parsing follows the current culture's number
                // format.
                topDepth = float.Parse(numTop.Text );
                btmDepth = float.Parse(numBottom.Text );

                // rangeYChanged is invoked without a null check, so Apply or OK throws unless RangeYChange
                // has a subscriber.
                rangeYChanged(topDepth, btmDepth, false);
            }
            else
            {
                rangeYChanged(topDepth, btmDepth, true);
                // The boxes are reset only after subscribers have handled the recovery.
                numTop.Value = (decimal)oriTop;
                numBottom.Value = (decimal)oriBottom;
            }
        }
        /// <summary>
        /// 设置最大值最小值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeYSet_Load(object sender, EventArgs e)
        {
            // Setting Value throws if the stored depth lies outside -20000 to 20000.
            numTop.Value = (decimal)topDepth;
            numBottom.Value = (decimal)btmDepth;
        }
        /// <summary>
        /// 尽量保持长度上下限的更新，选中后上下限灰化，不选中可以自行设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbRecovery_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRecovery.Checked)
            {
                // Apply ignores the boxes while the box is ticked, and disabling them shows this.
                numTop.Enabled = false;
                numBottom.Enabled = false;
            }
            else
            {
                numTop.Enabled = true;
                numBottom.Enabled = true;
            }
        }

        #region Properties
        /// <summary>
        /// Hand-written event accessors: add and remove retry Interlocked.CompareExchange until no
        /// other thread swapped rangeYChanged in between, so concurrent subscribers are never lost.
        /// </summary>
        public event RangeYChangedEventHandler RangeYChange
        {
            add
            {
                RangeYChangedEventHandler rangeYChange = this.rangeYChanged;
                RangeYChangedEventHandler comparand;
                do
                {
                    comparand = rangeYChange;
                    // CompareExchange returns the field as it found it; a result other than
                    // comparand means another thread changed it, so the loop combines again onto
                    // that newer list.
                    rangeYChange = Interlocked.CompareExchange<RangeYChangedEventHandler>(ref this.rangeYChanged, (RangeYChangedEventHandler)Delegate.Combine(comparand, value), comparand);
                }
                while (rangeYChange != comparand);
            }
            remove
            {
                RangeYChangedEventHandler rangeYChange = this.rangeYChanged;
                RangeYChangedEventHandler comparand;
                do
                {
                    comparand = rangeYChange;
                    // Delegate.Remove takes out the last matching entry and leaves the list
                    // unchanged if value is absent.
                    rangeYChange = Interlocked.CompareExchange<RangeYChangedEventHandler>(ref this.rangeYChanged, (RangeYChangedEventHandler)Delegate.Remove(comparand, value), comparand);
                }
                while (rangeYChange != comparand);
            }
        }
        #endregion

    }
}
