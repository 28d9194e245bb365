/*
 * Saves calibration parameters to Display.ini in the program's startup folder, reloads them, and
 * copies them into the shared settings at FCollector.DataStruct.IFlowSys.IFowTask. GetLastPara
 * fills the caller's ParaSetting from the "CalibrationParameter" section when the file exists,
 * then pushes the values into that shared object. WriteLastPara writes the same keys back in the
 * text formats GetLastPara parses. SetCurParam pushes a ParaSetting into the shared object without
 * touching the file. GetLastConfig and WriteLastConfig read or write one key; each method opens
 * its own INIClass on the shared path.
 */
using HCollector.FunctionClass;
using System;
using System.IO;
using System.Windows.Forms;

namespace iPCollector.Functions
{
    public class LastConfig
    {
        /// <summary>
        /// Built once when the class is first used; every method in the class reads and writes this
        /// one file.
        /// </summary>
        private static string displayfilePath = Application.StartupPath + @"\Display.ini";

        /// <summary>
        /// 读取上一次的配置参数
        /// </summary>
        public static void GetLastPara(ref DataStruct.ParaSetting paraSetting)
        {
            INIClass iNIC = null;
            string sectionName;
            // If the file is missing, paraSetting keeps whatever values the caller passed in, and
            // only the copy into the shared settings below runs.
            if (File.Exists(displayfilePath))
            {
                iNIC = new INIClass(displayfilePath);
                sectionName = "CalibrationParameter";
                // Enum.Parse accepts either a ReferType member name or a numeric string, so a
                // number written by WriteLastPara also parses here.
                paraSetting.Reference = (int)(DataStruct.ReferType)Enum.Parse(typeof(DataStruct.ReferType), iNIC.ReadString(sectionName, "RefType"));
                // Each Parse uses the current culture, as do the ToString calls in WriteLastPara.
                // Text that does not parse throws, and none of the keys after it are read.
                paraSetting.ReferHeading = int.Parse(iNIC.ReadString(sectionName, "ReferHeading"));
                paraSetting.Draught = float.Parse(iNIC.ReadString(sectionName, "Draught"));
                paraSetting.Declination = float.Parse(iNIC.ReadString(sectionName, "Declination"));
                paraSetting.MaxVerVel = float.Parse(iNIC.ReadString(sectionName, "MaxVerVel"));
                paraSetting.LowCorr = int.Parse(iNIC.ReadString(sectionName, "LowCorr"));
                paraSetting.MaxErrVel = float.Parse(iNIC.ReadString(sectionName, "MaxErrVel"));
                paraSetting.LowCorrBtm = int.Parse(iNIC.ReadString(sectionName, "LowCorrBtm"));
                paraSetting.BtmErrVel = float.Parse(iNIC.ReadString(sectionName, "BtmErrVel"));
                paraSetting.DelBeam = int.Parse(iNIC.ReadString(sectionName, "DelBeam"));
                paraSetting.bDelBeam = int.Parse(iNIC.ReadString(sectionName, "bDelBeam"));
                paraSetting.BtmMaxVel = float.Parse(iNIC.ReadString(sectionName, "BtmMaxVel"));
                paraSetting.ThreeBeam = int.Parse(iNIC.ReadString(sectionName, "ThreeBeam"));
                paraSetting.WaterMaxVel = float.Parse(iNIC.ReadString(sectionName, "WaterMaxVel"));
                paraSetting.DepthSelect = int.Parse(iNIC.ReadString(sectionName, "DepthSelect"));
                paraSetting.InsDisType = int.Parse(iNIC.ReadString(sectionName, "InsDisType"));
                paraSetting.DataColWay = int.Parse(iNIC.ReadString(sectionName, "DataColWay"));

                // Values are separated by '~'; for example "0.5~30" becomes {0.5f, 30f}.
                paraSetting.DepthRange = Array.ConvertAll(iNIC.ReadString(sectionName, "DepthRange").Split('~'), s => float.Parse(s));
                // Comma-separated, with any empty entry taken as 2; for example "1,,3" becomes {1,
                // 2, 3}. The copy below reads indexes 0 to 2, so at least three entries are
                // needed.
                paraSetting.DepthFilter = Array.ConvertAll(iNIC.ReadString(sectionName, "DepthFilter").Split(','), s => int.Parse(s == "" ? "2" : s));
                paraSetting.CtrlRange = float.Parse(iNIC.ReadString(sectionName, "CtrlRange"));
                paraSetting.CoordType = int.Parse(iNIC.ReadString(sectionName, "CoordType"));
                // Comparison ignores case, so the "True" written by bool.ToString reads back as
                // true; any other text gives false.
                paraSetting.FixedPoint = iNIC.ReadString(sectionName, "FixedPoint").ToUpper() == "TRUE" ? true : false;
            }

            // Runs whether or not the file was read. CompassOffSet, Badline and IsEstimate are not
            // stored in the file, so the caller's values for them are copied as passed.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Reference = paraSetting.Reference;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag = paraSetting.ReferHeading;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dadcp = paraSetting.Draught;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.GPSoffset = paraSetting.CompassOffSet;
            // The single MaxVerVel limit is used for both the boat and the water vertical-velocity
            // settings.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Boatup = paraSetting.MaxVerVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Waterup = paraSetting.MaxVerVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Boaterror = paraSetting.BtmErrVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Watererror = paraSetting.MaxErrVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Badline = paraSetting.Badline;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.DepthFlag = paraSetting.DepthSelect;
            // The flag is inverted: ThreeBeam 0 gives 1, and any nonzero value gives 0.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Boatthree = paraSetting.ThreeBeam == 0 ? 1 : 0;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Waterthree = paraSetting.ThreeBeam == 0 ? 1 : 0;
            // The first three DepthFilter entries go, in order, to Weighdepth, Depthfilter and
            // Btmfltrdep.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Weighdepth = paraSetting.DepthFilter[0];
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Depthfilter = paraSetting.DepthFilter[1];
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Btmfltrdep = paraSetting.DepthFilter[2];
            FCollector.DataStruct.IFlowSys.IFowTask.EstimateValue = (int)paraSetting.IsEstimate;

            // GetLastPara sets Dist to {1, 1}, while SetCurParam sets {10, 10}, so Dist holds
            // whichever value was set by the later call.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dist = new float[] { 1f, 1f };
        }

