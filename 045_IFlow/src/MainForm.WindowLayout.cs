using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FDeviceDriver;
using FCollector.DataStruct;
using FCollector.Controls;
using FSurveyLib;
using FSurvey.Controls;
using System.Xml;
using FCollector;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 设置窗口名代菜单显示属性的菜单项
        /// </summary>
        private void SetfFormView()
        {
            // Index 0 holds the names of shown panes and index 1 the names of hidden ones, so the
            // ticking below depends on that order.
            string[][] item = GetFormName(dockPanel1);
            for (int i = 0; i < item[0].Length; i++)
            {
                // Menu entries with a null form are skipped, and every entry whose form name
                // matches is ticked, not just the first.
                MenuitemForm.Where(m => m.Value != null && m.Value.Name == item[0][i])
                    .ToList().ForEach(m => m.Key.Checked = true);
            }

            // Unticking runs after ticking, so a name that appears in both lists ends up
            // unchecked.
            for (int i = 0; i < item[1].Length; i++)
            {
                MenuitemForm.Where(m => m.Value != null && m.Value.Name == item[1][i])
            .ToList().ForEach(m => m.Key.Checked = false);
            }
        }
        /// <summary>
        /// 查看子窗口是否显示，并设置主窗口菜单显示属性
        /// </summary>
        private void SetChildFormView()
        {
            // This only clears ticks for hidden panes; it never sets one, so visible panes keep
            // whatever tick they already had.
            if (compassForm.IsHidden)
            {
                this.tsmiCompass.Checked = false;
            }
            if (pitchRollForm.IsHidden)
            {
                this.tsmiPitchRoll.Checked = false;
            }
            if (velForm.IsHidden)
            {
                this.tsmiVel.Checked = false;
            }
            if (flowForm.IsHidden)
            {
                this.tsmiFlow.Checked = false;
            }
            if (temperatureForm.IsHidden)
            {
                this.tsmiTemperature.Checked = false;
            }

            // The time-series view is shown on every call, whatever the state of the other panes.
            timeSeriesesForm.Show();
        }
        /// <summary>
        /// 获取窗口名
        /// </summary>
        public string[][] GetFormName(DockPanel dockpanel)
        {
            List<string[]> Name = new List<string[]>();
            List<string> windowNamef = new List<string>();
            List<string> windowNamec = new List<string>();
            // Walks the contents from last to first and skips null entries; every other pane goes
            // into exactly one of the two lists, depending on whether it is hidden.
            for (int i = dockpanel.Contents.Count - 1; i >= 0; i--)
            {
                if (dockpanel.Contents[i] == null)
                    continue;
                var window = dockpanel.Contents[i];

                if (window.DockHandler.IsHidden)
                {
                    windowNamec.Add(window.DockHandler.Form.Name);
                }
                else
                {
                    windowNamef.Add(window.DockHandler.Form.Name);

                }
            }

            // The order of these two Adds sets the index contract that SetfFormView reads: shown
            // first, hidden second.
            Name.Add(windowNamef.ToArray());
            Name.Add(windowNamec.ToArray());

            return Name.ToArray();
        }
        /// <summary>
        /// 加载窗体，根据窗口参数创建窗口对象并显示
        /// </summary>
        private void LoadWindow()
        {
            // If the layout cannot be loaded, no windows are created and the form stays empty.
            if (!IFlowSys.Windows.Load())
                return;
            ///载入窗口模型
            var doc = FCollector.DataStruct.IFlowSys.Windows.XmlDoc;
            // As SaveWindow writes the layout: the windows, then the main window (its size is the reference size).
            var items = doc.SelectNodes("Windows/WINDOW");
            var toolitems = doc.SelectNodes("Windows/MainWindow");
            foreach (XmlNode item in items)
            {
                BaseWindow win;
                // Windows whose XML mentions this component also receive the survey manager as a
                // construction argument. projectInfo is set from each such window and is null when
                // the cast fails, so the last matching window wins.
                if (item.OuterXml.Contains("XiaoLongComponent"))
                {
                    win = BaseWindow.CreateInstance(item, toolitems, this.Width, this.Height, new object[] { surveyManager });
                    projectInfo = (object)win as FProjectTask.ProjectInfo;
                }
                else
                    win = BaseWindow.CreateInstance(item, toolitems, this.Width, this.Height);

                win.MdiParent = this;
                win.Show(true);
            }
        }
        private void LoadWindow(string path)
        {
            if (!IFlowSys.Windows.Load(path))
                return;
            ///载入窗口模型
            var doc = IFlowSys.Windows.XmlDoc;
            // As SaveWindow writes the layout: the windows, then the main window (its size is the reference size).
            var items = doc.SelectNodes("Windows/WINDOW");
            var toolitems = doc.SelectNodes("Windows/MainWindow");

            foreach (XmlNode item in items)
            {
                BaseWindow win;

                // Same rule as the parameterless overload: a matching window receives the survey
                // manager and sets projectInfo.
                if (item.OuterXml.Contains("XiaoLongComponent"))
                {
                    win = BaseWindow.CreateInstance(item, toolitems, this.Width, this.Height, new object[] { surveyManager });
                    projectInfo = (object)win as FProjectTask.ProjectInfo;
                }
                else
                    win = BaseWindow.CreateInstance(item, toolitems, this.Width, this.Height);

                win.MdiParent = this;
                win.Show(true);
            }
        }

        /// <summary>
        /// 保存窗体信息
        /// </summary>
        private void SaveWindow(string path)
        {
            try
            {
                XmlDocument doc = IFlowSys.Windows.XmlDoc;
                //主要显示元素
                doc.SelectSingleNode("Windows").RemoveAll();

                Form[] forms = this.MdiChildren;
                BaseWindow win = null;
                for (int i = 0; i < forms.Length; i++)
                {
                    win = forms[i] as BaseWindow;

                    // MDI children that are not BaseWindow have no XML form and are left out of
                    // the layout.
                    if (win == null)
                    {
                        continue;
                    }
                    doc.DocumentElement.AppendChild(win.GetXMLInfo(doc));
                }

                //主窗体信息标记
                XmlNode mainWinNode = doc.CreateElement("MainWindow");
                XmlAttribute nameAttribute = doc.CreateAttribute("Name");
                nameAttribute.InnerText = this.Name.ToString();
                mainWinNode.Attributes.Append(nameAttribute);

                XmlAttribute pathAttribute = doc.CreateAttribute("Path");
                // Stored as "X,Y", for example "100,50"; Size below is stored as "Width,Height",
                // for example "1024,768".
                pathAttribute.InnerText = this.Location.X + "," + this.Location.Y;
                mainWinNode.Attributes.Append(pathAttribute);
                XmlAttribute sizeAttribute = doc.CreateAttribute("Size");
                sizeAttribute.InnerText = this.Size.Width + "," + this.Size.Height;
                mainWinNode.Attributes.Append(sizeAttribute);
                doc.DocumentElement.AppendChild(mainWinNode);

                //载入到文本xml中
                IFlowSys.Windows.Save(path);
            }
            catch (Exception e)
            {
                // On any failure the error goes to the callback and nothing reaches the caller;
                // the file is then not written.
                string errNmsp = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string ClsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string FuncName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string errorSource = errNmsp + "." + ClsName + "." + FuncName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errorSource, e);
            }
        }

        /// <summary>
        /// 初始化通信协议
        /// </summary>
        private bool InitDevice()
        {
            bool res = false;
            try
            {
                // Works on a clone, so setting the device type below is applied to the copy that
                // is used to open the connection.
                iflowComSetting = (FCollector.DataStruct.IFlowDevice)IFlowSys.IFowTask.iFlowDevice.Clone();
                iflowComSetting.DeviceType = FCollector.DataStruct.IFlowMessageType.IFlow;  //设置为IFlow 设备类型
                iflowDevice = FDeviceDriver.FDeviceManager.OpenQuadatiaIFlow(iflowComSetting);
                // The event handlers are attached only once a device instance exists; on null the
                // method returns false with nothing subscribed.
                if (iflowDevice == null)
                {
                    res = false;
                    return res;
                }
                iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;
                iflowDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
                res = true;
            }
            catch (Exception e)
            {
                string errNmsp = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string ClsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string FuncName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string errorSource = errNmsp + "." + ClsName + "." + FuncName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errorSource, e);
                res = false;
            }
            return res;
        }
        /// <summary>
        /// 监控设备当前状态，并修改对应控件属性
        /// </summary>
#if REPEAT_OF_FULLER_COPY // DataAnalyzer_OnStateChange, FormStateOnNoConnect: the fuller copy in 010 MainForm.WindowLayout.cs, 010 MainForm.FormStates.cs is built
        private void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            // The argument is ignored; the analyzer's current state is read instead. States other
            // than these three change nothing.
            DeviceState state = iflowDevice.DataAnalyzer.DevState;

            if (state == DeviceState.Sending)
            {
                FormStateOnSending();
                return;
            }
            else if (state == DeviceState.Handshaked)
            {
                FormStateOnHandshaked();
                return;
            }
            else if (state == DeviceState.NoConnect)
            {
                FormStateOnNoConnect();
                return;
            }
        }
        /// <summary>
        /// 未连接状态下窗口属性
        /// </summary>
        private void FormStateOnNoConnect()
        {
            // Device events can arrive off the UI thread, so the control update is posted to the
            // form's thread instead of touching controls directly.
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(UpdateConnectionState));
            else
            {
                tssEquipmentState.Image = GetInvalidIcon();
                tsbQuickConnect.Enabled = true;
                tsmiConnect.Enabled = true;
            }
        }
#endif
    }
}
