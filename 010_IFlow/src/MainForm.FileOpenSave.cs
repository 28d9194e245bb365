/****************************************************************/
//                      MainForm文件读写部分
/****************************************************************/

using IFlow.Properties;

using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FDeviceConnect;
using System.Runtime.InteropServices;

namespace IFlow {
    partial class MainForm {

        #region file IO routines

        //UI界面的保存、打开测线、删除测线数据
        private void FileOpenSave_Load() {
            // Each callback is assigned only when unset, so the repeated calls from every save
            // handler keep the first delegate. Save progress drives the status bar, and open
            // progress goes to an empty handler.
            if (FileOpenSave.OpenFileProgress == null) {
                FileOpenSave.OpenFileProgress = new OpenOrSaveFileProgess(CallbackMethodOFProgress);
            }
            if (FileOpenSave.SaveFileProgress == null) {
                FileOpenSave.SaveFileProgress = new OpenOrSaveFileProgess(CallbackMethodSFProgress);
            }
        }


        /// <summary>
        /// Per-level station to gun-number map, refreshed from GetGunInLevelStationDic at the start
        /// of the main save and both site saves.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> _LevelStation_lostGunNumber;
        //保存部分
        private void btnSaveFile_Click(object sender, EventArgs e) {
            _LevelStation_lostGunNumber = GetGunInLevelStationDic();

            HintForOffMeterArea();   //区外点提示

            // byte_each_trace is Spacing2 of the first working directory times the normal group
            // length; for example, 3 × 20 gives 60.
            long sp1; long sp2; long gl; long byte_each_trace;
            sp1 = IFSysSetting.WorkingdDirectorySet[0].Spacing1;
            sp2 = IFSysSetting.WorkingdDirectorySet[0].Spacing2;
            gl = IFSysSetting.NormalGroupLength;
            byte_each_trace = sp2 * gl;
            
            // Progress callbacks must be in place before any FileOpenSave call below reports
            // progress.
            FileOpenSave_Load();
            Dictionary<string, object> uiElements = GenerateUIElementsDic();
            //在保存之前先把此改变后的值赋给junpJmeS1Shots
            if (IFSysSetting.IsRailSpaceParaMode) {
                FSurveyLine.Instance.jumpJmeS1Shots = FSurveyLine.Instance.participantLoopTail.JmeS1Shots;
            }
            try {
                // HOPS builds on the "mini" device with DM tech save the system and line files and
                // pass the line path to Set_param. This branch leaves the static path fields
                // unchanged.
                if (IFlow.Properties.Resources.VersionBZ_SERCEL == "BZ_HOPS" && IFSysSetting.CurDevice == "mini" && IFSysSetting.IsUseDMTech) {
                    string sysFile = FileOpenSave.SaveIFlowSysFile(uiElements);
                    string lineFile = FileOpenSave.SaveIFlowLineFileByIFSys(uiElements);
                    Set_param(lineFile);
                }
                else {
                    bool flag = false;
                    if (IFlow.Properties.Resources.VersionBZ_SERCEL == "BZ_HOPS" && IFSysSetting.CurDevice == "mini" && sp2 == -1 && sp1 == -1 && gl == -1 && byte_each_trace == 60) flag = true;
                    if (IFlow.Properties.Resources.VersionBZ_SERCEL == "BZ_SERCEL") file = ""; 
                    // The saved system-file path goes into the static file and file_source, which
                    // GetInfoFilePath later returns. The line-file path goes into
                    // file_line_source.
                    file= FileOpenSave.SaveIFlowSysFile(uiElements);
                    file_source=file;
                    string lineFile = FileOpenSave.SaveIFlowLineFileByIFSys(uiElements);
                    file_line_source=lineFile;
                    //基于BZ8AI平台的数据修改
                    if (flag) Set_param_miniRK(file);
                }
            }
            catch (IOException iOException) {
                // Only IOException is reported here. It returns before the LastSaveError check,
                // and other exception types propagate to the caller.
                ShowException(iOException, "File Save", Resources.stringFileFormatError);
                return;
            }
            // FileOpenSave can record a save error without throwing; any such message is shown
            // after the save.
            if (FileOpenSave.LastSaveError != null) {
                MessageBox.Show(FileOpenSave.LastSaveError);
            }
        }

