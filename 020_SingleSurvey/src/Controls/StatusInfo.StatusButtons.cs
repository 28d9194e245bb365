/*
 * A dockable panel that shows live survey readings in a grid and state icons on a tool strip,
 * redrawing both whenever the shared survey singletons raise a change event. The constructor
 * subscribes five handlers. Position and sounder changes redraw everything through UpdateStatus,
 * while heading, roll/pitch and PPS changes redraw only their own rows plus the icons. Grid rows
 * are addressed by fixed index: 0–11 for PPS, 12 for heading, and 13–14 for roll and pitch. A
 * reading older than 1500 ms shows as an empty cell. DestroyObj removes the subscriptions, and
 * closing the form is always cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using SurveyLib;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurvey.Properties;
using SingleSurveyLib;
namespace SingleSurvey.Controls
{
    public partial class StatusInfo : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public StatusInfo()
        {
            // The grid and tool strip are built first, because every handler and UpdateStyle index
            // into them.
            InitializeComponent();
            // Each subscription here has a matching removal in DestroyObj. Keep the two lists in
            // step, or the singleton keeps calling into this panel after it is gone.
            BaseSurveyInfo.Instance.PositionChanged += new System.EventHandler(this.OnPositionChange);
            SingleSurveyInfo.Instance.SingleSounderChanged += new System.EventHandler(this.OnSounderChange);
            BaseSurveyInfo.Instance.HeadingChanged += new System.EventHandler(this.OnHeadingChange);
            BaseSurveyInfo.Instance.RPHChanged += new System.EventHandler(this.OnRPHChange);
            BaseSurveyInfo.Instance.PPSChanged += new System.EventHandler(this.OnPPSChange);
            UpdateStyle();
        }

        #region Pro
        /// <summary>
        /// Field initializers run before the constructor body, so the constructor's UpdateStyle
        /// call applies this default theme.
        /// </summary>
        ThemeStyle m_SysStyle = new ThemeStyle();
        /// <summary>
        /// Hidden from the designer's property grid and from serialization, so the theme is only
        /// set from code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThemeStyle SysStyle
        {
            get { return m_SysStyle; }
            set
            {
                // Assigning a theme restyles the panel at once; there is no separate apply step.
                m_SysStyle = value;
                UpdateStyle();
            }
        }
        #endregion

        #region Function
        /// <summary>
        /// Sets the image of each status button from the live survey state. The change handlers
        /// call this too, so the images follow the state while the panel is shown.
        /// </summary>
        private void UpdateStyle()
        {
            BackColor = m_SysStyle.Backgroudcolor;
            ForeColor = m_SysStyle.Text_forecolor;
            toolStripStatusInfo.BackColor = m_SysStyle.Button_backcolor;
            toolStripStatusInfo.ForeColor = m_SysStyle.Backgroudcolor;
            dataViewGrid.BackgroundColor = m_SysStyle.Backgroudcolor;
            // In the white theme, each row first gets a black foreground, then may get a
            // background chosen from the text in its first cell.
            if (m_SysStyle.Type == ThemeStyle.ThemeStyleMode.White)
            {
                foreach (DataGridViewRow item in dataViewGrid.Rows)
                {
                    item.DefaultCellStyle.ForeColor = Color.Black;
                    // Reflection lists the public fields of Color. A field whose name equals the
                    // row's first cell text supplies that row's background, and the loop stops
                    // there.
                    FieldInfo[] fieldInfos = typeof(Color).GetFields();
                    foreach(FieldInfo fieldInfo in fieldInfos)
                    {
                        string colorName = fieldInfo.Name;
                        if (colorName == Convert.ToString(item.Cells[0].Value))
                        {
                            Color color = (Color)fieldInfo.GetValue(new Color());
                            item.DefaultCellStyle.BackColor = color;
                            item.DefaultCellStyle.ForeColor = Color.Black;
                            break;
                        }
                        else if (colorName == "YellowGreen")
                        {
                            item.DefaultCellStyle.BackColor = Color.YellowGreen;
                            item.DefaultCellStyle.ForeColor = Color.Black;
                        }
                        else if ("Gainsboro" == colorName)
                        {
                            item.DefaultCellStyle.BackColor = Color.Gainsboro;
                            item.DefaultCellStyle.ForeColor = Color.Black;
                        }
                        else if ("Linen" == colorName)
                        {
                            item.DefaultCellStyle.BackColor = Color.Linen;
                            item.DefaultCellStyle.ForeColor = Color.Black;
                        }
                    }
                }
                // Grid-wide defaults apply only where a row's own DefaultCellStyle leaves a value
                // unset, since the row style takes precedence in WinForms.
                dataViewGrid.RowHeadersDefaultCellStyle.BackColor = Color.White;
                dataViewGrid.RowHeadersDefaultCellStyle.ForeColor = Color.Black;
                dataViewGrid.RowsDefaultCellStyle.BackColor = Color.White;
                dataViewGrid.RowsDefaultCellStyle.ForeColor = Color.Black;
            }
            else
            {
                foreach (DataGridViewRow item in dataViewGrid.Rows)
                {
                    // Resetting the row foreground to Color.Empty lets the row inherit
                    // RowsDefaultCellStyle.ForeColor again, undoing the black that the white theme
                    // set on each row.
                    item.DefaultCellStyle.ForeColor = Color.Empty;
                }
                dataViewGrid.RowsDefaultCellStyle.BackColor = m_SysStyle.Backgroudcolor;
                dataViewGrid.RowsDefaultCellStyle.ForeColor = m_SysStyle.Text_forecolor;
                dataViewGrid.RowHeadersDefaultCellStyle.BackColor = m_SysStyle.Backgroudcolor;
                dataViewGrid.RowHeadersDefaultCellStyle.ForeColor = m_SysStyle.ButtonPressed_bordercolor;
            }
            // The row-header font is set in both themes.
            dataViewGrid.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.5F);

            // Every tool strip item takes the theme colors. Its Tag string then picks which piece
            // of survey state decides its icon; items with other tags keep their current image.
            foreach (ToolStripItem item in toolStripStatusInfo.Items)
            {
                item.BackColor = m_SysStyle.Button_backcolor;
                item.ForeColor = m_SysStyle.Backgroudcolor;
                if ("btnGPSStatus" == Convert.ToString(item.Tag))
                {
                    if (SingleSurveyInfo.Instance.GPSValidation)
                    {
                        item.Image = Resources.Full;
                    }
                    else
                    {
                        item.Image = Resources.InValid;
                    }
                }
                if ("btnGPSStar" == Convert.ToString(item.Tag))
                {
                    // More than three satellites in use counts as normal. For example, 4 gives
                    // Resources.Normal and 3 gives Resources.Error.
                    if (BaseSurveyInfo.Instance.PPS.NumberOfSatellitesInUse > 3)
                    {
                        item.Image = Resources.Normal;
                    }
                    else
                    {
                        item.Image = Resources.Error;
                    }
                }
                if ("btnSurveyStatus" == Convert.ToString(item.Tag))
                {
                    if (BaseSurveyInfo.Instance.Position.Recording)
                    {
                        item.Image = Resources.Normal;
                    }
                    else
                    {
                        item.Image = Resources.Error;
                    }
                }
                if ("btnSounderStatus" == Convert.ToString(item.Tag))
                {
                    if (SingleSurveyInfo.Instance.SingleSounder.IsOnLine)
                    {
                        item.Image = Resources.Normal;
                    }
                    else
                    {
                        item.Image = Resources.Error;
                    }
                }
                if ("btnHeadingStatus" == Convert.ToString(item.Tag))
                {
                    // A heading source of 0 shows the error icon; any other source value counts as
                    // normal.
                    if (BaseSurveyInfo.Instance.Heading.Source == 0)
                    {
                        item.Image = Resources.Error;
                    }
                    else
                    {
                        item.Image = Resources.Normal;
                    }
                }
                if ("btnRPHStatus" == Convert.ToString(item.Tag))
                {
                    // Same rule as the heading button: roll/pitch source 0 means error, and any
                    // other value means normal.
                    if (BaseSurveyInfo.Instance.RPH.Source == 0)
                    {
                        item.Image = Resources.Error;
                    }
                    else
                    {
                        item.Image = Resources.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes all three reading groups and the status buttons. Position and sounder changes
        /// route here.
        /// </summary>
        private void UpdateStatus()
        {
            // UpdateStyle runs before DisplayHeading, so the row-12 background set by
            // DisplayHeading is the one that stays after a full refresh.
            UpdateStyle();
            DisplayHeading();
            DisplayRPH();
            DisplayPPS();
        }

        #region InfoGrid

        /// <summary>
        /// Fills rows 0–11 from the PPS record. The grid must hold at least 15 rows, or the row
        /// indexing here and in the other Display methods throws ArgumentOutOfRangeException.
        /// </summary>
        private void DisplayPPS()
        {
            // The age is measured against the local clock. A timestamp 2000 ms old exceeds 1500
            // and takes the stale branch, while exactly 1500 ms still counts as live.
            TimeSpan curTime = DateTime.Now - BaseSurveyInfo.Instance.PPS.TimeStamp;
            // A stale record or a failed GPS validation blanks the counts, GPS time, mode,
            // differential age and HPE. The timestamp, position, heights and speed still show
            // their last values.
            if ((curTime.TotalMilliseconds > 1500)
                || (!SingleSurveyInfo.Instance.GPSValidation))
            {
                dataViewGrid.Rows[0].Cells[1].Value = "";
                dataViewGrid.Rows[1].Cells[1].Value = "";
                dataViewGrid.Rows[2].Cells[1].Value = "";
                dataViewGrid.Rows[3].Cells[1].Value = "";
                dataViewGrid.Rows[4].Cells[1].Value = "";
                dataViewGrid.Rows[5].Cells[1].Value = HCollector.DataSturct.Units.ToDateTime(BaseSurveyInfo.Instance.PPS.TimeStamp);
                dataViewGrid.Rows[6].Cells[1].Value = HCollector.DataSturct.Units.ToFormatCoord(BaseSurveyInfo.Instance.PPS.PPB.LatitudeInDegree, HCollector.Config.Instance.ConfigCoordUnit, false);
                dataViewGrid.Rows[7].Cells[1].Value = HCollector.DataSturct.Units.ToFormatCoord(BaseSurveyInfo.Instance.PPS.PPB.LongitudeInDegree, HCollector.Config.Instance.ConfigCoordUnit, false);
                dataViewGrid.Rows[8].Cells[1].Value = HCollector.DataSturct.Units.ToFormatDistance(BaseSurveyInfo.Instance.PPS.PPB.Ellipsoid, HCollector.Config.Instance.ConfigDistanceUnit);
                dataViewGrid.Rows[9].Cells[1].Value = HCollector.DataSturct.Units.ToFormatDistance(BaseSurveyInfo.Instance.PPS.Height, HCollector.Config.Instance.ConfigDistanceUnit);
                // The speed is scaled by 3.6 before formatting; for example, 2.5 becomes 9.0,
                // which is then formatted in the configured speed unit.
                dataViewGrid.Rows[10].Cells[1].Value = HCollector.DataSturct.Units.ToFormatSpeed(BaseSurveyInfo.Instance.PPS.SpeedOverGround * 3.6, HCollector.Config.Instance.ConfigSpeedUnit);
                dataViewGrid.Rows[11].Cells[1].Value = "";

            }
            else
            {
                dataViewGrid.Rows[0].Cells[1].Value = BaseSurveyInfo.Instance.PPS.NumberOfSatellitesInView;
                dataViewGrid.Rows[1].Cells[1].Value = BaseSurveyInfo.Instance.PPS.NumberOfSatellitesInUse;
                dataViewGrid.Rows[2].Cells[1].Value = BaseSurveyInfo.Instance.PPS.GPSTime.LocalTime;
                dataViewGrid.Rows[3].Cells[1].Value = BaseSurveyInfo.Instance.PPS.SoloMode;
                dataViewGrid.Rows[4].Cells[1].Value = BaseSurveyInfo.Instance.PPS.PPB.DiffAge;
                dataViewGrid.Rows[5].Cells[1].Value = HCollector.DataSturct.Units.ToDateTime(BaseSurveyInfo.Instance.PPS.TimeStamp);
                dataViewGrid.Rows[6].Cells[1].Value = HCollector.DataSturct.Units.ToFormatCoord(BaseSurveyInfo.Instance.PPS.PPB.LatitudeInDegree, HCollector.Config.Instance.ConfigCoordUnit, false);
                dataViewGrid.Rows[7].Cells[1].Value = HCollector.DataSturct.Units.ToFormatCoord(BaseSurveyInfo.Instance.PPS.PPB.LongitudeInDegree, HCollector.Config.Instance.ConfigCoordUnit, false);
                dataViewGrid.Rows[8].Cells[1].Value = HCollector.DataSturct.Units.ToFormatDistance(BaseSurveyInfo.Instance.PPS.PPB.Ellipsoid, HCollector.Config.Instance.ConfigDistanceUnit);
                dataViewGrid.Rows[9].Cells[1].Value = HCollector.DataSturct.Units.ToFormatDistance(BaseSurveyInfo.Instance.PPS.Height, HCollector.Config.Instance.ConfigDistanceUnit);
                dataViewGrid.Rows[10].Cells[1].Value = HCollector.DataSturct.Units.ToFormatSpeed(BaseSurveyInfo.Instance.PPS.SpeedOverGround * 3.6, HCollector.Config.Instance.ConfigSpeedUnit);
                // HPE is written only on the live branch, so row 11 is empty whenever the PPS data
                // is stale.
                dataViewGrid.Rows[11].Cells[1].Value = BaseSurveyInfo.Instance.PPS.HPE;
            }
        }

        /// <summary>
        /// Roll and pitch go to rows 13 and 14. Unlike DisplayPPS, a reading must be under 1500 ms
        /// old to count as live, so exactly 1500 ms blanks the cells.
        /// </summary>
        private void DisplayRPH()
        {
            TimeSpan curTime = DateTime.Now - BaseSurveyInfo.Instance.RPH.TimeStamp;
            // The source only decides whether pnlRPH is visible. The cell text written in this
            // block is always replaced by the age check that follows.
            if (BaseSurveyInfo.Instance.RPH.Source == (int)(RPHSource.RPH_OnlyHPR))
            {
                pnlRPH.Visible = true;
                if (curTime.TotalMilliseconds < 1500)
                {
                    dataViewGrid.Rows[13].Cells[1].Value = HCollector.DataSturct.Units.ToDouble(BaseSurveyInfo.Instance.RPH.RollInDegree);
                    dataViewGrid.Rows[14].Cells[1].Value = HCollector.DataSturct.Units.ToDouble(BaseSurveyInfo.Instance.RPH.PitchInDegree);
                }
                else
                {
                    dataViewGrid.Rows[13].Cells[1].Value = "";
                    dataViewGrid.Rows[14].Cells[1].Value = "";
                }
            }
            else
            {
                pnlRPH.Visible = false;
                dataViewGrid.Rows[13].Cells[1].Value = "";
                dataViewGrid.Rows[14].Cells[1].Value = "";
            }
            // This check sets the final text of rows 13 and 14 whatever the source: formatted
            // angles when the reading is under 1500 ms old, empty otherwise.
            if (curTime.TotalMilliseconds < 1500)
            {
                dataViewGrid.Rows[13].Cells[1].Value = HCollector.DataSturct.Units.ToFormatAngle(BaseSurveyInfo.Instance.RPH.RollInDegree, HCollector.Config.Instance.ConfigAngleUnit);
                dataViewGrid.Rows[14].Cells[1].Value = HCollector.DataSturct.Units.ToFormatAngle(BaseSurveyInfo.Instance.RPH.PitchInDegree, HCollector.Config.Instance.ConfigAngleUnit);
            }
            else
            {
                dataViewGrid.Rows[13].Cells[1].Value = "";
                dataViewGrid.Rows[14].Cells[1].Value = "";
            }
        }

        /// <summary>
        /// Row 12 is relabelled, recoloured and retagged for the current heading source, then
        /// filled with the heading angle if the reading is under 1500 ms old.
        /// </summary>
        private void DisplayHeading()
        {
            TimeSpan curTime = DateTime.Now - BaseSurveyInfo.Instance.Heading.TimeStamp;
            // Each known source gets its own label, background and Tag. Any other source value,
            // including 0, falls through to the no-heading label with a Linen background.
            if (BaseSurveyInfo.Instance.Heading.Source == (int)(HeadingSource.Heading_OnlyHPR))
            {
                dataViewGrid.Rows[12].Cells[0].Value = Resources.StringGpsHeading;
                dataViewGrid.Rows[12].DefaultCellStyle.BackColor = Color.LightSkyBlue;
                dataViewGrid.Rows[12].Tag = Resources.StrGPS;
            }
            else if (BaseSurveyInfo.Instance.Heading.Source == (int)(HeadingSource.Heading_Compass))
            {
                dataViewGrid.Rows[12].Cells[0].Value = Resources.StringCompassHeading;
                dataViewGrid.Rows[12].DefaultCellStyle.BackColor = Color.YellowGreen;
                dataViewGrid.Rows[12].Tag = Resources.StrCompass;
            }
            else if (BaseSurveyInfo.Instance.Heading.Source == (int)(HeadingSource.Heading_Integrated))
            {
                dataViewGrid.Rows[12].Cells[0].Value = Resources.StrIntegratedHeading;
                dataViewGrid.Rows[12].DefaultCellStyle.BackColor = Color.Pink;
                dataViewGrid.Rows[12].Tag = Resources.StrIntegrated;
            }
            else if (BaseSurveyInfo.Instance.Heading.Source == (int)(HeadingSource.Heading_AzimuthTrack))
            {
                dataViewGrid.Rows[12].Cells[0].Value = Resources.StringTrackHeading;
                dataViewGrid.Rows[12].DefaultCellStyle.BackColor = Color.Gainsboro;
                dataViewGrid.Rows[12].Tag = Resources.StrTrackHeading;
            }
            else
            {
                dataViewGrid.Rows[12].Cells[0].Value = Resources.StringNoHeading;
                dataViewGrid.Rows[12].DefaultCellStyle.BackColor = Color.Linen;
                dataViewGrid.Rows[12].Tag = Resources.StrNone;
            }
            // The label and colour are updated even when the value is stale, so the row still
            // names the source while its value cell is empty.
            if (curTime.TotalMilliseconds < 1500)
            {
                dataViewGrid.Rows[12].Cells[1].Value = HCollector.DataSturct.Units.ToFormatAngle(BaseSurveyInfo.Instance.Heading.HeadingInDegree, HCollector.Config.Instance.ConfigAngleUnit);
            }
            else
            {
                dataViewGrid.Rows[12].Cells[1].Value = "";
            }
            
        }
        #endregion

        #region StatusBar
        /// <summary>
        /// Returns the recording text when position recording is on, and the no-record text
        /// otherwise.
        /// </summary>
        private string CheckRecordStatus()
        {
            string recordStatus = Resources.StringNoRecord;
            if (BaseSurveyInfo.Instance.Position.Recording)
            {
                recordStatus = Resources.StringRecording;
            }
            return recordStatus;
        }

        private string CheckPosStatus()
        {
            // Starts from the invalid text, so any position mode not listed below reports as
            // invalid.
            string posStatus = Resources.StringInvalid;
            if (BaseSurveyInfo.Instance.Position.Mode == (int)PositionMode.PositionMode_Single)
            {
                posStatus = Resources.StringSingle;
            }
            else if (BaseSurveyInfo.Instance.Position.Mode == (int)PositionMode.PositionMode_DGPS)
            {
                posStatus = Resources.StringDGPS;
            }
            else if (BaseSurveyInfo.Instance.Position.Mode == (int)PositionMode.PositionMode_Rtk)
            {
                posStatus = Resources.StringRtk;
            }
            else if (BaseSurveyInfo.Instance.Position.Mode == (int)PositionMode.PositionMode_RtkFloat)
            {
                posStatus = Resources.StringRtkFloat;
            }
            else if (BaseSurveyInfo.Instance.Position.Mode == (int)PositionMode.PositionMode_Init)
            {
                posStatus = Resources.StrInit;
            }
            else if (BaseSurveyInfo.Instance.Position.Mode == (int)PositionMode.PositionMode_OnlyIMU)
            {
                posStatus = Resources.StrOnlyIMU;
            }
            return posStatus;
        }
        #endregion
        #endregion

        #region Event
        /// <summary>
        /// Position changes redraw every reading group and the icons, even though no grid row shows
        /// position state directly.
        /// </summary>
        private void OnPositionChange(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Sounder changes also take the full refresh path; the sounder only affects the sounder
        /// status icon.
        /// </summary>
        private void OnSounderChange(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Heading, roll/pitch and PPS changes refresh only their own rows, and the status buttons.
        /// </summary>
        private void OnHeadingChange(object sender, EventArgs e)
        {
            DisplayHeading();
            UpdateStyle();
        }

        private void OnRPHChange(object sender, EventArgs e)
        {
            DisplayRPH();
            UpdateStyle();
        }

        private void OnPPSChange(object sender, EventArgs e)
        {
            DisplayPPS();
            UpdateStyle();
        }

        /// <summary>
        /// Has an event-handler signature so it can be attached to another event. Each line removes
        /// the handler added in the constructor, because a new delegate with the same target and
        /// method removes the earlier one.
        /// </summary>
        public void DestroyObj(object sender, EventArgs e)
        {
            BaseSurveyInfo.Instance.PositionChanged -= new System.EventHandler(this.OnPositionChange);
            SingleSurveyInfo.Instance.SingleSounderChanged -= new System.EventHandler(this.OnSounderChange);
            BaseSurveyInfo.Instance.HeadingChanged -= new System.EventHandler(this.OnHeadingChange);
            BaseSurveyInfo.Instance.RPHChanged -= new System.EventHandler(this.OnRPHChange);
            BaseSurveyInfo.Instance.PPSChanged -= new System.EventHandler(this.OnPPSChange);
        }

        /// <summary>
        /// Setting Cancel keeps the form open on every close request, so the handlers stay attached
        /// until DestroyObj runs.
        /// </summary>
        private void StatusInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
        }
        
        #endregion
    }
}
