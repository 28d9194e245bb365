using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using FCollector.DataStruct;
using FSurvey;
using FSurvey.Controls;
using WeifenLuo.WinFormsUI.Docking;


namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shared shape of the menu handlers below: with modeFlag 0 the existing view is shown as a
        /// floating window owned by this form. Otherwise FormtoMenu gets the first chance, and only
        /// when it returns false is a fresh view created, docked, and recorded against its menu
        /// item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiProfile_Click(object sender, EventArgs e)
        {
            // In this branch profileForm must already exist; nothing here creates it, so a null
            // field would throw.
            if (modeFlag == 0)
            {
                profileForm.Owner = this;
                profileForm.Show();
                return;
            }

            // A true result means FormtoMenu has handled this menu item itself, so no second view
            // is created.
            if (FormtoMenu(sender))
                return;

            this.profileForm = new ProfileForm(surveyLine);
            this.profileForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            // Docks beside the velocity contour view, splitting its pane in half; speedContourForm
            // must already be docked or Pane has nothing to attach to.
            profileForm.Show(speedContourForm.Pane, DockAlignment.Right, 0.5);

            ToolStripMenuItem profile = sender as ToolStripMenuItem;
            if (profile == null)
                return;
            // The check mark is flipped rather than set, so it stays correct only while this path
            // runs once per open.
            profile.Checked = !profile.Checked;
            // Keys the new view by its menu item; a later click on the same item is resolved
            // through this map.
            MenuitemForm[profile] = profileForm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 更新底跟踪显示形式
        private void tsmiBottom_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                bottomForm.Owner = this;
                bottomForm.Show();
                return;
            }

            if (FormtoMenu(sender))
                return;

            this.bottomForm = new BottomForm(surveyLine);
            this.bottomForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            bottomForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem bottom = sender as ToolStripMenuItem;
            if (bottom == null)
                return;
            bottom.Checked = !bottom.Checked;
            MenuitemForm[bottom] = bottomForm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiTimeSeries_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                timeSeriesesForm.Owner = this;
                timeSeriesesForm.Show();
                return;
            }

            if (FormtoMenu(sender))
                return;

            compassForm = new CompassForm();
            pitchRollForm = new PitchRollForm();
            velForm = new VelForm();
            flowForm = new FlowForm();
            temperatureForm = new TemperatureForm();
            // The five panels are created first and passed in, so the time series view hosts these
            // same instances and the menu toggles below act on what it shows.
            timeSeriesesForm = new TimeSeriesesForm(this.surveyLine, compassForm, pitchRollForm, velForm, flowForm, temperatureForm);

            // Each check mark follows whether the panel survived the TimeSeriesesForm constructor;
            // a panel disposed there starts unchecked.
            tsmiCompass.Checked = !compassForm.IsDisposed;
            tsmiPitchRoll.Checked = !pitchRollForm.IsDisposed;
            tsmiVel.Checked = !velForm.IsDisposed;
            tsmiFlow.Checked = !flowForm.IsDisposed;
            tsmiTemperature.Checked = !temperatureForm.IsDisposed;

            this.timeSeriesesForm.ChangeMenuView=new MethodInvoker(this.SetfFormView);
            // Sub-panels report back through SetChildFormView rather than SetfFormView, so their
            // own menu items are updated instead of the main view entries.
            this.compassForm.ChangeMenuView=new MethodInvoker(this.SetChildFormView);
            this.velForm.ChangeMenuView=new MethodInvoker(this.SetChildFormView);
            this.pitchRollForm.ChangeMenuView=new MethodInvoker(this.SetChildFormView);
            this.temperatureForm.ChangeMenuView=new MethodInvoker(this.SetChildFormView);
            this.flowForm.ChangeMenuView=new MethodInvoker(this.SetChildFormView);

            // The host is docked before the panels are shown; the panels are shown without a dock
            // target.
            timeSeriesesForm.Show(dockPanel1, DockState.Document);
            compassForm.Show();
            pitchRollForm.Show();
            velForm.Show();
            flowForm.Show();
            temperatureForm.Show();

            ToolStripMenuItem timeSeries = sender as ToolStripMenuItem;
            if (timeSeries == null)
                return;
            timeSeries.Checked = !timeSeries.Checked;
            MenuitemForm[timeSeries] = timeSeriesesForm;
        }

        /// <summary>
        /// 辅助时间序列画面显示事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // tsmiChildTimeSeries_Click: the fuller copy in 045 MainForm.ConfigAndViewMenus.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiChildTimeSeries_Click(object sender,EventArgs e)
        {
           
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (timeSeriesesForm == null)
            {
                // With no time series view yet, a sub-panel click opens the whole set instead,
                // which also sets every sub-panel check mark.
                tsmiTimeSeries_Click(tsmiTimeSeries, null);
                return;
            }

            // The Tag strings must match these cases exactly, including the capital in "Vel"; an
            // unknown tag changes only the check mark.
            if (!tsmi.Checked)
            {
                string n = (string) tsmi.Tag;
                switch (n)
                {
                    case "compass":
                        compassForm.Show();
                        break;
                    case "pitchRoll":
                        pitchRollForm.Show();
                        break;
                    case "Vel":
                        velForm.Show();
                        break;
                    case "flow":
                        flowForm.Show();
                        break;
                    case "temperature":
                        temperatureForm.Show();
                        break;
                }
                tsmi.Checked = true;
            }
            else
            {
                string n = (string) tsmi.Tag;
                switch (n)
                {
                    case "compass":
                        // Hide, not Close, keeps the panel alive so the next click can show it
                        // again.
                        compassForm.Hide();
                        break;
                    case "pitchRoll":
                        pitchRollForm.Hide();
                        break;
                    case "Vel":
                        velForm.Hide();
                        break;
                    case "flow":
                        flowForm.Hide();
                        break;
                    case "temperature":
                        temperatureForm.Hide();
                        break;
                }
                tsmi.Checked = false;
            }

            // Redraws the host so it reflects the panels now shown or hidden.
            timeSeriesesForm.Refresh();
        }