        /// <summary>
        /// Static, so the last saved paths are shared by every MainForm instance and readable
        /// without one.
        /// </summary>
        public static string file;
        public static string file_line;
        public static string file_source;
        public static string file_line_source;
        private void btnSaveSurFile_Click(object sender, EventArgs e) {
            FileOpenSave_Load();
            try {
                // The survey save also stores its path in file, replacing any system-file path
                // kept there.
                file = FileOpenSave.SaveIFlowSurveyqx50Std();
            }
            catch (IOException iOException) {
                ShowException(iOException, "File Save", Resources.stringFileFormatError);
                return;
            }
            if (FileOpenSave.LastSaveError != null) {
                MessageBox.Show(FileOpenSave.LastSaveError);
            }
        }

        public static string GetInfoFilePath() {
            return file;
        }
        /// <summary>
        /// Builds the name from the fly-spread flag strings, the channel count and the format
        /// extension, saves the values and then empties the caller's list. A null list does
        /// nothing.
        /// </summary>
        public static void SaveEnum (List<int> FlySpreadValue, int num) {
            if (FlySpreadValue != null) {
                string fileName = FlySpreadFlg.String + FlySpreadFlg.SubString + num.ToString() + OpenOrSaveFileProgess.FormatName;
                FileOpenSave.SaveFSDataRow(FlySpreadValue, fileName); FlySpreadValue.Clear();
            }
        }

