/*
 * Reads and writes this class's string parameter fields to an INI file, and builds several
 * comma-separated command strings. LoadParam and SaveParam use the same section and key for each
 * field, so a file written by SaveParam loads back into the same fields. GetTFCommand and
 * GetMTCommand split a DateTime into integer parts and pass them to SetTF and SetMT, returning
 * whatever string those produce. SetTB formats a time of day itself. GetUDCommand and GetUFCommand
 * take their byte count from IFlowSys.UpdateFileBytes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HCollector.FunctionClass;

namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        //加载参数
        public bool LoadParam(string filePath)
        {
            // Returns true only when the file exists and every read completes; a missing file or
            // any exception gives false.
            string sSection;
            INIClass iflowini;

            try
            {
                // When the file is absent the method returns false before any field is touched, so
                // the object keeps its earlier values.
                if ((File.Exists(filePath) == true))
                {
                    // If an exception is thrown partway through the reads below, the fields
                    // already read keep their new values and the rest keep their old ones, since
                    // nothing is rolled back.
                    iflowini = new INIClass(filePath);
                    // Each section and key pair here must match the one SaveParam writes, or a
                    // saved value will not come back into the same field.
                    sSection = "B参数";
                    BP = iflowini.IniReadValue(sSection, "BP");

                    sSection = "通讯参数";
                    CR = iflowini.IniReadValue(sSection, "CR");
                    CS = iflowini.IniReadValue(sSection, "CS");

                    sSection = "转发参数";
                    EA = iflowini.IniReadValue(sSection, "EA");
                    EC = iflowini.IniReadValue(sSection, "EC");
                    ED = iflowini.IniReadValue(sSection, "ED");
                    EH = iflowini.IniReadValue(sSection, "EH");
                    EP = iflowini.IniReadValue(sSection, "EP");
                    ER = iflowini.IniReadValue(sSection, "ER");
                    ES = iflowini.IniReadValue(sSection, "ES");
                    ET = iflowini.IniReadValue(sSection, "ET");
                    EU = iflowini.IniReadValue(sSection, "EU");
                    EX = iflowini.IniReadValue(sSection, "EX");
                    EZ = iflowini.IniReadValue(sSection, "EZ");

                    sSection = "参数参数";
                    ME = iflowini.IniReadValue(sSection, "ME");
                    MM = iflowini.IniReadValue(sSection, "MM");
                    MR = iflowini.IniReadValue(sSection, "MR");

                    sSection = "P参数";
                    PA = iflowini.IniReadValue(sSection, "PA");
                    PC = iflowini.IniReadValue(sSection, "PC");
                    PS = iflowini.IniReadValue(sSection, "PS");

                    sSection = "T参数";
                    TB = iflowini.IniReadValue(sSection, "TB");
                    TC = iflowini.IniReadValue(sSection, "TC");
                    TE = iflowini.IniReadValue(sSection, "TE");
                    TF = iflowini.IniReadValue(sSection, "TF");
                    TP = iflowini.IniReadValue(sSection, "TP");
                    TS = iflowini.IniReadValue(sSection, "TS");

                    sSection = "W参数";
                    WC = iflowini.IniReadValue(sSection, "WC");
                    WD = iflowini.IniReadValue(sSection, "WD");
                    WE = iflowini.IniReadValue(sSection, "WE");
                    WF = iflowini.IniReadValue(sSection, "WF");
                    WM = iflowini.IniReadValue(sSection, "WM");
                    WN = iflowini.IniReadValue(sSection, "WN");
                    WP = iflowini.IniReadValue(sSection, "WP");
                    WS = iflowini.IniReadValue(sSection, "WS");
                    WV = iflowini.IniReadValue(sSection, "WV");

                    sSection = "Z参数";
                    ZD = iflowini.IniReadValue(sSection, "ZD");
                    ZP = iflowini.IniReadValue(sSection, "ZP");
                    // KP is read from the Z参数 section, not a section of its own, and SaveParam
                    // writes it to the same place.
                    KP = iflowini.IniReadValue(sSection, "KP");

                    sSection = "G参数";
                    GT = iflowini.IniReadValue(sSection, "GT");

                    sSection = "Q参数";
                    QA = iflowini.IniReadValue(sSection, "QA");
                    QB = iflowini.IniReadValue(sSection, "QB");
                    QC = iflowini.IniReadValue(sSection, "QC");
                    QD = iflowini.IniReadValue(sSection, "QD");
                    QG = iflowini.IniReadValue(sSection, "QG");
                    QH = iflowini.IniReadValue(sSection, "QH");
                    QK = iflowini.IniReadValue(sSection, "QK");
                    QL = iflowini.IniReadValue(sSection, "QL");
                    QM = iflowini.IniReadValue(sSection, "QM");
                    QN = iflowini.IniReadValue(sSection, "QN");
                    QR = iflowini.IniReadValue(sSection, "QR");
                    QS = iflowini.IniReadValue(sSection, "QS");
                    QV = iflowini.IniReadValue(sSection, "QV");
                    QE = iflowini.IniReadValue(sSection, "QE");
                    // Reaching here means all reads in this block ran without throwing; the values
                    // read are stored as they are, with no range or format check.
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // The exception is swallowed, so callers see only false and cannot tell a read
                // failure from a missing file.
                return false;
            }
        }

        /// <summary>
        /// Writes every parameter field to filePath under the same sections and keys that LoadParam
        /// reads, returning false if any step throws.
        /// </summary>
        public bool SaveParam(string filePath)
        {
            try
            {
                // The existing file at filePath is handed to MyFile.DelFileCtrl before any key is
                // written.
                MyFile.DelFileCtrl(filePath, "");
                // Only iStep 0 matches a case, so the writes below run once per call and
                // iterations 1 and 2 do nothing.
                for (int iStep = 0; iStep < 3; iStep++)
                {
                    switch (iStep)
                    {
                        case 0:
                            //保存文件内容信息
                            INIClass iniFile = new INIClass(filePath);
                            // The write order and section grouping mirror LoadParam; when adding a
                            // field, put it in both methods under the same section and key.
                            string sSection = "B参数";
                            iniFile.IniWriteValue(sSection, "BP", BP);

                            sSection = "通讯参数";
                            iniFile.IniWriteValue(sSection, "CR", CR);
                            iniFile.IniWriteValue(sSection, "CS", CS);

                            sSection = "转发参数";
                            iniFile.IniWriteValue(sSection, "EA", EA);
                            iniFile.IniWriteValue(sSection, "EC", EC);
                            iniFile.IniWriteValue(sSection, "ED", ED);
                            iniFile.IniWriteValue(sSection, "EH", EH);
                            iniFile.IniWriteValue(sSection, "EP", EP);
                            iniFile.IniWriteValue(sSection, "ER", ER);
                            iniFile.IniWriteValue(sSection, "ES", ES);
                            iniFile.IniWriteValue(sSection, "ET", ET);
                            iniFile.IniWriteValue(sSection, "EU", EU);
                            iniFile.IniWriteValue(sSection, "EX", EX);
                            iniFile.IniWriteValue(sSection, "EZ", EZ);

                            sSection = "参数参数";
                            iniFile.IniWriteValue(sSection, "ME", ME);
                            iniFile.IniWriteValue(sSection, "MM", MM);
                            iniFile.IniWriteValue(sSection, "MR", MR);

                            sSection = "P参数";
                            iniFile.IniWriteValue(sSection, "PA", PA);
                            iniFile.IniWriteValue(sSection, "PC", PC);
                            iniFile.IniWriteValue(sSection, "PS", PS);

                            sSection = "T参数";
                            iniFile.IniWriteValue(sSection, "TB", TB);
                            iniFile.IniWriteValue(sSection, "TC", TC);
                            iniFile.IniWriteValue(sSection, "TE", TE);
                            iniFile.IniWriteValue(sSection, "TF", TF);
                            iniFile.IniWriteValue(sSection, "TP", TP);
                            iniFile.IniWriteValue(sSection, "TS", TS);

                            sSection = "W参数";
                            iniFile.IniWriteValue(sSection, "WC", WC);
                            iniFile.IniWriteValue(sSection, "WD", WD);
                            iniFile.IniWriteValue(sSection, "WE", WE);
                            iniFile.IniWriteValue(sSection, "WF", WF);
                            iniFile.IniWriteValue(sSection, "WM", WM);
                            iniFile.IniWriteValue(sSection, "WN", WN);
                            iniFile.IniWriteValue(sSection, "WP", WP);
                            iniFile.IniWriteValue(sSection, "WS", WS);
                            iniFile.IniWriteValue(sSection, "WV", WV);

                            sSection = "Z参数";
                            iniFile.IniWriteValue(sSection, "ZD", ZD);
                            iniFile.IniWriteValue(sSection, "ZP", ZP);
                            // KP goes under the Z参数 section, matching where LoadParam looks for
                            // it.
                            iniFile.IniWriteValue(sSection, "KP", KP);

                            sSection = "G参数";
                            iniFile.IniWriteValue(sSection, "GT", GT);

                            sSection = "Q参数";
                            iniFile.IniWriteValue(sSection, "QA", QA);
                            iniFile.IniWriteValue(sSection, "QB", QB);
                            iniFile.IniWriteValue(sSection, "QC", QC);
                            iniFile.IniWriteValue(sSection, "QD", QD);
                            iniFile.IniWriteValue(sSection, "QG", QG);
                            iniFile.IniWriteValue(sSection, "QH", QH);
                            iniFile.IniWriteValue(sSection, "QK", QK);
                            iniFile.IniWriteValue(sSection, "QL", QL);
                            iniFile.IniWriteValue(sSection, "QM", QM);
                            iniFile.IniWriteValue(sSection, "QN", QN);
                            iniFile.IniWriteValue(sSection, "QR", QR);
                            iniFile.IniWriteValue(sSection, "QS", QS);
                            iniFile.IniWriteValue(sSection, "QV", QV);
                            iniFile.IniWriteValue(sSection, "QE", QE);
                            break;
                    }
                }
                // True means every write call returned without throwing.
                return true;
            }
            catch
            {
                // Any keys written before a failure stay in the file, so a false result can leave
                // a partly written file.
                return false;
            }
        }

        /// <summary>
        /// Breaks TFTime into a two-digit year plus month, day, hour, minute and second as
        /// integers, then returns the string SetTF builds from them.
        /// </summary>
        public string GetTFCommand(DateTime TFTime)
        {
            //开启总流量
            int iTemp, iYear, iMonth, iDay, iHour, iMinute, iScend;

            iTemp = TFTime.Year;
            // Drops the first two characters of the year, so 2024 becomes "24" and then the
            // integer 24; this assumes a four-digit year.
            iYear = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().Substring(2));
            iTemp = TFTime.Month;
            // Padding to two characters has no effect on the integer result: month 3 becomes "03"
            // and parses back to 3, so any zero-padding for the command must come from SetTF.
            iMonth = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            iTemp = TFTime.Day;
            iDay = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            iTemp = TFTime.Hour;
            iHour = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            iTemp = TFTime.Minute;
            iMinute = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            iTemp = TFTime.Second;
            iScend = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            // The six parts are passed in year, month, day, hour, minute, second order.
            return this.SetTF(iYear, iMonth, iDay, iHour, iMinute, iScend);
        }

        /// <summary>
        /// Same decomposition as GetTFCommand but stops at the hour; minutes and seconds of MTTime
        /// are ignored.
        /// </summary>
        public string GetMTCommand(DateTime MTTime)
        {
            //时间参数
            int iTemp, iYear, iMonth, iDay, iHour;

            iTemp = MTTime.Year;
            // As in GetTFCommand, 2031 gives "31" and so the year 31.
            iYear = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().Substring(2));
            iTemp = MTTime.Month;
            iMonth = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            iTemp = MTTime.Day;
            iDay = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            iTemp = MTTime.Hour;
            iHour = HCollector.FunctionClass.Parse.Str2Integer(iTemp.ToString().PadLeft(2, '0'));
            // The four parts are passed to SetMT in year, month, day, hour order.
            return this.SetMT(iYear, iMonth, iDay, iHour);
        }

        /// <summary>
        /// Builds a six-token comma-separated string: a fixed opening token, then hour, minute,
        /// second and hundredth as two-character text, then a fixed closing token.
        /// </summary>
        public string SetTB(double hour, double munite, double second, double hundredth)
        {
            //参数定义
            string Time1, Time2, Time3, Time4, TimeS, TimeE;

            Time1 = "";
            Time2 = "";
            Time3 = "";
            Time4 = "";
            TimeS = "";
            TimeE = "";

            // The opening and closing tokens are fixed literals and do not depend on the
            // arguments.
            Time1 = "3B";
            // Each part has its own range check, and a value outside that range is written as FF
            // in place of digits.
            if (hour >= 0 && hour <= 23)
            {
                Time2 = hour.ToString().PadLeft(2, '0');
            }
            else
            {
                // Only this token is replaced; the other parts are still formatted from their own
                // values.
                Time2 = "FF";
            }
            if (munite >= 0 && munite <= 59)
            {
                Time3 = munite.ToString().PadLeft(2, '0');
            }
            else
            {
                Time3 = "FF";
            }
            if (second >= 0 && second <= 59)
            {
                Time4 = second.ToString().PadLeft(2, '0');
            }
            else
            {
                Time4 = "FF";
            }
            // Hundredths accept 0 to 99, so 100 or -1 both give FF.
            if (hundredth >= 0 && hundredth <= 99)
            {
                TimeE = hundredth.ToString().PadLeft(2, '0');
            }
            else
            {
                TimeE = "FF";
            }
            TimeS = "3C";
            // Traced example: SetTB(7, 5, 30, 120) gives "3B,07,05,30,FF,3C", because 120 is out
            // of range and becomes FF.
            return Time1 + "," + Time2 + "," + Time3 + "," + Time4 + "," + TimeE + "," + TimeS;
        }

        /// <summary>
        /// Returns "UD," followed by the update file's byte count plus 4 and a trailing comma; for
        /// example, a 1000-byte update gives "UD,1004,".
        /// </summary>
        public string GetUDCommand()
        {
            //参数定义
            int bytecount;
            // IFlowSys.UpdateFileBytes must already be set before this call, because reading
            // Length on a null array throws here and nothing in this method catches it.
            bytecount = IFlowSys.UpdateFileBytes.Length + 4;
            //命令文本
            return "UD" + "," + bytecount.ToString() + ",";
        }

        /// <summary>
        /// Same layout and count as GetUDCommand, with only the leading "UF" different; a 1000-byte
        /// update gives "UF,1004,".
        /// </summary>
        public string GetUFCommand()
        {
            //参数定义
            int bytecount;
            bytecount = IFlowSys.UpdateFileBytes.Length + 4;
            //命令文本
            return "UF" + "," + bytecount.ToString() + ",";
        }
    }
}
