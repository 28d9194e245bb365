/*
 * Writes a default INI configuration when no file exists yet at the program directory's config
 * path, and does nothing if one already exists. A single LastConfig writer is created for that
 * path and receives section, key and value triples in a fixed order. These cover the current
 * language, the startup-mode entry and hot-key flag, and 53 command entries copied from
 * iHFlowSys.Command. Then come 18 entries with empty values in a second section and an empty
 * workspace directory entry. Values are read from iHFlowSys when the method runs, so the file
 * records whatever those settings hold at that moment.
 */
using iHCollector.DataStruct;

using System.Windows.Forms;

namespace iHCollector.Functions
{
    public class LastConfigFile
    {
        /// <summary>
        /// 最后一次打开主程序的参数
        /// </summary>
        public void CreatLastConfig()
        {
            string path = null;

            // The startup directory and Name.IniDataPath are joined by plain string concatenation;
            // no path separator is inserted here.
            path = Application.StartupPath + Name.IniDataPath;
            if (System.IO.File.Exists(path))
            {
                // An existing file is left as it is, never overwritten or merged, so a file that
                // lacks some of the keys below keeps lacking them.
                return;
            }

            // The writer is constructed only after the file is known to be missing, and every
            // write below goes through this one instance and path.
            FCollector.Functions.LastConfig config = new FCollector.Functions.LastConfig(path);
            string section = Name.LastConfig;

            string Key = Name.Language;
            // The language is stored as the ToString text of iHFlowSys.CurrentLanguage, so its
            // written form depends on that value's type.
            string Val = iHFlowSys.CurrentLanguage.ToString();
            config.INIWriteValue(section, Key, Val);

            section = Name.Setting;
            Key = Name.HotKey;
            // This entry is always set to Name.Normal, whatever iHFlowSys.UseHotKey holds; that
            // flag is written separately just below.
            Val = Name.Normal;
            config.INIWriteValue(section, Key, Val);   //"启动程序进入的模式，0：普通；1：热键；2：普通+工程；3：自动"
            // Name.HotKey is reused here as a section name, while just above it is a key inside
            // the Setting section.
            section = Name.HotKey;
            Key = Name.UseHotKey;
            Val = iHFlowSys.UseHotKey.ToString();
            config.INIWriteValue(section, Key, Val);

            // This section name comes from UI.Command rather than Name. Every key from here
            // through TS is written under it, and each value is copied unchanged from the matching
            // ini_ field of iHFlowSys.Command.
            section = UI.Command;

            // Each entry repeats the same three steps: reassign Key, reassign Val, write. Adding a
            // command means adding one more block that pairs a Name key with its ini_ field;
            // nothing else in this method tracks the list.
            Key = Name.BP;
            Val = iHFlowSys.Command.ini_BP;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.CB;
            Val = iHFlowSys.Command.ini_CB;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.CL;
            Val = iHFlowSys.Command.ini_CL;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.CR;
            Val = iHFlowSys.Command.ini_CR;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.EC;
            Val = iHFlowSys.Command.ini_EC;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.ED;
            Val = iHFlowSys.Command.ini_ED;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.ES;
            Val = iHFlowSys.Command.ini_ES;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.ET;
            Val = iHFlowSys.Command.ini_ET;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.EX;
            Val = iHFlowSys.Command.ini_EX;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.EZ;
            Val = iHFlowSys.Command.ini_EZ;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IA;
            Val = iHFlowSys.Command.ini_IA;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IB;
            Val = iHFlowSys.Command.ini_IB;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IE;
            Val = iHFlowSys.Command.ini_IE;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IF;
            Val = iHFlowSys.Command.ini_IF;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IO;
            Val = iHFlowSys.Command.ini_IO;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IQ;
            Val = iHFlowSys.Command.ini_IQ;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IS;
            Val = iHFlowSys.Command.ini_IS;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IU;
            Val = iHFlowSys.Command.ini_IU;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IV;
            Val = iHFlowSys.Command.ini_IV;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.IZ;
            Val = iHFlowSys.Command.ini_IZ;
            config.INIWriteValue(section, Key, Val);
                      
            // The W group continues the same command section with ten entries, WA through WV.
            Key = Name.WA;
            Val = iHFlowSys.Command.ini_WA;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WC;
            Val = iHFlowSys.Command.ini_WC;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WD;
            Val = iHFlowSys.Command.ini_WD;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WF;
            Val = iHFlowSys.Command.ini_WF;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WN;
            Val = iHFlowSys.Command.ini_WN;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WP;
            Val = iHFlowSys.Command.ini_WP;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WQ;
            Val = iHFlowSys.Command.ini_WQ;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WR;
            Val = iHFlowSys.Command.ini_WR;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WS;
            Val = iHFlowSys.Command.ini_WS;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.WV;
            Val = iHFlowSys.Command.ini_WV;
            config.INIWriteValue(section, Key, Val);
                     
            // The P group has four entries, followed by the numbered PT entries.
            Key = Name.PA;
            Val = iHFlowSys.Command.ini_PA;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PC;
            Val = iHFlowSys.Command.ini_PC;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PD;
            Val = iHFlowSys.Command.ini_PD;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PS;
            Val = iHFlowSys.Command.ini_PS;
            config.INIWriteValue(section, Key, Val);
                      
            // The PT numbers run 11 to 18, then 20 to 22, then 30 and 31, and no entry is written
            // for the numbers skipped between them.
            Key = Name.PT11;
            Val = iHFlowSys.Command.ini_PT11;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT12;
            Val = iHFlowSys.Command.ini_PT12;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT13;
            Val = iHFlowSys.Command.ini_PT13;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT14;
            Val = iHFlowSys.Command.ini_PT14;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT15;
            Val = iHFlowSys.Command.ini_PT15;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT16;
            Val = iHFlowSys.Command.ini_PT16;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT17;
            Val = iHFlowSys.Command.ini_PT17;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT18;
            Val = iHFlowSys.Command.ini_PT18;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT20;
            Val = iHFlowSys.Command.ini_PT20;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT21;
            Val = iHFlowSys.Command.ini_PT21;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT22;
            Val = iHFlowSys.Command.ini_PT22;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT30;
            Val = iHFlowSys.Command.ini_PT30;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.PT31;
            Val = iHFlowSys.Command.ini_PT31;
            config.INIWriteValue(section, Key, Val);
                      
            // VP and the five T entries are the last six writes under the command section.
            Key = Name.VP;
            Val = iHFlowSys.Command.ini_VP;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.TE;
            Val = iHFlowSys.Command.ini_TE;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.TF;
            Val = iHFlowSys.Command.ini_TF;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.TN;
            Val = iHFlowSys.Command.ini_TN;
            config.INIWriteValue(section, Key, Val);
                      
            Key = Name.TP;
            Val = iHFlowSys.Command.ini_TP;
            config.INIWriteValue(section, Key, Val);
                      
            // TS is the final command entry, so the command section holds 53 keys in all.
            Key = Name.TS;
            Val = iHFlowSys.Command.ini_TS;
            config.INIWriteValue(section, Key, Val);
           
            // This second section reuses the same key names but writes only the first 18 of them,
            // BP through IU. IV, IZ and every W, P, PT, VP and T key get no entry here.
            section = Name.StrTyp;

            Key = Name.BP;
            // Every value in this section is the empty string and is not copied from iHFlowSys.
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.CB;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.CL;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.CR;
            Val = "";
            config.INIWriteValue(section, Key, Val);
            
            Key = Name.EC;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.ED;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.ES;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.ET;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.EX;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.EZ;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.IA;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.IB;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.IE;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.IF;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.IO;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.IQ;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            Key = Name.IS;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            // IU is the last key written under Name.StrTyp.
            Key = Name.IU;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            // The workspace section receives a single Dir key with an empty value, and this is the
            // final write to the file.
            section = Name.WorkSpace;
            Key = Name.Dir;
            Val = "";
            config.INIWriteValue(section, Key, Val);

            // Nothing is returned to the caller, either here or on the early exit when the file
            // already exists.
            return;
        }
    }
}
