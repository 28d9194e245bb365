using System;
using System.Globalization;
using System.Net;
using HCollector.FunctionClass;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// Section readers and writers that the load and save entry points call: each loader reads
    /// back the keys its saver writes.
    /// </summary>
    public static partial class SounderConfig
    {
        /// <summary>
        /// The text of key in section of the INI file sr.
        /// </summary>
        private static string ReadData(object sr, object section, string key)
        {
            // Unlike WriteData, this does not cast sr to INIClass. The read goes through the
            // ToReadString extension on the object as given.
            return sr.ToReadString(section, key);
        }

        /// <summary>
        /// Writes value under key in section of the INI file sw.
        /// </summary>
        private static void WriteData(object sw, object section, string key, string value)
        {
            ((INIClass)sw).IniWriteValue(Convert.ToString(section), key, value);
        }

        /// <summary>
        /// The value of key in section as the type of current; current when the key is missing or
        /// its text does not parse. Enums are stored as their numbers, numbers with a dot.
        /// </summary>
        private static T ReadValue<T>(INIClass sw, string section, string key, T current)
        {
            // A key stored with no text cannot be told from a missing one, and both keep current.
            string storedText = sw.IniReadValue(section, key);
            if (string.IsNullOrEmpty(storedText))
                return current;
            try
            {
                Type type = typeof(T);
                object value;
                // Type tests run in this order, so string, bool, IPAddress and enums never reach
                // the numeric conversion at the end.
                if (type == typeof(string))
                    value = storedText;
                else if (type == typeof(bool))
                    value = bool.Parse(storedText);
                else if (type == typeof(IPAddress))
                    value = IPAddress.Parse(storedText);
                else if (type.IsEnum)
                    value = Enum.ToObject(type, int.Parse(storedText, CultureInfo.InvariantCulture));
                else
                    value = Convert.ChangeType(double.Parse(storedText, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
                return (T)value;
            }
            catch (FormatException)
            {
                // This covers bad text for bool, IPAddress, int and double alike.
                return current;
            }
            catch (OverflowException)
            {
                // This covers a number beyond the target type, such as "300" for a byte or "NaN"
                // for an int.
                return current;
            }
        }

        private static bool DFSounderParamLoad(INIClass sw, string section)
        {
            // Each key falls back to the value already held, so a file missing keys leaves those
            // settings unchanged.
            DFSounderSet.Draft = ReadValue(sw, section, "Draft", DFSounderSet.Draft);
            DFSounderSet.IsShowDepthValue = ReadValue(sw, section, "IsShowDepthValue", DFSounderSet.IsShowDepthValue);
            DFSounderSet.IsAutoScale = ReadValue(sw, section, "IsAutoScale", DFSounderSet.IsAutoScale);
            DFSounderSet.MainScaleSpace = ReadValue(sw, section, "MainScaleSpace", DFSounderSet.MainScaleSpace);
            DFSounderSet.SubScaleSpace = ReadValue(sw, section, "SubScaleSpace", DFSounderSet.SubScaleSpace);
            // Both bounds are set on the local before the single assignment, so the AmpRange
            // setter sees them together.
            Range amp = DFSounderSet.AmpRange;
            // Within this section the key names are only "Max" and "Min", so no other setting here
            // may use them.
            amp.Max = ReadValue(sw, section, "Max", amp.Max);
            amp.Min = ReadValue(sw, section, "Min", amp.Min);
            DFSounderSet.AmpRange = amp;
            DFSounderSet.DepthUnit = ReadValue(sw, section, "DepthUnit", DFSounderSet.DepthUnit);
            DFSounderSet.VelocityFrom = ReadValue(sw, section, "VelocityFrom", DFSounderSet.VelocityFrom);
            DFSounderSet.IsUseHeave = ReadValue(sw, section, "IsUseHeave", DFSounderSet.IsUseHeave);
            // This always returns true. Missing or unreadable keys are not reported.
            return true;
        }

        private static bool DFAutoControlLoad(INIClass sw, string section)
        {
            DFAutoControl.IsAutoPowerH = ReadValue(sw, section, "IsAutoPowerH", DFAutoControl.IsAutoPowerH);
            DFAutoControl.IsAutoPowerL = ReadValue(sw, section, "IsAutoPowerL", DFAutoControl.IsAutoPowerL);
            DFAutoControl.IsAutoGainTVGBH = ReadValue(sw, section, "IsAutoGainTVGBH", DFAutoControl.IsAutoGainTVGBH);
            DFAutoControl.IsAutoGainTVGBL = ReadValue(sw, section, "IsAutoGainTVGBL", DFAutoControl.IsAutoGainTVGBL);
            DFAutoControl.IsAutoThresholdH = ReadValue(sw, section, "IsAutoThresholdH", DFAutoControl.IsAutoThresholdH);
            DFAutoControl.ThresholdH = ReadValue(sw, section, "ThresholdH", DFAutoControl.ThresholdH);
            DFAutoControl.IsAutoThresholdL = ReadValue(sw, section, "IsAutoThresholdL", DFAutoControl.IsAutoThresholdL);
            DFAutoControl.ThresholdL = ReadValue(sw, section, "ThresholdL", DFAutoControl.ThresholdL);
            DFAutoControl.AutoPowerStep = ReadValue(sw, section, "AutoPowerStep", DFAutoControl.AutoPowerStep);
            DFAutoControl.AutoGainStep = ReadValue(sw, section, "AutoGainStep", DFAutoControl.AutoGainStep);
            DFAutoControl.ErrorValueNumH = ReadValue(sw, section, "ErrorValueNumH", DFAutoControl.ErrorValueNumH);
            DFAutoControl.ErrorValueNumL = ReadValue(sw, section, "ErrorValueNumL", DFAutoControl.ErrorValueNumL);
            DFAutoControl.TrackSpeedH = ReadValue(sw, section, "TrackSpeedH", DFAutoControl.TrackSpeedH);
            DFAutoControl.TrackSpeedL = ReadValue(sw, section, "TrackSpeedL", DFAutoControl.TrackSpeedL);
            DFAutoControl.IsPercentageGateH = ReadValue(sw, section, "IsPercentageGateH", DFAutoControl.IsPercentageGateH);
            DFAutoControl.PercentageGateH = ReadValue(sw, section, "PercentageGateH", DFAutoControl.PercentageGateH);
            DFAutoControl.ValueGateH = ReadValue(sw, section, "ValueGateH", DFAutoControl.ValueGateH);
            DFAutoControl.IsPercentageGateL = ReadValue(sw, section, "IsPercentageGateL", DFAutoControl.IsPercentageGateL);
            DFAutoControl.PercentageGateL = ReadValue(sw, section, "PercentageGateL", DFAutoControl.PercentageGateL);
            DFAutoControl.ValueGateL = ReadValue(sw, section, "ValueGateL", DFAutoControl.ValueGateL);
            return true;
        }

        private static bool DFControlCmd0Load(INIClass sw, string section)
        {
            // The keys here repeat names read by DFAutoControlLoad, such as IsAutoPowerH and
            // ValueGateL. They stay apart only because each loader gets its own section.
            DFControlStruct c = DFControlCMD0;
            c.MulFreqMode = ReadValue(sw, section, "MulFreqMode", c.MulFreqMode);
            c.TransSource = ReadValue(sw, section, "TransSource", c.TransSource);
            c.PulsePeriodMode = ReadValue(sw, section, "PulsePeriodMode", c.PulsePeriodMode);
            c.PlaceNum = ReadValue(sw, section, "PlaceNum", c.PlaceNum);
            c.ChannelNum = ReadValue(sw, section, "ChannelNum", c.ChannelNum);
            c.CollectMode = ReadValue(sw, section, "CollectMode", c.CollectMode);
            c.ExtTriggerSource = ReadValue(sw, section, "ExtTriggerSource", c.ExtTriggerSource);
            c.CollectMethod = ReadValue(sw, section, "CollectMethod", c.CollectMethod);
            c.IsUpHillAudio = ReadValue(sw, section, "IsUpHillAudio", c.IsUpHillAudio);
            c.IsAutoGainTVGBL = ReadValue(sw, section, "IsAutoGainTVGBL", c.IsAutoGainTVGBL);
            c.IsAutoThresholdL = ReadValue(sw, section, "IsAutoThresholdL", c.IsAutoThresholdL);
            c.IsAutoPowerL = ReadValue(sw, section, "IsAutoPowerL", c.IsAutoPowerL);
            c.IsAutoGainTVGBH = ReadValue(sw, section, "IsAutoGainTVGBH", c.IsAutoGainTVGBH);
            c.IsAutoThresholdH = ReadValue(sw, section, "IsAutoThresholdH", c.IsAutoThresholdH);
            c.IsAutoPowerH = ReadValue(sw, section, "IsAutoPowerH", c.IsAutoPowerH);
            c.IsReadOut = ReadValue(sw, section, "IsReadOut", c.IsReadOut);
            c.IsProcessHighPulse = ReadValue(sw, section, "IsProcessHighPulse", c.IsProcessHighPulse);
            c.IsProcessLowPulse = ReadValue(sw, section, "IsProcessLowPulse", c.IsProcessLowPulse);
            c.IsUseGventh = ReadValue(sw, section, "IsUseGventh", c.IsUseGventh);
            c.IsUseGyro = ReadValue(sw, section, "IsUseGyro", c.IsUseGyro);
            c.IsUseCompass = ReadValue(sw, section, "IsUseCompass", c.IsUseCompass);
            c.IsForwardID = ReadValue(sw, section, "IsForwardID", c.IsForwardID);
            c.IsOpenPowerH = ReadValue(sw, section, "IsOpenPowerH", c.IsOpenPowerH);
            c.IsOpenPowerL = ReadValue(sw, section, "IsOpenPowerL", c.IsOpenPowerL);
            c.IsOpenTransducer = ReadValue(sw, section, "IsOpenTransducer", c.IsOpenTransducer);
            c.IsHasHost = ReadValue(sw, section, "IsHasHost", c.IsHasHost);
            c.IsHasScreen = ReadValue(sw, section, "IsHasScreen", c.IsHasScreen);
            c.ErrorValueNumL = ReadValue(sw, section, "ErrorValueNumL", c.ErrorValueNumL);
            c.ErrorValueNumH = ReadValue(sw, section, "ErrorValueNumH", c.ErrorValueNumH);
            c.ValueGateL = ReadValue(sw, section, "ValueGateL", c.ValueGateL);
            c.ValueGateH = ReadValue(sw, section, "ValueGateH", c.ValueGateH);
            c.PercentageGateL = ReadValue(sw, section, "PercentageGateL", c.PercentageGateL);
            c.PercentageGateH = ReadValue(sw, section, "PercentageGateH", c.PercentageGateH);
            c.TransducerFreqMode = ReadValue(sw, section, "TransducerFreqMode", c.TransducerFreqMode);
            return true;
        }

        private static bool DFControlPortsLoad(INIClass sw, string section)
        {
            // Whatever a property's type, its read keeps the current value when the text is
            // missing or does not parse.
            DFPorts.DFConnectMode = ReadValue(sw, section, "DFConnectMode", DFPorts.DFConnectMode);
            DFPorts.SounderVName = ReadValue(sw, section, "SounderVName", DFPorts.SounderVName);
            DFPorts.DFBaudRate = ReadValue(sw, section, "DFBaudRate", DFPorts.DFBaudRate);
            DFPorts.DFComName = ReadValue(sw, section, "DFComName", DFPorts.DFComName);
            DFPorts.DFLocalIPAdress = ReadValue(sw, section, "DFLocalIPAdress", DFPorts.DFLocalIPAdress);
            DFPorts.DFRemoteIPAdress = ReadValue(sw, section, "DFRemoteIPAdress", DFPorts.DFRemoteIPAdress);
            DFPorts.DFControlPort = ReadValue(sw, section, "DFControlPort", DFPorts.DFControlPort);
            DFPorts.DFDataPort = ReadValue(sw, section, "DFDataPort", DFPorts.DFDataPort);
            // The key must match the spelling the saver writes, lowercase first letter included.
            DFPorts.selectMode = ReadValue(sw, section, "selectMode", DFPorts.selectMode);
            return true;
        }

        // The sections below are named by the load and save entry points, but no code says what
        // they hold: nothing is read or written for them.
        private static bool DFCommonLoad(INIClass sw, string section) { return true; }
        private static bool DFDisplayLoad(INIClass sw, string section) { return true; }
        private static bool DFPGAGainSet_Load(INIClass sw, string section) { return true; }
        private static bool DFExtLoad(INIClass sw, string section) { return true; }
        private static bool DFMiscLoad(INIClass sw, string section) { return true; }
        private static bool SaveDFCommon(INIClass sw, string section) { return true; }
        private static bool SaveDFDisplay(INIClass sw, string section) { return true; }
        private static bool SaveDFExt(INIClass sw, string section) { return true; }
        private static bool SaveDFMisc(INIClass sw, string section) { return true; }
        private static bool SaveAutoSaveParam(object sw, object section) { return true; }
        private static bool SaveClipParam(object sw, object section) { return true; }
        private static bool SaveOtherParam(object sw, object section) { return true; }
        private static bool LoadSVPParams(object sr, object section) { return true; }

        /// <summary>
        /// The image display section holds the display settings that LoadShowParam reads.
        /// </summary>
        private static bool LoadImageShowParam(object sr, object section)
        {
            // LoadShowParam reads from the section passed in here, so this section must carry the
            // keys that LoadShowParam reads.
            return LoadShowParam(sr, section);
        }
    }
}
