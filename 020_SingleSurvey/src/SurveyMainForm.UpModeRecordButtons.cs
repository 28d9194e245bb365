/*
 * Handles the menu and toolbar clicks that switch the chart orientation (north-up, head-up,
 * line-up) and that start, stop, pause and resume survey recording. The orientation handlers share
 * IsNorthUp, IsLineUp and NaviRender.IsHeadUp, and entering north-up turns chartLayersViewer to
 * zero degrees, or to azimuthOffset under true north. The recording handlers share
 * SurveyInfo.Recording and also read the button captions: the stop button showing Restart marks a
 * paused session, and the record button showing StrStop marks an open one. Starting a recording
 * names a new line and registers it with the line manager; stopping one flushes that manager's
 * buffer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Collector;
using ControlLib;
using DXFReader;
using Crom.Controls.Docking;
using HCollector;
using HCollector.DataSturct;
using MapImport;
using Survey;
using SingleSurvey.DataStruct;
using SingleSurveyLib;
using SurveyLib;
using QUADATIACore;
using SingleSurvey.Properties;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Selects north-up from the menu. RotateView gets a delta, the target angle minus
        /// CoordinateLayer.CurrentAngle, applied around ClientCenter. For example, true north with
        /// azimuthOffset 5 and a current angle of 20 gives 5 - 20 = -15.
        /// </summary>
        protected void toolStripMeauItemUp_Click(object sender, EventArgs e) {
            IsNorthUp = true;
            IsLineUp = false;
			NaviRender.IsHeadUp = false;
            double azm = 0;
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth) {
				// azimuthOffset is treated as degrees. It is converted to radians here and back to
				// degrees at the RotateView call, so it arrives unchanged, while magnetic north
				// uses 0.
				azm = azimuthOffset / 180 * Math.PI;
            }
            chartLayersViewer.RotateView(azm * 180 / Math.PI - chartLayersViewer.CoordinateLayer.CurrentAngle, chartLayersViewer.ClientCenter);
            CheckMenuItem(toolStripMenuItemUp, sender);
            this.toolStripButtonUpMode.Image = Properties.Resources.northup;
            this.toolStripButtonUpMode.Text = Properties.Resources.StringNorthUp;
        }
        /// <summary>
        /// Selects head-up by setting the flags only. There is no RotateView call, so the current
        /// view angle is left as it is.
        /// </summary>
        protected void toolStripMeauItemHeadUp_Click(object sender, EventArgs e) {
            IsNorthUp = false;
            IsLineUp = false;
			NaviRender.IsHeadUp = true;
            CheckMenuItem(toolStripMenuItemHeadUp, sender);
            this.toolStripButtonUpMode.Image = Properties.Resources.headup;
            this.toolStripButtonUpMode.Text = Properties.Resources.StringHeadUp;
        }
        protected void toolStripMeauItemLineUp_Click(object sender, EventArgs e) {
            // Line-up needs a caught plan line. Without one, a message is shown and the current
            // mode and menu checks stay unchanged.
            if (CatchPlanLine == null) {
                MessageBox.Show(Properties.Resources.StrChoseLineErro);
                return;
            }
            IsNorthUp = false;
            IsLineUp = true;
            NaviRender.IsHeadUp = false;
            CheckMenuItem(toolStripMenuItemLineUp, sender);
            this.toolStripButtonUpMode.Image = Properties.Resources.lineup;
            this.toolStripButtonUpMode.Text = Properties.Resources.StringLineUp;
        }
        /// <summary>
        /// Toolbar toggle between north-up and head-up. Leaving north-up disables the line-up
        /// button and returns early without rotating. Returning to north-up re-enables it and
        /// rotates the view the same way as the menu item.
        /// </summary>
        protected void toolStripButtonUp_Click(object sender, EventArgs e) {
            ToolStripButton btnSender = (ToolStripButton)sender;
			if (IsNorthUp) {
				IsNorthUp = false;
				IsLineUp = false;
				toolStripButtonLineUp.Enabled = false;
				btnSender.Image = Properties.Resources.headup;
				if (HiMaxSys.SoftwareType == HiMaxType.CrossJb4) {
					btnSender.Text = Properties.Resources.StringHeadUp;
				} else {
					btnSender.Text = Properties.Resources.StringHeadUp + "";
				}
				// NaviRender.IsHeadUp is set here as well, like the head-up menu item.
				NaviRender.IsHeadUp = true;
				return;
			}
			IsNorthUp = true;
			toolStripButtonLineUp.Enabled = true;
			btnSender.Image = Properties.Resources.northup;
			if (HiMaxSys.SoftwareType == HiMaxType.CrossJb4) {
				btnSender.Text = Properties.Resources.StringNorthUp;
			} else {
				btnSender.Text = Properties.Resources.StringNorthUp + "";
			}
			double azm = 0;
			if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth) {
				azm = azimuthOffset / 180 * Math.PI;
			}
			chartLayersViewer.RotateView(azm * 180 / Math.PI - chartLayersViewer.CoordinateLayer.CurrentAngle, chartLayersViewer.ClientCenter);
			NaviRender.IsHeadUp = false;
        }
        /// <summary>
        /// Toolbar toggle between north-up and line-up. The caught-line guard applies in both
        /// directions, so with no caught line the button cannot even return to north-up.
        /// </summary>
        protected void toolStripButtonLineUp_Click(object sender, EventArgs e) {
            ToolStripButton btnSender = (ToolStripButton)sender;
            if (CatchPlanLine == null) {
                MessageBox.Show(Properties.Resources.StrChoseLineErro);
                return;
            }
			if (IsNorthUp)
			{
				IsNorthUp = false;
				IsLineUp = true;
				// The north/head toggle is disabled while line-up is active, so only one of the
				// two buttons can change the mode at a time.
				toolStripButtonUp.Enabled = false;
				btnSender.Image = Properties.Resources.lineup;
				if (HiMaxSys.SoftwareType == HiMaxType.CrossJb4) {
					btnSender.Text = Properties.Resources.StringLineUp;
				}
				else
				{
					btnSender.Text = Properties.Resources.StringLineUp + "";
				}
				return;
			}
			IsNorthUp = true;
			IsLineUp = false;
			toolStripButtonUp.Enabled = true;
			this.toolStripButtonLineUp.Text = Properties.Resources.StringNorthUp;
			btnSender.Image = Properties.Resources.lineup1;
			if (HiMaxSys.SoftwareType == HiMaxType.CrossJb4) {
				btnSender.Text = Properties.Resources.StringNorthUp;
			}
			else
			{
				btnSender.Text = Properties.Resources.StringNorthUp + "";
			}
			double azm = 0;
			if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth) {
				azm = azimuthOffset / 180 * Math.PI;
			}
			chartLayersViewer.RotateView(azm * 180 / Math.PI - chartLayersViewer.CoordinateLayer.CurrentAngle, chartLayersViewer.ClientCenter);
        }

        /// <summary>
        /// Handles both starting and stopping a recording. The stop branch is taken while recording
        /// or while paused, when the stop button shows Restart, so a paused session is also ended
        /// here.
        /// </summary>
        protected void toolStripButtonRecord_Click(object sender, EventArgs e) {
            ToolStripButton btnSender = toolStripButtonRecord;
            if (SurveyInfo.Recording == true || toolStripButtonStop.Text == Properties.Resources.Restart)
			{
                if (MessageBox.Show(Properties.Resources.StringStopRecordMsg, Properties.Resources.StringTip, MessageBoxButtons.YesNo,
                   MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // After Yes, recording ends, clock sync is requested, buffered line data is
                    // flushed and dsLine is reset. The stop button is also disabled and restored
                    // to its pause look, so the next session starts from the normal state.
                    SurveyInfo.Recording = false;
                    IsNeedSynchronizedClock = true;
                    ((SingleSurveyLineManager)surveyLineManager).FlushBuffer();
                    btnSender.Image = Properties.Resources.write;
                    btnSender.Text = Properties.Resources.StringStartRecord;
                    btnSender.BackColor = HColors.GetThemeColor(HiMaxSys.themestyle);
                    tsslRecordStatus.Text = Properties.Resources.StringNoRecord;
                    tsslRecordStatus.ForeColor = HColors.Red;
                    // The old font is kept so it can be disposed after the button has taken the
                    // new one.
                    System.Drawing.Font oldFont = btnSender.Font;
                    surveyLineLayer.Tag = true;
                    btnSender.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
                    oldFont.Dispose();
                    dsLine = 0;
                    isCancelRecord = false;
                    this.toolStripButtonSwitchLine.Enabled = false;
                    toolStripButtonStop.Enabled = false;
                    toolStripButtonStop.Image = Properties.Resources.pause;
                    toolStripButtonStop.Text = Properties.Resources.StringPauseRecord;
                }
                else{
                    // Answering No keeps the session and re-enables the stop button.
                    isCancelRecord = true;
                    toolStripButtonStop.Enabled = true;
				}
                return;
            }
            // -1 means no preset line number. With auto-catch on, the caught plan line's number
            // seeds GetRecordName, which takes lineN by ref and may change it.
            int lineN = -1;
            if (CatchPlanLine != null && HiMaxSys.CurrentDisplayConfig.AutoCatchLine) {
                lineN = (int)CatchPlanLine.LineNumber;
            }
            string recordName = GetRecordName(ref lineN, false);
            // A null or empty name cancels the start before any state changes.
            if (recordName == null || recordName == string.Empty)
                return;
            // A failed AddSurveyLine only shows a message. Recording still starts afterwards.
            if (!((SingleSurveyLineManager)surveyLineManager).AddSurveyLine(recordName)) {
                MessageBox.Show("" + recordName + "" + Properties.Resources.StringLineSaveErr);
            }
            // The line caught next is the first one whose totalNum equals lineN - 1. For example,
            // a record numbered 12 catches the line with totalNum 11. If nothing matches, the
            // caught line is left as it was.
            if (HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
            {
                BaseLine bLine = planLineLayer.PlanManager.FindBaseLineByLineNum(lineN);
                if (bLine != null)
                {
                    Line[] lines = bLine.Lines;
                    foreach (Line line in lines)
                    {
                        if ((int)line.totalNum == lineN - 1)
                        {
                            CatchPlanLine = line;
                            planLineLayer.CatchPlanLine = CatchPlanLine;
                            break;
                        }
                    }
                }
            }
            isNormalOnlineRecord = true;
            SurveyInfo.Recording = true;
            btnSender.Image = Properties.Resources.stop;
            btnSender.Text = Properties.Resources.StrStop;
            btnSender.BackColor = HColors.DarkGreen;
            this.tsslRecordStatus.Text = Properties.Resources.StringRecording;
            this.tsslRecordStatus.ForeColor = HColors.DarkGreen;
            toolStripButtonStop.Enabled = true;
            surveyLineLayer.Tag = false;
            // The previous font is disposed only when it is not the same object as the owner
            // toolbar's Font, since a button without a font of its own reports its owner's.
            System.Drawing.Font previousFont = btnSender.Font;
            btnSender.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            if (previousFont != btnSender.Owner.Font) previousFont.Dispose();
            this.toolStripButtonSwitchLine.Enabled = true;
            this.tsslRecordStatus.Visible = true;
        }

        /// <summary>
        /// Pauses or resumes an open session. While recording, it pauses and shows Restart, which
        /// the record handler reads as paused. Otherwise it resumes only when the record button
        /// shows StrStop, meaning a session is open; in any other case it does nothing.
        /// </summary>
        protected void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            if (SurveyInfo.Recording)
            {
                SurveyInfo.Recording = false;
                toolStripButtonStop.Image = Properties.Resources.play;
                toolStripButtonStop.Text = Properties.Resources.Restart;
                this.tsslRecordStatus.Text = Properties.Resources.StringNoRecord;
                this.tsslRecordStatus.ForeColor = HColors.Red;
                return;
            }

            if (toolStripButtonRecord.Text == Properties.Resources.StrStop)
            {
                SurveyInfo.Recording = true;
                toolStripButtonStop.Image = Properties.Resources.pause;
                toolStripButtonStop.Text = Properties.Resources.StringPauseRecord;
                this.tsslRecordStatus.Text = Properties.Resources.StringRecording;
                this.tsslRecordStatus.ForeColor = HColors.DarkGreen;
            }

            return;
        }

    }
}
