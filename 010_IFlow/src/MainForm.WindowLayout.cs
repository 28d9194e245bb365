using FCollector.Controls;
using FCollector.DataStruct;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FSurvey;
using FSurvey.Controls;
using FSurveyLib;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 释放指针
        /// </summary>
        private void DisposeIntPtr()
        {
            try
            {
                // All four buffers share one try, so if an earlier Dispose throws, the ones after
                // it are not freed.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(IFlowSys.baseParaptr);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(IFlowSys.waterParaptr);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(IFlowSys.boatParaptr);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(IFlowSys.flowParaptr);
            }
            catch (Exception ex)
            {
                string nsName = MethodBase.GetCurrentMethod().ReflectedType.Namespace;
                string className = MethodBase.GetCurrentMethod().ReflectedType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string place = nsName + "." + className + "." + methodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(place, ex);
                // Invoke needs the form's handle; calling this after the handle is destroyed
                // throws inside the catch block.
                this.Invoke(new Action<string>((s) =>

                { MessageBox.Show(place + ex.ToString()); }), ex.ToString());
            }
        }

        /// <summary>
        /// 设置窗口菜单
        /// </summary>
#if REPEAT_OF_FULLER_COPY // SetfFormView, SetChildFormView, GetFormName, LoadWindow, LoadWindow, SaveWindow, InitDe...: the fuller copy in 045 MainForm.WindowLayout.cs is built
        private void SetfFormView()
        {
            // Windows are matched by their Text, so two menu forms with the same title are both
            // activated or both floated.
            var names = GetFormName(dockPanel1);
            for (int i = 0; i < names[0].Length; i++)
            {
                MenuitemForm.Where(x => x.Value.Text == names[0][i]).ToList().ForEach(x => x.Value.Activate());
            }
            for (int i = 0; i < names[1].Length; i++)
            {
                // Forms whose titles were floating are shown again as floating windows in
                // dockPanel1.
                MenuitemForm.Where(x => x.Value.Text == names[1][i]).ToList().ForEach(x => x.Value.Show(dockPanel1, DockState.Float));
            }
        }

        /// <summary>
        /// 设置子窗口菜单
        /// </summary>
        private void SetChildFormView()
        {
            // Each menu check mark shows whether its chart form field has been set.
            tsmiCompass.Checked = !Equals(compassForm, null);
            tsmiPitchRoll.Checked = !Equals(pitchRollForm, null);
            tsmiVel.Checked = !Equals(velForm, null);
            tsmiFlow.Checked = !Equals(flowForm, null);
            tsmiTemperature.Checked = !Equals(temperatureForm, null);
            timeSeriesesForm.ShowD();
        }

        /// <summary>
        /// 获取打开窗口名称
        /// </summary>
        /// <returns></returns>
        public string[][] GetFormName(DockPanel dockpanel)
        {
            var nameList = new List<string[]>();
            var dlist = new List<string>();
            var clist = new List<string>();
            // Walks the documents from last to first, so each list holds names in reverse of the
            // panel's document order.
            for (int i = dockpanel.Documents.Count() - 1; i >= 0; i--)
            {
                // ElementAt re-enumerates Documents on every index, so the loop does quadratic
                // work in the number of open documents.
                if (dockpanel.Documents.ElementAt(i) != null)
                {
                    var df = dockpanel.Documents.ElementAt(i);
                    if (df.DockHandler.IsFloat)
                    {
                        clist.Add(df.DockHandler.Form.Text);
                    }
                    else
                    {
                        dlist.Add(df.DockHandler.Form.Text);
                    }
                }
            }
            // Index 0 holds the docked document titles and index 1 the floating ones; callers read
            // the two arrays by position.
            nameList.Add(dlist.ToArray());
            nameList.Add(clist.ToArray());
            return nameList.ToArray();
        }

        /// <summary>
        /// 丛XML文件读写窗口布局
        /// </summary>
        private void LoadWindow()
        {
            if (IFlowSys.Windows == null)
            {
                return;
            }
            // Reading the document throws if IFlowSys.Windows is not an XmlDocument.
            var nodes = ((XmlDocument)IFlowSys.Windows).GetElementsByTagName("Base");//布局文件
            var childs = ((XmlDocument)IFlowSys.Windows).GetElementsByTagName("Child");//子窗体文件
            foreach (XmlNode node in nodes)
            {
                BaseWindow window;
                // Throws if a "Base" node has no "type" attribute. Types containing "Form" also
                // receive the survey manager as an extra argument.
                if (node.Attributes["type"].Value.Contains("Form"))
                {
                    window = new BaseWindow(node, childs, ShowForm, QuadatiaMenuForm, new object[] { surveyManager });
                    // The as-cast leaves projectInfo null unless the window really is a
                    // ProjectInfo, and a later node of this kind overwrites it.
                    projectInfo = window as ProjectInfo;
                }
                else
                {
                    window = new BaseWindow(node, childs, ShowForm, QuadatiaMenuForm);
                }
                window.Show(this);
                // BaseClass is set only after Show, so any code that runs during Show sees it as
                // false.
                window.BaseClass = true;
            }
        }

        /// <summary>
        /// 从XML文件读取布局
        /// </summary>
        /// <param name="path"></param>
        private void LoadWindow(string path)
        {
            // If the load fails, nothing is shown and the current windows stay as they are.
            if (false == IFlowSys.Windows.Load(path))
            {
                return;
            }
            var nodes = ((XmlDocument)IFlowSys.Windows).GetElementsByTagName("Base");//布局文件
            var childs = ((XmlDocument)IFlowSys.Windows).GetElementsByTagName("Child");//子窗体文件
            foreach (XmlNode node in nodes)
            {
                BaseWindow window;
                if (node.Attributes["type"].Value.Contains("Form"))
                {
                    window = new BaseWindow(node, childs, ShowForm, QuadatiaMenuForm, new object[] { surveyManager });
                    projectInfo = window as ProjectInfo;
                }
                else
                {
                    window = new BaseWindow(node, childs, ShowForm, QuadatiaMenuForm);
                }
                window.Show(this);
                window.BaseClass = true;
            }
        }

        /// <summary>
        /// XML文件保存窗口布局
        /// </summary>
        /// <param name="path"></param>
        private void SaveWindow(string path)
        {
            try
            {
                var doc = (XmlDocument)IFlowSys.Windows;//声明xml对象
                // Clears the existing "Info" node before writing, so the saved file holds only the
                // current layout and not earlier entries.
                doc.SelectSingleNode("Info").RemoveAll();
                var f = MdiChildren;
                for (var i = 0; i < f.Length; i++)
                {
                    // Only MDI children that are BaseWindow instances are written; any other child
                    // form is left out of the layout file.
                    if (f[i] is BaseWindow window) { doc.DocumentElement.AppendChild(window.SaveWindow(doc)); }
                }
                // The main window's own state, location and size are appended after the child
                // windows, as one more "Base" node.
                XmlElement baseElement = doc.CreateElement(string.Empty, "Base", string.Empty);//声明布局结点
                XmlAttribute axBaseState = doc.CreateAttribute(string.Empty, "state", string.Empty);
                axBaseState.Value = WindowState.ToString();
                baseElement.Attributes.Append(axBaseState);
                XmlAttribute axBaseLocation = doc.CreateAttribute(string.Empty, "location", string.Empty);
                // Location and size are written as "X;Y" and "Width;Height", for example "100;50"
                // and "1024;768".
                axBaseLocation.Value = Location.X + ";" + Location.Y;
                baseElement.Attributes.Append(axBaseLocation);
                XmlAttribute axBaseSize = doc.CreateAttribute(string.Empty, "size", string.Empty);
                axBaseSize.Value = Size.Width + ";" + Size.Height;
                baseElement.Attributes.Append(axBaseSize);
                doc.DocumentElement.AppendChild(baseElement);
                // Any failure is only reported through SendCurRunnningErrInfo; the file may then
                // be partly written or not saved at all.
                IFlowSys.Windows.Save(path);
            }
            catch (Exception ex)
            {
                string nsName = MethodBase.GetCurrentMethod().ReflectedType.Namespace;
                string className = MethodBase.GetCurrentMethod().ReflectedType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string place = nsName + "." + className + "." + methodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(place, ex);
            }
        }

        /// <summary>
        /// 初始化设备
        /// </summary>
        /// <returns>设备是否成功</returns>
        private bool InitDevice()
        {
            try
            {
                // The device settings object is taken from the current task and its DeviceType is
                // changed to ADCP in place.
                iflowComSetting = IFlowSys.IFowTask.iFlowDevice;//通信属性赋值
                iflowComSetting.DeviceType = IFlowMessageType.ADCP;
                iflowDevice = new QuadatiaIFlow(ref iflowComSetting);
                // After a completed constructor this check is always true; a failing construction
                // reaches the catch and returns false.
                if (iflowDevice != null)
                {
                    iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;
                    iflowDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                string nsName = MethodBase.GetCurrentMethod().ReflectedType.Namespace;
                string className = MethodBase.GetCurrentMethod().ReflectedType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string place = nsName + "." + className + "." + methodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(place, ex);
                return false;
            }
        }
#endif

        private void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            // Reads the analyzer's current State and ignores the passed obj, so the two may differ
            // if the state changes again.
            var state = iflowDevice.DataAnalyzer.State;
            if (state == DeviceState.Error)
            {
                FormStateOnNoConnect();
                return;
            }
            if (state == DeviceState.SEND_ZERO_SUCCESS)
            {
                FormStateOnSending();
                return;
            }
            // Every state at or below ASK is ignored. The enum's ordering decides this, so it must
            // be kept if new states are added.
            if (state <= DeviceState.ASK)
            {
                return;
            }
            // Only HANDSHAKE has a handler among the states above ASK; any others cause no change
            // to the form.
            if (state == DeviceState.Handshaking)
            {
                FormStateOnHandshaked();
                return;
            }
        }
    }
}
