/*
 * Moves project parameters between this form and a project.lua config file. GetValueByProjectFile
 * fills text boxes, the coordinate-system combo box and two lock checkboxes from keyed entries in
 * iflowSendCMD.SendCMD. It reads a missing key as empty text, then may run the unit-change and set
 * handlers. WriteValue goes the other way, writing iflowSendCMD's properties under named keys in a
 * given section. The shared flags IsUDiskOrigin and IsUDiskResult steer both methods: which
 * controls receive local coordinate and elevation, whether some keys are blanked on write, and
 * whether LevelType and TransmitFrequency come from iHFlowSys.Param.
 */
using System.Windows.Forms;
using iHCollector.DataStruct;
using System;
using System.Linq;
using FCollector.Functions;
using iHCollector.Functions;
using System.IO;
using FCollector.DataStruct;
using System.Linq.Expressions;
using static NPOI.HSSF.Util.HSSFColor;

namespace solviRio.SystemSet
{
    public partial class UserParamForm : Form
    {
        /// <summary>
        /// Each lookup takes the first SendCMD entry whose KeyString equals the key exactly, using
        /// case-sensitive string ==. A duplicated key keeps its earliest entry, and a missing key
        /// becomes empty text through ConvertNullToString. The two handler calls come after the
        /// field loads, so they see the loaded values.
        /// </summary>
        private void GetValueByProjectFile()
        {
            // Values are copied as raw text. Nothing is parsed or validated here, so a malformed
            // date or number shows up as typed.
            this.txt_DataSurveyDate.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "DataSurveyDate").ToList().FirstOrDefault());//数据采集日期
            this.txt_DataPlaceTheory.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "DataPlaceTheory").ToList().FirstOrDefault());//工区单元
            this.txt_Workforce.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "Workforce").ToList().FirstOrDefault());//作业队伍
            this.txt_DataSurveyor.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "DataSurveyor").ToList().FirstOrDefault());//采集员
            this.txt_ProjectName.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ProjectName").ToList().FirstOrDefault());//工程名称
            this.txtAreaRegion.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "AreaRegion").ToList().FirstOrDefault());//区域

            this.txt_ObserveName.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ObserveName").ToList().FirstOrDefault());//剖面名
            this.txt_ObserveAzimuth.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ObserveAzimuth").ToList().FirstOrDefault());//测网方位

            // Origin coordinates stay as text, so a non-numeric stored value reaches the box
            // unchanged.
            this.txt_X_Origin_Coord.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "X_Origin_Coord").ToList().FirstOrDefault());//接地电极中心点X坐标
            this.txt_Y_Origin_Coord.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "Y_Origin_Coord").ToList().FirstOrDefault());//接地电极中心点Y坐标
            // A missing "CoordSys" entry is read as an empty string. A value that is not in the
            // combo box list gives IndexOf -1, which clears the selection.
            this.comboBox_CoordSys.SelectedIndex = comboBox_CoordSys.Items.IndexOf(ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "CoordSys").ToList().FirstOrDefault()).Trim());//坐标系
            // LevelType is a member, not a control. It repeats the lookup inline with the same
            // null-to-empty rule as ConvertNullToString.
            LevelType = iflowSendCMD.SendCMD.Where(f => f.KeyString == "LevelType").ToList().FirstOrDefault()==null?"":iflowSendCMD.SendCMD.Where(f => f.KeyString == "LevelType").ToList().FirstOrDefault();//高程系
            this.txt_Mid_Coord.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "Mid_Coord").ToList().FirstOrDefault());//中线点号

            this.txt_WeatherMessage.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "WeatherMessage").ToList().FirstOrDefault());//天气情况
            this.txt_DirtVolumeWeight.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "DirtVolumeWeight").ToList().FirstOrDefault());//土壤视比重
            this.txt_NoticeMessage.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "NoticeMessage").ToList().FirstOrDefault());//采集备注信息
            this.txt_AccuracyReport.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "AccuracyReport").ToList().FirstOrDefault());//质量评价
            // A stored "0" means locked, so "0" checks the box and any other value unchecks it. A
            // missing "IsLockOrigin" entry leaves the box unchecked.
            this.ckLock.Checked = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "IsLockOrigin").ToList().FirstOrDefault()).Equals("0") ? true : false;
            // The board lock follows the same rule as ckLock: "1" or "" leaves it unchecked, and
            // only "0" checks it.
            this.ckLockBoard.Checked = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "IsLockBoard").ToList().FirstOrDefault()).Equals("0") ? true : false;
            // txt_dataSoft is filled from the KeyWord_D key, not from a key matching its own name.
            this.txt_dataSoft.Text= ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "KeyWord_D").ToList().FirstOrDefault());
            this.txtTabValue.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "TabularInfo").ToList().FirstOrDefault());//列表备注
            this.txtTabValue2.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "TabularInfov2").ToList().FirstOrDefault());//列表备注
            this.txtElectrodeSpacingUnit.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ElectrodeSpacingUnit").ToList().FirstOrDefault());//电极距单位
            this.txt_SourceVI.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "SourceVI").ToList().FirstOrDefault());//发射大小
            this.txt_fileName.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "fileName").ToList().FirstOrDefault());//输出文件名

            // These three warning fields read the KeyWord_D_MOD, KeyWord_S and KeyWord_S_MOD keys.
            this.tab_Warn_D_MOd.Text= ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "KeyWord_D_MOD").ToList().FirstOrDefault());
            this.Tab_Warn_S.Text= ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "KeyWord_S").ToList().FirstOrDefault());
            this.Tab_Warn_S_MOD.Text= ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "KeyWord_S_MOD").ToList().FirstOrDefault());
            // Setting Text raises TextChanged only when the text actually changes. The handler is
            // therefore called directly, so it runs even when the loaded unit equals the current
            // text. It is passed null sender and args, so the handler must not use them.
            txt_ElectrodeSpacingUnit_TextChanged(null, null);
            this.txtFolder.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "SpaceOrDesktopPath").ToList().FirstOrDefault());//保存路径;
            this.txtBackupsFolder.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "SpaceOrBackupsDesktopPath").ToList().FirstOrDefault());//保存路径;
            // Trim makes a whitespace-only path count as empty, so "  " is replaced with
            // LastConfig.ProjectDir. The backup folder gets no such fallback.
            if (string.IsNullOrEmpty(this.txtFolder.Text.Trim()))
            {
                this.txtFolder.Text=LastConfig.ProjectDir;
            }
            // The lock boxes are disabled after their values are set, so they still show the
            // loaded state but can't be changed.
            if (iffunSet.IsLockTransferArgs)
            {
                this.ckLock.Enabled = false;
                this.ckLockBoard.Enabled = false;
            }

            // 上传参数
           
            if (!IsUDiskOrigin)
            {
                // IsUDiskOrigin chooses which box receives X_Local_Coord: txtZB when false, txtUZB
                // when true. The box not chosen keeps its current text.
                this.txtZB.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "X_Local_Coord").ToList().FirstOrDefault());
            }
            else
            {
                this.txtUZB.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "X_Local_Coord").ToList().FirstOrDefault());

            }
            if (!IsUDiskOrigin)
            {
                // Same switch for LevelValue: txtGC when IsUDiskOrigin is false, txtUGC when true.
                this.txtGC.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "LevelValue").ToList().FirstOrDefault());
            }
            else
            {
                this.txtUGC.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "LevelValue").ToList().FirstOrDefault());

            }
            // Measure range and class change point values load as raw text with no range checks.
            this.txtMeasureLeft.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "MeasureLeft").ToList().FirstOrDefault());
            this.txtMeasureRight.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "MeasureRight").ToList().FirstOrDefault());
            this.txtClassChangePoint.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ClassChangePoint").ToList().FirstOrDefault());
            this.txtClassChangePoint2.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ClassChangePoint2").ToList().FirstOrDefault());
            this.txtClassChangePointStep.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ClassChangePointStep").ToList().FirstOrDefault());
            this.txtZbPointInter.Text = ConvertNullToString(iflowSendCMD.SendCMD.Where(f => f.KeyString == "ZbPointInter").ToList().FirstOrDefault());
            if (!IsUDiskResult)
            {
                // Runs only when IsUDiskResult is false. It is last so the handler sees every
                // field loaded above, and it gets null sender and args.
                btnSet_Click(null, null);

            }
        }
        /// <summary>
        /// Returns "" for null and otherwise the same string. The guard matters because the callers
        /// use Trim and Equals on the result, which would throw NullReferenceException on a null
        /// string.
        /// </summary>
        private string ConvertNullToString(string value)
        {
            if (value == null)
                return "";
            return value;
        }
        /// <summary>
        /// Values come from iflowSendCMD's properties, not from the controls, so control text
        /// reaches project.lua only insofar as it has been copied into iflowSendCMD. ToString is
        /// called on each property, so a null property throws and stops the remaining writes.
        /// </summary>
        private void WriteValue(string section)
        {
            // A new LastConfig is opened on project.lua in LastConfig.ProjectDir on each call.
            // This is the same directory used as the save-folder fallback when loading.
            LastConfig luaLastCon = new LastConfig(Path.Combine(LastConfig.ProjectDir, "project.lua"));
            luaLastCon.Write(section, "DataSurveyDate", this.iflowSendCMD.DataSurveyDate.ToString());
            // ProjectName is stored as an empty string unless IsUDiskOrigin is true. In that case
            // the iflowSendCMD value is written.
            if (!IsUDiskOrigin)
            {
                luaLastCon.Write(section, "ProjectName", "");
            }
            else
            {
                luaLastCon.Write(section, "ProjectName", this.iflowSendCMD.ProjectName.ToString());

            }
            luaLastCon.Write(section, "DataPlaceTheory", this.iflowSendCMD.DataPlaceTheory.ToString());
            luaLastCon.Write(section, "Workforce", this.iflowSendCMD.Workforce.ToString());
            luaLastCon.Write(section, "DataSurveyor", this.iflowSendCMD.DataSurveyor.ToString());
            luaLastCon.Write(section, "AreaRegion", this.iflowSendCMD.AreaRegion.ToString());
            luaLastCon.Write(section, "ObserveName", this.iflowSendCMD.ObserveName.ToString());
            luaLastCon.Write(section, "ObserveAzimuth", this.iflowSendCMD.ObserveAzimuth.ToString());
            luaLastCon.Write(section, "X_Origin_Coord", this.iflowSendCMD.X_Origin_Coord.ToString());
            luaLastCon.Write(section, "Y_Origin_Coord", this.iflowSendCMD.Y_Origin_Coord.ToString());
            luaLastCon.Write(section, "CoordSys", this.iflowSendCMD.CoordSys.ToString());
            luaLastCon.Write(section, "Mid_Coord", this.iflowSendCMD.Mid_Coord.ToString());
            luaLastCon.Write(section, "WeatherMessage", this.iflowSendCMD.WeatherMessage.ToString());
            luaLastCon.Write(section, "DirtVolumeWeight", this.iflowSendCMD.DirtVolumeWeight.ToString());
            luaLastCon.Write(section, "NoticeMessage", this.iflowSendCMD.NoticeMessage.ToString());
            luaLastCon.Write(section, "AccuracyReport", this.iflowSendCMD.AccuracyReport.ToString());
            // On reload only the text "0" checks these boxes, so the ToString form written here
            // decides the checkbox state.
            luaLastCon.Write(section, "IsLockOrigin", this.iflowSendCMD.IsLockOrigin.ToString());
            luaLastCon.Write(section, "IsLockBoard", this.iflowSendCMD.IsLockBoard.ToString());
            luaLastCon.Write(section, "DepthLimit",this.iflowSendCMD.DepthLimit.ToString());
            // These KeyWord_* keys are the ones GetValueByProjectFile reads into txt_dataSoft and
            // the three warning fields.
            luaLastCon.Write(section, "KeyWord_D", this.iflowSendCMD.KeyWord_D.ToString());
            luaLastCon.Write(section, "KeyWord_D_MOD", this.iflowSendCMD.KeyWord_D_MOD.ToString());
            luaLastCon.Write(section, "KeyWord_S", this.iflowSendCMD.KeyWord_S.ToString());
            luaLastCon.Write(section, "KeyWord_S_MOD", this.iflowSendCMD.KeyWord_S_MOD.ToString());
            luaLastCon.Write(section, "TabularInfo", this.iflowSendCMD.TabularInfo.ToString());
            luaLastCon.Write(section, "TabularInfov2", this.iflowSendCMD.TabularInfov2.ToString());
            luaLastCon.Write(section, "ElectrodeSpacingUnit", this.iflowSendCMD.ElectrodeSpacingUnit.ToString());
            luaLastCon.Write(section, "SourceVI", this.iflowSendCMD.SourceVI.ToString());
            luaLastCon.Write(section, "fileName", this.iflowSendCMD.fileName.ToString());
            luaLastCon.Write(section, "SpaceOrDesktopPath", this.iflowSendCMD.SpaceOrDesktopPath.ToString());//保存路径
            luaLastCon.Write(section, "SpaceOrBackupsDesktopPath", this.iflowSendCMD.SpaceOrBackupsDesktopPath.ToString());//保存路径
// With IsUDiskOrigin false, both X_Local_Coord and LevelValue are stored as "". Only when it is
// true are the iflowSendCMD values written.
if (IsUDiskOrigin)
            {
                luaLastCon.Write(section, "X_Local_Coord", this.iflowSendCMD.X_Local_Coord.ToString());
            }
            else
            {
                luaLastCon.Write(section, "X_Local_Coord", "");
            }
            if (IsUDiskOrigin)
            {
                luaLastCon.Write(section, "LevelValue", this.iflowSendCMD.LevelValue.ToString());
            }
            else
            {
                luaLastCon.Write(section, "LevelValue", "");
            }
            // When IsUDiskResult is true, LevelType comes from iHFlowSys.Param rather than
            // iflowSendCMD. Otherwise the form's own value is saved.
            if (IsUDiskResult)
            {
                luaLastCon.Write(section, "LevelType", iHFlowSys.Param.LevelType.ToString());//接收成功后写入
            }
            else
            {
                luaLastCon.Write(section, "LevelType", this.iflowSendCMD.LevelType.ToString());
            }

            luaLastCon.Write(section, "MeasureLeft", this.iflowSendCMD.MeasureLeft.ToString());
            luaLastCon.Write(section, "MeasureRight", this.iflowSendCMD.MeasureRight.ToString());
            luaLastCon.Write(section, "ClassChangePoint", this.iflowSendCMD.ClassChangePoint.ToString());
            luaLastCon.Write(section, "ClassChangePoint2", this.iflowSendCMD.ClassChangePoint2.ToString());
            luaLastCon.Write(section, "ClassChangePointStep", this.iflowSendCMD.ClassChangePointStep.ToString());
            luaLastCon.Write(section, "ZbPointInter", this.iflowSendCMD.ZbPointInter.ToString());
            // Same source switch as LevelType: TransmitFrequency comes from
            // iHFlowSys.Param.Transmit_Frequency when IsUDiskResult is true.
            if (IsUDiskResult)
            {
                luaLastCon.Write(section, "TransmitFrequency", iHFlowSys.Param.Transmit_Frequency.ToString());//接收成功后写入 

            }
            else
            {
                luaLastCon.Write(section, "TransmitFrequency", this.iflowSendCMD.TransmitFrequency.ToString());
            }
           
                // These warning values are written under their own Tab_Warn_* key names, separate
                // from the KeyWord_* keys above. Their spelling, such as "Tab_Warn_D_MOd", must
                // match any exact-key lookup.
                luaLastCon.Write(section, "Tab_Warn_D", this.iflowSendCMD.Tab_Warn_D.ToString());
                        luaLastCon.Write(section, "Tab_Warn_D_MOd", this.iflowSendCMD.Tab_Warn_D_MOd.ToString());
            luaLastCon.Write(section, "Tab_Warn_S", this.iflowSendCMD.Tab_Warn_S.ToString());
            luaLastCon.Write(section, "Tab_Warn_S_MOd", this.iflowSendCMD.Tab_Warn_S_MOd.ToString());
        }

    }
    
}
