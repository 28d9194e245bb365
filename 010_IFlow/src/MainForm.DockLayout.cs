/*
 * Rebuilds the docking layout of the main window in one pass. Layout is suspended on the dock
 * panel, CloseAllContents2 is called, and each child form that exists is then placed in a fixed
 * order. Some forms become document tabs, some are split off from another form's pane, and many
 * are docked and then marked hidden so they stay registered with the panel without being visible.
 * The parameter and project panels are docked at the sides, with the acquisition control beneath
 * the project panel. Layout resumes once at the end.
 */
using FSurvey;
using FSurvey.Controls;
using FSurvey.Controls.SamplingDataForm;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region Dock Window

        /// <summary>
        /// The attribute stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DockWindow2()
        {
            // Passing true suspends layout for every window as well as the panel, so the many Show
            // calls below do not each trigger a relayout. It is paired with ResumeLayout(true,
            // true) at the end.
            dockPanel1.SuspendLayout(true);
            CloseAllContents2();

            if (speedContourForm != null)
            {
                // Document-state Show calls add tabs to the document area in call order, so the
                // tab order follows the order of these blocks.
                speedContourForm.Show(dockPanel1, DockState.Document);
            }

            if (verticalSpeedContourForm != null)
            {
                verticalSpeedContourForm.Show(dockPanel1, DockState.Document);
            }

            if (timeSeriesesForm != null)
            {
                timeSeriesesForm.Show(dockPanel1, DockState.Document);
            }

            if (compassForm != null)
            {
                // These forms are hidden here and are not docked again anywhere in this method.
                compassForm.Hide();
            }

            if (pitchRollForm != null)
            {
                pitchRollForm.Hide();
            }

            if (velForm != null)
            {
                velForm.Hide();
            }

            if (flowForm != null)
            {
                flowForm.Hide();
            }

            if (temperatureForm != null)
            {
                temperatureForm.Hide();
            }

            if (timeSeriesesForm != null)
            {
                timeSeriesesForm.BringToFront();
            }

            if (speedProfileForm != null)
            {
                speedProfileForm.Show(dockPanel1, DockState.Document);
            }

            if (singlePingTableForm != null)
            {
                singlePingTableForm.Show(dockPanel1, DockState.Document);
            }

            if (sequentialForm != null)
            {
                sequentialForm.Show(dockPanel1, DockState.Document);
            }

            if (gpsTableForm != null)
            {
                gpsTableForm.Show(dockPanel1, DockState.Document);
            }

            if (profileAverageForm != null)
            {
                profileAverageForm.Show(dockPanel1, DockState.Document);
            }

            if (formContainer != null)
            {
                formContainer.Show(dockPanel1, DockState.Document);
            }

            if (formContainer != null)
            {
                // Content is set only after the container is docked. It is then hidden, so the
                // container stays in the panel for later use.
                formContainer.SetContent(formNavi, yawForm);
            }

            if (formContainer != null)
            {
                formContainer.IsHidden = true;
            }

            if (btmSampling != null)
            {
                btmSampling.Show(dockPanel1, DockState.Document);
            }

            if (btmSampling != null)
            {
                btmSampling.IsHidden = true;
            }

            if (stickShipForm != null)
            {
                // This needs speedContourForm to be non-null and already shown above, because its
                // Pane is used as the split target. 0.4 gives the new pane 40% of that pane's
                // height, for example 320 of 800 px.
                stickShipForm.Show(speedContourForm.Pane, DockAlignment.Bottom, 0.4);
            }

            if (profileForm != null)
            {
                // This splits the strip made for stickShipForm. profileForm takes the right half,
                // so an 800 px wide strip becomes 400 px plus 400 px.
                profileForm.Show(stickShipForm.Pane, DockAlignment.Right, 0.5);
            }

            if (bottomForm != null)
            {
                // This halves profileForm's area again, giving 400, 200 and 200 px across the 800
                // px strip, before bottomForm is marked hidden.
                bottomForm.Show(profileForm.Pane, DockAlignment.Right, 0.5);
            }

            if (bottomForm != null)
            {
                bottomForm.IsHidden = true;
            }

            if (headingForm != null)
            {
                headingForm.Show(dockPanel1, DockState.Document);
            }

            if (headingForm != null)
            {
                headingForm.IsHidden = true;
            }

            if (stratifyVelForm != null)
            {
                stratifyVelForm.Show(dockPanel1, DockState.Document);
            }

            if (stratifyVelForm != null)
            {
                stratifyVelForm.IsHidden = true;
            }

            if (rtCameraImageForm != null)
            {
                rtCameraImageForm.Show(dockPanel1, DockState.Document);
            }

            if (rtCameraImageForm != null)
            {
                // Each of these forms follows the same pattern: it is docked as a document so it
                // belongs to the panel, then IsHidden keeps it out of view until something clears
                // the flag.
                rtCameraImageForm.IsHidden = true;
            }

            if (originalData != null)
            {
                originalData.Show(dockPanel1, DockState.Document);
            }

            if (originalData != null)
            {
                originalData.IsHidden = true;
            }

            if (showNMEA != null)
            {
                showNMEA.Show(dockPanel1, DockState.Document);
            }

            if (showNMEA != null)
            {
                showNMEA.IsHidden = true;
            }

            if (compassCorrectTable != null)
            {
                compassCorrectTable.Show(dockPanel1, DockState.Document);
            }

            if (compassCorrectTable != null)
            {
                compassCorrectTable.IsHidden = true;
            }

            if (bottomTrackForm != null)
            {
                bottomTrackForm.Show(dockPanel1, DockState.Document);
            }

            if (bottomTrackForm != null)
            {
                bottomTrackForm.IsHidden = true;
            }

            if (beamCorrectMatrix != null)
            {
                beamCorrectMatrix.Show(dockPanel1, DockState.Document);
            }

            if (beamCorrectMatrix != null)
            {
                beamCorrectMatrix.IsHidden = true;
            }

            if (pdDataForm != null)
            {
                pdDataForm.Show(dockPanel1, DockState.Document);
            }

            if (pdDataForm != null)
            {
                pdDataForm.IsHidden = true;
            }

            if (rateOfFlowTable != null)
            {
                rateOfFlowTable.Show(dockPanel1, DockState.Document);
            }

            if (rateOfFlowTable != null)
            {
                rateOfFlowTable.IsHidden = true;
            }

            if (speedContourForm != null)
            {
                // Placed after every document Show so that the speed contour tab, not the last
                // form shown, ends up active and focused.
                speedContourForm.Activate();
            }

            if (speedContourForm != null)
            {
                speedContourForm.Focus();
            }

            if (parameterForm != null)
            {
                parameterForm.Show(dockPanel1, DockState.DockLeft);
            }

            if (projectInfo != null)
            {
                projectInfo.Show(dockPanel1, DockState.DockRight);
            }

            if (acquireControl != null)
            {
                // This needs projectInfo to have been shown just above. acquireControl takes the
                // bottom 30% of the project panel's pane.
                acquireControl.Show(this.projectInfo.Pane, DockAlignment.Bottom, 0.3);
            }

            // IsFloat is true when the content's dock state is floating. In that case the control
            // is hidden rather than left as a separate window.
            if (acquireControl != null && acquireControl.IsFloat)
            {
                acquireControl.IsHidden = true;
            }

            // Lays out the panel and all its windows once, now that every form is in place.
            dockPanel1.ResumeLayout(true, true);
        }
        #endregion
    }
}