        /// <summary>
        /// 将配置参数写入配置文件
        /// </summary>
        public static void WriteLastPara(DataStruct.ParaSetting paraSetting)
        {
            // Writes every key that GetLastPara reads, under the same section. Nothing here checks
            // whether the file exists first.
            INIClass iNIC = new INIClass(displayfilePath);
            string sectionName = "";

            sectionName = "CalibrationParameter";
            iNIC.WriteValue(sectionName, "RefType", paraSetting.Reference.ToString());
            iNIC.WriteValue(sectionName, "ReferHeading", paraSetting.ReferHeading.ToString());
            iNIC.WriteValue(sectionName, "Draught", paraSetting.Draught.ToString());
            iNIC.WriteValue(sectionName, "Declination", paraSetting.Declination.ToString());
            iNIC.WriteValue(sectionName, "MaxVerVel", paraSetting.MaxVerVel.ToString());
            iNIC.WriteValue(sectionName, "LowCorr", paraSetting.LowCorr.ToString());
            iNIC.WriteValue(sectionName, "MaxErrVel", paraSetting.MaxErrVel.ToString());
            iNIC.WriteValue(sectionName, "LowCorrBtm", paraSetting.LowCorrBtm.ToString());
            iNIC.WriteValue(sectionName, "BtmErrVel", paraSetting.BtmErrVel.ToString());
            iNIC.WriteValue(sectionName, "DelBeam", paraSetting.DelBeam.ToString());
            iNIC.WriteValue(sectionName, "bDelBeam", paraSetting.bDelBeam.ToString());
            iNIC.WriteValue(sectionName, "BtmMaxVel", paraSetting.BtmMaxVel.ToString());
            iNIC.WriteValue(sectionName, "ThreeBeam", paraSetting.ThreeBeam.ToString());
            iNIC.WriteValue(sectionName, "WaterMaxVel", paraSetting.WaterMaxVel.ToString());
            iNIC.WriteValue(sectionName, "DepthSelect", paraSetting.DepthSelect.ToString());
            iNIC.WriteValue(sectionName, "InsDisType", paraSetting.InsDisType.ToString());
            iNIC.WriteValue(sectionName, "DataColWay", paraSetting.DataColWay.ToString());

            // Each float is joined with '~' using its ToString, which is the format GetLastPara
            // splits apart.
            iNIC.WriteValue(sectionName, "DepthRange", string.Join("~", paraSetting.DepthRange));
            // Written with ',' between entries, matching the Split(',') in GetLastPara.
            iNIC.WriteValue(sectionName, "DepthFilter", string.Join(",", paraSetting.DepthFilter));
            iNIC.WriteValue(sectionName, "CtrlRange", paraSetting.CtrlRange.ToString());
            iNIC.WriteValue(sectionName, "CoordType", paraSetting.CoordType.ToString());
            // bool.ToString writes "True" or "False", which the case-insensitive check in
            // GetLastPara reads back.
            iNIC.WriteValue(sectionName, "FixedPoint", paraSetting.FixedPoint.ToString());
        }

        /// <summary>
        /// 读取指定配置
        /// </summary>
        public static void GetLastConfig(string section, string key, ref string value)
        {
            // Unlike GetLastPara, nothing checks here whether the file exists; value is
            // overwritten with whatever ReadString returns.
            INIClass iNIC = new INIClass(displayfilePath);
            value = iNIC.ReadString(section, key);
        }

        /// <summary>
        /// 写入指定配置
        /// </summary>
        public static void WriteLastConfig(string section, string key, string value)
        {
            INIClass iNIC = new INIClass(displayfilePath);
            iNIC.WriteValue(section, key, value);
        }

        /// <summary>
        /// Uses the same field mapping as the second half of GetLastPara, without reading the file.
        /// para.DepthFilter must have at least three entries.
        /// </summary>
        public static void SetCurParam(DataStruct.ParaSetting para)
        {
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Reference = para.Reference;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag = para.ReferHeading;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dadcp = para.Draught;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.GPSoffset = para.CompassOffSet;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Boatup = para.MaxVerVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Waterup = para.MaxVerVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Boaterror = para.BtmErrVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Watererror = para.MaxErrVel;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Badline = para.Badline;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.DepthFlag = para.DepthSelect;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Boatthree = para.ThreeBeam == 0 ? 1 : 0;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Waterthree = para.ThreeBeam == 0 ? 1 : 0;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Weighdepth = para.DepthFilter[0];
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Depthfilter = para.DepthFilter[1];
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Btmfltrdep = para.DepthFilter[2];
            FCollector.DataStruct.IFlowSys.IFowTask.EstimateValue = (int)para.IsEstimate;

            // Sets Dist to {10, 10}, while GetLastPara sets {1, 1}.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dist = new float[] { 10f, 10f };
        }
    }
}
