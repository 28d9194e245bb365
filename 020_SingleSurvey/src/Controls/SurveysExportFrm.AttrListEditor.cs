/*
 * Lets the user pick export attributes in two list boxes and saves or restores that choice as a
 * small settings file. Items are copied from lb_InfoLeft to lb_InfoRight by button or drag.
 * GetRecordAttr then reads each nested ListBox in the right list as a named record with its
 * selected attributes. SaveChanges turns those records into rows of indices, using GetDataIndex
 * and a separator read from lb_chartLayer_copy, and rewrites the file held in SaveFileDlg with a
 * mode title, the rows and a closing EOF line. ResetExportParameters reads that file back through
 * ResetGPSAttr or ResetComputAttr, which add or remove right-list items and then call SaveChanges
 * to write the file again. All of these share the cmb_mode selection, SaveFileDlg.FileName and
 * HiMaxSys.CurrentOpenMode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.IO;
using System.Threading;
using System.Globalization;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using HCollector.Controls;
using SingleSurvey.Properties;
namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// 判断数据列表是否为空
        /// </summary>
        /// <param name="lb_attr"></param>
        /// <returns></returns>
        private bool CheckListBoxMode(ListBox lb_attr)
        {
            // Only an empty list fails, after a message. Any item of any type passes, so a right
            // list that holds no nested ListBox still passes here.
            if (lb_attr.Items.Count <= 0)
            {
                MessageBox.Show(Resources.StrListBoxModeErr);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查文件保存路径是否为空
        /// </summary>
        /// <returns></returns>
        private bool CheckSaveFilePath()
        {
            // Only null or empty text fails. A path made only of spaces passes this check.
            if (string.IsNullOrEmpty(this.txt_savePath.Text))
            {
                MessageBox.Show(Resources.StrTextBoxSavePathErr);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 合并记录属性，构造导出记录类
        /// </summary>
        /// <returns></returns>
        private RecordAttr[] GetRecordAttr()
        {
            // The result follows lb_InfoRight order. An empty right list, or one with no ListBox
            // entries, gives an empty array, and SaveChanges then writes only the title and the
            // EOF line.
            List<RecordAttr> l_rd = new List<RecordAttr>();
            int rlstCnt = lb_InfoRight.Items.Count;
            for (int i = 0; i < rlstCnt; i++)
            {
                // Each entry in the right list that is a ListBox, whose Tag names the record, gives a
                // record. Its selected items become that record's attributes, in list order. Other
                // item types are skipped.
                ListBox lb = lb_InfoRight.Items[i] as ListBox;
                if (lb == null)
                {
                    continue;
                }
                RecordAttr ra = new SurveysExportFrm.RecordAttr();
                // A nested list with a null Tag makes this line throw, so every nested ListBox in
                // the right list must carry a Tag.
                ra.recordName = lb.Tag.ToString();
                ra.attrList = new List<string>();
                int attrCnt = lb.SelectedItems.Count;
                for(int j = 0;j< attrCnt ; j++)
                {
                    ra.attrList.Add(lb.SelectedItems[j].ToString());
                }
                l_rd.Add(ra);
            }
            return l_rd.ToArray();
        }
        /// <summary>
        /// 获取列表框已选取的条目，并转换为文本格式
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        private string[] GeTextAttr(ListBox lb)
        {
            // Builds one line per entry, each ending in CR LF: the packet string, the
            // surveyor-site string, the mode text, the list's Tag, then each selected item. With
            // two items selected, the result has 6 lines.
            List<string> l_list = new List<string>();
            int cnt = lb.SelectedItems.Count;
            l_list.Add(Resources.StringPacket + "\r\n");
            l_list.Add(Resources.StringSurveyorSite + "\r\n");
            // A ComboxItem must be selected in cmb_mode; otherwise the cast yields null and
            // reading Text throws. With no arguments, string.Format returns the text as it is only
            // when the text holds no braces.
            l_list.Add(string.Format((cmb_mode.SelectedItem as ComboxItem).Text) + "\r\n");
            l_list.Add(lb.Tag.ToString() + "\r\n");
            for (int i = 0; i < cnt; i++)
            {
                // Selected items must be strings, because this cast throws for any other type.
                // GetRecordAttr uses ToString instead.
                l_list.Add((string)lb.SelectedItems[i] + "\r\n");
            }          
            return l_list.ToArray();
        }
        /// <summary>
        /// 获取列表框已选取的条目，并转换为CSV格式
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        private string[] GeCSVAttr(ListBox lb)
        {
            List<string> l_list = new List<string>();
            int cnt = lb.SelectedItems.Count;
            // Four fixed entries come before the selected items, so two selected items give an
            // array of 6.
            string[] sArr = new string[cnt + 4];
            sArr[0] = Resources.StringPacket;              //Packet,Survey
            sArr[1] = Resources.StringSurveyorSite + Resources.StringComma;      //Site,
            sArr[2] = string.Format((cmb_mode.SelectedItem as
                ComboxItem).Text) + Resources.StringComma;   //1,
            sArr[3] = lb.Tag.ToString() + Resources.StringComma;   //GPS,
            for (int i = 0; i < cnt; i++)
            {
                sArr[i + 4] = (string)lb.SelectedItems[i] + Resources.StringComma;
            }
            // Joining with the StringSpace resource and splitting on its characters also splits
            // any entry that itself contains one of those characters. The result can therefore
            // have more than cnt + 4 pieces.
            string[] dst = String.Join(Resources.StringSpace, sArr).Split(Resources.StringSpace.ToCharArray());
            foreach (string s in dst)
            {
                // Drops the last character of every piece: the appended comma for entries 1
                // onward, and the last character of entry 0, which had none appended. An empty
                // piece makes Remove throw.
                l_list.Add(s.Remove(s.Length - 1, 1) + "\r\n");
            }
            return l_list.ToArray();
        }

        /// <summary>
        /// Copies and does not move: the items stay in the left list. Walking backwards appends a
        /// selection of A, B, C as C, B, A. Copying the same item twice adds it twice.
        /// </summary>
        private void btn_copy_Click(object sender, EventArgs e)
        {
            int cnt = lb_InfoLeft.SelectedItems.Count;
            for (int i = cnt - 1; i >= 0; --i)
            {
                lb_InfoRight.Items.Add(lb_InfoLeft.SelectedItems[i]);
                
            }
            
        }

        /// <summary>
        /// Removing an item shrinks SelectedItems. Walking from the end keeps the indices that have
        /// not been visited yet valid.
        /// </summary>
        private void btn_remove_Click(object sender, EventArgs e)
        {
            int len = lb_InfoRight.SelectedItems.Count;
            for (int n = len - 1; n >= 0; n--)
            {
                lb_InfoRight.Items.Remove(lb_InfoRight.SelectedItems[n]);
            }
            ClearSelectedItem();
        }

        /// <summary>
        /// An empty list starts no drag. DoDragDrop blocks until the drag ends, so the text is
        /// regular during the drag and bold afterwards, even if it was not bold before.
        /// </summary>
        private void lb_InfoLeft_MouseDown(object sender, MouseEventArgs e)
        {
            
            if (lb_InfoLeft.Items.Count <= 0)
            { 
                return; }
            this.lb_InfoLeft.Font = new Font(this.lb_InfoLeft.Font, FontStyle.Regular);
            // The drag carries the selected item itself. lb_InfoRight_DragEnter gives a Move
            // effect only when the dragged data is a ListBox.
            this.lb_InfoLeft.DoDragDrop(this.lb_InfoLeft.SelectedItem, DragDropEffects.Move);
            this.lb_InfoLeft.Font = new Font(this.lb_InfoLeft.Font, FontStyle.Bold);
        }

        private void lb_InfoRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (lb_InfoRight.Items.Count <= 0)
            {
                return; 
            }
            // Follows the same pattern as lb_InfoLeft_MouseDown, here dragging the right list's
            // selected item.
            this.lb_InfoRight.Font = new Font(this.lb_InfoRight.Font, FontStyle.Regular);
            this.lb_InfoRight.DoDragDrop(this.lb_InfoRight.SelectedItem, DragDropEffects.Move);
            this.lb_InfoRight.Font = new Font(this.lb_InfoRight.Font, FontStyle.Bold);

        }
        /// <summary>
        /// A drop onto the left list does nothing in this handler.
        /// </summary>
        private void lb_InfoLeft_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void lb_InfoRight_DragEnter(object sender, DragEventArgs e)
        {
            // Move is offered only when the data is a ListBox; any other data gets no drop effect.
            if (e.Data.GetDataPresent(typeof(ListBox))
                || e.Data.GetDataPresent(typeof(ListBox)))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
           
        }

        private void lb_InfoRight_DragDrop(object sender, DragEventArgs e)
        {
            // Stops when the right list has no selection, or when its selected item is already in
            // the left list, so that item is never added to the left list twice.
            if (this.lb_InfoRight.SelectedItem == null || this.lb_InfoLeft.Items.IndexOf(this.lb_InfoRight.SelectedItem) >= 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            string sName = String.Empty;
            // The right list's own selection decides which item moves, not the dragged data; the
            // data only has to be a ListBox.
            if (e.Data.GetDataPresent(typeof(ListBox)))//是拖出列表框操作
            {
                sName = this.lb_InfoRight.SelectedItem.ToString();
                {
                    if (sender == this.lb_InfoLeft)
                    {
                        lb_InfoRight.Items.Remove(lb_InfoRight.SelectedItem);
                        }
                }
            }
            // sName stays empty unless the ListBox branch ran and the selection text is not empty.
            if (sName.Length > 0)
            {
                this.lb_InfoLeft.Items.Add(lb_InfoRight.SelectedItem);
            }

        }

        /// <summary>
        /// 保存路径选择按钮
        /// </summary>
        private void btn_selectPath_Click(object sender, EventArgs e)
        {
            // File-mode export, or export after survey, asks for one file path; any other choice
            // asks for a folder. Cancel leaves txt_savePath unchanged.
            if (rbt_file.Checked == true || ck_export_after_survery.Checked == true)
            {
                this.SaveFileDlg.Filter = "所有文件(*.*)|*.*";
                if (DialogResult.OK == SaveFileDlg.ShowDialog())
                {
                    this.txt_savePath.Text = SaveFileDlg.FileName;

                }
            }
            else
            {
                if (DialogResult.OK == FolderBrowserDlg.ShowDialog())
                {
                    this.txt_savePath.Text = FolderBrowserDlg.SelectedPath;
                }
            }
        }
        /// <summary>
        /// 检查属性设置是否合理
        /// </summary>
        /// <returns>检验失败返回false，成功返回true</returns>
        private bool CheckOptions()
        {
            // The checks short-circuit: with an empty path, only the path message shows and the
            // list is not checked.
            if (!CheckSaveFilePath() || !CheckListBoxMode(lb_InfoRight))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据分割符分割字符
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string[] GetFileLineArray(string txt)
        {
            // For a comma separator, the regex first replaces the first comma inside each quoted
            // pair with '_', keeping the quotes. For example, a,"x,y",b becomes a,"x_y",b and
            // splits into 3 fields. Comma splitting keeps empty fields, while semicolon splitting
            // drops them. Any other separator returns null.
            string[] sArr = null;
            char sepChar = GetSeparatorChar();
            if (sepChar == ',')
            {
                string info = Regex.Replace(txt, "\"(.*?),(.*?)\"", "\"$1_$2\"");
                sArr = Regex.Split(info, ",");
            }
            else if (sepChar == ';')
            {
                sArr = txt.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else if (sepChar == ' ')
            {
                if (txt.Split(sepChar).Length > 0)
                {
                    sArr = txt.Split(sepChar);
                }
                else
                {
                    sArr = new string[1] { txt };
                }
            }
            return sArr;
        }

        /// <summary>
        /// 获取分隔符
        /// </summary>
        /// <returns></returns>
        private char GetSeparatorChar()
        {
            // Maps the combo Tag text to an OpenMode; an unknown Tag counts as OpenMode.Null.
            // Reading a file uses this mode, while SaveChanges uses HiMaxSys.CurrentOpenMode, so
            // the two can differ when the combo and the current mode disagree.
            OpenMode mode;
            switch ((this.cmb_mode.SelectedItem as ComboxItem).Tag)
            {
                case "OpenMode.Null":
                    mode = OpenMode.Null;
                    break;
                case "OpenMode.Setout":
                    mode = OpenMode.Setout;
                    break;
                case "OpenMode.Survey":
                    mode = OpenMode.Survey;
                    break;
                case "OpenMode.SurveyCoordinate":
                    mode = OpenMode.SurveyCoordinate;
                    break;
                case "OpenMode.SurveyForwardAndBackward":
                    mode = OpenMode.SurveyForwardAndBackward;
                    break;
                default:
                    mode = OpenMode.Null;
                    break;
            }
            return GetSeparatorChar(mode);
        }

        /// <summary>
        /// 从导出数据项选择框中获取分隔符
        /// </summary>
        /// <returns></returns>
        private char GetSeparatorChar(OpenMode mode)
        {
            // The separator is the first character of the trimmed text after the last ':' in an
            // lb_chartLayer_copy item. For example, an item reading "x : ;" gives ';'. That item
            // must exist and have text after its last colon; otherwise the indexing throws.
            string[] sArr1 = this.lb_chartLayer_copy.Items[0].ToString().Split(':');
            switch (mode)
            {
                // Survey reads item 1. Every other mode, including the listed Setout and
                // SurveyForwardAndBackward cases, reads item 0.
                case OpenMode.Survey:
                    string[] sArr2 = this.lb_chartLayer_copy.Items[1].ToString().Split(':');
                    return sArr2[sArr2.Length - 1].Trim()[0];
                case OpenMode.Setout:
                case OpenMode.SurveyForwardAndBackward:
                    return sArr1[sArr1.Length - 1].Trim()[0];
                default:
                    break;
            }
            return sArr1[sArr1.Length - 1].Trim()[0];
        }

        /// <summary>
        /// Being a struct, each copy still shares the same attrList instance, so adding to one
        /// copy's list changes them all.
        /// </summary>
        public struct RecordAttr
        {
            public string recordName;
            public List<string> attrList;
        }
        /// <summary>
        /// Field initializers run before any constructor body, so building a form sets both the
        /// current and UI culture of the calling thread to zh-CN. The change stays after the form
        /// is gone.
        /// </summary>
        CultureInfo culture = Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
            new System.Globalization.CultureInfo("zh-CN");
        /// <summary>
        /// Picks the first combo item whose Tag equals the current mode's ToString text. When
        /// nothing matches, the combo selection stays as it was.
        /// </summary>
        public void DataInit()
        {
            this.tab_SelectAttr.SelectedIndex = 0;
            foreach (ComboxItem item in this.cmb_mode.Items)
            {
                if (item.Tag == HiMaxSys.CurrentOpenMode.ToString())
                {
                    this.cmb_mode.SelectedItem = item;
                    break;
                }
            }
           
        }
        /// <summary>
        /// 获取对话框一行的内容
        /// </summary>
        /// <param name="tr"></param>
        /// <returns></returns>
        private string[] GetResetLine(TextReader tr)
        {
            // Callers check Peek first, because ReadLine returns null at the end of the stream and
            // Split on null throws. A first field equal to one of the three packet resources
            // becomes RecPacket, OffPacket or FakePacket; other fields are returned unchanged.
            string recordData = tr.ReadLine();
            string[] sArr = recordData.Split(',');
            if (sArr[0] == Resources.StrPacket)
            {
                sArr[0] = "RecPacket";
            }
            else if (sArr[0] == Resources.StringPacketNum)
            {
                sArr[0] = "OffPacket";
            }
            else if (sArr[0] == Resources.StringFakePacket)
            {
                sArr[0] = "FakePacket";
            }
            return sArr;
        }
        /// <summary>
        /// 重置GPS单点数据导出设置
        /// </summary>
        private void ResetGPSAttr()
        {
            // Does nothing unless a file name is set and filter 2 is selected. The first line sets
            // the mode, the next relevant line rebuilds the right list with offset 0, and
            // SaveChanges then rewrites the same file from the updated lists.
            if (!string.IsNullOrEmpty(this.SaveFileDlg.FileName))
            {
                if (SaveFileDlg.FilterIndex == 2)
                {
                    TextReader tr = new StreamReader(SaveFileDlg.FileName, Encoding.Default);       //调用StreamReader类创建一个文本读取器
                    if (tr.Peek() >= 0)                                                         //如果读取器的读取位置不在最后一行之后
                    {
                        string line1 = tr.ReadLine();
                        string[] sSep = line1.Split(',');
                        // A numeric first field selects the combo index. Otherwise the line is the
                        // mode title, and the blank line written after it is skipped.
                        int modeIndex;
                        if (int.TryParse(sSep[0], out modeIndex))
                        {
                            // The number must fall inside the combo's item range, or setting
                            // SelectedIndex throws. Setting it also raises
                            // cmb_mode_SelectedIndexChanged before the rest of the file is read.
                            this.cmb_mode.SelectedIndex = modeIndex;
                        }
                        else if (tr.Peek() >= 0)
                        {
                            tr.ReadLine();
                        }
                    }
                    if (tr.Peek() >= 0)                                                         //如果读取器的读取位置不在最后一行之后
                    {
                        ResetLine(tr, 0);
                    }
                    // The reader must be closed first: it opened the file with read-only sharing,
                    // and SaveChanges opens the same file for writing.
                    tr.Close();                                                 //关闭文件
                    SaveChanges();
                }
            }
        }
        /// <summary>
        /// 重置计算数据导出设置
        /// </summary>
        private void ResetComputAttr()
        {
            // Reads four parts in order: the mode line, packet lines up to EOF, one attribute line
            // matched at offset 0, and one attribute line matched at offset 1. It then rewrites
            // the file through SaveChanges.
            if (!string.IsNullOrEmpty(this.SaveFileDlg.FileName))
            {
                if (SaveFileDlg.FilterIndex == 2)
                {
                    TextReader tr = new StreamReader(SaveFileDlg.FileName, Encoding.Default);       //调用StreamReader类创建一个文本读取器
                    if (tr.Peek() >= 0)                                                         //如果读取器的读取位置不在最后一行之后
                    {
                        string line1 = tr.ReadLine();
                        string[] sSep = line1.Split(',');
                        // int.Parse throws on a non-numeric first field. ResetGPSAttr uses
                        // TryParse there and skips a title line instead.
                        this.cmb_mode.SelectedIndex = int.Parse(sSep[0]);
                    }
                    if (tr.Peek() >= 0)                                                         //如果读取器的读取位置不在最后一行之后
                    {
                        // ResetPacket consumes lines up to and including the first line whose
                        // first field is EOF, so the reads below start after that marker.
                        ResetPacket(tr);                                             //读取文件指定行
                    }
                    if (tr.Peek() >= 0)                                                         //如果读取器的读取位置不在最后一行之后
                    {
                        string line2 = tr.ReadLine();                                   //读取文件的下一行
                        // This block does step for step what ResetLine(tr, 0) does.
                        string[] values1 = GetFileLineArray(line2);
                        int iCnt = 0;
                        foreach (var item in values1)
                        {
                            string[] strs = item.Split(Resources.StringSpace.ToCharArray());
                            foreach (var s in strs)
                            {
                                if (!string.IsNullOrEmpty(s))
                                {
                                    // iCnt counts only non-empty tokens, so the n-th token is
                                    // compared with lb_chartLayer_copy item n - 1.
                                    // lb_chartLayer_copy needs at least as many items as there are
                                    // tokens.
                                    if ((string)this.lb_chartLayer_copy.Items[iCnt] == s)
                                    {
                                        this.lb_InfoRight.Items.Add(this.lb_chartLayer_copy.Items[iCnt]);
                                    }
                                    else
                                    {
                                        // Only lb_chartLayer_remove items at indices below the
                                        // right list's current count are compared. Each match is
                                        // removed from the right list.
                                        for (int i = 0; i < this.lb_InfoRight.Items.Count; ++i)
                                        {
                                            if ((string)this.lb_chartLayer_remove.Items[i] == s)
                                            {
                                                this.lb_InfoRight.Items.Remove(this.lb_chartLayer_remove.Items[i]);
                                            }
                                        }
                                        
                                    }
                                    ++iCnt;
                                }

                            }
                        }
                    }
                    if (tr.Peek() >= 0)                                                         //如果读取器的读取位置不在最后一行之后
                    {
                        ResetLine(tr, 1);
                    }
                    tr.Close();                                                 //关闭文件
                    SaveChanges();
                }
            }
        }
        /// <summary>
        /// 恢复上次配置
        /// </summary>
        public void ResetExportParameters()
        {
            // The two conditions never both hold, so at most one reset runs. OpenMode.Null runs
            // neither.
            if (HiMaxSys.CurrentOpenMode == OpenMode.Survey ||
                HiMaxSys.CurrentOpenMode == OpenMode.SurveyCoordinate ||
                HiMaxSys.CurrentOpenMode == OpenMode.SurveyForwardAndBackward)
            {
                ResetGPSAttr();
            }
            if (HiMaxSys.CurrentOpenMode == OpenMode.Setout)
            {
                ResetComputAttr();
            }
        }

        /// <summary>
        /// 从文件中重置数据属性列表框
        /// </summary>
        /// <param name="tr"></param>
        private void ResetPacket(TextReader tr)
        {
            // Each line's first field must be an integer or EOF, because int.Parse throws on
            // anything else. Every later field must name a public string property of the chosen
            // packet, since GetProperty returns null for an unknown name and GetValue on null
            // throws.
            List<string> l_str = new List<string>();
            while (tr.Peek() >= 0)
            {
                string[] sArr = GetResetLine(tr);
                if (sArr[0] == "EOF")
                {
                    break;
                }
                HCollector.DataSturct.Packet.PacketClass pc = HCollector.DataSturct.Packet.CollectPacket.GetPacketClass(int.Parse(sArr[0]));
                for (int i = 1; i < sArr.Length; ++i)
                {
                    HCollector.DataSturct.Packet.PacketClass p;
                    // The packet class from the first field decides the source: a class named
                    // COMPUTE reads from the setout packet, and every other class reads from the
                    // survey packet.
                    if (pc.Name == "COMPUTE")
                    {
                        p = HCollector.DataSturct.Packet.CollectPacket.GetSetoutPacket();
                    }
                    else
                    {
                        p = HCollector.DataSturct.Packet.CollectPacket.GetSurveyPacket();
                    }
                    string s = (string)p.GetType().GetProperty(sArr[i]).GetValue(p, null);
                    l_str.Add(s);
                }

            }


        }

        /// <summary>
        /// 根据offset重置文件属性项目——计算，GPS
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="offset"></param>
        private void ResetLine(TextReader tr, int offset)
        {
            // Offset 0 compares tokens with lb_chartLayer_copy from index 0 and
            // lb_chartLayer_remove from index 0. Offset 1 shifts these to 15 and 17. For example,
            // with offset 1 the third token is compared with copy item 17.
            string line = tr.ReadLine();
            string[] values1 = GetFileLineArray(line);
            int iCnt = 0;
            foreach (var item in values1)
            {
                string[] strs = item.Split(Resources.StringSpace.ToCharArray());
                foreach (var s in strs)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                            if ((string)this.lb_chartLayer_copy.Items[iCnt + offset * 15] == s)
                            {
                                this.lb_InfoRight.Items.Add(lb_chartLayer_copy.Items[iCnt + offset * 15]);
                            }
                            else
                            {
                                for (int i = 0; i < this.lb_InfoRight.Items.Count; ++i)
                                {
                                    if ((string)this.lb_chartLayer_remove.Items[i + offset * 17] == s)
                                    {
                                        this.lb_InfoRight.Items.Remove(this.lb_chartLayer_remove.Items[i + offset * 17]);
                                    }
                                }
                            }
                        
                        ++iCnt;
                    }

                }
            }
        }

        /// <summary>
        /// 保存导出通道选配置
        /// </summary>
        public void SaveChanges()
        {
            // The separator comes from HiMaxSys.CurrentOpenMode, while the branch below is chosen
            // by the combo's display text. Records whose names the chosen branch does not handle
            // are skipped.
            RecordAttr[] ra = GetRecordAttr();
            List<string> l_str = new List<string>();
            char sep = GetSeparatorChar(HiMaxSys.CurrentOpenMode);
            #region 图备模式
            if ((this.cmb_mode.SelectedItem as ComboxItem).Text == Resources.StrProcedureChainMode)
            {
                foreach (RecordAttr item in ra)
                {
                    if (item.recordName == "GMS")
                    {
                        // Exactly 17 attributes are needed. Any other count shows a message and
                        // writes nothing for this record, but the file is still rewritten below
                        // with the title and EOF.
                        if (item.attrList.Count != 17)
                        {
                            MessageBox.Show("数据项选取出错！");
                        }
                        else
                        {
                            // The enum's numeric value is written here and later read back as a
                            // combo index. Saving and restoring therefore agree only while the
                            // combo order matches the OpenMode numbering.
                            l_str.Add((int)HiMaxSys.CurrentOpenMode + Resources.StringComma);             //通道模式
                            l_str.Add(item.attrList[0] + sep);         //数据头
                            int cnt = item.attrList.Count;
                            int l = 0;
                            for (int i = 1; i < cnt; ++i)
                            {
                                l_str.Add(GetDataIndex(item.attrList[i]));
                                // && binds tighter than ||, so a newline follows index 1 and every
                                // index at a multiple of 5. With a ',' separator and 15
                                // attributes, the rows are: mode and header with index 1, then
                                // indices 2–5, 6–10 and 11–14.
                                if (i % 5 == 0 && i > 1 || l == 0)
                                {
                                    l_str.Add(Environment.NewLine);
                                }
                                else
                                {
                                    l_str.Add(sep.ToString());
                                }
                                // A value followed by a newline, or by a separator other than ',',
                                // gets a trailing space. The ',' added after the last index is
                                // removed.
                                if (l_str.Last() != ",")
                                {
                                    l_str[l_str.Count - 2] += " ";
                                }
                                else if (i == cnt - 1)
                                {
                                    l_str.RemoveAt(l_str.Count - 1);
                                }
                                l = 1;

                            }
                        }
                    }
                }
            }
            #endregion
            #region 计算导出模式
            else
            {
                if ((this.cmb_mode.SelectedItem as ComboxItem).Text == Resources.StrSurveyMode)
                {
                    foreach (RecordAttr item in ra)
                    {
                        // Survey mode writes the GPS record here. The shared GPS pass below skips
                        // survey mode, so the record is written only once.
                        if (item.recordName == "GPS")
                        {
                            // Needs exactly 15 attributes. Any other count shows a message and
                            // skips the record, while the file is still rewritten.
                            if (item.attrList.Count != 15)
                            {
                                MessageBox.Show("数据项选取出错！");
                            }
                            else
                            {
                                l_str.Add((int)HiMaxSys.CurrentOpenMode + Resources.StringComma);             //通道模式
                                l_str.Add(item.attrList[0] + sep);         //数据头
                                int cnt = item.attrList.Count;
                                int l = 0;
                                for (int i = 1; i < cnt; ++i)
                                {
                                    l_str.Add(GetDataIndex(item.attrList[i]));
                                    if (i % 5 == 0 && i > 1 || l == 0)
                                    {
                                        l_str.Add(Environment.NewLine);
                                    }
                                    else
                                    {
                                        l_str.Add(sep.ToString());
                                    }
                                    if (l_str.Last() != ",")
                                    {
                                        l_str[l_str.Count - 2] += " ";
                                    }
                                    else if (i == cnt - 1)
                                    {
                                        l_str.RemoveAt(l_str.Count - 1);
                                    }
                                    l = 1;

                                }
                            }
                        }
                    }
                }
                else
                {
                    if ((this.cmb_mode.SelectedItem as ComboxItem).Text == Resources.StrSetoutMode)
                    {
                        int k = 0;
                        foreach (RecordAttr item in ra)
                        {
                            if (item.recordName == "COMPUTE")
                            {
                                // Also needs exactly 17 attributes, yet the loop below writes only
                                // attributes 1 through 10.
                                if (item.attrList.Count != 17)
                                {
                                    MessageBox.Show("数据项选取出错！");
                                }
                                else
                                {
                                    System.Console.WriteLine(item.attrList);
                                    // Unlike the other records, the mode number here is followed
                                    // by the separator character instead of the comma resource.
                                    l_str.Add((int)HiMaxSys.CurrentOpenMode + sep.ToString());             //通道模式
                                    l_str.Add(item.attrList[0] + sep);         //数据头
                                    int l = 0;
                                    for (int i = 1; i < 11; ++i)
                                    {
                                        l_str.Add(GetDataIndex(item.attrList[i]));
                                        // Index 10 always ends with a newline, in addition to the
                                        // multiple-of-5 rule.
                                        if (i % 5 == 0 && i > 1 || l == 0 || i == 10)
                                        {
                                            l_str.Add(Environment.NewLine);
                                        }
                                        else
                                        {
                                            l_str.Add(sep.ToString());
                                        }
                                        // With a ',' separator, every separator or newline
                                        // appended in this pass is removed again on the same pass.
                                        if (l_str.Last() != "," && l_str.Last() != Environment.NewLine)
                                        {
                                            l_str[l_str.Count - 2] = " ";
                                        }
                                        else
                                        {
                                            l_str.RemoveAt(l_str.Count - 1);
                                        }
                                        l = 1;

                                    }
                                }
                            }
                        }
                    }
                }

                // This GPS pass runs for every mode except procedure chain and survey, after the
                // mode-specific block above. Survey writes its GPS record in its own block.
                foreach (RecordAttr item in ra)
                {
                    if (item.recordName == "GPS" && (this.cmb_mode.SelectedItem as ComboxItem).Text != Resources.StrSurveyMode)
                    {
                        if (item.attrList.Count != 15)
                        {
                            MessageBox.Show("数据项选取出错！");
                        }
                        else
                        {
                            l_str.Add((int)HiMaxSys.CurrentOpenMode + Resources.StringComma);             //通道模式
                            l_str.Add(item.attrList[0] + sep);         //数据头
                            int cnt = item.attrList.Count;
                            int l = 0;
                            for (int i = 1; i < cnt; ++i)
                            {
                                l_str.Add(GetDataIndex(item.attrList[i]));
                                if (i % 5 == 0 && i > 1 || l == 0)
                                {
                                    l_str.Add(Environment.NewLine);
                                }
                                else
                                {
                                    l_str.Add(sep.ToString());
                                }
                                if (l_str.Last() != ",")
                                {
                                    l_str[l_str.Count - 2] += " ";
                                }
                                else if (i == cnt - 1)
                                {
                                    l_str.RemoveAt(l_str.Count - 1);
                                }
                                l = 1;

                            }
                        }
                    }
                }
            }
            #endregion
            TextWriter tw;
            // FileMode.Truncate requires the file to exist already; a new path makes the
            // constructor throw. The target is SaveFileDlg.FileName, not txt_savePath.
            // Encoding.Default matches the encoding the reset methods read with.
            FileStream fs1 = new FileStream(SaveFileDlg.FileName, FileMode.Truncate, FileAccess.ReadWrite, FileShare.ReadWrite);
            tw = new StreamWriter(fs1, Encoding.Default);
            // In Setout mode, the title follows the combo text. In other modes it follows the
            // combo Tag, and a Tag outside the three survey modes writes no title. WriteLine after
            // an added NewLine leaves the title followed by an empty line.
            if (HiMaxSys.CurrentOpenMode == OpenMode.Setout)
            {
                if ((this.cmb_mode.SelectedItem as ComboxItem).Text == Resources.StrProcedureChainMode)
                {
                    tw.WriteLine(Resources.StrProcedureChainMode + Environment.NewLine);
                }
                else if ((this.cmb_mode.SelectedItem as ComboxItem).Text == Resources.StrSurveyMode)
                {
                    tw.WriteLine(Resources.StrSurveyMode + Environment.NewLine);
                }
                else
                {
                    tw.WriteLine(Resources.StrSetoutMode + Environment.NewLine);
                }
            }
            else
            {
                switch ((this.cmb_mode.SelectedItem as ComboxItem).Tag)
                {
                    case "OpenMode.Survey":
                        tw.WriteLine(Resources.StringGPSSurvey + Environment.NewLine);
                        break;
                    case "OpenMode.SurveyCoordinate":
                        tw.WriteLine(Resources.StringGPSCoord + Environment.NewLine);
                        break;
                    case "OpenMode.SurveyForwardAndBackward":
                        tw.WriteLine(Resources.StringGPSFB + Environment.NewLine);
                        break;
                    default:
                        break;
                }
            }
            // Items are written back to back, because l_str already holds the separators and
            // newlines.
            foreach (var item in l_str)
            {
                tw.Write(item);
            }
            // ResetPacket stops reading at this EOF line.
            tw.WriteLine(Environment.NewLine + "EOF");
            // Closing the writer flushes it and closes fs1 as well.
            tw.Close();
        }
        /// <summary>
        /// 获取列表框中选项的标签
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetDataIndex(string name)
        {
            // Returns the trimmed text after the last ':' of the exactly matching item, searching
            // lb_chartLayer_copy before lb_chartLayer_remove. For example, "name : 3" gives "3",
            // and an item with no colon gives its whole trimmed text. A name found in neither list
            // gives null, which TextWriter.Write prints as nothing.
            if (lb_chartLayer_copy.Items.Contains(name))
            {
                string[] sArr = ((string)lb_chartLayer_copy.Items[lb_chartLayer_copy.Items.IndexOf(name)]).Split(':');
                return sArr[sArr.Length - 1].Trim();
            }
            else
                if (lb_chartLayer_remove.Items.Contains(name))
                {
                    string[] sArr = ((string)lb_chartLayer_remove.Items[lb_chartLayer_remove.Items.IndexOf(name)]).Split(':');
                    return sArr[sArr.Length - 1].Trim();
                }
            return null;
        }

        #region Singleton
        /// <summary>
        /// Returns the shared form reference. It is null until m_frmViewer is assigned, and null
        /// again after a finalizer runs.
        /// </summary>
        static public SurveysExportFrm Instance
        {
            get { return m_frmViewer; }
        }
        static private SurveysExportFrm m_frmViewer = null;

        /// <summary>
        /// Runs on the finalizer thread when any instance is collected, and clears the shared
        /// reference whichever instance it held.
        /// </summary>
        ~SurveysExportFrm()
        {
            m_frmViewer = null;
        }
        #endregion
    }
}
