/*
 * Loads and saves the INI settings used by the acquisition task, filling shared fields of this
 * partial class rather than returning data. LoadDeviceParam reads the StartPoint, GPS, MRU and
 * REP8 sections into the serial-port settings of iFlowDevice, GNSSSetting, MRUSeting and
 * SounderSetting. LoadParam reads version values from FormatName, uses PgmVersion to pick which
 * section holds the site and environment values, and passes the comma-separated send keys to
 * IFlowSys.SendCMD. SaveParam writes the site and environment fields back to the section that
 * LoadParam would choose for the same file. All three return false when the file does not exist.
 */
using FCollector.DataStruct;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FCollector.Functions
{
    public partial class iFlowTask
    {
        /// <summary>
        /// Load Device setting File
        /// </summary>
        /// <param name="filePath"></param>

        public virtual bool LoadDeviceParam(string filePath)
        {
            INIClass ini;
            string node, key, str;

            // The file must exist; a missing file leaves every device setting as it was.
            if (!File.Exists(filePath)) //如果不存在就返回false
            {
                return false;
            }
            // The reader is closed before INIClass is built on the same path. Only an empty first
            // line rejects the file: a zero-length file makes ReadLine return null, which is not
            // equal to string.Empty, so it passes on.
            using (FileStream fs = new FileStream(filePath, FileMode.Open))
            {
                using (StreamReader sr = new StreamReader(fs))
                {
                    if (sr.ReadLine() == string.Empty)
                    {
                        return false;
                    }
                }
            }

            ini = new INIClass(filePath);

            str = "";
            node = "";

            #region Start point Setting ///////////////////////////////////////////////////////////////////////////////////////////////////////////
            node = "StartPoint";

            key = "DeviceType";
            str = ini.GetValue(node, key);
            // An empty value or any spelling other than the three listed falls back to IFlow. For
            // example, "iflownet" in lower case does not match and gives IFlow.
            if (str != "")
            {
                if (str == "IFlowInternal")
                    iFlowDevice.DeviceType = IFlowMessageType.IFlow;
                else if (str == "IFlowNet")
                    iFlowDevice.DeviceType = IFlowMessageType.IFlowNet;
                else if (str == "IFlowSelf")
                    iFlowDevice.DeviceType = IFlowMessageType.IFlowSelf;
                else
                    iFlowDevice.DeviceType = IFlowMessageType.IFlow;
            }
            else
                iFlowDevice.DeviceType = IFlowMessageType.IFlow;

            key = "PortName";
            str = ini.GetValue(node, key);
            iFlowDevice.PortName = str;
            key = "FormatName";
            iFlowDevice.FormatName = ini.GetValue(node, key);
            key = "BaudRate";
            str = ini.GetValue(node, key);
            // These StartPoint conversions have no try block. A BaudRate or DataBits value that is
            // not an integer throws FormatException out of the method, and the settings already
            // assigned stay changed.
            iFlowDevice.BaudRate = Convert.ToInt32(str);
            key = "DataBits";
            str = ini.GetValue(node, key);
            iFlowDevice.Settings.DataBits = Convert.ToInt32(str);
            key = "StopBits";
            str = ini.GetValue(node, key);
            // Each check is a separate if on an exact upper-case word. A value that matches none
            // of them leaves the previous StopBits in place, and the same holds for Parity and
            // Handshake below.
            if (str == "NONE")
                iFlowDevice.Settings.StopBits = System.IO.Ports.StopBits.None;
            if (str == "ONE")
                iFlowDevice.Settings.StopBits = System.IO.Ports.StopBits.One;
            if (str == "TWO")
                iFlowDevice.Settings.StopBits = System.IO.Ports.StopBits.Two;
            if (str == "ONEPOINTFIVE")
                iFlowDevice.Settings.StopBits = System.IO.Ports.StopBits.OnePointFive;
            key = "Parity";
            str = ini.GetValue(node, key);
            if (str == "NONE")
                iFlowDevice.Settings.Parity = System.IO.Ports.Parity.None;
            if (str == "ODD")
                iFlowDevice.Settings.Parity = System.IO.Ports.Parity.Odd;
            if (str == "EVEN")
                iFlowDevice.Settings.Parity = System.IO.Ports.Parity.Even;
            if (str == "MARK")
                iFlowDevice.Settings.Parity = System.IO.Ports.Parity.Mark;
            if (str == "SPACE")
                iFlowDevice.Settings.Parity = System.IO.Ports.Parity.Space;

            key = "Handshake";
            str = ini.GetValue(node, key);
            // Only NONE, XONXOFF and RTS are recognised, so no spelling here selects the combined
            // RTS and XOn/XOff handshake.
            if (str == "NONE")
                iFlowDevice.Settings.Handshake = System.IO.Ports.Handshake.None;
            if (str == "XONXOFF")
                iFlowDevice.Settings.Handshake = System.IO.Ports.Handshake.XOnXOff;
            if (str == "RTS")
                iFlowDevice.Settings.Handshake = System.IO.Ports.Handshake.RequestToSend;

            key = "RTSENABLE";
            str = ini.GetValue(node, key);
            // Convert.ToBoolean accepts "True" or "False" in any letter case. Any other text
            // throws out of the method, because these reads are not wrapped.
            iFlowDevice.Settings.RtsEnable = Convert.ToBoolean(str);
            key = "DTRENABLE";
            str = ini.GetValue(node, key);
            iFlowDevice.Settings.DtrEnable = Convert.ToBoolean(str);

            node = "GPS";

            key = "PortName";
            str = ini.GetValue(node, key);
            // Unlike StartPoint, each GPS and MRU value is wrapped so that a failure falls back to
            // a fixed default. For example, a BaudRate of "abc" or "" makes Convert.ToInt32 throw,
            // and the catch sets 19200.
            try
            {
                GNSSSetting.PortName = str;
            }
            catch
            {
                GNSSSetting.PortName = "COM4";
            }
            key = "BaudRate";
            str = ini.GetValue(node, key);
            try
            {
                GNSSSetting.BaudRate = Convert.ToInt32(str);
            }
            catch
            {
                GNSSSetting.BaudRate = 19200;
            }
            node = "MRU";

            key = "PortName";
            str = ini.GetValue(node, key);
            try
            {
                MRUSeting.PortName = str;
            }
            catch
            {
                MRUSeting.PortName = "COM3";
            }
            key = "BaudRate";
            str = ini.GetValue(node, key);
            try
            {
                MRUSeting.BaudRate = Convert.ToInt32(str);
            }
            catch
            {
                MRUSeting.BaudRate = 19200;
            }
            #endregion Start point Setting ///////////////////////////////////////////////////////////////////////////////////////////////////////

            // REP8 follows the same fallback pattern outside the region, with defaults of COM7 and
            // 115200.
            node = "REP8";
            key = "PortName";
            str = ini.GetValue(node, key);
            try
            {
                SounderSetting.PortName = str;
            }
            catch
            {
                SounderSetting.PortName = "COM7";
            }
            key = "BaudRate";
            str = ini.GetValue(node, key);
            try
            {
                SounderSetting.BaudRate = Convert.ToInt32(str);
            }
            catch
            {
                SounderSetting.BaudRate = 115200;
            }
            // True means the file was read without an unwrapped conversion throwing, not that
            // every key was present.
            return true;
        }


        public virtual bool LoadParam(string filePath)
        {
            INIClass ini;
            string node, key, str = "";
            List<string> sendKeyList;

            // Unlike LoadDeviceParam, there is no check for an empty first line here.
            if (!File.Exists(filePath)) //如果不存在就返回false
            {
                return false;
            }
            ini = new INIClass(filePath);

            node = "FormatName";
            key = "PgmVersion";
            PgmVersion = ini.GetValue(node, key);
            key = "DSPSoftVer";
            // Keys are assigned to the IFlowSys properties exactly as written. SaveParam does not
            // write any of these FormatName values back.
            IFlowSys.DSPSoftVersion = ini.GetValue(node, key);
            key = "SoftVer";
            IFlowSys.SerialNum = ini.GetValue(node, key);
            key = "Name";
            IFlowSys.ProjectSoftwareVersion = ini.GetValue(node, key);

            // The comparison is exact and case-sensitive. Any value other than "V2", including an
            // empty one, selects MeasureSiteInfos.
            if (PgmVersion == "V2")
                node = "MeasureSystemInfos";
            else
                node = "MeasureSiteInfos";
            key = "SiteName";
            measureSiteInfo.SiteName = ini.GetValue(node, key);
            key = "SiteNumber";
            measureSiteInfo.SiteNumber = ini.GetValue(node, key);
            key = "RiverName";
            measureSiteInfo.RiverName = ini.GetValue(node, key);
            key = "Date";
            measureSiteInfo.MeasureDate = ini.GetValue(node, key);
            key = "MeasNum";
            measureSiteInfo.MeasureNum = ini.GetValue(node, key);
            key = "MeasureParty";
            measureSiteInfo.MeasureParty = ini.GetValue(node, key);
            key = "Country";
            measureSiteInfo.Country = ini.GetValue(node, key);
            key = "Province";
            measureSiteInfo.Province = ini.GetValue(node, key);
            key = "City";
            measureSiteInfo.City = ini.GetValue(node, key);
            key = "Conty";
            measureSiteInfo.Conty = ini.GetValue(node, key);
            key = "AffiliationUnit";
            measureSiteInfo.AffiliationUnit = ini.GetValue(node, key);
            key = "MeasureUnit";
            measureSiteInfo.MeasureUnit = ini.GetValue(node, key);
            key = "Staff";
            measureSiteInfo.StaffNum = ini.GetValue(node, key);
            key = "instType";
            measureSiteInfo.InstallationMethod = ini.GetValue(node, key);
            key = "BoatNum";
            measureSiteInfo.BoatNum = ini.GetValue(node, key);
            key = "MeasureLocation";
            measureSiteInfo.MeasureLocation = ini.GetValue(node, key);
            key = "MeasureWaterSystem";
            measureSiteInfo.WaterSystem = ini.GetValue(node, key);
            key = "Note";
            measureSiteInfo.Note = ini.GetValue(node, key);
            key = "CompassType";
            measureSiteInfo.CompassType = ini.GetValue(node, key);

            // Weather and wind are read from the same site section, not from a separate section.
            key = "Weather";
            measureEnvironment.Weather = ini.GetValue(node, key);
            key = "wind";
            measureEnvironment.Wind = ini.GetValue(node, key);

            key = "WaterLevel";
            str = ini.GetValue(node, key);
            // A level is overwritten only when its key has text, so an empty value keeps whatever
            // the array already held. Convert.ToSingle parses with the current culture, which
            // matches the culture-based ToString used in SaveParam.
            if (str != null && str != "")
                measureEnvironment.WaterLevel[0] = Convert.ToSingle(str);

            key = "WaterLevels";
            str = ini.GetValue(node, key);
            if (str != null && str != "")
                measureEnvironment.WaterLevel[1] = Convert.ToSingle(str);

            /////发送的字符串列表
            node = "SendKeyString";
            key = "Keys";
            // LoadKeys receives the raw split, including any trailing empty entry. The value is
            // then split a second time for SetKeys.
            IFlowSys.SendCMD.LoadKeys(ini.GetValue(node, key).Split(','));
            sendKeyList = new List<string>();
            sendKeyList.AddRange(ini.GetValue(node, key).Split(','));
            // Split always returns at least one element, so the last index is valid. Only a final
            // empty entry is removed. For example, "A,B," becomes ["A","B"], "A,,B" keeps its
            // middle empty entry, and an empty value gives an empty array.
            if (sendKeyList[sendKeyList.Count - 1] == null || sendKeyList[sendKeyList.Count - 1] == "")
                sendKeyList.RemoveAt(sendKeyList.Count - 1);

            IFlowSys.SendCMD.SetKeys(sendKeyList.ToArray());
            return true;
        }

        /// <summary>
        /// Save Parameter file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>

        public virtual bool SaveParam(string filePath)
        {
            // The file is not created here; an existing file is needed so that PgmVersion can be
            // read to choose the section.
            if (!File.Exists(filePath))
            {
                return false;
            }
            try
            {
                // Every INI access is inside the try block, so a failure part way through leaves
                // earlier keys written and returns false.
                INIClass ini = new INIClass(filePath);
                // Writes to the same section that LoadParam reads for this file's program version.
                string node = (string)ini.GetValue("FormatName", "PgmVersion") == "V2" ? "MeasureSystemInfos" : "MeasureSiteInfos";
                // Each key name matches what LoadParam reads. CompassType is read by LoadParam but
                // is not written back here.
                ini.SetValue(node, "SiteName", measureSiteInfo.SiteName);
                ini.SetValue(node, "SiteNumber", measureSiteInfo.SiteNumber);
                ini.SetValue(node, "RiverName", measureSiteInfo.RiverName);
                ini.SetValue(node, "Date", measureSiteInfo.MeasureDate);
                ini.SetValue(node, "MeasNum", measureSiteInfo.MeasureNum);
                ini.SetValue(node, "MeasureParty", measureSiteInfo.MeasureParty);
                ini.SetValue(node, "Country", measureSiteInfo.Country);
                ini.SetValue(node, "Province", measureSiteInfo.Province);
                ini.SetValue(node, "City", measureSiteInfo.City);
                ini.SetValue(node, "Conty", measureSiteInfo.Conty);
                ini.SetValue(node, "AffiliationUnit", measureSiteInfo.AffiliationUnit);
                ini.SetValue(node, "MeasureUnit", measureSiteInfo.MeasureUnit);
                ini.SetValue(node, "Staff", measureSiteInfo.StaffNum);
                ini.SetValue(node, "instType", measureSiteInfo.InstallationMethod);
                ini.SetValue(node, "BoatNum", measureSiteInfo.BoatNum);
                ini.SetValue(node, "MeasureLocation", measureSiteInfo.MeasureLocation);
                ini.SetValue(node, "MeasureWaterSystem", measureSiteInfo.WaterSystem);
                ini.SetValue(node, "Note", measureSiteInfo.Note);
                // float.ToString uses the current culture, so a file written under one locale may
                // not parse under another in LoadParam.
                ini.SetValue(node, "WaterLevel", measureEnvironment.WaterLevel[0].ToString());
                ini.SetValue(node, "WaterLevels", measureEnvironment.WaterLevel[1].ToString());
                ini.SetValue(node, "Weather", measureEnvironment.Weather);
                ini.SetValue(node, "wind", measureEnvironment.Wind);
                return true;
            }
            catch (Exception ex)
            {
                // The method name is passed along with the exception so the log shows where the
                // save failed.
                LogFunction.WriteRunningErrInfo("iFlowTask.SaveParam", ex);
                return false;
            }
        }
    }
}
