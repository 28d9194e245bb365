/*
 * Dockable alert panel that listens to a survey object's AlarmChanged event. It turns each
 * reported alarm text into a timestamped row with a type label and a severity colour, appends it
 * to a daily log file under the project's Logs folder, and can play matching alarm sounds on a
 * background thread. Four parallel lists hold the type, content, time and colour of each alarm;
 * they are changed together and by index, and are capped at the 100 newest entries. The grid is
 * rebuilt from these lists on every change with the newest alarm at the top. Clicking a row or a
 * close button turns colours white to mark alarms as seen, and picking a time in the combo box
 * hides the panel and pauses alerts until a timer shows it again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyLib;
using HCollector.DataSturct;
using System.IO;
using WindowsAPI;
using System.Drawing;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    public class AlertInfo : DockContent
    {
        /// <summary>
        /// SND_MEMORY | SND_NOSTOP | SND_NOWAIT
        /// </summary>
        private const int SoundFlags = 0x0004 | 0x0010 | 0x2000;

        /// <summary>
        /// Source of alarm texts and position time; its AlarmChanged event is subscribed in the
        /// constructor and removed in FormClosed.
        /// </summary>
        private BaseSurveyInfo surveyInfo;
        /// <summary>
        /// False only while PlaySoundThread is running; the sound switch button refuses to toggle
        /// during that time.
        /// </summary>
        private bool playOver;
        /// <summary>
        /// Serves two roles: it is the user's sound on/off toggle, and it is held false by
        /// PlaySoundThread while it plays so no second sound thread starts.
        /// </summary>
        private bool playSounding;
        /// <summary>
        /// While true, new alarms neither start sounds nor re-show a hidden panel; set by the combo
        /// box and cleared by the timer tick.
        /// </summary>
        public bool AlertPause;

        private List<string> alertType;

        /// <summary>
        /// Type labels, one per alarm, index-aligned with the content, time and colour lists.
        /// </summary>
        public List<string> AlertType
        {
            get { return alertType; }
            set { alertType = value; }
        }
        private List<string> alertContent;

        /// <summary>
        /// Exposes the list held in alertContent. The rest of the class goes only through the
        /// properties, so each property keeps its values paired with the same grid column.
        /// </summary>
        public List<string> AlertTime
        {
            get { return alertContent; }
            set { alertContent = value; }
        }
        private List<string> alertTime;

        /// <summary>
        /// Exposes the list held in alertTime; see AlertTime about pairing.
        /// </summary>
        public List<string> AlertContent
        {
            get { return alertTime; }
            set { alertTime = value; }
        }
        private List<Color> alertColor;

        /// <summary>
        /// Row background per alarm: red, yellow or light sky blue by severity, or white once
        /// acknowledged.
        /// </summary>
        public List<Color> AlertColor
        {
            get { return alertColor; }
            set { alertColor = value; }
        }

        /// <summary>
        /// Pause length in minutes, parsed from the combo box text.
        /// </summary>
        public int alertTimerValue;
        /// <summary>
        /// 当前改变furColor属性的行的索引
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// Font of the top grid row. It is kept for the life of the panel and released in Dispose.
        /// </summary>
        private Font topRowFont;

        private System.ComponentModel.IContainer components;
        private DataGridView dgvAlertInfoList;
        private Button btnSoundSwitch;
        private Button btnCloseAll;
        private Button btnCloseCurrent;
        private Label lblParsing;
        private ComboBox cmbAlertTime;
        private Panel panel1;
        private Label label2;
        private System.Windows.Forms.Timer timerAlertInfo;
        private Button btnClearList;
        private Button btnParasSetting;
        private DataGridViewTextBoxColumn ColAlertType;
        private DataGridViewTextBoxColumn ColAlertContent;
        private DataGridViewTextBoxColumn ColAlertTime;

        public AlertInfo(BaseSurveyInfo Info)
        {
            alertType = new List<string>();
            alertContent = new List<string>();
            alertTime = new List<string>();
            alertColor = new List<Color>();
            playOver = true;
            playSounding = true;
            InitializeComponent();
            surveyInfo = Info;
            // The panel is wired to the survey object as soon as it is built, so alarms raised
            // before Load are still recorded.
            surveyInfo.AlarmChanged += new EventHandler(surveyInfo_AlarmChanged);
        }

        private void AlertInfo_Load(object sender, EventArgs e)
        {
            // Runs the handler once so alarms already present on the survey object are shown when
            // the panel loads.
            surveyInfo_AlarmChanged(this, new EventArgs());
            dgvAlertInfoList.ClearSelection();
        }

        private void AlertInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the pause timer so its tick cannot show the panel again after it closes.
            timerAlertInfo.Enabled = false;
        }

        private void dgvAlertInfoList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The grid lists alarms newest first, so grid row r maps to list index lastIndex - r.
            // With 5 alarms, a click on row 0 gives 4 - 0 = 4, the newest entry. A header click
            // has RowIndex -1, giving 5, which fails the range check and is ignored.
            int lastIndex = AlertTime.Count - 1;
            //获取当前的行的索引
            rowIndex = lastIndex - e.RowIndex;
            //修改当前行的Color属性
            if (rowIndex >= 0 & rowIndex <= lastIndex)
            {
                AlertColor[rowIndex] = Color.White;
                UpdatedgvAlertinfo();
                //清除鼠标的选择
                dgvAlertInfoList.ClearSelection();

            }
        }
        
        private void surveyInfo_AlarmChanged(object sender, EventArgs e)
        {
            // Nothing is recorded or trimmed when the survey has no alarm array at all.
            if (surveyInfo.AlarmTexts == null)
                return;
            //获取系统时间
            string Day = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
            // Log path is the project directory plus Logs\Year-Month-Day.log, built from the wall
            // clock, with month and day not zero-padded.
            string logFile = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\Logs\" + Day + @".log";

            if (surveyInfo.AlarmTexts.Length != 0)
            {
                string[] AlarmTexts = surveyInfo.AlarmTexts;
                foreach (string element in AlarmTexts)
                {
                    // Every text in one batch gets the same timestamp, the survey position time,
                    // not the wall clock used for the log file name.
                    DateTime date = surveyInfo.Position.Time;
                    string Message = Units.ToDateTime(date) + ";  " + element + "\r\n";
                    AlertTime.Add(Units.ToDateTime(date));
                    AlertContent.Add(element);
                    AlertType.Add(AlertTypeJudge(element));
                    AlertColor.Add(AlertColorJudge(element));
                    // Write failures are swallowed, so a missing Logs folder does not stop the
                    // alarm being listed.
                    try
                    {
                        File.AppendAllText(logFile, Message);
                    }
                    catch
                    {

                    }
                }
                // A sound thread starts only if sound is enabled in the display config, the user
                // toggle is on, no earlier sound thread is still running, and alerts are not
                // paused.
                if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound && playSounding && !AlertPause)
                {
                    System.Threading.Thread thr = new System.Threading.Thread(new ThreadStart(PlaySoundThread));
                    // Both cultures are set to the UI culture so resource strings looked up on the
                    // new thread match the alarm texts.
                    thr.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
                    thr.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    thr.IsBackground = true;
                    thr.Start();
                }
                // Invoke needs a window handle, so the grid is refreshed on the handle's thread
                // only once the handle exists.
                if (IsHandleCreated)
                {
                    Invoke(new EventHandler(RefreshAlertList));
                }
            }
            // Keeps the 100 newest entries: with 130 entries, RemoveRange(0, 30) drops the 30
            // oldest from all four lists alike. This runs even when no new text arrived.
            int count = AlertTime.Count;
            if (count > 100)
            {
                AlertTime.RemoveRange(0, count - 100);
                AlertContent.RemoveRange(0, count - 100);
                AlertType.RemoveRange(0, count - 100);
                AlertColor.RemoveRange(0, count - 100);
            }
            // A hidden panel is brought back for a new alarm unless alerts are paused.
            if (IsHidden && !AlertPause && IsHandleCreated)
            {
                Invoke(new EventHandler(ShowAlertWindow));
            }
        }

        private void RefreshAlertList(object s, EventArgs e)
        {
            UpdatedgvAlertinfo();
            dgvAlertInfoList.ClearSelection();
        }

        private void ShowAlertWindow(object s, EventArgs e)
        {
            this.Show();
        }

        private void UpdatedgvAlertinfo()
        {
            // The grid is fully rebuilt each time, walking the lists from the last index down so
            // the newest alarm becomes row 0.
            dgvAlertInfoList.Rows.Clear();
            for (int i = AlertContent.Count - 1; i >= 0; i--)
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                int current = dgvAlertInfoList.Rows.Add(dgvr);
                // Only the top row, the newest alarm, gets the larger 12 pt font. The font is made
                // once, reused on later rebuilds and disposed in Dispose.
                if (current == 0)
                {
                    if (topRowFont == null)
                    {
                        topRowFont = new Font("宋体", 12.0f, System.Drawing.FontStyle.Regular);
                    }
                    dgvAlertInfoList.Rows[0].DefaultCellStyle.Font = topRowFont;
                }
                //换色
                dgvAlertInfoList.Rows[current].DefaultCellStyle.BackColor = AlertColor[i];
                dgvAlertInfoList.Rows[current].Cells[0].Value = AlertType[i];
                dgvAlertInfoList.Rows[current].Cells[1].Value = AlertContent[i];
                dgvAlertInfoList.Rows[current].Cells[2].Value = AlertTime[i];
            }
        }

        /// <summary>
        /// 声音播放
        /// </summary>
        private void PlaySoundThread()
        {
            // Clearing both flags blocks new sound threads and the sound switch until this run
            // ends.
            playSounding = false;
            playOver = false;
            string[] AlarmTexts = new string[1];
            List<string> recentTexts = new List<string>();

            // Collects at most the five most recent texts, newest first: with 7 texts it takes
            // indices 6 to 2, and with 3 texts it takes 2, 1, 0.
            if (surveyInfo.AlarmTexts.Length >= 5)
            {
                recentTexts.Add(surveyInfo.AlarmTexts[surveyInfo.AlarmTexts.Length - 1]);
                recentTexts.Add(surveyInfo.AlarmTexts[surveyInfo.AlarmTexts.Length - 2]);
                recentTexts.Add(surveyInfo.AlarmTexts[surveyInfo.AlarmTexts.Length - 3]);
                recentTexts.Add(surveyInfo.AlarmTexts[surveyInfo.AlarmTexts.Length - 4]);
                recentTexts.Add(surveyInfo.AlarmTexts[surveyInfo.AlarmTexts.Length - 5]);
            }
            else
            {
                for (int i = surveyInfo.AlarmTexts.Length - 1; i >= 0; i--)
                {
                    recentTexts.Add(surveyInfo.AlarmTexts[i]);
                }
            }
            AlarmTexts = recentTexts.ToArray();

            // Within each group, level 1 is tested before 2 and 3, so at most one sound plays per
            // group. A run plays up to four sounds in order: GPS status, depth, velocity, then
            // acquire or GPS output.
            if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmGPSStatus1))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmGPSStatus1), 0, SoundFlags);
            }
            else if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmGPSStatus2))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmGPSStatus2), 0, SoundFlags);
            }
            else if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmGPSStatus3))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmGPSStatus3), 0, SoundFlags);
            }

            if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmDepth1))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmDepth1), 0, SoundFlags);
            }
            else if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmDepth2))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmDepth2), 0, SoundFlags);
            }
            else if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmDepth3))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmDepth3), 0, SoundFlags);
            }

            if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmVelocity1))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmVelocity1), 0, SoundFlags);
            }
            else if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmVelocity2))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmVelocity2), 0, SoundFlags);
            }
            else if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmVelocity3))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmVelocity3), 0, SoundFlags);
            }

            if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmAcquire))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmAcquire), 0, SoundFlags);
            }
            else if (Array.Exists<string>(AlarmTexts, element => element == Properties.Resources.StrAlarmGPSOutput1))
            {
                WinAPI.PlaySound(GetSounderByte(Properties.Resources.AlarmGPSOutput1), 0, SoundFlags);
            }
            // playSounding was true when the thread started, so this restores the user's setting
            // and re-enables the sound switch.
            playSounding = true;
            playOver = true;
        }

        /// <summary>
        /// 获取声音资源的字节数据
        /// </summary>
        /// <param name="sounde">声音资源流</param>
        /// <returns>字节数据</returns>
        private byte[] GetSounderByte(UnmanagedMemoryStream sounde)
        {
            // The whole resource stream is copied into a buffer because the sound is played from a
            // memory image, SND_MEMORY in SoundFlags.
            byte[] bytes = new byte[sounde.Length];
            sounde.Read(bytes, 0, (int)sounde.Length);
            return bytes;
        }

        /// <summary>
        /// 报警类型判定
        /// </summary>
        /// <param name="AlarmTexts">报警内容</param>
        /// <returns>报警类型</returns>
        private string AlertTypeJudge(string AlarmTexts)
        {
            // Depth levels map to StrAlarmType3, GPS status levels to StrAlarmType1 and velocity
            // levels to StrAlarmType4; any other text gets StrAlarmType2.
            if (string.Equals(AlarmTexts, Properties.Resources.StrAlarmDepth1) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmDepth2) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmDepth3))
                return Properties.Resources.StrAlarmType3;
            if (string.Equals(AlarmTexts, Properties.Resources.StrAlarmGPSStatus1) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmGPSStatus2) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmGPSStatus3))
                return Properties.Resources.StrAlarmType1;
            if (string.Equals(AlarmTexts, Properties.Resources.StrAlarmVelocity1) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmVelocity2) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmVelocity3))
                return Properties.Resources.StrAlarmType4;
            return Properties.Resources.StrAlarmType2;
        }

        /// <summary>
        /// 报警颜色判定
        /// </summary>
        /// <param name="AlarmTexts">报警内容</param>
        /// <returns>报警颜色</returns>
        private Color AlertColorJudge(string AlarmTexts)
        {
            // Level 1 of any group is red, level 2 yellow and level 3 light sky blue; unrecognised
            // texts also fall back to red.
            if (string.Equals(AlarmTexts, Properties.Resources.StrAlarmGPSStatus1) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmDepth1) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmVelocity1))
            {
                return Color.Red;
            }
            if (string.Equals(AlarmTexts, Properties.Resources.StrAlarmGPSStatus2) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmDepth2) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmVelocity2))
            {
                return Color.Yellow;
            }
            if (string.Equals(AlarmTexts, Properties.Resources.StrAlarmGPSStatus3) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmDepth3) ||
                string.Equals(AlarmTexts, Properties.Resources.StrAlarmVelocity3))
            {
                return Color.LightSkyBlue;
            }
            else
            {
                return Color.Red;
            }
        }

        private void AlertInfo_Leave(object sender, EventArgs e)
        {
            dgvAlertInfoList.ClearSelection();
        }

        private void btnCloseAll_Click(object sender, EventArgs e)
        {
            // Marks every alarm as seen by setting each colour to white, then redraws the grid.
            int alarmIndex = AlertColor.Count - 1;
            while (alarmIndex >= 0)
            {
                AlertColor[alarmIndex] = Color.White;
                alarmIndex--;
            }
            UpdatedgvAlertinfo();
            dgvAlertInfoList.ClearSelection();
        }

        private void btnCloseCurrent_Click(object sender, EventArgs e)
        {
            if (AlertColor.Count > 0)
            {
                // The last list entry is the newest alarm, shown in the top grid row.
                AlertColor[AlertColor.Count - 1] = Color.White;
                UpdatedgvAlertinfo();
            }
            dgvAlertInfoList.ClearSelection();
        }

        private void cmbAlertTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is in minutes: choosing 5 gives an interval of 5 * 60 * 1000 = 300000 ms
            // before the panel reappears.
            alertTimerValue = int.Parse(cmbAlertTime.Text);
            timerAlertInfo.Enabled = true;
            timerAlertInfo.Interval = alertTimerValue * 60 * 1000;
            timerAlertInfo.Start();
            AlertPause = true;
            timerAlertInfo.Tick += new EventHandler(timerAlertInfo_Tick);
            this.Hide();
        }

        private void timerAlertInfo_Tick(object sender, EventArgs e)
        {
            // Disabling the timer on the first tick makes the pause a one-shot.
            timerAlertInfo.Enabled = false;
            AlertPause = false;
            this.Show();
        }

        private void btnSoundSwitch_Click(object sender, EventArgs e)
        {
            // A sound thread is still running, so toggling is refused with a warning.
            if (!playOver)
            {
                MessageBox.Show(Properties.Resources.StrSoundClickWarn);
            }

            else
            {
                // The assignment flips the toggle and the comparison then tests the new value; the
                // label shows the action the next click will take.
                if (true == (playSounding = !(playSounding)))
                {
                    btnSoundSwitch.Text = Properties.Resources.StrNoSound;
                    btnSoundSwitch.Image = Properties.Resources.sound;
                }
                else
                {
                    btnSoundSwitch.Text = Properties.Resources.Strsound;
                    btnSoundSwitch.Image = Properties.Resources.cancelSound;
                }
            }
        }

        private void AlertInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate for the same target and method compares equal, so this removes the
            // handler added in the constructor and stops further calls into the closed panel.
            surveyInfo.AlarmChanged -= new EventHandler(surveyInfo_AlarmChanged);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // All four lists are cleared together so their indices stay aligned.
            AlertContent.Clear();
            AlertType.Clear();
            AlertTime.Clear();
            AlertColor.Clear();
            UpdatedgvAlertinfo();
            dgvAlertInfoList.ClearSelection();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            AlertParasSetting parasSettingDialog = new AlertParasSetting();
            // Opens the alert parameter dialog modally; this panel waits until it closes.
            parasSettingDialog.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The top-row font is owned by this panel, so it is released here and the field is
            // reset.
            if (disposing && (topRowFont != null))
            {
                topRowFont.Dispose();
                topRowFont = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a read-only, single-select, full-row grid with no row headers and
        /// three fill columns weighted 40, default and 60. Every event handler of the panel is
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertInfo));
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle typeCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle contentCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle timeCellStyle = new DataGridViewCellStyle();
            this.dgvAlertInfoList = new DataGridView();
            this.ColAlertType = new DataGridViewTextBoxColumn();
            this.ColAlertContent = new DataGridViewTextBoxColumn();
            this.ColAlertTime = new DataGridViewTextBoxColumn();
            this.btnSoundSwitch = new Button();
            this.btnCloseAll = new Button();
            this.btnCloseCurrent = new Button();
            this.lblParsing = new Label();
            this.cmbAlertTime = new ComboBox();
            this.panel1 = new Panel();
            this.btnParasSetting = new Button();
            this.btnClearList = new Button();
            this.label2 = new Label();
            this.timerAlertInfo = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlertInfoList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAlertInfoList
            // 
            resources.ApplyResources(this.dgvAlertInfoList, "dgvAlertInfoList");
            this.dgvAlertInfoList.AllowUserToAddRows = false;
            this.dgvAlertInfoList.AllowUserToDeleteRows = false;
            alternatingCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvAlertInfoList.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgvAlertInfoList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAlertInfoList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAlertInfoList.BackgroundColor = Color.White;
            this.dgvAlertInfoList.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dgvAlertInfoList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("宋体", 9F);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvAlertInfoList.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvAlertInfoList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAlertInfoList.Columns.AddRange(new DataGridViewColumn[] {
            this.ColAlertType,
            this.ColAlertContent,
            this.ColAlertTime});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("宋体", 9F);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvAlertInfoList.DefaultCellStyle = defaultCellStyle;
            this.dgvAlertInfoList.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvAlertInfoList.MultiSelect = false;
            this.dgvAlertInfoList.Name = "dgvAlertInfoList";
            this.dgvAlertInfoList.ReadOnly = true;
            this.dgvAlertInfoList.RowHeadersVisible = false;
            rowsCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dgvAlertInfoList.RowsDefaultCellStyle = rowsCellStyle;
            this.dgvAlertInfoList.RowTemplate.Height = 23;
            this.dgvAlertInfoList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAlertInfoList.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvAlertInfoList_CellMouseClick);
            // 
            // ColAlertType
            // 
            this.ColAlertType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            typeCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColAlertType.DefaultCellStyle = typeCellStyle;
            this.ColAlertType.FillWeight = 40F;
            resources.ApplyResources(this.ColAlertType, "ColAlertType");
            this.ColAlertType.Name = "ColAlertType";
            this.ColAlertType.ReadOnly = true;
            // 
            // ColAlertContent
            // 
            this.ColAlertContent.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            contentCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            contentCellStyle.BackColor = Color.White;
            this.ColAlertContent.DefaultCellStyle = contentCellStyle;
            resources.ApplyResources(this.ColAlertContent, "ColAlertContent");
            this.ColAlertContent.Name = "ColAlertContent";
            this.ColAlertContent.ReadOnly = true;
            // 
            // ColAlertTime
            // 
            this.ColAlertTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            timeCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColAlertTime.DefaultCellStyle = timeCellStyle;
            this.ColAlertTime.FillWeight = 60F;
            resources.ApplyResources(this.ColAlertTime, "ColAlertTime");
            this.ColAlertTime.Name = "ColAlertTime";
            this.ColAlertTime.ReadOnly = true;
            // 
            // btnSoundSwitch
            // 
            resources.ApplyResources(this.btnSoundSwitch, "btnSoundSwitch");
            this.btnSoundSwitch.BackColor = Color.Transparent;
            this.btnSoundSwitch.ForeColor = SystemColors.MenuText;
            this.btnSoundSwitch.Image = Properties.Resources.sound;
            this.btnSoundSwitch.Name = "btnSoundSwitch";
            this.btnSoundSwitch.UseVisualStyleBackColor = false;
            this.btnSoundSwitch.Click += new EventHandler(this.btnSoundSwitch_Click);
            // 
            // btnCloseAll
            // 
            resources.ApplyResources(this.btnCloseAll, "btnCloseAll");
            this.btnCloseAll.Name = "btnCloseAll";
            this.btnCloseAll.UseVisualStyleBackColor = true;
            this.btnCloseAll.Click += new EventHandler(this.btnCloseAll_Click);
            // 
            // btnCloseCurrent
            // 
            resources.ApplyResources(this.btnCloseCurrent, "btnCloseCurrent");
            this.btnCloseCurrent.Name = "btnCloseCurrent";
            this.btnCloseCurrent.UseVisualStyleBackColor = true;
            this.btnCloseCurrent.Click += new EventHandler(this.btnCloseCurrent_Click);
            // 
            // lblParsing
            // 
            resources.ApplyResources(this.lblParsing, "lblParsing");
            this.lblParsing.Name = "lblParsing";
            // 
            // cmbAlertTime
            // 
            resources.ApplyResources(this.cmbAlertTime, "cmbAlertTime");
            this.cmbAlertTime.FormattingEnabled = true;
            this.cmbAlertTime.Items.AddRange(new object[] {
            resources.GetString("cmbAlertTime.Items"),
            resources.GetString("cmbAlertTime.Items1"),
            resources.GetString("cmbAlertTime.Items2"),
            resources.GetString("cmbAlertTime.Items3")});
            this.cmbAlertTime.Name = "cmbAlertTime";
            this.cmbAlertTime.SelectedIndexChanged += new EventHandler(this.cmbAlertTime_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnParasSetting);
            this.panel1.Controls.Add(this.btnClearList);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dgvAlertInfoList);
            this.panel1.Controls.Add(this.btnSoundSwitch);
            this.panel1.Controls.Add(this.btnCloseCurrent);
            this.panel1.Controls.Add(this.btnCloseAll);
            this.panel1.Controls.Add(this.lblParsing);
            this.panel1.Controls.Add(this.cmbAlertTime);
            this.panel1.Name = "panel1";
            // 
            // btnParasSetting
            // 
            resources.ApplyResources(this.btnParasSetting, "btnParasSetting");
            this.btnParasSetting.Name = "btnParasSetting";
            this.btnParasSetting.UseVisualStyleBackColor = true;
            this.btnParasSetting.Click += new EventHandler(this.button2_Click);
            // 
            // btnClearList
            // 
            resources.ApplyResources(this.btnClearList, "btnClearList");
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.UseVisualStyleBackColor = true;
            this.btnClearList.Click += new EventHandler(this.button1_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // AlertInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlertInfo";
            this.FormClosing += new FormClosingEventHandler(this.AlertInfo_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.AlertInfo_FormClosed);
            this.Load += new EventHandler(this.AlertInfo_Load);
            this.Leave += new EventHandler(this.AlertInfo_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlertInfoList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
