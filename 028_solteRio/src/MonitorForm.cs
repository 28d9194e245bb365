using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using iHCollector.Controls;
using iHCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;

namespace solteRio
{
    /// <summary>
    /// 设备监视: shows the state the instrument reported with the current record of a survey
    /// line (time, ping, attitude, temperature, pressure, voltage, sound speed) next to the flow
    /// computed from it.
    /// </summary>
    public class MonitorForm : DockContent
    {
        /// <summary>
        /// The line whose record-change event this pane is subscribed to.
        /// </summary>
        private HSurveyLine surveyLine;

        /// <summary>
        /// Called when the pane is hidden, so the owner can untick its menu item.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        private ListView lvMonitor;

        public MonitorForm()
        {
            lvMonitor = new ListView();
            SuspendLayout();
            lvMonitor.Dock = DockStyle.Fill;
            lvMonitor.View = View.Details;
            lvMonitor.FullRowSelect = true;
            lvMonitor.GridLines = true;
            lvMonitor.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            // Language 0 gives the Chinese headers and title; any other value gives English.
            lvMonitor.Columns.Add(iHFlowSys.CurrentLanguage == 0 ? "项目" : "Item", 140);
            lvMonitor.Columns.Add(iHFlowSys.CurrentLanguage == 0 ? "数值" : "Value", 160);
            Controls.Add(lvMonitor);
            ClientSize = new Size(320, 360);
            HideOnClose = true;
            Name = "MonitorForm";
            Text = iHFlowSys.CurrentLanguage == 0 ? "设备监视" : "Device monitor";
            TabText = Text;
            DockStateChanged += MonitorForm_DockStateChanged;
            ResumeLayout(false);
        }

        public MonitorForm(HSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }

        /// <summary>
        /// Follows another survey line: the pane shows that line's current record from now on.
        /// </summary>
        public void CurrentLineChange(HSurveyLine line)
        {
            // Detach from the old line first, or its records would keep refilling this pane after
            // a switch. A null line only detaches; the field keeps the old line.
            if (surveyLine != null)
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            if (line == null)
                return;
            surveyLine = line;
            surveyLine.OnCurHflowInfoChange += SurveyLine_OnCurHflowInfoChange;
        }

        private void SurveyLine_OnCurHflowInfoChange(object obj)
        {
            // A sender that is not an HSurveyLine becomes null and is ignored.
            OnHflowInfoChanged(obj as HSurveyLine);
        }

        /// <summary>
        /// Fills the pane from the line's current record; a line without records leaves it empty.
        /// </summary>
        public void OnHflowInfoChanged(HSurveyLine line)
        {
            if (line == null)
                return;
            // Rows are built on the caller's thread and only ShowRows touches the ListView. Before
            // the handle exists, InvokeRequired is false and BeginInvoke would throw, so the rows
            // are shown directly. BeginInvoke does not wait for the list to refill.
            string[][] rows = GetMonitorRows(line.CurHflowInfo);
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(new MethodInvoker(() => ShowRows(rows)));
            else
                ShowRows(rows);
        }

        /// <summary>
        /// Name and value of each monitored quantity of one record.
        /// </summary>
        public static string[][] GetMonitorRows(HFlowInfo info)
        {
            // A null record yields no rows, so the list is cleared rather than left showing stale
            // values.
            if (info == null)
                return new string[0][];
            bool zh = iHFlowSys.CurrentLanguage == 0;
            // Invariant culture keeps '.' as the decimal separator whatever the system locale;
            // Pitch 1.5 with "F2" shows "1.50".
            CultureInfo ci = CultureInfo.InvariantCulture;
            HResultData result = info.CurHResultData;
            HPD0Info pd0 = info.OriPD0Data;
            var rows = new System.Collections.Generic.List<string[]>();
            // The device group needs both the PD0 record and its variable leader, and the flow
            // group needs a result; either group can be absent on its own.
            if (pd0 != null && pd0.PD0VariableLeader != null)
            {
                var leader = pd0.PD0VariableLeader;
                rows.Add(new[] { zh ? "设备时间" : "Device time", leader.RTCTime.ToString("yyyy-MM-dd HH:mm:ss", ci) });
                rows.Add(new[] { zh ? "Ping号" : "Ping", leader.PingNum.ToString(ci) });
                rows.Add(new[] { zh ? "纵摇(°)" : "Pitch (°)", leader.Pitch.ToString("F2", ci) });
                rows.Add(new[] { zh ? "横摇(°)" : "Roll (°)", leader.Roll.ToString("F2", ci) });
                rows.Add(new[] { zh ? "温度(℃)" : "Temperature (°C)", leader.Temperature.ToString("F2", ci) });
                rows.Add(new[] { zh ? "压力" : "Pressure", leader.Pressure.ToString("F3", ci) });
                rows.Add(new[] { zh ? "电压(V)" : "Voltage (V)", leader.Voltage.ToString("F2", ci) });
                rows.Add(new[] { zh ? "声速(m/s)" : "Sound speed (m/s)", leader.SoundVelocity.ToString("F1", ci) });
            }
            if (result != null)
            {
                rows.Add(new[] { zh ? "水位(m)" : "Water level (m)", result.CurLevel.ToString("F3", ci) });
                rows.Add(new[] { zh ? "面积(m²)" : "Area (m²)", result.CurArea.ToString("F3", ci) });
                rows.Add(new[] { zh ? "指标流速(m/s)" : "Index velocity (m/s)", result.CurLocalVel.ToString("F3", ci) });
                rows.Add(new[] { zh ? "断面平均流速(m/s)" : "Mean velocity (m/s)", result.CurAverageVel.ToString("F3", ci) });
                rows.Add(new[] { zh ? "流量(m³/s)" : "Discharge (m³/s)", result.TotalFlow.ToString("F3", ci) });
            }
            return rows.ToArray();
        }

        private void ShowRows(string[][] rows)
        {
            // Repainting is suspended while the list is emptied and refilled, so it does not
            // flicker.
            lvMonitor.BeginUpdate();
            lvMonitor.Items.Clear();
            foreach (string[] row in rows)
                lvMonitor.Items.Add(new ListViewItem(row));
            lvMonitor.EndUpdate();
        }

        private void MonitorForm_DockStateChanged(object sender, EventArgs e)
        {
            // HideOnClose turns a close into a hide, so a hidden dock state is the only close
            // signal the owner gets.
            if (IsHidden)
                ChangeMenuView?.Invoke();
        }
    }
}
