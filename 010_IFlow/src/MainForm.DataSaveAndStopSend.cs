using FCollector.DataStruct;
using FDeviceConnect;
using FDeviceDriver;
using FResult.DataStruct;
using FSurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using IFlow.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Form = System.Windows.Forms.Form;

namespace IFlow
{
    public partial class MainForm : Form
    {
        //网络数据保存
#if REPEAT_OF_FULLER_COPY // adcpNetDevice_OnDataSave: the fuller copy in 045 MainForm.ADCP.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void adcpNetDevice_OnDataSave(byte[] buffer)
        {
            // Writes are marshalled to the UI thread, so saves from device threads run one at a
            // time and the shared current path is never updated concurrently.
            if (this.InvokeRequired)  //判断是否在异步线程
            {
                Action<byte[]> ac = adcpNetDevice_OnDataSave;
                this.Invoke(ac, new object[] { buffer });
                return;
            }

            try
            {
                string filename = NetDataSaveParams.FileSaveDirectory + "\\" + NetDataSaveParams.FileName1 + ".bin";
                // The current path is rebuilt when it is unset or no longer begins with the
                // configured directory and name, so a changed setting starts a new file on the
                // next call. This runs before the empty-buffer check, so an empty call can still
                // reset the path.
                if (NetDataSaveParams.CurFilePath == "") ResetDataSavePath(filename);
                else if (NetDataSaveParams.CurFilePath == null) ResetDataSavePath(filename);
                else if (!NetDataSaveParams.CurFilePath.StartsWith(filename)) ResetDataSavePath(filename);
                if (buffer == null || buffer.Length == 0) return;

                FileStream fw = null;
                if (File.Exists(NetDataSaveParams.CurFilePath))
                {
                    // Roll to a new file when this write would reach the limit; FileSize is in
                    // megabytes, so 10 gives 10 * 1024 * 1024 = 10485760 bytes. The file just
                    // named by ResetDataSavePath is opened with Append, which adds to the end
                    // if that name already exists.
                    if (new FileInfo(NetDataSaveParams.CurFilePath).Length + buffer.Length >= NetDataSaveParams.FileSize * 1024 * 1024) { ResetDataSavePath(filename); fw = new FileStream(NetDataSaveParams.CurFilePath, FileMode.Append); }
                    else fw = new FileStream(NetDataSaveParams.CurFilePath, FileMode.Append);
                }
                else { fw = new FileStream(NetDataSaveParams.CurFilePath, FileMode.OpenOrCreate); }
                fw.Write(buffer, 0, buffer.Length);
                fw.Flush();
                fw.Close();
            }
            catch (Exception exc)
            {
                // The namespace is also part of FullName, so the logged position repeats it.
                string aName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string mName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string position = aName + "." + fName + "." + mName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(position, exc);
            }
        }
#endif

        //重置数据存储目录
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetDataSavePath(string folder)
        {
            // The argument is a full path without extension, not a folder; the suffix and ".bin"
            // are appended to it.
            NetDataSaveParams.CurFilePath = folder;
            if (!NetDataSaveParams.AddTimeStamp)
            {
                int i = 0;
                DirectoryInfo saveDirectory = new DirectoryInfo(NetDataSaveParams.FileSaveDirectory);
                FileInfo[] files = saveDirectory.GetFiles();
                for (int j = 0; j < files.Length; j++)
                {
                    if (files[j].Name.Contains(".bin"))
                    {
                        i++;
                    }
                }
                // Without time stamps the suffix is the count of every file in the directory whose
                // name contains ".bin", not only files from this series. With three such files the
                // name ends in "_3.bin".
                NetDataSaveParams.CurFilePath = NetDataSaveParams.CurFilePath + i.ToString("_0");
            }
            else
            {
                // With time stamps two resets within the same second produce the same name.
                NetDataSaveParams.CurFilePath = NetDataSaveParams.CurFilePath + DateTime.Now.ToString("_yyyyMMddHHmmss");
            }
            NetDataSaveParams.CurFilePath = NetDataSaveParams.CurFilePath + ".bin";
        }

