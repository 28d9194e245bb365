/*
 * Plays back a survey line's recorded iFlow records from a borderless tool window. A timer, step
 * buttons, a track bar, a jump box and the arrow keys all move one index. The CurIndex setter is
 * the one place that clamps that index, syncs the track bar and index box, and pushes the chosen
 * record into the survey line. In the other direction, the line's OnCurIflowInfoChange event is
 * marshalled to the UI thread and maps the current ping number back onto the index without writing
 * to the line. Manual moves briefly set the shared IFlowSys.IFowTask.SurveyStatus to Exploring,
 * and closing only hides the form and drops the event subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurvey.Controls
{
    public partial class PlayBacks1 : Form
    {
        /// <summary>
        /// The line being played back; it is replaced only by CurrentLineChange with a non-null
        /// line, and the play and step handlers read it without null checks.
        /// </summary>
        FSurveyLine surveyLine;
        /// <summary>
        /// Writing this field directly, as tsbPlay_Click and RefreshPlayPosition do, skips the
        /// clamping, timer stop and survey-line update that CurIndex performs.
        /// </summary>
        public int m_CurIndex;
        public int CurIndex
        {
            get { return m_CurIndex; }
            // A value below 0 or past the last record is clamped to that end, stops the timer,
            // sets status Waiting and returns without reassigning the record; for example, setting
            // 10 on a 10-record list leaves index 9 and ends playback. An in-range value updates
            // the track bar only if it differs, then sets the line's current record and index, and
            // shows the value one-based.
            set
            {
                m_CurIndex = value;
                if (m_CurIndex < 0)
                {
                    m_CurIndex = 0;
                    timer1.Stop();
                    tsbPlay.Image = FSurvey.Properties.Resources.play2;
                    IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
                    playing = false;
                    return;
                }
                if (m_CurIndex > surveyLine.iFlowRecordList.Count - 1)
                {
                    m_CurIndex = surveyLine.iFlowRecordList.Count - 1;
                    timer1.Stop();
                    tsbPlay.Image = FSurvey.Properties.Resources.play2;
                    IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
                    playing = false;
                    return;
                }

                if (m_CurIndex != tbrPlayTrack.Value)
                {
                    tbrPlayTrack.Value = m_CurIndex;
                }
                surveyLine.CurIflowInfo = surveyLine.iFlowRecordList[m_CurIndex];
                surveyLine.CurIndex = m_CurIndex;
                tstbCurIndex.Text = (m_CurIndex + 1).ToString();
            }
        }

        /// <summary>
        /// Record count taken from line.DataCount on each refresh; tsbSkip_Click uses it as the
        /// upper bound for a one-based jump, and it stays 0 until the first refresh.
        /// </summary>
        int toltalNumber;
        /// <summary>
        /// True while the timer runs; tsbPlay_Click toggles it, and CurIndex clears it when
        /// playback reaches either end.
        /// </summary>
        bool playing;

        private TrackBar tbrPlayTrack;

        private ToolStripButton tsbPlay;

        /// <summary>
        /// InitializeComponent sets TopMost to true and the timer to 10 ms; this constructor then
        /// overrides TopMost and shows the interval in its box.
        /// </summary>
        public PlayBacks1()
        {
            InitializeComponent();
            tstbInterval.Text = timer1.Interval.ToString();
            tstbInterval.LostFocus += new EventHandler(TstbInterval_LostFocus);
            this.TopMost = false;
            this.LostFocus += new EventHandler(PlayBacks1_LostFocus);
        }

        /// <summary>
        /// 当检测到当前活动界面发生改变时响应的方法
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            // Detaches from the previous line first so its changes stop refreshing this form; with
            // a null argument the old line is detached, but surveyLine still points at it.
            if (surveyLine != null)
            {
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }
            if (line != null)
            {
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            }
        }

        FCollector.DataStruct.FSurveyLine line;

        private void SurveyLine_OnCurIflowInfoChange(object sender, FCollector.DataStruct.iFlowInfo flowInfo)
        {
            // Kept in a field so that RefreshPlayPosition, which gets only EventHandler arguments,
            // can read it after the Invoke.
            line = sender as FSurveyLine;
            if (line == null)
            {
                return;
            }
            if (!this.IsHandleCreated)
            {
                return;
            }
            // Invoke runs the refresh on the form's UI thread and blocks the raising thread until
            // it finishes; it needs a window handle, hence the check above.
            this.Invoke(new EventHandler(RefreshPlayPosition));
        }

        private void RefreshPlayPosition(object sender, EventArgs e)
        {
            // Maps the line's ping number to a zero-based index, rounding up: PingNum 5 gives 4,
            // and 4.2 also gives 4. The result is clamped between 0 and the track bar maximum of
            // DataCount minus 1, and it is written to m_CurIndex directly so nothing is pushed
            // back to the line.
            toltalNumber = line.DataCount;
            tbrPlayTrack.Maximum = toltalNumber - 1;
            double CurPoints = line.CurIflowInfo.CurSingleData.PingNum;
            m_CurIndex = (int)Math.Ceiling((CurPoints)) - 1;
            if (m_CurIndex < 0)
            {
                m_CurIndex = 0;
            }
            if (m_CurIndex > tbrPlayTrack.Maximum)
            {
                m_CurIndex = tbrPlayTrack.Maximum;
            }
            tstbCurIndex.Text = (m_CurIndex + 1).ToString();
            // Returns early on equal values; when the track bar does change,
            // trackBar1_ValueChanged finds CurIndex already matching it and does nothing.
            if (m_CurIndex == tbrPlayTrack.Value)
            {
                return;
            }
            tbrPlayTrack.Value = m_CurIndex;
        }

        #region 回放控件

        Timer timer1;

        private ToolStripLabel tslCurPing;

        private ToolStripTextBox tstbCurIndex;

        private ToolStripButton tsbSkip;

        private ToolStripLabel tslPlayTime;

        private ToolStripTextBox tstbInterval;

        private ToolStripButton tsbtnPlayBackClose;

        private ToolStrip toolStrip1;

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick advances one record through the setter, which stops the timer itself once
            // the index would pass the last record.
            CurIndex = m_CurIndex+1;
        }

        public void tsbPlay_Click(object sender, EventArgs e)
        {
            if (!playing)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Exploring;
                // At the last record, starting again rewinds to -1 so the first tick lands on
                // index 0 and replays from the start.
                if (m_CurIndex == surveyLine.iFlowRecordList.Count - 1)
                {
                    m_CurIndex = -1;
                }
                timer1.Start();
                tsbPlay.Image = FSurvey.Properties.Resources.pause;
                playing = !playing;
            }
            else
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
                timer1.Stop();

                tsbPlay.Image = FSurvey.Properties.Resources.play2;
                playing = !playing;
            }
        }

        public void tsbBackward_Click(object sender, EventArgs e)
        {
            if (this.CurIndex <= 0)
            {
                return;
            }

            // The move runs with status Exploring; afterwards Waiting is restored only if it was
            // Waiting before, so any other earlier status is left as Exploring. The forward, track
            // bar, jump, start and end handlers repeat this pattern.
            SurveyStatusType tmp = IFlowSys.IFowTask.SurveyStatus;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Exploring;
            this.CurIndex--;
            if (tmp == SurveyStatusType.Waiting)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
            }
        }

        public void tsbForward_Click(object sender, EventArgs e)
        {
            // Does nothing on an empty list or at the last record, so a forward step never reaches
            // the setter's end-of-playback branch.
            if (surveyLine.iFlowRecordList.Count <= 0)
            {
                return;
            }
            
            if (m_CurIndex >= surveyLine.iFlowRecordList.Count - 1)
            {
                return;
            }

            SurveyStatusType tmp = IFlowSys.IFowTask.SurveyStatus;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Exploring;
            this.CurIndex++;
            if (tmp == SurveyStatusType.Waiting)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
            }
        }
        /// <summary>
        /// 在文本输入框输入数字之后
        /// </summary>
        private void TstbInterval_LostFocus(object sender, EventArgs e)
        {
            int interval = timer1.Interval;
            // Only a positive integer replaces the timer interval; anything else, including 0 or
            // an empty box, puts the current interval back into the box.
            if (int.TryParse(tstbInterval.Text, out interval) && interval > 0)
            {
                timer1.Interval = interval;
            }
            else
            {
                tstbInterval.Text = timer1.Interval.ToString();
            }
        }

        public void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            // Ignores values that CurIndex or RefreshPlayPosition just put into the track bar, so
            // only user moves change the record.
            if (CurIndex == tbrPlayTrack.Value)
            {
                return;
            }

            SurveyStatusType tmp = IFlowSys.IFowTask.SurveyStatus;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Exploring;
            CurIndex = tbrPlayTrack.Value;
            if (tmp == SurveyStatusType.Waiting)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
            }
        }

        private void tsbSkip_Click(object sender, EventArgs e)
        {
            // The box is one-based: with toltalNumber 100, entering 100 selects index 99 and 101
            // is rejected. Entering 0 passes this check and becomes -1, which the setter clamps to
            // 0 while stopping playback.
            int curIndex = CurIndex + 1;
            if (!int.TryParse(tstbCurIndex.Text, out curIndex))
            {
                tstbCurIndex.Text = (CurIndex + 1).ToString();
                return;
            }

            if (curIndex > toltalNumber)
            {
                tstbCurIndex.Text = (CurIndex + 1).ToString();
                return;
            }

            SurveyStatusType tmp = IFlowSys.IFowTask.SurveyStatus;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Exploring;
            CurIndex = curIndex - 1;
            if (tmp == SurveyStatusType.Waiting)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
            }
        }
        private void tsbConfigur_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 回放窗口被关闭前执行
        /// </summary>
        private void PlayBacks_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (surveyLine != null)
            {
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }
            // Cancelling the close keeps the form for reuse; it is only hidden, and
            // CurrentLineChange must be called again to resubscribe.
            this.Hide();
            e.Cancel = true;
        }
        /// <summary>
        /// 窗口有键按下的时候执行
        /// </summary>
        private void PlayBacks_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only plain Left and Right match; both text boxes also
            // route KeyDown here, and e.Handled is not set.
            Keys key = e.KeyData;
            if (key == Keys.Left)
            {
                this.tsbBackward_Click(sender, e);
                return;
            }
            if (key == Keys.Right)
            {
                this.tsbForward_Click(sender, e);
                return;
            }
        }

        /// <summary>
        /// 设置回放开始
        /// </summary>
        public void tsbToStart_Click(object sender, EventArgs e)
        {
            if (surveyLine.iFlowRecordList.Count <= 0)
            {
                return;
            }

            SurveyStatusType tmp = IFlowSys.IFowTask.SurveyStatus;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Exploring;
            CurIndex = 0;
            if (tmp == SurveyStatusType.Waiting)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
            }
        }
        /// <summary>
        /// 设置回放结束
        /// </summary>
        public void tsbToEnd_Click(object sender, EventArgs e)
        {
            if (surveyLine.iFlowRecordList.Count <= 0)
            {
                return;
            }

            if (this.CurIndex >= surveyLine.iFlowRecordList.Count - 1)
            {
                return;
            }
            SurveyStatusType tmp = IFlowSys.IFowTask.SurveyStatus;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Exploring;
            CurIndex = surveyLine.iFlowRecordList.Count - 1;
            if (tmp == SurveyStatusType.Waiting)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Waiting;
            }
        }
        #endregion
        private void tsbtnPlayBackClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void tsbtnPlayBackClose_MouseEnter(object sender, System.EventArgs e)
        {
            // Taking focus here means that moving focus elsewhere later raises
            // PlayBacks1_LostFocus, which hides the form.
            this.Focus();
            tsbtnPlayBackClose.Image = FSurvey.Properties.Resources.png_close16;
        }

        private void tsbtnPlayBackClose_MouseLeave(object sender, System.EventArgs e)
        {
            tsbtnPlayBackClose.Image = FSurvey.Properties.Resources.png_concel16;
        }

        private void Rectangle_Paint(object sender, PaintEventArgs e)
        {
            // The form has no border, so a one-pixel black frame is drawn along the client edges,
            // ending at Width - 1 and Height - 1 to stay inside the area.
            Rectangle rectangle = this.ClientRectangle;
            Graphics g = e.Graphics;
            Pen p = new Pen(Color.FromArgb(0, 0, 0));
            g.DrawLine(p, 0, 0, 0, rectangle.Height - 1);
            g.DrawLine(p, 0, rectangle.Height - 1, rectangle.Width - 1, rectangle.Height - 1);
            g.DrawLine(p, rectangle.Width - 1, rectangle.Height - 1, rectangle.Width - 1, 0);
            g.DrawLine(p, rectangle.Width - 1, 0, 0, 0);
        }

        private void tstbInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets digits and control keys such as Backspace through and swallows every other
            // character; the text is still parsed with TryParse where it is used.
            if (char.IsDigit(e.KeyChar))
            {
                return;
            }
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            e.Handled = true;
        }

        private void tstbCurIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
            {
                return;
            }
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the toolstrip with the index box, jump button, interval box and close button,
        /// sets the timer to 10 ms, and makes the form borderless and double-buffered. The form and
        /// both text boxes share PlayBacks_KeyDown for arrow-key stepping.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayBacks1));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tslCurPing = new System.Windows.Forms.ToolStripLabel();
            this.tstbCurIndex = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSkip = new System.Windows.Forms.ToolStripButton();
            this.tslPlayTime = new System.Windows.Forms.ToolStripLabel();
            this.tstbInterval = new System.Windows.Forms.ToolStripTextBox();
            this.tsbtnPlayBackClose = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tslCurPing
            // 
            this.tslCurPing.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tslCurPing.Name = "tslCurPing";
            resources.ApplyResources(this.tslCurPing, "tslCurPing");
            // 
            // tstbCurIndex
            // 
            this.tstbCurIndex.BackColor = System.Drawing.SystemColors.Window;
            this.tstbCurIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbCurIndex.Name = "tstbCurIndex";
            resources.ApplyResources(this.tstbCurIndex, "tstbCurIndex");
            this.tstbCurIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayBacks_KeyDown);
            this.tstbCurIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbCurIndex_KeyPress);
            // 
            // tsbSkip
            // 
            resources.ApplyResources(this.tsbSkip, "tsbSkip");
            this.tsbSkip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSkip.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsbSkip.Name = "tsbSkip";
            this.tsbSkip.Click += new System.EventHandler(this.tsbSkip_Click);
            // 
            // tslPlayTime
            // 
            this.tslPlayTime.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tslPlayTime.Name = "tslPlayTime";
            resources.ApplyResources(this.tslPlayTime, "tslPlayTime");
            // 
            // tstbInterval
            // 
            this.tstbInterval.BackColor = System.Drawing.SystemColors.Window;
            this.tstbInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbInterval.Name = "tstbInterval";
            resources.ApplyResources(this.tstbInterval, "tstbInterval");
            this.tstbInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayBacks_KeyDown);
            this.tstbInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbInterval_KeyPress);
            // 
            // tsbtnPlayBackClose
            // 
            this.tsbtnPlayBackClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tsbtnPlayBackClose, "tsbtnPlayBackClose");
            this.tsbtnPlayBackClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPlayBackClose.Image = FSurvey.Properties.Resources.png_concel16;
            this.tsbtnPlayBackClose.Name = "tsbtnPlayBackClose";
            this.tsbtnPlayBackClose.Click += new System.EventHandler(this.tsbtnPlayBackClose_Click);
            this.tsbtnPlayBackClose.MouseEnter += new System.EventHandler(this.tsbtnPlayBackClose_MouseEnter);
            this.tsbtnPlayBackClose.MouseLeave += new System.EventHandler(this.tsbtnPlayBackClose_MouseLeave);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslCurPing,
            this.tstbCurIndex,
            this.tsbSkip,
            this.tslPlayTime,
            this.tstbInterval,
            this.tsbtnPlayBackClose});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            // 
            // PlayBacks1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PlayBacks1";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PlayBacks_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Rectangle_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayBacks_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Hides the form when focus leaves it, unless focus went to the toolstrip or one of its
        /// two text boxes.
        /// </summary>
        private void PlayBacks1_LostFocus(object sender, EventArgs e)
        {
            if (toolStrip1.Focused)
            {
                return;
            }

            if (tstbCurIndex.Focused)
            {
                return;
            }

            if (tstbInterval.Focused)
            {
                return;
            }
            this.Visible = false;
        }
    }
}
