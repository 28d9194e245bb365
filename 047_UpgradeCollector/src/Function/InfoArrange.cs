/*
 * Identifies which program is installed by scanning executables in a start folder, and records its
 * name, type, upgrade URL and version parts on the shared UpdateInfoSys singleton. The other
 * helpers take ParentNode trees, whose SubNodes carry a name, a value and an attribute dictionary,
 * and turn them into notice, patch and package records. They decide whether a patch or package is
 * newer by comparing the version parts that GetMajorVersion and GetSecondVersion split out, then
 * order, filter and sum those records. The results are turned into display text: size strings, an
 * update summary and a styled notice in a rich text box. Nearly every method swallows exceptions
 * and returns a fallback value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UpgradeCollector.Controls.Component;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;

namespace UpgradeCollector.Function
{
    /// <summary>
    /// 软件信息整理类
    /// </summary>
    public class InfoArrange
    {
        /// <summary>
        /// 检查当前软件信息函数
        /// </summary>
        /// <param name="appStartPath">应用程序执行路径</param>
        /// <returns>验证是否正确</returns>
        public static bool CheckCurrentSoftwareInfo(string appStartPath)
        {
            // Stays false unless the folder exists and holds at least one file with the executable
            // suffix; any exception also resets it to false.
            bool result = false;
            try
            {
                // A null or empty path skips all work, so the method returns false without
                // touching the singleton.
                if (appStartPath != null && appStartPath != "")
                {
                    if (!Directory.Exists(appStartPath))
                    {
                        return result;
                    }
                    // Only files with the executable suffix are examined; an empty result means no
                    // program can be identified, so the method reports failure.
                    string[] tmpFiles = InfoDetection.GetFilesBySuffix(appStartPath, Properties.Resources.ExecuteFileSuffix);
                    if (tmpFiles == null || tmpFiles.Length == 0)
                    {
                        return result;
                    }
                    // Each executable's lower-cased name is compared against nine resource file
                    // names, so those resources must be lower case to match; a file that matches
                    // none is ignored.
                    string strName = null;
                    for (int i = 0; i < tmpFiles.Length; i++)
                    {
                        FileSystemInfo fsi = new FileInfo(tmpFiles[i]);
                        FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(tmpFiles[i]);
                        // The suffix is searched in the upper-cased name, and its index later cuts
                        // the suffix off to form the process name, e.g. a file "abc" plus the
                        // suffix gives ProcessName "abc".
                        int extIndex = fsi.Name.ToUpper().IndexOf(Properties.Resources.ExecuteFileSuffix);
                        strName = fsi.Name.ToLower();
                        if (strName == Properties.Resources.q5usTX6f8C)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.M48phXNCas;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.lLIpnQLHbg;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iFlow;
                            // The type-specific path is appended to whatever root URL the
                            // singleton already holds, so the root must be set before this call;
                            // every matching file appends again.
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.IFlowUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            // The file's last write time stands in for the release time of the
                            // installed version.
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.aBqcGt5TW9)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.XqQpUefoC6;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.Pa5pRQQX6W;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iFlowH;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.IFlowHUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.bfDNQARqhN)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.xed684XbTW;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.mLJ66mZNNE;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.brateZa_Processing;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.PostProcessingUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.Z87FBm8msS)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.MfIpGSPXSx;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.j0fprf85nk;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Sounder;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.SounderUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.JbWzNmocME)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.nrkpqmEEU5;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.daJpslHayX;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_SingleSurvey;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.SingleSurveyUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.QZTKmuaISA)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.nr5pXjrdU6;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.qxjpC3HmuD;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Multibeam;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.MultibeamUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.itB19U4PPy)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.EjvpiHIdO5;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.I4gpcFP3ju;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_UnderPosition;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.UnderPositionUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.ConstructionFileName)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.wPmp8oIFA2;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.g6Qp6EmNld;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Construction;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.ConstructionUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                        else if (strName == Properties.Resources.IBeamFileName)
                        {
                            UpdateInfoSys.Instance.CurwareName = Properties.Resources.RPxpYe7NT6;
                            UpdateInfoSys.Instance.WareDescription = Properties.Resources.ugHpH0GWh2;
                            UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_iBeam;
                            UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + Properties.Resources.IBeamUpgradePath;
                            UpdateInfoSys.Instance.CurStatus.MajorVersion = InfoArrange.GetMajorVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.SecondVersion = InfoArrange.GetSecondVersion(fileVersion.ProductVersion);
                            UpdateInfoSys.Instance.CurStatus.ReleaseTime = fsi.LastWriteTime;
                            UpdateInfoSys.Instance.CurStatus.ProcessName = fsi.Name.Substring(0, extIndex);
                        }
                    }
                    // Reached once the loop ends, even if no file name matched, so true means the
                    // folder was scanned, not that a program was found.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // The message is kept only in a local, so a failure shows only as a false result.
                string strLog = ex.Message;
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 按时间排序通知函数
        /// </summary>
        public static void SortNoticeByDate()
        {
            // Replaces the shared notice list with a new list sorted ascending by ReleaseDate, so
            // the oldest notice comes first; OrderBy is stable, so notices with equal dates keep
            // their order. An empty list is left as it is.
            List<InformInfo> informInfos = new List<InformInfo>();
            if (UpdateInfoSys.Instance.InformInfos.Count > 0)
            {
                informInfos = UpdateInfoSys.Instance.InformInfos.OrderBy(p => p.ReleaseDate).ToList();
                UpdateInfoSys.Instance.InformInfos = informInfos;
            }
        }
        /// <summary>
        /// 设置文本显示样式
        /// </summary>
        /// <param name="info">通知信息</param>
        /// <param name="richTextBox">显示框</param>
        public static void SetInformContentStyle(InformInfo info, ref TextRichBox richTextBox)
        {
            int start = 0;
            string appendedText = null;
            string[] lines;
            // Clearing first makes Text.Length zero, so every later start offset points at the
            // text this method appends.
            richTextBox.Clear();
            start = richTextBox.Text.Length;
            // Each block follows the same pattern: remember the current length, append, select
            // from that offset over the appended length, then set font, alignment and colour,
            // which apply only to the selection.
            Font fontPath = new Font(Properties.Resources.ngnYee0CAg, 10, FontStyle.Bold);
            appendedText = info.Title + Environment.NewLine;
            richTextBox.AppendText(appendedText);
            // The title is styled bold at 10 points, centred and dark slate gray; the newline
            // appended with it is inside the selection, so it shares that style.
            richTextBox.Select(start, appendedText.Length);
            richTextBox.SelectionFont = fontPath;
            richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.DarkSlateGray);
            // The release date is written with the resource date format on the line below the
            // title, in 8-point regular, centred and black.
            appendedText = info.ReleaseDate.ToString(Properties.Resources.YsPu5S0qeV);
            start = richTextBox.Text.Length;
            richTextBox.AppendText(appendedText);
            richTextBox.Select(start, appendedText.Length);
            Font fontContent = new Font(Properties.Resources.ngnYee0CAg, 8f, FontStyle.Regular);
            richTextBox.SelectionFont = fontContent;
            richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);
            appendedText = info.Content;
            // This newline ends the date line before the content is appended, so the content never
            // joins the date's centred paragraph.
            richTextBox.AppendText(Environment.NewLine);
            if (appendedText.Contains(Properties.Resources.VLbiKcpEY8))
            {
                // When the content holds the marker resource, it is replaced by the line-end
                // resource and the text is split into separate lines, each styled on its own.
                appendedText = appendedText.Replace(Properties.Resources.VLbiKcpEY8, Properties.Resources.fYfjtyywL4);
                // Splitting on both '\r' and '\n' leaves an empty entry between the two characters
                // of a CRLF pair; the empty check below drops it, so blank lines are not kept.
                string[] arr = appendedText.Split(new[] { '\r', '\n' });
                lines = arr;
                foreach (string line in lines)
                {
                    // Every non-empty line is preceded by a newline, then written in 9-point
                    // regular, left-aligned and black.
                    if (line != "")
                    {
                        richTextBox.AppendText(Environment.NewLine);
                        start = richTextBox.Text.Length;
                        richTextBox.AppendText(line);
                        richTextBox.Select(start, line.Length);
                        Font fontConn = new Font(Properties.Resources.ngnYee0CAg, 9, FontStyle.Regular);
                        richTextBox.SelectionFont = fontConn;
                        richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                        richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);
                    }
                }
            }
            else
            {
                // Content without the marker is appended as one block with the same 9-point,
                // left-aligned style as the split lines.
                richTextBox.AppendText(Environment.NewLine);
                start = richTextBox.Text.Length;
                richTextBox.AppendText(appendedText);
                richTextBox.Select(start, appendedText.Length);
                Font fontTitle = new Font(Properties.Resources.ngnYee0CAg, 9f, FontStyle.Regular);
                richTextBox.SelectionFont = fontTitle;
                richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);
            }
        }
        /// <summary>
        /// 判断是否是可用更新
        /// </summary>
        /// <param name="node">补丁节点</param>
        /// <returns>是否可升级</returns>
        public static bool JudgeNewableInfo(ParentNode node)
        {
            // Becomes true once any SubNode with the first resource name also carries the date
            // attribute; later nodes never reset it.
            bool bResult = false;
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        // SubNodes with other names are ignored; a null name throws here, and the
                        // catch returns the flag as it stood.
                        if (subNode.name.Equals(Properties.Resources.noYMvU79dG))
                        {
                            if (!subNode.attribute.ContainsKey(Properties.Resources.AOsi5y7aCw))
                            {
                                continue;
                            }
                            bResult = true;
                        }
                    }
                }
                // A node with no SubNodes, or with no matching SubNode, yields false.
                return bResult;
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                return bResult;
            }
        }
        /// <summary>
        /// 通过解析xml信息得到通知信息
        /// </summary>
        /// <param name="node">补丁节点</param>
        /// <returns>通知信息</returns>
        public static InformInfo GetInformInfoByParentNode(ParentNode node)
        {
            try
            {
                // Starts from an InformInfo built with the true flag; only the fields found below
                // are overwritten, and a later SubNode with the same name replaces an earlier
                // value.
                InformInfo info = new InformInfo(true);
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals(Properties.Resources.noYMvU79dG))
                        {
                            info.Title = subNode.value;
                            if (subNode.attribute.ContainsKey(Properties.Resources.AOsi5y7aCw))
                            {
                                // The date attribute is parsed exactly with the resource format
                                // under the current culture; text that does not fit the format
                                // throws, and the whole result becomes default(InformInfo).
                                info.ReleaseDate = DateTime.ParseExact(subNode.attribute[Properties.Resources.AOsi5y7aCw], Properties.Resources.LFUi5A7VZL, System.Globalization.CultureInfo.CurrentCulture);
                            }
                        }
                        // Checked separately from the title branch, so the content SubNode may
                        // appear before or after it.
                        if (subNode.name.Equals(Properties.Resources.XEsi5AwUmr))
                        {
                            info.Content = subNode.value;
                        }
                    }
                }
                return info;
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                // Any failure discards the partly filled record and returns default(InformInfo)
                // instead.
                return default(InformInfo);
            }
        }
        /// <summary>
        /// 获取主版本号函数
        /// </summary>
        /// <param name="version">版本号</param>
        /// <returns>主版本</returns>
        public static string GetMajorVersion(string version)
        {
            string major;
            string[] arr;
            // A version without the separator resource yields "", which the patch comparisons
            // treat as missing.
            if (version.Contains(Properties.Resources.VersionSeparator))
            {
                arr = version.Split('.');
                if (arr == null)
                {
                    major = version;
                }
                else if (arr.Length == 4)
                {
                    // The first three parts are joined again with the separator resource, leaving
                    // the fourth part for GetSecondVersion.
                    major = arr[0] + Properties.Resources.VersionSeparator + arr[1] + Properties.Resources.VersionSeparator + arr[2];
                }
                else
                {
                    // A version with any other number of parts, e.g. "2.0.1", is returned whole as
                    // its own major version.
                    major = version;
                }
            }
            else
            {
                major = "";
            }
            return major;
        }
        /// <summary>
        /// 得到次版本号函数
        /// </summary>
        /// <param name="version">版本号</param>
        /// <returns>次版本</returns>
        public static string GetSecondVersion(string version)
        {
            string second;
            string[] arr;
            // The result is "" when the separator is missing, the fourth part for a four-part
            // version, and a fixed resource string for other lengths.
            second = "";
            if (!version.Contains(Properties.Resources.VersionSeparator))
            {
                return second;
            }
            arr = version.Split('.');
            if (arr == null)
            {
                second = Properties.Resources.OwmqwkAcYY;
                return second;
            }
            if (arr.Length == 4)
            {
                second = arr[3];
            }
            else
            {
                // Versions that are not four-part get the same resource string that is used as the
                // byte-size format elsewhere.
                second = Properties.Resources.OwmqwkAcYY;
            }
            return second;
        }
        /// <summary>
        /// 判断是否是可用的补丁
        /// </summary>
        /// <param name="node">补丁节点</param>
        /// <param name="majorVersion">主版本</param>
        /// <param name="secondVersion">次版本</param>
        /// <returns>是否可用</returns>
        public static bool JudgeUsablePatch(ParentNode node, string majorVersion, string secondVersion)
        {
            // Becomes true once any patch SubNode with a version attribute belongs to the local
            // major version and has a higher fourth part; it never goes back to false.
            bool bResult = false;
            string patchMajorNumber;
            int iPatchSecondNumber;
            int iLocalSecondNumber;
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals(Properties.Resources.AiZina9EXm) && subNode.attribute.ContainsKey(Properties.Resources.XwrjaaBWhl))
                        {
                            patchMajorNumber = subNode.attribute[Properties.Resources.XwrjaaBWhl];
                            // Both local parts must be non-empty, and the patch version must begin
                            // with the local major text for the patch to count.
                            if (majorVersion != "" && secondVersion != "" && patchMajorNumber.StartsWith(majorVersion))
                            {
                                iPatchSecondNumber = 0;
                                iLocalSecondNumber = 0;
                                // Both fourth parts must parse as int; a patch or local value that
                                // is not numeric is skipped instead of compared.
                                if (int.TryParse(InfoArrange.GetSecondVersion(patchMajorNumber), out iPatchSecondNumber)
                                    && int.TryParse(secondVersion, out iLocalSecondNumber))
                                {
                                    if (iPatchSecondNumber > iLocalSecondNumber)
                                    {
                                        bResult = true;
                                    }
                                }
                            }
                        }
                    }
                }
                return bResult;
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                return bResult;
            }
        }
        /// <summary>
        /// Same major-version prefix test as JudgeUsablePatch, but newness is decided by the
        /// serial-number attribute compared as long, not by the fourth version part.
        /// </summary>
        public static bool JudgeUsablePatch1(ParentNode node, string majorVersion, string serialNumber)
        {
            bool bResult = false;
            string patchMajorNumber;
            string patchSerialNumber;
            long iPatchSerialNumber;
            long iLocalSerialNumber;
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals(Properties.Resources.AiZina9EXm)
                            && subNode.attribute.ContainsKey(Properties.Resources.XwrjaaBWhl))
                        {
                            // Patch SubNodes without the serial attribute are skipped, even when
                            // their version matches.
                            if (subNode.attribute.ContainsKey(Properties.Resources.JhXiaTL7uo))
                            {
                                patchMajorNumber = subNode.attribute[Properties.Resources.XwrjaaBWhl];
                                if (majorVersion != "" && serialNumber != "" && patchMajorNumber.StartsWith(majorVersion))
                                {
                                    patchSerialNumber = subNode.attribute[Properties.Resources.JhXiaTL7uo];
                                    iPatchSerialNumber = 0;
                                    iLocalSerialNumber = 0;
                                    // e.g. patch serial "1052" against local "1047" parses to 1052
                                    // > 1047, so the result is true; a serial that is not numeric
                                    // on either side leaves the flag unchanged.
                                    if (long.TryParse(patchSerialNumber, out iPatchSerialNumber) && long.TryParse(serialNumber, out iLocalSerialNumber))
                                    {
                                        if (iPatchSerialNumber > iLocalSerialNumber)
                                        {
                                            bResult = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return bResult;
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                return bResult;
            }
        }
        /// <summary>
        /// 整理可用的更新包函数
        /// </summary>
        /// <param name="packs">更新包列表</param>
        /// <param name="curVersion">当前版本</param>
        public static void ArrangeUsablePackage(ref List<PackInfo> packs, string curVersion)
        {
            // The current version is encoded as major*10000 + minor*100 + build; it stays 0 when
            // the version cannot be read, and 0 keeps every package out of the result.
            float curSFloat = 0;
            try
            {
                if (packs.Count > 0)
                {
                    // A null curVersion throws here, before the list is cleared, so the catch
                    // leaves the caller's list unchanged.
                    if (!curVersion.Equals(string.Empty) && curVersion.Contains(Properties.Resources.VersionSeparator))
                    {
                        string[] arrsNumber = curVersion.Split('.');
                        if (arrsNumber.Length != 0)
                        {
                            for (int ix = 0; ix < arrsNumber.Length; ix++)
                            {
                                int tmpNumber = 0;
                                if (int.TryParse(arrsNumber[ix], out tmpNumber))
                                {
                                    if (ix == 0)
                                    {
                                        curSFloat += tmpNumber * 10000;
                                    }
                                    else if (ix == 1)
                                    {
                                        curSFloat += tmpNumber * 100;
                                    }
                                    else if (ix == 2)
                                    {
                                        curSFloat += tmpNumber;
                                    }
                                }
                            }
                        }
                    }
                    // Packages are split by their Trial flag: secArray collects non-trial packages
                    // and firArray trial ones, and each group is filtered on its own.
                    List<PackInfo> secArray = new List<PackInfo>();
                    List<PackInfo> firArray = new List<PackInfo>();
                    foreach (PackInfo pack in packs)
                    {
                        if (!pack.Trial)
                        {
                            secArray.Add(pack);
                        }
                        else
                        {
                            firArray.Add(pack);
                        }
                    }
                    // The caller's list is emptied and refilled in place with the chosen packages,
                    // non-trial ones first and trial ones after.
                    packs.Clear();
                    int secCount = secArray.Count;
                    if (secCount > 1)
                    {
                        // After an ascending VNUM sort the last entry is the highest; if it is at
                        // least the current encoded version, the two highest packages are added,
                        // highest first.
                        InfoArrange.SortPackagesByVersion(ref secArray);
                        if (curSFloat > 0 )
                        {
                            if (secArray[secCount - 1].VNUM >= curSFloat)
                            {
                                packs.Add(secArray[secCount - 1]);
                                packs.Add(secArray[secCount - 2]);
                            }
                        }
                    }
                    else if (secCount == 1 && curSFloat > 0)
                    {
                        // A single non-trial package is kept when its VNUM is at least the current
                        // encoded version, e.g. 20513 against 20513 is kept.
                        if (secArray[0].VNUM >= curSFloat )
                        {
                            packs.Add(secArray[0]);
                        }
                    }
                    // Trial packages go through the same steps, except that a single one is kept
                    // only when its VNUM is strictly greater.
                    int firCount = firArray.Count;
                    if (firCount > 1)
                    {
                        InfoArrange.SortPackagesByVersion(ref firArray);
                        if (curSFloat > 0)
                        {
                            if (firArray[firCount - 1].VNUM >= curSFloat )
                            {
                                packs.Add(firArray[firCount - 1]);
                                packs.Add(firArray[firCount - 2]);
                            }
                        }
                    }
                    else if (firCount == 1 && curSFloat > 0)
                    {
                        if (firArray[0].VNUM > curSFloat)
                        {
                            packs.Add(firArray[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception after the Clear above leaves the list holding only the packages
                // added before the failure.
                string strLog = ex.Message;
            }
        }
        /// <summary>
        /// 通过解析xml信息得到补丁信息
        /// </summary>
        /// <param name="node">补丁节点</param>
        /// <returns>补丁信息</returns>
        public static PatchInfo GetPatchInfoByParentNode(ParentNode node)
        {
            try
            {
                // Patch fields are read from the SubNode with the patch resource name; attributes
                // that are absent leave the values set by the PatchInfo constructor.
                PatchInfo info = new PatchInfo(true);
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals(Properties.Resources.AiZina9EXm))
                        {
                            info.FileName = subNode.value;
                            if (subNode.attribute.ContainsKey(Properties.Resources.XwrjaaBWhl))
                            {
                                info.Version = subNode.attribute[Properties.Resources.XwrjaaBWhl];
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.JhXiaTL7uo))
                            {
                                info.SN = subNode.attribute[Properties.Resources.JhXiaTL7uo];
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.SizeAttributeName))
                            {
                                // The size attribute must be a valid long; bad text throws and the
                                // whole patch becomes default(PatchInfo).
                                info.FileSize = long.Parse(subNode.attribute[Properties.Resources.SizeAttributeName]);
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.AeQiaY1oUQ))
                            {
                                info.Url = subNode.attribute[Properties.Resources.AeQiaY1oUQ];
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.AmWiarpAQy))
                            {
                                // The release time uses the same exact format and current culture
                                // as notice dates, so a mismatch also discards the patch.
                                info.ReleaseTime = DateTime.ParseExact(subNode.attribute[Properties.Resources.AmWiarpAQy], Properties.Resources.LFUi5A7VZL, System.Globalization.CultureInfo.CurrentCulture);
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.AKzi5Qhahi))
                            {
                                info.SHA1 = subNode.attribute[Properties.Resources.AKzi5Qhahi];
                            }
                            // The upper-cased file name is checked against the suffix resource; a
                            // name without that suffix keeps the constructor's FileType.
                            if (info.FileName != null && info.FileName.ToUpper().EndsWith(Properties.Resources.Dvffa6EMu1))
                            {
                                info.FileType = UpgradeFileType.UpgradeFile;
                            }
                        }
                        // The note lives in its own SubNode, checked independently of the patch
                        // SubNode.
                        if (subNode.name.Equals(Properties.Resources.PatchNoteNodeName))
                        {
                            info.Note = subNode.value;
                        }
                    }
                }
                return info;
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                return default(PatchInfo);
            }
        }
        /// <summary>
        /// 通过解析xml得到补丁包信息
        /// </summary>
        /// <param name="node">补丁节点</param>
        /// <returns>补丁信息</returns>
        public static PackInfo GetPackageByParentNode(ParentNode node)
        {
            try
            {
                // Built the same way as a patch record, with extra version, version-number and
                // trial fields; any parse failure returns default(PackInfo).
                PackInfo info = new PackInfo(true);
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals(Properties.Resources.qF0zdaf3HR))
                        {
                            info.FileName = subNode.value;
                            if (subNode.attribute.ContainsKey(Properties.Resources.PackVersionAttributeName))
                            {
                                info.Ver = subNode.attribute[Properties.Resources.PackVersionAttributeName];
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.PackNumberAttributeName))
                            {
                                info.VNum = subNode.attribute[Properties.Resources.PackNumberAttributeName];
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.JhXiaTL7uo))
                            {
                                info.SN = subNode.attribute[Properties.Resources.JhXiaTL7uo];
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.SizeAttributeName))
                            {
                                info.FileSize = long.Parse(subNode.attribute[Properties.Resources.SizeAttributeName]);
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.AeQiaY1oUQ))
                            {
                                info.PackUrl = subNode.attribute[Properties.Resources.AeQiaY1oUQ];
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.AmWiarpAQy))
                            {
                                info.ReleaseTime = DateTime.ParseExact(subNode.attribute[Properties.Resources.AmWiarpAQy], Properties.Resources.LFUi5A7VZL, System.Globalization.CultureInfo.CurrentCulture);
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.Akdi5Q3mMd))
                            {
                                // Trial is true only when the attribute text equals the resource
                                // value exactly; any other text sets it false.
                                info.Trial = subNode.attribute[Properties.Resources.Akdi5Q3mMd].Equals(Properties.Resources.JbWzC2UBkG) ? true : false;
                            }
                            if (subNode.attribute.ContainsKey(Properties.Resources.AKzi5Qhahi))
                            {
                                info.SHA1 = subNode.attribute[Properties.Resources.AKzi5Qhahi];
                            }
                            // A package file whose upper-cased name ends with the executable
                            // suffix is marked as an executable.
                            if (info.FileName != null && info.FileName.ToUpper().EndsWith(Properties.Resources.ExecuteFileSuffix))
                            {
                                info.FileType = UpgradeFileType.ExecuteFile;
                            }
                        }
                        // The note URL comes from a separate SubNode and is taken only when that
                        // node carries the URL attribute.
                        if (subNode.name.Equals(Properties.Resources.cWhzeaA8sX) && subNode.attribute.ContainsKey(Properties.Resources.AeQiaY1oUQ))
                        {
                            info.NoteUrl = subNode.attribute[Properties.Resources.AeQiaY1oUQ];
                        }
                        if (subNode.name.Equals(Properties.Resources.PackSketchNodeName))
                        {
                            info.Sketch = subNode.value;
                        }
                    }
                }
                return info;
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                return default(PackInfo);
            }
        }
        /// <summary>
        /// 获取最新的版本信息函数
        /// </summary>
        /// <param name="patches">补丁列表</param>
        /// <returns>最新的版本信息</returns>
        public static string GetLastVersionInfo(List<PatchInfo> patches)
        {
            try
            {
                // The first patch's version seeds the result; each later patch can replace it only
                // when it shares the current result's major version and has a higher fourth part.
                string version = "";
                if (patches != null && patches.Count > 0)
                {
                    for (int i = 0; i < patches.Count; i++)
                    {
                        if (i == 0)
                        {
                            version = patches[i].Version;
                        }
                        else
                        {
                            int iLocalVersion = 0;
                            int iCompareVersion = 0;
                            string secondLocalVersion = "";
                            string secondCompareVersion = "";
                            string localMajorVersion = "";
                            // The major part is recomputed from the current best each time, so
                            // after a replacement later patches are compared with the new best.
                            localMajorVersion = InfoArrange.GetMajorVersion(version);
                            if (patches[i].Version.StartsWith(localMajorVersion))
                            {
                                secondLocalVersion = InfoArrange.GetSecondVersion(version);
                                secondCompareVersion = InfoArrange.GetSecondVersion(patches[i].Version);
                                if (int.TryParse(secondLocalVersion, out iLocalVersion) && int.TryParse(secondCompareVersion, out iCompareVersion))
                                {
                                    if (iCompareVersion > iLocalVersion)
                                    {
                                        version = patches[i].Version;
                                    }
                                }
                            }
                        }
                    }
                }
                return version;
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                return "";
            }
        }
        /// <summary>
        /// 获取更新提示信息函数
        /// </summary>
        /// <returns>更新提示字符串</returns>
        public static string[] GetUpgradeNoteInfos(List<PatchInfo> patches)
        {
            try
            {
                // Notes are gathered in patch order; null or empty notes are skipped, and any
                // exception makes the method return null, not an empty array.
                List<string> noteInfos = new List<string>();
                if (patches != null && patches.Count > 0)
                {
                    foreach (PatchInfo info in patches)
                    {
                        if (info.Note != null && info.Note != "")
                        {
                            // A note containing the marker resource is split on ';' into several
                            // entries; String.Split keeps empty pieces, e.g. "a;;b" yields "a",
                            // "", "b".
                            if(info.Note.Contains(Properties.Resources.JahonsotB5))
                            {
                                string[] infs =  info.Note.Split(';');
                                if(infs!=null&&infs.Length>0)
                                {
                                    noteInfos.AddRange(infs);
                                }
                            }
                            else
                            {
                                noteInfos.Add(info.Note);
                            }
                        }
                    }
                }
                return noteInfos.ToArray();
            }
            catch (Exception ex)
            {
                string strLog = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// 得到合并后的升级大小函数
        /// </summary>
        /// <param name="patches">补丁集合</param>
        /// <returns>大小值</returns>
        public static long GetUpgradeFileSummarySize(List<PatchInfo> patches)
        {
            // A plain running total of FileSize; a null or empty list gives 0.
            long fileSize = 0;
            if (patches != null && patches.Count > 0)
            {
                foreach (PatchInfo info in patches)
                {
                    fileSize = fileSize + info.FileSize;
                }
            }
            return fileSize;
        }
        /// <summary>
        /// 整理更新信息
        /// </summary>
        /// <param name="majorVersion">主版本号</param>
        /// <param name="secondVersion">次版本号</param>
        /// <param name="newwareVersion">更新软体版本</param>
        /// <param name="upgradePackSize">升级文件包大小</param>
        /// <param name="upgradeNotes">升级提示信息</param>
        /// <returns>格式化的更新信息</returns>
        public static string GetArrangeUpdateInfo(string majorVersion, string secondVersion, string newwareVersion, long upgradePackSize, string[] upgradeNotes)
        {
            string updateInfo = "";
            string lineEnd = Properties.Resources.fYfjtyywL4;
            string disStr = "";
            string sizeFormat = Properties.Resources.qzZigeDclX;
            float displaySize = 0;
            // The first line reads current text, the local version rebuilt as major + separator +
            // second, new-version text, the new version, then the line end.
            updateInfo = updateInfo + Properties.Resources.CurrentVersionText + majorVersion + Properties.Resources.VersionSeparator + secondVersion
                + Properties.Resources.NewVersionText + newwareVersion + lineEnd;
            // Sizes are scaled by 1024 per step: 5,242,880 bytes falls in the second branch and
            // shows as 5 with the megabyte unit, using the resource number format.
            if (upgradePackSize > 1073741824)
            {
                displaySize = (float)upgradePackSize / 1024 / 1024 / 1024;
                disStr = Properties.Resources.GigabyteUnit;
            }
            else if (upgradePackSize > 1048576 && upgradePackSize < 1073741824)
            {
                displaySize = (float)upgradePackSize / 1024 / 1024;
                disStr = Properties.Resources.MegabyteUnit;
            }
            else if (upgradePackSize > 1024 && upgradePackSize < 1048576)
            {
                displaySize = (float)upgradePackSize / 1024;
                disStr = Properties.Resources.KilobyteUnit;
            }
            else
            {
                displaySize = upgradePackSize;
                disStr = Properties.Resources.ByteUnit;
                sizeFormat = Properties.Resources.OwmqwkAcYY;
            }
            // The size line is a label resource, a space, the formatted size and its unit.
            updateInfo = updateInfo + Properties.Resources.mjTASmf6tM + Properties.Resources.SpaceText + displaySize.ToString(sizeFormat) + disStr + lineEnd;
            if (upgradeNotes != null && upgradeNotes.Length > 0)
            {
                // A single note sits on the same line as the notes label; two or more each get
                // their own line under it.
                if (upgradeNotes.Length == 1)
                {
                    updateInfo = updateInfo + Properties.Resources.uyeAhYTpmb + upgradeNotes[0] + lineEnd;
                }
                else
                {
                    updateInfo = updateInfo + Properties.Resources.uyeAhYTpmb + lineEnd;
                    string[] arrs = upgradeNotes;
                    for (int i = 0; i < arrs.Length; i++)
                    {
                        string item = arrs[i];
                        updateInfo = updateInfo + item + lineEnd;
                    }
                }
            }
            return updateInfo;
        }
        /// <summary>
        /// 转换文件大小函数
        /// </summary>
        /// <param name="size">大小值</param>
        /// <returns>转换后的数据字符串</returns>
        public static string GetFileSizeString(long size)
        {
            string displaySizeStr = "";
            float displaySize = 0;
            // Uses the same thresholds as GetArrangeUpdateInfo; e.g. 1536 bytes goes to the
            // kilobyte branch as 1536 / 1024 = 1.5.
            if (size > 1073741824)
            {
                displaySize = (float)size / 1024 / 1024 / 1024;
                displaySizeStr = displaySize.ToString(Properties.Resources.qzZigeDclX) + Properties.Resources.GigabyteUnit;
            }
            else if (size > 1048576 && size < 1073741824)
            {
                displaySize = (float)size / 1024 / 1024;
                displaySizeStr = displaySize.ToString(Properties.Resources.qzZigeDclX) + Properties.Resources.MegabyteUnit;
            }
            else if (size > 1024 && size < 1048576)
            {
                displaySize = (float)size / 1024;
                displaySizeStr = displaySize.ToString(Properties.Resources.qzZigeDclX) + Properties.Resources.KilobyteUnit;
            }
            else
            {
                // Small sizes are not scaled and use the other resource format for whole bytes.
                displaySize = size;
                displaySizeStr = displaySize.ToString(Properties.Resources.OwmqwkAcYY) + Properties.Resources.ByteUnit;
            }
            return displaySizeStr;
        }
        /// <summary>
        /// 获得补丁的顺序列表函数
        /// </summary>
        /// <param name="patches">补丁包列表</param>
        /// <returns>补丁名称列表</returns>
        public static string[] GetPatchOrderList(PatchInfo[] patches)
        {
            // Patch file names are ordered by their serial numbers, parsed as long and sorted
            // ascending.
            List<string> fileNames = new List<string>();
            List<long> sortSNs = new List<long>();
            Dictionary<long, string> patchInfoDic = new Dictionary<long, string>();
            // A null or empty input gives an empty array, not null.
            if (patches == null || patches.Length == 0)
            {
                return fileNames.ToArray();
            }
            PatchInfo[] infos = patches;
            for (int i = 0; i < infos.Length; i++)
            {
                PatchInfo info = infos[i];
                try
                {
                    // A serial that does not parse throws into the catch, so that patch is left
                    // out of the result.
                    long fileSN = long.Parse(info.SN);
                    // The map is filled before the sort list, so a duplicate serial throws here
                    // and is never added to sortSNs; the first patch with that serial wins.
                    patchInfoDic.Add(fileSN, info.FileName);
                    sortSNs.Add(fileSN);
                }
                catch (Exception ex)
                {
                    string strLog = ex.Message;
                }
            }
            // e.g. serials "30", "10", "20" sort to 10, 20, 30, and the names come back in that
            // order.
            sortSNs.Sort();
            if (sortSNs.Count > 0)
            {
                for (int j = 0; j < sortSNs.Count; j++)
                {
                    // Every serial in the sorted list was added to the map just before it, so this
                    // lookup always finds a name.
                    fileNames.Add(patchInfoDic[sortSNs[j]]);
                }
            }
            return fileNames.ToArray();
        }
        /// <summary>
        /// 获取分割线函数
        /// </summary>
        /// <param name="length">长度</param>
        /// <returns>分割线字符串</returns>
        public static string GetSplitLine(int length)
        {
            // Repeats the line resource length times; zero or negative lengths give "".
            string splitLine = "";
            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    splitLine = splitLine + Properties.Resources.qlDR03X1kq;
                }
            }
            return splitLine;
        }
        /// <summary>
        /// 获取空格函数
        /// </summary>
        /// <param name="length">长度</param>
        /// <returns>空格字符串</returns>
        public static string GetSpace(int length)
        {
            // Repeats the space resource length times; zero or negative lengths give "".
            string space = "";
            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    space = space + Properties.Resources.SpaceText;
                }
            }
            return space;
        }
        /// <summary>
        /// 判断是否为更新文件函数
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>是否符合更新文件格式</returns>
        public static bool IsUpdateFile(string filePath)
        {
            // The empty string returns false; any other path is tested against every known update
            // file name.
            if (filePath != "")
            {
                string[] updateFiles = UpdateCommFile.UPDATE_FILES;
                for (int iIn = 0; iIn < updateFiles.Length; iIn++)
                {
                    string file = updateFiles[iIn];
                    // Both sides are lower-cased, so the suffix match ignores case; e.g. a path
                    // ending in "\Setup.XML" matches the entry "setup.xml".
                    if (filePath.ToLower().EndsWith(file.ToLower()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 按补丁包版本排序函数
        /// </summary>
        /// <param name="packs">排序的补丁包</param>
        public static void SortPackagesByVersion(ref List<PackInfo> packs)
        {
            // OrderBy sorts ascending by VNUM and is stable, so packages with equal VNUM keep
            // their order.
            List<PackInfo> tmpPacks = packs.OrderBy(p => p.VNUM).ToList();
            // The sorted items are copied back into the same list instance, so other references to
            // that list see the new order.
            packs.Clear();
            packs.AddRange(tmpPacks);
        }
    }
}