#endif

        /// <summary>
        /// 航迹图显示事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiNavigation_Click(object sender, EventArgs e)
        {
            if(modeFlag==0)
            {
                stickShipForm.Owner = this;
                stickShipForm.Show();
                return;
            }

            if (FormtoMenu(sender))
                return;

            this.stickShipForm = new StickShipForm(this.surveyLine);
            this.stickShipForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            // Docked below the velocity contour view, taking 0.4 of that pane's height.
            stickShipForm.Show(speedContourForm.Pane, DockAlignment.Bottom, 0.4);

            ToolStripMenuItem nav = sender as ToolStripMenuItem;
            if (nav == null)
                return;
            nav.Checked = !nav.Checked;
            MenuitemForm[nav] = stickShipForm;
        }
        /// <summary>
        /// 流速剖面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiSpeedProfile_Click(object sender, EventArgs e)
        {
            if(modeFlag==0)
            {
                speedProfileForm.Owner = this;
                speedProfileForm.Show();
                return;
            }

            if (FormtoMenu(sender))
                return;

            this.speedProfileForm = new SpeedProfileForm(surveyLine);
            // The survey line is handed over twice, through the constructor and again here; both
            // calls get the same object.
            speedProfileForm.CurrentLineChange(surveyLine);
            this.speedProfileForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            speedProfileForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem Speedprofile = sender as ToolStripMenuItem;
            if (Speedprofile == null)
                return;
            Speedprofile.Checked = !Speedprofile.Checked;
            MenuitemForm[Speedprofile] = speedProfileForm;
        }
        /// <summary>
        /// 艏向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiHeading_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                headingForm.Owner = this;
                headingForm.Show();
                return;
            }

            if (FormtoMenu(sender))
                return;

            // Unlike most views here, this one takes no survey line.
            this.headingForm = new HeadingForm();
            this.headingForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            headingForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem heading = sender as ToolStripMenuItem;
            if (heading == null)
                return;
            heading.Checked = !heading.Checked;
            MenuitemForm[heading] = headingForm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiStratifiedVel_Click(object sender,EventArgs e )
        {
            if(modeFlag==0)
            {
                stratifyVelForm.Owner = this;
                stratifyVelForm.Show();
                return;
            }

            if (FormtoMenu(sender))
                return;

            // Also built without the survey line.
            this.stratifyVelForm = new StratifiedVelocityForm() ;
            this.stratifyVelForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            stratifyVelForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem stratifiedVel = sender as ToolStripMenuItem;
            if (stratifiedVel == null)
                return;
            stratifiedVel.Checked = !stratifiedVel.Checked;
            MenuitemForm[stratifiedVel] = stratifyVelForm;
        }
    }
}
