/*
 * Holds show-or-hide flags for a set of display items, each kept in the isShow field of a
 * ConditionPara, and stores them as boolean text under one section of a settings file at a path
 * given to the constructor. The constructor creates the ConditionPara objects, stores the path and
 * sets defaults; the voltage item's default depends on the device frequency and DSP version read
 * from IFlowSys. LoadParam parses the chosen section into a key/value map and overwrites a flag
 * only where its key holds a valid boolean, so flags without a usable entry keep whatever value
 * they had before the call. SaveParam empties the file and writes each flag back through INIClass.
 * The section name, the keys and the comparison strings all come from GetString by numeric id, so
 * a flag round-trips only when LoadParam and SaveParam use the same id for it. ParamStatusReset
 * clears the flags in memory and leaves the file alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FCollector.DataStruct;
using HCollector.FunctionClass;

namespace FCollector.Functions
{

    public partial class DisplayConfig
    {
        /// <summary>
        /// Each public field below is one display item, and only its isShow flag is read or written
        /// in this class. The ConditionPara objects are created once in the constructor and never
        /// replaced, so code holding a reference to one sees later changes made by LoadParam or
        /// ParamStatusReset.
        /// </summary>
        public ConditionPara OrigPingNumStatus;
        public ConditionPara PingNumStatus;
        public ConditionPara ValidPingStatus;
        public ConditionPara BadPingStatus;
        public ConditionPara ValidCellStatus;

        public ConditionPara CurTimeStatus;
        public ConditionPara TimeStatus;
        public ConditionPara StartTimeStatus;
        public ConditionPara HeadingStatus;
        public ConditionPara PitchStatus;
        public ConditionPara RollStatus;
        public ConditionPara TemperatureStatus;
        public ConditionPara DadcpStatus;
        public ConditionPara QTotalStatus;
        public ConditionPara QTopStatus;
        public ConditionPara QRealStatus;
        public ConditionPara QBottomStatus;
        public ConditionPara QStartStatus;

        public ConditionPara QEndStatus;
        public ConditionPara CurVelStatus;
        public ConditionPara CurDirStatus;
        public ConditionPara VboatStatus;
        public ConditionPara DirVboatStatus;
        public ConditionPara HmeanStatus;
        public ConditionPara DistrackStatus;
        public ConditionPara DislineStatus;
        public ConditionPara DrtrackStatus;
        public ConditionPara LongitudeStatus;
        public ConditionPara LatitudeStatus;

        public ConditionPara BlankStatus;
        public ConditionPara BinsNumStatus;
        public ConditionPara CellSizeStatus;
        public ConditionPara SurfaceBinsNumStatus;
        public ConditionPara SurfaceCellSizeStatus;
        public ConditionPara FuzzySpeedStatus;
        public ConditionPara GroupBytesStatus;

        public ConditionPara WidthStatus;
        public ConditionPara SumAreaStatus;
        public ConditionPara QPerSStatus;
        public ConditionPara StartDisStatus;
        public ConditionPara StartVelStatus;
        public ConditionPara StartDepthStatus;
        public ConditionPara StartAreaStatus;
        public ConditionPara EndDisStatus;
        public ConditionPara EndVelStatus;
        public ConditionPara EndDepthStatus;
        public ConditionPara EndAreaStatus;

        public ConditionPara ImpulseNumToWaterStatus;
        public ConditionPara ImpulseNumToEarthStatus;
        public ConditionPara PingNumOfFifthBeamStatus;
        public ConditionPara PingSurfaceStatus;
        public ConditionPara TimeBetPingsStatus;
        public ConditionPara VerticalDepthStatus;

        public ConditionPara DeviceModelStatus;
        public ConditionPara DeviceSerialNumStatus;
        public ConditionPara DspVersionStatus;
        public ConditionPara FpgaVersionStatus;
        public ConditionPara VoltageStatus;
        public ConditionPara WaterLevelStatus;

        /// <summary>
        /// Path of the settings file, read by LoadParam, LoadSectionValues and SaveParam. It is not
        /// checked here: with null, File.Exists returns false, so LoadParam returns false, and
        /// SaveParam's write throws inside its try, so it also returns false.
        /// </summary>
        protected string displayfilePath;
        public DisplayConfig(string filepath)
        {
            // Runs before any field is created.
            DispNameVersion();

            // The flag objects must exist before the defaults below are assigned to them, or each
            // assignment would throw a NullReferenceException.
            OrigPingNumStatus = new ConditionPara();
            PingNumStatus = new ConditionPara();
            ValidPingStatus = new ConditionPara();
            BadPingStatus = new ConditionPara();
            ValidCellStatus = new ConditionPara();

            CurTimeStatus = new ConditionPara();
            TimeStatus = new ConditionPara();
            StartTimeStatus = new ConditionPara();
            HeadingStatus = new ConditionPara();
            PitchStatus = new ConditionPara();
            RollStatus = new ConditionPara();
            TemperatureStatus = new ConditionPara();
            DadcpStatus = new ConditionPara();
            QTotalStatus = new ConditionPara();
            QTopStatus = new ConditionPara();
            QRealStatus = new ConditionPara();
            QBottomStatus = new ConditionPara();
            QStartStatus = new ConditionPara();

            QEndStatus = new ConditionPara();
            CurVelStatus = new ConditionPara();
            CurDirStatus = new ConditionPara();
            VboatStatus = new ConditionPara();
            DirVboatStatus = new ConditionPara();
            HmeanStatus = new ConditionPara();
            DistrackStatus = new ConditionPara();
            DislineStatus = new ConditionPara();
            DrtrackStatus = new ConditionPara();
            LongitudeStatus = new ConditionPara();
            LatitudeStatus = new ConditionPara();

            BlankStatus = new ConditionPara();
            BinsNumStatus = new ConditionPara();
            CellSizeStatus = new ConditionPara();
            SurfaceBinsNumStatus = new ConditionPara();
            SurfaceCellSizeStatus = new ConditionPara();
            FuzzySpeedStatus = new ConditionPara();
            GroupBytesStatus = new ConditionPara();

            WidthStatus = new ConditionPara();
            SumAreaStatus = new ConditionPara();
            QPerSStatus = new ConditionPara();
            StartDisStatus = new ConditionPara();
            StartVelStatus = new ConditionPara();
            StartDepthStatus = new ConditionPara();
            StartAreaStatus = new ConditionPara();
            EndDisStatus = new ConditionPara();
            EndVelStatus = new ConditionPara();
            EndDepthStatus = new ConditionPara();
            EndAreaStatus = new ConditionPara();

            ImpulseNumToWaterStatus = new ConditionPara();
            ImpulseNumToEarthStatus = new ConditionPara();
            PingNumOfFifthBeamStatus = new ConditionPara();
            PingSurfaceStatus = new ConditionPara();
            TimeBetPingsStatus = new ConditionPara();
            VerticalDepthStatus = new ConditionPara();

            DeviceModelStatus = new ConditionPara();
            DeviceSerialNumStatus = new ConditionPara();
            DspVersionStatus = new ConditionPara();
            FpgaVersionStatus = new ConditionPara();
            VoltageStatus = new ConditionPara();
            WaterLevelStatus = new ConditionPara();

            OLku5A0ljq6aPtHNAG0(this);
            // The path is assigned here, after the call above, and the constructor never touches
            // the file, so the defaults below stay in effect until LoadParam is called.
            displayfilePath = filepath;

            // These are the values LoadParam falls back on for any key that is absent or
            // unreadable. Every item starts shown except WaterLevelStatus, which starts hidden,
            // and VoltageStatus, whose default is decided below.
            OrigPingNumStatus.isShow = true;
            PingNumStatus.isShow = true;
            ValidPingStatus.isShow = true;
            BadPingStatus.isShow = true;
            ValidCellStatus.isShow = true;

            CurTimeStatus.isShow = true;
            TimeStatus.isShow = true;
            VerticalDepthStatus.isShow = true;
            StartTimeStatus.isShow = true;
            HmeanStatus.isShow = true;
            QTotalStatus.isShow = true;
            QTopStatus.isShow = true;
            QRealStatus.isShow = true;
            QBottomStatus.isShow = true;
            QStartStatus.isShow = true;

            QEndStatus.isShow = true;
            CurVelStatus.isShow = true;
            CurDirStatus.isShow = true;
            VboatStatus.isShow = true;
            DirVboatStatus.isShow = true;
            DistrackStatus.isShow = true;
            DislineStatus.isShow = true;
            DrtrackStatus.isShow = true;
            LongitudeStatus.isShow = true;
            LatitudeStatus.isShow = true;

            HeadingStatus.isShow = true;
            PitchStatus.isShow = true;
            RollStatus.isShow = true;
            TemperatureStatus.isShow = true;
            DadcpStatus.isShow = true;
            BlankStatus.isShow = true;
            BinsNumStatus.isShow = true;
            CellSizeStatus.isShow = true;
            SurfaceBinsNumStatus.isShow = true;
            SurfaceCellSizeStatus.isShow = true;
            FuzzySpeedStatus.isShow = true;

            ImpulseNumToWaterStatus.isShow = true;
            ImpulseNumToEarthStatus.isShow = true;
            PingNumOfFifthBeamStatus.isShow = true;
            PingSurfaceStatus.isShow = true;
            TimeBetPingsStatus.isShow = true;
            GroupBytesStatus.isShow = true;

            WidthStatus.isShow = true;
            SumAreaStatus.isShow = true;
            QPerSStatus.isShow = true;
            StartDisStatus.isShow = true;
            StartVelStatus.isShow = true;
            StartDepthStatus.isShow = true;
            StartAreaStatus.isShow = true;
            EndDisStatus.isShow = true;
            EndVelStatus.isShow = true;
            EndDepthStatus.isShow = true;
            EndAreaStatus.isShow = true;

            DeviceModelStatus.isShow = true;
            DeviceSerialNumStatus.isShow = true;
            DspVersionStatus.isShow = true;
            FpgaVersionStatus.isShow = true;
            WaterLevelStatus.isShow = false;
            // The voltage item starts shown only when the device frequency equals a fixed string
            // and its DSP version parses to 5.31 or more. The version is parsed with the invariant
            // culture, and text that is not a number counts as failing the test.
            VoltageStatus.isShow = IFlowSys.Frequency == GetString(7836) && IsDspVersionAtLeast(5.31);
        }

        /// <summary>
        /// Returns false without changing any flag when the file does not exist, and true
        /// otherwise, even if the section or every key is missing. An exception thrown while the
        /// file is read, for example if it is removed after the existence check, reaches the
        /// caller.
        /// </summary>
        public virtual bool LoadParam()
        {
            if (!File.Exists(displayfilePath))
            {
                return false;
            }

            // The whole section is parsed once, and each flag below is then looked up by its key
            // in that map.
            Dictionary<string, string> values = LoadSectionValues(GetString(7858));
            // Each flag passes its own current value as the fallback, so a missing or malformed
            // entry leaves it unchanged. For example, if ParamStatusReset ran first, a key missing
            // from the file leaves that flag false rather than at its constructor default.
            OrigPingNumStatus.isShow = ReadBool(values, GetString(7888), OrigPingNumStatus.isShow);
            PingNumStatus.isShow = ReadBool(values, GetString(7914), PingNumStatus.isShow);
            ValidPingStatus.isShow = ReadBool(values, GetString(7932), ValidPingStatus.isShow);
            BadPingStatus.isShow = ReadBool(values, GetString(7954), BadPingStatus.isShow);
            ValidCellStatus.isShow = ReadBool(values, GetString(7972), ValidCellStatus.isShow);

            CurTimeStatus.isShow = ReadBool(values, GetString(7994), CurTimeStatus.isShow);
            TimeStatus.isShow = ReadBool(values, GetString(162), TimeStatus.isShow);
            StartTimeStatus.isShow = ReadBool(values, GetString(8012), StartTimeStatus.isShow);
            HmeanStatus.isShow = ReadBool(values, GetString(8034), HmeanStatus.isShow);
            HeadingStatus.isShow = ReadBool(values, GetString(8330), HeadingStatus.isShow);
            PitchStatus.isShow = ReadBool(values, GetString(8348), PitchStatus.isShow);
            RollStatus.isShow = ReadBool(values, GetString(8362), RollStatus.isShow);
            TemperatureStatus.isShow = ReadBool(values, GetString(8374), TemperatureStatus.isShow);
            DadcpStatus.isShow = ReadBool(values, GetString(8400), DadcpStatus.isShow);
            QTotalStatus.isShow = ReadBool(values, GetString(8078), QTotalStatus.isShow);
            QTopStatus.isShow = ReadBool(values, GetString(8094), QTopStatus.isShow);
            QRealStatus.isShow = ReadBool(values, GetString(8106), QRealStatus.isShow);
            QBottomStatus.isShow = ReadBool(values, GetString(8120), QBottomStatus.isShow);
            QStartStatus.isShow = ReadBool(values, GetString(8138), QStartStatus.isShow);

            QEndStatus.isShow = ReadBool(values, GetString(8154), QEndStatus.isShow);
            CurVelStatus.isShow = ReadBool(values, GetString(8166), CurVelStatus.isShow);
            CurDirStatus.isShow = ReadBool(values, GetString(8182), CurDirStatus.isShow);
            VboatStatus.isShow = ReadBool(values, GetString(8198), VboatStatus.isShow);
            DirVboatStatus.isShow = ReadBool(values, GetString(8212), DirVboatStatus.isShow);
            DistrackStatus.isShow = ReadBool(values, GetString(8232), DistrackStatus.isShow);
            DislineStatus.isShow = ReadBool(values, GetString(8252), DislineStatus.isShow);
            DrtrackStatus.isShow = ReadBool(values, GetString(8270), DrtrackStatus.isShow);
            LongitudeStatus.isShow = ReadBool(values, GetString(8288), LongitudeStatus.isShow);
            LatitudeStatus.isShow = ReadBool(values, GetString(8310), LatitudeStatus.isShow);

            BlankStatus.isShow = ReadBool(values, GetString(8414), BlankStatus.isShow);
            BinsNumStatus.isShow = ReadBool(values, GetString(8428), BinsNumStatus.isShow);
            CellSizeStatus.isShow = ReadBool(values, GetString(8446), CellSizeStatus.isShow);
            SurfaceBinsNumStatus.isShow = ReadBool(values, GetString(8466), SurfaceBinsNumStatus.isShow);
            SurfaceCellSizeStatus.isShow = ReadBool(values, GetString(8498), SurfaceCellSizeStatus.isShow);
            FuzzySpeedStatus.isShow = ReadBool(values, GetString(8532), FuzzySpeedStatus.isShow);
            GroupBytesStatus.isShow = ReadBool(values, GetString(8726), GroupBytesStatus.isShow);

            WidthStatus.isShow = ReadBool(values, GetString(8750), WidthStatus.isShow);
            SumAreaStatus.isShow = ReadBool(values, GetString(8764), SumAreaStatus.isShow);
            QPerSStatus.isShow = ReadBool(values, GetString(8782), QPerSStatus.isShow);
            StartDisStatus.isShow = ReadBool(values, GetString(8796), StartDisStatus.isShow);
            StartVelStatus.isShow = ReadBool(values, GetString(8816), StartVelStatus.isShow);
            StartDepthStatus.isShow = ReadBool(values, GetString(8836), StartDepthStatus.isShow);
            StartAreaStatus.isShow = ReadBool(values, GetString(8860), StartAreaStatus.isShow);
            EndDisStatus.isShow = ReadBool(values, GetString(8882), EndDisStatus.isShow);
            EndVelStatus.isShow = ReadBool(values, GetString(8898), EndVelStatus.isShow);
            EndDepthStatus.isShow = ReadBool(values, GetString(8914), EndDepthStatus.isShow);
            EndAreaStatus.isShow = ReadBool(values, GetString(8934), EndAreaStatus.isShow);

            DeviceModelStatus.isShow = ReadBool(values, GetString(8952), DeviceModelStatus.isShow);
            DeviceSerialNumStatus.isShow = ReadBool(values, GetString(8978), DeviceSerialNumStatus.isShow);
            DspVersionStatus.isShow = ReadBool(values, GetString(9012), DspVersionStatus.isShow);
            FpgaVersionStatus.isShow = ReadBool(values, GetString(9036), FpgaVersionStatus.isShow);
            WaterLevelStatus.isShow = ReadBool(values, GetString(9062), WaterLevelStatus.isShow);
            // The stored voltage choice is read only for devices that pass the same frequency and
            // version test as the constructor; for any other device the item is forced off
            // whatever the file says. A version that does not parse counts as failing the test.
            VoltageStatus.isShow = IFlowSys.Frequency == GetString(7836) && IsDspVersionAtLeast(5.31)
                ? ReadBool(values, GetString(9086), VoltageStatus.isShow)
                : false;

            // The order of these reads does not matter, because each one looks up its own key in
            // the map; VerticalDepthStatus is read last here but written near the top by
            // SaveParam.
            ImpulseNumToWaterStatus.isShow = ReadBool(values, GetString(8556), ImpulseNumToWaterStatus.isShow);
            ImpulseNumToEarthStatus.isShow = ReadBool(values, GetString(8594), ImpulseNumToEarthStatus.isShow);
            PingNumOfFifthBeamStatus.isShow = ReadBool(values, GetString(8632), PingNumOfFifthBeamStatus.isShow);
            PingSurfaceStatus.isShow = ReadBool(values, GetString(8672), PingSurfaceStatus.isShow);
            TimeBetPingsStatus.isShow = ReadBool(values, GetString(8698), TimeBetPingsStatus.isShow);
            VerticalDepthStatus.isShow = ReadBool(values, GetString(8048), VerticalDepthStatus.isShow);

            return true;
        }

        /// <summary>
        /// Scans the file line by line and returns the key/value pairs found under every header
        /// whose name matches sectionName, ignoring case. If the section is absent, the map is
        /// empty and every ReadBool call falls back to its default.
        /// </summary>
        private Dictionary<string, string> LoadSectionValues(string sectionName)
        {
            // Keys are compared ignoring case, so a key written with different capitalisation
            // still matches the string from GetString.
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string currentSection = string.Empty;

            // The file is read in full on each call. Lines before the first header belong to an
            // empty section name.
            foreach (string rawLine in File.ReadAllLines(displayfilePath))
            {
                // Trimming lets indented lines, and lines with trailing spaces, be matched by the
                // prefix, suffix and key tests below.
                string line = rawLine.Trim();

                // Blank lines and lines that begin with either of two marker strings are skipped,
                // whatever section they sit in.
                if (line.Length == 0 || line.StartsWith(GetString(9104)) || line.StartsWith(GetString(9110)))
                {
                    continue;
                }

                // A header changes the current section. If the same section name appears twice,
                // the lines under both headers are collected.
                if (line.StartsWith(GetString(9116)) && line.EndsWith(GetString(9122)))
                {
                    // One character is removed from each end and the rest trimmed, so spaces just
                    // inside the two markers do not become part of the section name.
                    currentSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }

                if (!currentSection.Equals(sectionName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Only the first '=' splits the line, so a value may itself contain '='; for
                // example, "a=b=c" gives key "a" and value "b=c".
                int equalsIndex = line.IndexOf('=');
                // Lines with no '=' (index -1) or with nothing before it (index 0, as in "=True")
                // are ignored.
                if (equalsIndex <= 0)
                {
                    continue;
                }

                string key = line.Substring(0, equalsIndex).Trim();
                string value = line.Substring(equalsIndex + 1).Trim();
                // Indexer assignment means a repeated key does not throw; the last occurrence in
                // the file wins.
                values[key] = value;
            }

            return values;
        }

        /// <summary>
        /// Compares the DSP version as a decimal number rather than as a list of version parts. For
        /// example, "5.4" gives 5.4, which passes against 5.31; "5.3" gives 5.30, which fails; and
        /// "5.100" gives 5.1, which also fails. NumberStyles.Float allows surrounding whitespace, a
        /// sign, a decimal point and an exponent, but not thousands separators. A null version
        /// string makes TryParse return false.
        /// </summary>
        private static bool IsDspVersionAtLeast(double minVersion)
        {
            double version;
            return double.TryParse(IFlowSys.DSPSoftVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out version)
                && version >= minVersion;
        }

        /// <summary>
        /// Returns the stored boolean only when the key exists and its text is a valid boolean.
        /// bool.TryParse ignores case, so "true" and "FALSE" are accepted, but text such as "1",
        /// "yes" or an empty value returns defaultValue.
        /// </summary>
        private static bool ReadBool(Dictionary<string, string> values, string key, bool defaultValue)
        {
            string value;
            bool parsedValue;
            if (values.TryGetValue(key, out value) && bool.TryParse(value, out parsedValue))
            {
                return parsedValue;
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns true after all flags have been written, and false if any step throws. The
        /// exception itself is discarded, so callers learn only that the save failed.
        /// </summary>
        public virtual bool SaveParam()
        {
            try
            {
                // Emptying the file first creates it if it is missing and removes any keys or
                // sections that this method does not write. Because this happens before any value
                // is written, a later failure can leave the file empty or partly written.
                File.WriteAllText(displayfilePath, "");
                INIClass iF = new INIClass(displayfilePath);
                string str = "";
                // This is the same section id that LoadParam reads, so the saved values are found
                // again on the next load.
                str = GetString(7858);
                // bool.ToString produces "True" or "False", which ReadBool parses back to the same
                // value.
                iF.WriteValue(str, GetString(7888), OrigPingNumStatus.isShow.ToString());
                iF.WriteValue(str, GetString(7914), PingNumStatus.isShow.ToString());
                iF.WriteValue(str, GetString(7932), ValidPingStatus.isShow.ToString());
                iF.WriteValue(str, GetString(7954), BadPingStatus.isShow.ToString());
                iF.WriteValue(str, GetString(7972), ValidCellStatus.isShow.ToString());

                iF.WriteValue(str, GetString(7994), CurTimeStatus.isShow.ToString());
                iF.WriteValue(str, GetString(162), TimeStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8012), StartTimeStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8034), HmeanStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8048), VerticalDepthStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8078), QTotalStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8094), QTopStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8106), QRealStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8120), QBottomStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8138), QStartStatus.isShow.ToString());

                iF.WriteValue(str, GetString(8154), QEndStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8166), CurVelStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8182), CurDirStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8198), VboatStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8212), DirVboatStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8232), DistrackStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8252), DislineStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8270), DrtrackStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8288), LongitudeStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8310), LatitudeStatus.isShow.ToString());

                iF.WriteValue(str, GetString(8330), HeadingStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8348), PitchStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8362), RollStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8374), TemperatureStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8400), DadcpStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8414), BlankStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8428), BinsNumStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8446), CellSizeStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8466), SurfaceBinsNumStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8498), SurfaceCellSizeStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8532), FuzzySpeedStatus.isShow.ToString());

                iF.WriteValue(str, GetString(8556), ImpulseNumToWaterStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8594), ImpulseNumToEarthStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8632), PingNumOfFifthBeamStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8672), PingSurfaceStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8698), TimeBetPingsStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8726), GroupBytesStatus.isShow.ToString());

                iF.WriteValue(str, GetString(8750), WidthStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8764), SumAreaStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8782), QPerSStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8796), StartDisStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8816), StartVelStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8836), StartDepthStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8860), StartAreaStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8882), EndDisStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8898), EndVelStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8914), EndDepthStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8934), EndAreaStatus.isShow.ToString());

                iF.WriteValue(str, GetString(8952), DeviceModelStatus.isShow.ToString());
                iF.WriteValue(str, GetString(8978), DeviceSerialNumStatus.isShow.ToString());
                iF.WriteValue(str, GetString(9012), DspVersionStatus.isShow.ToString());
                iF.WriteValue(str, GetString(9036), FpgaVersionStatus.isShow.ToString());
                iF.WriteValue(str, GetString(9062), WaterLevelStatus.isShow.ToString());
                // The voltage flag is written for every device, but LoadParam uses the stored
                // value only when the frequency and version test passes, and forces it off
                // otherwise.
                iF.WriteValue(str, GetString(9086), VoltageStatus.isShow.ToString());
            }
            catch
            {
                // The bare catch turns any exception from the file write or from INIClass into a
                // false return.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns every item off, including VoltageStatus and WaterLevelStatus, in memory only;
        /// nothing is saved until SaveParam is called. A LoadParam call made afterwards falls back
        /// to these false values for any key it cannot read.
        /// </summary>
        public virtual void ParamStatusReset()
        {
            OrigPingNumStatus.isShow = false;
            PingNumStatus.isShow = false;
            ValidPingStatus.isShow = false;
            BadPingStatus.isShow = false;
            ValidCellStatus.isShow = false;

            CurTimeStatus.isShow = false;
            TimeStatus.isShow = false;
            StartTimeStatus.isShow = false;
            HeadingStatus.isShow = false;
            PitchStatus.isShow = false;
            RollStatus.isShow = false;
            TemperatureStatus.isShow = false;
            DadcpStatus.isShow = false;
            QTotalStatus.isShow = false;
            QTopStatus.isShow = false;
            QRealStatus.isShow = false;
            QBottomStatus.isShow = false;
            QStartStatus.isShow = false;

            QEndStatus.isShow = false;
            CurVelStatus.isShow = false;
            CurDirStatus.isShow = false;
            VboatStatus.isShow = false;
            DirVboatStatus.isShow = false;
            HmeanStatus.isShow = false;
            DistrackStatus.isShow = false;
            DislineStatus.isShow = false;
            DrtrackStatus.isShow = false;
            LongitudeStatus.isShow = false;
            LatitudeStatus.isShow = false;

            BlankStatus.isShow = false;
            BinsNumStatus.isShow = false;
            CellSizeStatus.isShow = false;
            SurfaceBinsNumStatus.isShow = false;
            SurfaceCellSizeStatus.isShow = false;
            FuzzySpeedStatus.isShow = false;
            GroupBytesStatus.isShow = false;

            WidthStatus.isShow = false;
            SumAreaStatus.isShow = false;
            QPerSStatus.isShow = false;
            StartDisStatus.isShow = false;
            StartVelStatus.isShow = false;
            StartDepthStatus.isShow = false;
            StartAreaStatus.isShow = false;
            EndDisStatus.isShow = false;
            EndVelStatus.isShow = false;
            EndDepthStatus.isShow = false;
            EndAreaStatus.isShow = false;

            ImpulseNumToWaterStatus.isShow = false;
            ImpulseNumToEarthStatus.isShow = false;
            PingNumOfFifthBeamStatus.isShow = false;
            PingSurfaceStatus.isShow = false;
            TimeBetPingsStatus.isShow = false;
            VerticalDepthStatus.isShow = false;

            DeviceModelStatus.isShow = false;
            DeviceSerialNumStatus.isShow = false;
            DspVersionStatus.isShow = false;
            FpgaVersionStatus.isShow = false;
            VoltageStatus.isShow = false;
            WaterLevelStatus.isShow = false;
        }
        /// <summary>
        /// Called at the start of the constructor, before any field is created.
        /// </summary>
        internal static void DispNameVersion()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.Jv0Am3IzXJ200();
        }
        /// <summary>
        /// Maps a numeric id to a string. Every section name, key and marker string in this class
        /// is obtained this way, so changing the id used for one flag in only one of LoadParam and
        /// SaveParam breaks the round trip for that flag.
        /// </summary>
        internal static string GetString(int id)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }

}