        private void btSaveMinFlowData_Click(object sender, EventArgs e) {
            HintForOffMeterArea();   //区外点提示
            FileOpenSave_Load();
            try {
                // The list is a copy, so SaveEnum clearing it leaves sub-process 1's source
                // untouched. The source is cleared separately after saving.
                List<int> FlySpreadValue = new List<int>(((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].getFlySpreadValue);
                int num = ((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].ChnsNumPartB;
                // A complete fly spread has ChnsNumPartB × (MoveStep − 1) values; for example, 320
                // channels with MoveStep 3 need 640. Only then is the survey reopened with an
                // automatic rename, the UI refreshed and a .dat name sent through line_socket.
                if (FlySpreadValue.Count == num * (((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].MoveStep - 1)) {
                    SaveEnum(FlySpreadValue, num);
                    // This local file hides the static field of the same name, so the static path
                    // is not updated here.
                    string file = FileOpenSave.SaveIFlowLineFileByIFSys();
                    if (IFlow.Properties.Resources.VersionBZ_SERCEL == "BZ_SERCEL") file = "";
                    FileOpenSave.OpenNodeSurveyFileAndAutoReplaseName(FSurveyLine.Instance.SurveyFileName);
                    miniMode.RefreshUILineNoteEdit(MainForm.miniMode.CurStation, MainForm.miniMode.CurSPoint);
                    miniMode.line_socket(miniMode.CurLine + "_" + miniMode.CurStation + "_" + miniMode.CurSPoint + ".dat", file, 1);
                }
                else if (FlySpreadValue.Count != 0) {
                    SaveEnum(FlySpreadValue, num);
                    FileOpenSave.SaveIFlowLineFileByIFSys();
                }
                else {
                    Dictionary<string, object> uiElements = GenerateUIElementsDic();
                    string file = FileOpenSave.SaveIFlowLineFileByIFSys(uiElements);
                    if (IFlow.Properties.Resources.VersionBZ_SERCEL == "BZ_SERCEL") file = ""; 
                    FileOpenSave.OpenNodeSurveyFileAndAutoReplaseName(FSurveyLine.Instance.SurveyFileName);
                    miniMode.RefreshUILineNoteEdit(MainForm.miniMode.CurStation, MainForm.miniMode.CurSPoint);
                    if (IFlow.Properties.Resources.VersionBZ_SERCEL == "BZ_HOPS") {
                        miniMode.line_socket(miniMode.CurLine + "_" + miniMode.CurStation + "_" + miniMode.CurSPoint + ".sgy", file, 1);  
                    }
                    else if (IFlow.Properties.Resources.VersionBZ_SERCEL == "BZ_SERCEL") {
                        miniMode.line_socket(miniMode.CurLine + "_" + miniMode.CurStation + "_" + miniMode.CurSPoint + ".raw", file, 1);  
                    }
                }
            }
            catch (IOException iOException) {
                ShowException(iOException, "File Save", Resources.stringFileFormatError);
                return;
            }
            if (FileOpenSave.LastSaveError != null) {
                MessageBox.Show(FileOpenSave.LastSaveError);
            }

            ((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].clearFlySpreadValue();
            // Restores the standard D-line parameters when the survey core flags that they need
            // it.
            if (MainForm.FSurveyCore.Instance.shouldRecoverStdDLineParas) MainForm.FSurveyCore.Instance.RecoverLineParasForStdDLine();
        }
        /// <summary>
        /// NB标准条件下保存测线 
        /// </summary>
        public void btSaveLine_nbStandard_x_site_Click() {
            _LevelStation_lostGunNumber = GetGunInLevelStationDic();
            FileOpenSave_Load();
            try {
                List<int> FlySpreadValue = new List<int>(((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].getFlySpreadValue);
                int num = ((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].ChnsNumPartB;
                // With exactly 320 channels, the list is trimmed or zero-padded to one value per
                // channel; for example, 300 values get 20 zeros appended. Other channel counts are
                // saved as they are.
                if (num == 320) {
                    while (FlySpreadValue.Count > num) {
                        FlySpreadValue.RemoveAt(FlySpreadValue.Count - 1);
                    }
                    while (FlySpreadValue.Count < num) {
                        FlySpreadValue.Add(0);
                    }
                }
                if (FlySpreadValue.Count != 0) {
                    SaveEnum(FlySpreadValue, num);
                    FileOpenSave.SaveIFlowLineFileByIFSys();
                }
                else {
                    Dictionary<string, object> uiElements = GenerateUIElementsDic();
                    string file = FileOpenSave.SaveIFlowLineFileByIFSys(uiElements);
                }
            }
            catch (IOException iOException) {
                ShowException(iOException, "File Save", Resources.stringFileFormatError);
                return;
            }
            if (FileOpenSave.LastSaveError != null) {
                MessageBox.Show(FileOpenSave.LastSaveError);
            }

            ((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].clearFlySpreadValue();
            // Same restore as the other saves, done after the spread source has been cleared.
            if (MainForm.FSurveyCore.Instance.shouldRecoverStdDLineParas) MainForm.FSurveyCore.Instance.RecoverLineParasForStdDLine();
        }
        /// <summary>
        /// Same save as the 320-channel version, except only a channel count of exactly 640 is
        /// trimmed or padded.
        /// </summary>
        public void btSaveLine_nbStandard_x_site_2_1_Click() {
            _LevelStation_lostGunNumber = GetGunInLevelStationDic();
            FileOpenSave_Load();
            try {
                List<int> FlySpreadValue = new List<int>(((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].getFlySpreadValue);
                int num = ((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].ChnsNumPartB;
                if (num == 640) {
                    while (FlySpreadValue.Count > num) {
                        FlySpreadValue.RemoveAt(FlySpreadValue.Count - 1);
                    }
                    while (FlySpreadValue.Count < num) {
                        FlySpreadValue.Add(0);
                    }
                }
                if (FlySpreadValue.Count != 0) {
                    SaveEnum(FlySpreadValue, num);
                    FileOpenSave.SaveIFlowLineFileByIFSys();
                }
                else {
                    Dictionary<string, object> uiElements = GenerateUIElementsDic();
                    string file = FileOpenSave.SaveIFlowLineFileByIFSys(uiElements);
                }
            }
            catch (IOException iOException) {
                ShowException(iOException, "File Save", Resources.stringFileFormatError);
                return;
            }
            if (FileOpenSave.LastSaveError != null) {
                MessageBox.Show(FileOpenSave.LastSaveError);
            }

            ((MiniMode.SubPorcess[])(miniMode.StandyBySubPorcess))[1].clearFlySpreadValue();
            if (MainForm.FSurveyCore.Instance.shouldRecoverStdDLineParas) MainForm.FSurveyCore.Instance.RecoverLineParasForStdDLine();
        }
        #endregion file IO routines
    }
}
