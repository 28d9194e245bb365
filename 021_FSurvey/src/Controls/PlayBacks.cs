/*
 * A borderless, always-on-top playback window that steps through the records of one survey line.
 * It subscribes to the line's current-record change event and mirrors the record's ping number
 * onto a track bar and an index box. In the other direction, the CurIndex setter writes the chosen
 * record back as the line's current record. Buttons, arrow keys, the track bar and a timer all
 * move through CurIndex, and most of them wrap the move in a StatusStopping then NoLine pair on
 * the shared survey status. CurrentLineChange must be called with a non-null line before any
 * navigation, because the setter and the start/end buttons dereference surveyLine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using Point = System.Drawing.Point;

namespace FSurvey.Controls
{
    public class PlayBacks : Form
    {
        /// <summary>
        /// Line whose change event this form is subscribed to; the navigation code reads and writes
        /// its records.
        /// </summary>
        FCollector.DataStruct.FSurveyLine surveyLine;
        public int m_CurIndex;
        /// <summary>
        /// Last sender of the change event, which ShowCurrentPing reads on the UI thread.
        /// </summary>
        private FCollector.DataStruct.FSurveyLine line;
        /// <summary>
        /// Record count taken from DataCount in ShowCurrentPing; it stays zero until the first
        /// change event arrives.
        /// </summary>
        private int toltalNumber;

        public PlayBacks()
        {
            InitializeComponent();
            // Shows the timer's starting interval; an edit is applied only when the box loses
            // focus.
            tstbInterval.Text = timer1.Interval.ToString();
            tstbInterval.LostFocus += TstbInterval_LostFocus;
            this.TopMost = true;
        }


        /// <summary>
        /// Detaches the handler from the previous line before attaching to the new one. A null
        /// argument only detaches, leaving surveyLine pointing at the old line.
        /// </summary>
        public void CurrentLineChange(FCollector.DataStruct.FSurveyLine line)
        {
            if (surveyLine != null) surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            if (line != null)
            {
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            }
        }



        /// <summary>
        /// Marshals onto the UI thread with Invoke. Events raised before the window handle exists
        /// are dropped.
        /// </summary>
        private void SurveyLine_OnCurIflowInfoChange(object sender, FCollector.DataStruct.iFlowInfo flowInfo)
        {
            line = sender as FCollector.DataStruct.FSurveyLine;
            if (line != null)
            {
                if (this.IsHandleCreated)
                    this.Invoke(new EventHandler(ShowCurrentPing));
            }
        }

        private void ShowCurrentPing(object a, EventArgs b)
        {
            toltalNumber = line.DataCount;
            tbrPlayTrack.Maximum = toltalNumber - 1;
            // PingNum is treated as 1-based and possibly fractional. Ceiling then minus one gives
            // the 0-based slot, e.g. 4.2 gives 5, then index 4, displayed as "5".
            double curnum = line.CurIflowInfo.CurSingleData.PingNum;
            m_CurIndex = (int)Math.Ceiling(curnum) - 1;
            // Clamps the index into the track bar's range 0..DataCount-1.
            if (m_CurIndex < 0)
                m_CurIndex = 0;
            if (m_CurIndex > tbrPlayTrack.Maximum)
                m_CurIndex = tbrPlayTrack.Maximum;

            tstbCurIndex.Text = (m_CurIndex + 1).ToString();
            // Assigning Value raises ValueChanged; because CurIndex already matches,
            // trackBar1_ValueChanged does nothing and no loop starts.
            if (m_CurIndex != tbrPlayTrack.Value)
                tbrPlayTrack.Value = m_CurIndex;
        }

        public int CurIndex
        {
            get { return m_CurIndex; }
            // An in-range value selects that record; an index at or past toltalNumber but inside
            // the list wraps to 0. Out of range, the value is clamped to the last record or to 0
            // and playback stops. Example: with 10 records at index 9, a tick sets 10, the else
            // branch restores 9, stops the timer and clears playing.
            set
            {
                m_CurIndex = value;
                if (m_CurIndex >= 0 && m_CurIndex < surveyLine.iFlowRecordList.Count)
                {
                    if (m_CurIndex >= toltalNumber)
                        m_CurIndex = 0;
                    surveyLine.CurIflowInfo = surveyLine.iFlowRecordList[m_CurIndex];
                    tstbCurIndex.Text = (m_CurIndex + 1).ToString();
                    if (m_CurIndex != tbrPlayTrack.Value)
                        tbrPlayTrack.Value = m_CurIndex;
                }
                else
                {
                    if (m_CurIndex >= 0)
                        m_CurIndex = surveyLine.iFlowRecordList.Count - 1;
                    else
                        m_CurIndex = 0;
                    timer1.Stop();
                    this.tsbPlay.Image = FSurvey.Properties.Resources.play2;
                    FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
                    playing = false;
                }
            }
        }

        /// <summary>
        /// Advances one record per tick. Running past the end is handled by the setter's
        /// out-of-range branch, which ends playback.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            CurIndex += 1;
        }

        bool playing = false;
        /// <summary>
        /// Toggles play/pause: the timer runs with status StatusStopping and pauses with status
        /// NoLine, and the button image tracks the state.
        /// </summary>
        private void tsbPlay_Click(object sender, EventArgs e)
        {
            if (playing)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
                timer1.Stop();
                this.tsbPlay.Image = FSurvey.Properties.Resources.play2;
            }
            else
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
                timer1.Start();
                this.tsbPlay.Image = FSurvey.Properties.Resources.pause;
            }
            playing = !playing;
        }

        /// <summary>
        /// Does nothing at the first record.
        /// </summary>
        public void tsbBackward_Click(object sender, EventArgs e)
        {
            if (CurIndex > 0)
            {
                int toval = CurIndex;
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
                CurIndex = toval - 1;
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
            }
        }

        /// <summary>
        /// Stepping past the last record stops playback through the setter's out-of-range branch.
        /// </summary>
        public void tsbForward_Click(object sender, EventArgs e)
        {
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
            int toval = CurIndex;
            CurIndex = toval + 1;
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
        }

        /// <summary>
        /// Non-numeric or non-positive text is reverted to the current interval and the timer is
        /// left unchanged.
        /// </summary>
        private void TstbInterval_LostFocus(object sender, EventArgs e)
        {
            int interval;
            if (int.TryParse(tstbInterval.Text, out interval) && interval > 0) { }
            else
            {
                tstbInterval.Text = timer1.Interval.ToString();
                return;
            }
            timer1.Interval = interval;
        }

        /// <summary>
        /// The comparison keeps programmatic Value changes from re-entering the setter.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (CurIndex != tbrPlayTrack.Value)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
                CurIndex = tbrPlayTrack.Value;
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
            }
        }

        /// <summary>
        /// The box is 1-based, so typing "3" selects index 2. A value of 0 or below reaches the
        /// setter's clamp-to-0 branch, which also stops playback.
        /// </summary>
        private void tsbSkip_Click(object sender, EventArgs e)
        {
            int index = CurIndex;
            if (!int.TryParse(tstbCurIndex.Text, out index) || index >= toltalNumber)
            {
                tstbCurIndex.Text = (CurIndex + 1).ToString();
                return;
            }
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
            CurIndex = index - 1;
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
        }

        private void tsbConfigur_Click(object sender, EventArgs e)
        {
        }
        #region 自身关闭功能
        /// <summary>
        /// Resets the shared status to StartedUnParseing and detaches the handler so the line no
        /// longer calls into the closed form.
        /// </summary>
        private void PlayBacks_FormClosing(object sender, FormClosingEventArgs e)
        {
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StartedUnParseing;
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
        }
        #endregion

        /// <summary>
        /// Shared by the form and both text boxes: Left and Right step one record back or forward.
        /// </summary>
        private void PlayBacks_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyData;
            if (key == Keys.Left)
            {
                tsbBackward_Click(sender, e);
                return;
            }
            if (key == Keys.Right)
            {
                tsbForward_Click(sender, e);
                return;
            }

        }

        /// <summary>
        /// Does nothing when the line has no records.
        /// </summary>
        private void tsbToStart_Click(object sender, EventArgs e)
        {
            if (surveyLine.iFlowRecordList.Count > 0)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
                CurIndex = 0;
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
            }
        }

        /// <summary>
        /// Jumps to the last record, or wraps to the first if already there. For example, with 5
        /// records, index 2 goes to 4 and index 4 goes to 0.
        /// </summary>
        private void tsbToEnd_Click(object sender, EventArgs e)
        {
            int count = surveyLine.iFlowRecordList.Count;
            if (count > 0 && m_CurIndex < count - 1)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
                CurIndex = count - 1;
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
                return;
            }
            if (m_CurIndex == count - 1)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StatusStopping;
                CurIndex = 0;
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.NoLine;
            }
        }

        private void tsbtnPlayBackClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Focuses the form and swaps the close button's background image while the pointer is over
        /// it; MouseLeave restores the other image.
        /// </summary>
        private void tsbtnPlayBackClose_MouseEnter(object sender, System.EventArgs e)
        {
            this.Focus();
            this.tsbtnPlayBackClose.BackgroundImage = Properties.Resources.png_close16;
        }

        private void tsbtnPlayBackClose_MouseLeave(object sender, System.EventArgs e)
        {
            this.tsbtnPlayBackClose.BackgroundImage = Properties.Resources.png_concel16;
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TrackBar tbrPlayTrack;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbBackward;
        private System.Windows.Forms.ToolStripButton tsbPlay;
        private System.Windows.Forms.ToolStripButton tsbForward;
        private System.Windows.Forms.ToolStripLabel tslCurPing;
        private System.Windows.Forms.ToolStripTextBox tstbCurIndex;
        private System.Windows.Forms.ToolStripButton tsbSkip;
        private System.Windows.Forms.ToolStripLabel tslPlayTime;
        private System.Windows.Forms.ToolStripTextBox tstbInterval;
        private System.Windows.Forms.ToolStripButton tsbToStart;
        private System.Windows.Forms.ToolStripButton tsbToEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator tssSpancor;
        private System.Windows.Forms.ToolStripButton tsbtnPlayBackClose;

        /// <summary>
        /// components owns timer1, so disposing it stops and releases the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout comes from the form's resources. The timer's Interval is not set here, so the
        /// Windows Forms default applies until the user edits the interval box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayBacks));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tbrPlayTrack = new System.Windows.Forms.TrackBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToStart = new System.Windows.Forms.ToolStripButton();
            this.tsbBackward = new System.Windows.Forms.ToolStripButton();
            this.tsbPlay = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsbToEnd = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPlayBackClose = new System.Windows.Forms.ToolStripButton();
            this.tstbInterval = new System.Windows.Forms.ToolStripTextBox();
            this.tslPlayTime = new System.Windows.Forms.ToolStripLabel();
            this.tsbSkip = new System.Windows.Forms.ToolStripButton();
            this.tstbCurIndex = new System.Windows.Forms.ToolStripTextBox();
            this.tslCurPing = new System.Windows.Forms.ToolStripLabel();
            this.tssSpancor = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.tbrPlayTrack)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tbrPlayTrack
            // 
            resources.ApplyResources(this.tbrPlayTrack, "tbrPlayTrack");
            this.tbrPlayTrack.LargeChange = 1;
            this.tbrPlayTrack.Name = "tbrPlayTrack";
            this.tbrPlayTrack.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrPlayTrack.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.tsbToStart,
            this.tsbBackward,
            this.tsbPlay,
            this.tsbForward,
            this.tsbToEnd,
            this.tsbtnPlayBackClose,
            this.tstbInterval,
            this.tslPlayTime,
            this.tsbSkip,
            this.tstbCurIndex,
            this.tslCurPing,
            this.tssSpancor});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbToStart
            // 
            resources.ApplyResources(this.tsbToStart, "tsbToStart");
            this.tsbToStart.Image = FSurvey.Properties.Resources.step_Tostart;
            this.tsbToStart.Name = "tsbToStart";
            this.tsbToStart.Click += new System.EventHandler(this.tsbToStart_Click);
            // 
            // tsbBackward
            // 
            resources.ApplyResources(this.tsbBackward, "tsbBackward");
            this.tsbBackward.Image = FSurvey.Properties.Resources.step_backward;
            this.tsbBackward.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsbBackward.Name = "tsbBackward";
            this.tsbBackward.Click += new System.EventHandler(this.tsbBackward_Click);
            // 
            // tsbPlay
            // 
            resources.ApplyResources(this.tsbPlay, "tsbPlay");
            this.tsbPlay.Image = FSurvey.Properties.Resources.play2;
            this.tsbPlay.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsbPlay.Name = "tsbPlay";
            this.tsbPlay.Click += new System.EventHandler(this.tsbPlay_Click);
            // 
            // tsbForward
            // 
            resources.ApplyResources(this.tsbForward, "tsbForward");
            this.tsbForward.Image = FSurvey.Properties.Resources.step_forward;
            this.tsbForward.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsbForward.Name = "tsbForward";
            this.tsbForward.Click += new System.EventHandler(this.tsbForward_Click);
            // 
            // tsbToEnd
            // 
            resources.ApplyResources(this.tsbToEnd, "tsbToEnd");
            this.tsbToEnd.Image = FSurvey.Properties.Resources.step_Toend;
            this.tsbToEnd.Name = "tsbToEnd";
            this.tsbToEnd.Click += new System.EventHandler(this.tsbToEnd_Click);
            // 
            // tsbtnPlayBackClose
            // 
            resources.ApplyResources(this.tsbtnPlayBackClose, "tsbtnPlayBackClose");
            this.tsbtnPlayBackClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnPlayBackClose.Image = FSurvey.Properties.Resources.png_concel16;
            this.tsbtnPlayBackClose.Name = "tsbtnPlayBackClose";
            this.tsbtnPlayBackClose.Click += new System.EventHandler(this.tsbtnPlayBackClose_Click);
            this.tsbtnPlayBackClose.MouseEnter += new System.EventHandler(this.tsbtnPlayBackClose_MouseEnter);
            this.tsbtnPlayBackClose.MouseLeave += new System.EventHandler(this.tsbtnPlayBackClose_MouseLeave);
            // 
            // tstbInterval
            // 
            resources.ApplyResources(this.tstbInterval, "tstbInterval");
            this.tstbInterval.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tstbInterval.BackColor = System.Drawing.SystemColors.Control;
            this.tstbInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbInterval.Name = "tstbInterval";
            this.tstbInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayBacks_KeyDown);
            // 
            // tslPlayTime
            // 
            resources.ApplyResources(this.tslPlayTime, "tslPlayTime");
            this.tslPlayTime.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslPlayTime.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tslPlayTime.Name = "tslPlayTime";
            // 
            // tsbSkip
            // 
            resources.ApplyResources(this.tsbSkip, "tsbSkip");
            this.tsbSkip.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSkip.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsbSkip.Name = "tsbSkip";
            this.tsbSkip.Click += new System.EventHandler(this.tsbSkip_Click);
            // 
            // tstbCurIndex
            // 
            resources.ApplyResources(this.tstbCurIndex, "tstbCurIndex");
            this.tstbCurIndex.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tstbCurIndex.BackColor = System.Drawing.SystemColors.Control;
            this.tstbCurIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbCurIndex.Name = "tstbCurIndex";
            this.tstbCurIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayBacks_KeyDown);
            // 
            // tslCurPing
            // 
            resources.ApplyResources(this.tslCurPing, "tslCurPing");
            this.tslCurPing.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslCurPing.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tslCurPing.Name = "tslCurPing";
            // 
            // tssSpancor
            // 
            resources.ApplyResources(this.tssSpancor, "tssSpancor");
            this.tssSpancor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tssSpancor.Name = "tssSpancor";
            // 
            // PlayBacks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbrPlayTrack);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PlayBacks";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PlayBacks_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayBacks_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tbrPlayTrack)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