        //ADCP数据保存
#if REPEAT_OF_FULLER_COPY // adcpDevice_OnPD7Save: the fuller copy in 045 MainForm.ADCP.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void adcpDevice_OnPD7Save(byte[] data)
        {
            if (this.InvokeRequired)  //判断是否在异步线程
            {
                Action<byte[]> ac = adcpDevice_OnPD7Save;
                this.Invoke(ac, new object[] { data });
                return;
            }
            try
            {
                DateTime dt = DateTime.Now;
                // Every call gets a new file named to the millisecond. Only a second call in the
                // same millisecond lands in an existing file, and that case appends.
                PD7DataSaveParams.FileName = dt.ToString("yyyy_MM_dd_HH_mm_ss_fff");   //每次写入使用新文件
                string filename = PD7DataSaveParams.FileSaveDirectory + "\\" + PD7DataSaveParams.FileName + ".bin";

                // The file name is set before this check, so an empty buffer still changes
                // PD7DataSaveParams.FileName without creating a file.
                if (data == null || data.Length == 0) return;

                FileStream fw = null;
                if (File.Exists(filename)) { fw = new FileStream(filename, FileMode.Append); }
                else { fw = new FileStream(filename, FileMode.OpenOrCreate); }

                fw.Write(data, 0, data.Length);
                fw.Flush();
                fw.Close();
            }
            catch (Exception exc)
            {
                string aName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string mName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string position = aName + "." + fName + "." + mName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(position, exc);
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetDeviceInfoList()
        {
            // The list is positional: each device adds a heading and then exactly two more
            // entries, with blanks when the device is absent, so readers can index it at fixed
            // offsets.
            List<string> infos = new List<string>();
            infos.Add(IFlowSys.SoftwareType.ToString());  
            infos.Add("--测深仪");                                                                              //1.测深仪
            infos.Add("   串口:" + iflowDevice.Comm.ToString());
            infos.Add(iflowDevice.DeviceSetting.ToString());                                                         //2.1测深仪通信
            infos.Add(IFlowSys.SerialNum);                                                                      //2.2序列号
            infos.Add(IFlowSys.DSPSoftVersion);                                                                 //3.固件号
            infos.Add("--差分GPS接收机");
            // The satellite receiver has a fixed heading, while the motion and sound-velocity
            // sections start with the device type from their settings.
            if (gnssDevice == null)
            {
                infos.Add("无差分GPS接收机");
                infos.Add(""); infos.Add("");
            }                       //4.差分GPS接收机
            else
            {
                infos.Add("有差分GPS接收机");
                infos.Add("   串口:" + gnssDevice.Comm.ToString());
                infos.Add(gnssDevice.DeviceSetting.ToString());
            }
            infos.Add(mruSeting.DeviceType.ToString());                                                        //5.姿态仪
            if (mruDevice == null) { infos.Add("无姿态仪"); infos.Add(""); infos.Add(""); }
            else
            {
                infos.Add("有姿态仪");
                infos.Add("   串口:" + mruDevice.Comm.ToString());
                infos.Add(mruDevice.DeviceSetting.ToString());
            }

            infos.Add(sounderSetting.DeviceType.ToString());                                                   //6.声速仪
            if (sounderDevice == null) { infos.Add("无声速仪"); infos.Add(""); infos.Add(""); }
            else
            {
                infos.Add("有声速仪");
                infos.Add("   串口:" + sounderDevice.Comm.ToString());
                infos.Add(sounderDevice.DeviceSetting.ToString());
            }


            return infos;
        }

        /// <summary>
        /// 获取指定格式的序列中空闲的数字
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="spancer"></param>
        /// <param name="names"></param>
        /// <returns></returns>
#if REPEAT_OF_FULLER_COPY // GetNextEnableLineNum: the fuller copy in 045 MainForm.TopButtons.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetNextEnableLineNum(string prefix, string spancer, List<string> names)
        {
            // With no parsable names the result is 1. Once any number is found, the search starts
            // at 0, so 0 is returned if it is free.
            int res = 1; string header = "";
            List<int> exists = new List<int>();
            if (prefix != "") header = prefix + spancer;
            if (names != null && names.Count > 0)
            {
                foreach (string tname in names)
                {
                    // Replace removes every occurrence of the header, not only the leading one.
                    string linenum = tname; if (header != "" && tname.StartsWith(header)) linenum = tname.Replace(header, "");
                    // Only the first three characters are parsed. For example "L_012abc" with
                    // header "L_" gives 12, and "L_7" gives 7.
                    if (linenum.Length >= 3) linenum = linenum.Substring(0, 3);

                    int lineNumber = 0;
                    if (int.TryParse(linenum, out lineNumber)) { exists.Add(lineNumber); }
                }
            }

            if (exists.Count > 0)
            {
                // Numbers 0 to 999 are checked. If all of them are taken, the default of 1 is
                // returned even though it is in use.
                for (int candidate = 0; candidate < 1000; candidate++) { if (!exists.Contains(candidate)) { res = candidate; break; } }
            }
            return res;
        }
#endif

        /// <summary>
        /// 更新前端测线起始和结束水位信息 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateWaterLevelInfo()
        {
            //读取当前目录测线
            if (surveyManager.Lines.Length == 0) return;
            if (surveyManager.CurrentLine == null) return;

            // A level of zero is treated as unset, so the stored level is kept and a real level of
            // exactly zero is never copied.
            if (surveyManager.CurrentLine.StartWaterLevel != 0)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.measureEnvironment.WaterLevel[0] = surveyManager.CurrentLine.StartWaterLevel;
            }
            if (surveyManager.CurrentLine.EndWaterLevel != 0)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.measureEnvironment.WaterLevel[1] = surveyManager.CurrentLine.EndWaterLevel;
            }
            // The project is saved even when neither level changed.
            FCollector.DataStruct.IFlowSys.IFowTask.UpDateEnvironment(FCollector.DataStruct.IFlowSys.CurProjectPath);
        }

        /// <summary>
        /// 停止发送
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsbStopSend_Click: the fuller copy in 045 MainForm.TopButtons.cs is built
        private void tsbStopSend_Click(object sender, EventArgs e)
        {
            StopSendingCore();
        }
#endif
    }
}
