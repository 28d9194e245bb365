using FCollector.DataStruct;
using FDeviceDriver;
using FSurvey.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace IFlow
{
    public partial class MainForm
    {
#if REPEAT_OF_FULLER_COPY // adcpNetDevice_OnData: the fuller copy in 010 MainForm.QuickConnectAndDeviceData.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void adcpNetDevice_OnData(byte[] buffer)
        {
            // Live data is dropped once the raw-data view is gone or being disposed, so a late
            // device callback cannot draw on a closing control.
            if (originalData == null || originalData.Disposing)
            {
                return;
            }
            originalData.RealTimeDisplay2(buffer);
            GetBeamPFValue(buffer);
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void adcpNetDevice_OnDataSave(byte[] buffer)
        {
            // The device raises this event on a non-UI thread, so the call is re-queued onto the
            // form's thread; every file write then runs on the UI thread in arrival order.
            if (this.InvokeRequired)
            {
                Action<byte[]> dates = new Action<byte[]>(this.adcpNetDevice_OnDataSave);
                this.BeginInvoke(dates, new object[] { buffer });
                return;
            }
            try
            {
                string basePath = Path.Combine(NetDataSaveParams.FileSaveDirectory, NetDataSaveParams.FileName1 + ".raw");
                // A new rolling file is chosen when there is no current path or when the
                // configured directory or name has changed, because the current path no longer
                // starts with the base path.
                if (NetDataSaveParams.CurFilePath == null)
                {
                    ResetDataSavePath(basePath);
                }
                else if (NetDataSaveParams.CurFilePath == "")
                {
                    ResetDataSavePath(basePath);//20160104
                }
                else if (!NetDataSaveParams.CurFilePath.StartsWith(basePath))
                {
                    ResetDataSavePath(basePath);
                }
                // The path check runs before this guard, so even an empty buffer picks up a
                // changed directory or name.
                if (buffer == null || buffer.Length == 0)
                {
                    return;
                }
                FileStream fileStream;
                // A file is rolled over before a write would reach the limit, so no file ever
                // reaches FileSize MB. For example, with FileSize 10, a 10,485,000 byte file plus
                // a 1,000 byte buffer gives a new file.
                if (!File.Exists(NetDataSaveParams.CurFilePath))
                {
                    fileStream = new FileStream(NetDataSaveParams.CurFilePath, FileMode.OpenOrCreate);
                }
                else if (new FileInfo(NetDataSaveParams.CurFilePath).Length + buffer.Length < NetDataSaveParams.FileSize * 1024 * 1024)
                {
                    fileStream = new FileStream(NetDataSaveParams.CurFilePath, FileMode.Append);
                }
                else
                {
                    // A single buffer larger than the limit is still written whole into the next
                    // file.
                    ResetDataSavePath(basePath);
                    fileStream = new FileStream(NetDataSaveParams.CurFilePath, FileMode.Append);
                }
                fileStream.Write(buffer, 0, buffer.Length);
                fileStream.Flush();
                fileStream.Close();
            }
            catch (Exception ex)
            {
                // The error is passed to the system error handler and not rethrown, so one failed
                // write does not stop later saves.
                string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;//仅ADCP方法添加错误信息
                string position = $"{nameSpace}.{fullName}.{methodName}";//仅ADCP方法添加错误信息
                IFlowSys.SendCurRunnningErrInfo?.Invoke(position, ex);
            }
        }

        #region 新采集数据保存
        /// <summary>
        /// 自动调整数据保存文件
        /// </summary>
        /// <param name="folder"></param>
#if REPEAT_OF_FULLER_COPY // ResetDataSavePath: the fuller copy in 010 MainForm.DataSaveAndStopSend.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetDataSavePath(string folder)
        {
            // The base path still ends in ".raw" here, so the final name is the base path, then a
            // time stamp or counter, then ".filesize".
            FileInfo[] fileInfos;
            //判断是否添加存储时间 20190424
            if (NetDataSaveParams.AddTimeStamp)
            {
                // The UTC time to the millisecond keeps names distinct unless two rollovers fall
                // within the same millisecond.
                NetDataSaveParams.CurFilePath = folder + DateTime.UtcNow.ToString("yyyy-MM-dd-HH-mm-ss-fff");
            }
            else
            {
                NetDataSaveParams.CurFilePath = folder;

                //计算当前目录下已有文件数
                fileInfos = new DirectoryInfo(NetDataSaveParams.FileSaveDirectory).GetFiles();//获取该路径下的所有文件
                // The counter is the number of ".filesize" files already in the save directory,
                // padded to eight digits, so the first file ends in 00000000.raw00000000. If a
                // file is deleted, the new name can match an existing file, and writing then
                // appends to it.
                int countOfRawFile = 0;
                for (int i = 0; i < fileInfos.Length; i++)
                {
                    if (fileInfos[i].Extension == ".filesize")
                        countOfRawFile++;
                }
                NetDataSaveParams.CurFilePath = NetDataSaveParams.CurFilePath + countOfRawFile.ToString("00000000");
            }
            //将 .raw 结尾改为 filesize 结尾
            NetDataSaveParams.CurFilePath = NetDataSaveParams.CurFilePath + ".filesize";
        }
#endif
        #endregion 

        /// <summary>
        /// PD7方式保存ADCP原始数据
        /// </summary>
        /// <param name="data"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void adcpDevice_OnPD7Save(byte[] data)
        {
            if (this.InvokeRequired)
            {
                Action<byte[]> delSure = new Action<byte[]>(this.adcpDevice_OnPD7Save);
                this.BeginInvoke(delSure, new object[] { data });
                return;
            }
            try
            {
                // The file name is the local time to the second, so all data received within one
                // second goes to one file and each new second starts a new file.
                FResult.DataStruct.PD7DataSaveParams.FileName = DateTime.Now.ToString("yyyyMMdd'_'HHmmss");
                string folder = Path.Combine(FResult.DataStruct.PD7DataSaveParams.FileSaveDirectory, FResult.DataStruct.PD7DataSaveParams.FileName + ".raw");
                if (data == null || data.Length == 0)
                {
                    return;
                }
                FileStream fileStream;
                if (File.Exists(folder))
                {
                    fileStream = new FileStream(folder, FileMode.Append);
                }
                else
                {
                    fileStream = new FileStream(folder, FileMode.OpenOrCreate);
                }
                fileStream.Write(data, 0, data.Length);
                fileStream.Flush();
                fileStream.Close();
            }
            catch (Exception ex)
            {
                string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;//仅ADCP方法添加错误信息
                string position = $"{nameSpace}.{fullName}.{methodName}";//仅ADCP方法添加错误信息
                IFlowSys.SendCurRunnningErrInfo?.Invoke(position, ex);
            }
        }

#if REPEAT_OF_FULLER_COPY // GetDeviceInfoList: the fuller copy in 010 MainForm.DataSaveAndStopSend.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetDeviceInfoList()
        {
            // The list is a fixed pattern: a label, then the port text, then the baud rate for
            // each device. A device that is not connected still adds its label and two empty
            // strings, so later entries keep their positions.
            List<string> result = new List<string>();
            result.Add(IFlowSys.SoftwareType.ToString());
            result.Add("主机");
            result.Add("串口号：" + iflowDevice.CommPort.ToString());
            result.Add(iflowDevice.Baudrate.ToString());
            result.Add(IFlowSys.SerialNum);
            result.Add(IFlowSys.DSPSoftVersion);
            result.Add("换能器号:");
            if (gnssDevice != null)
            {
                result.Add("GNSS接收机");
                result.Add("串口号：" + gnssDevice.CommPort.ToString());
                result.Add(gnssDevice.Baudrate.ToString());
            }
            else
            {
                result.Add("GNSS接收机");
                result.Add("");
                result.Add("");
            }

            result.Add(mruSeting.DeviceType.ToString());
            if (mruDevice != null)
            {
                result.Add("陀螺仪");
                result.Add("串口号：" + mruDevice.CommPort.ToString());
                result.Add(mruDevice.Baudrate.ToString());
            }
            else
            {
                result.Add("陀螺仪");
                result.Add("");
                result.Add("");
            }
            result.Add(sounderSetting.DeviceType.ToString());
            if (sounderDevice != null)
            {
                result.Add("测深仪");
                result.Add("串口号：" + sounderDevice.CommPort.ToString());
                result.Add(sounderDevice.Baudrate.ToString());
            }
            else
            {
                result.Add("测深仪");
                result.Add("");
                result.Add("");
            }
            return result;
        }
#endif

    }
}
