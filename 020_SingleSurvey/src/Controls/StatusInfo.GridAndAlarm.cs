using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HCollector;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;
using SingleSurveyLib;
using HCollector.Controls;
using Survey;
using PrileRexComm.Model;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 实时信息
    /// </summary>
    public partial class StatusInfo : DockContent
    {
        /// <summary>
        /// 读取实时显示参数的信息，显示在网格中
        /// </summary>
        #region 读取实时显示参数的信息，显示在网格中
        public void RefreshDataGridView()
        {
            dataGridView1.Rows.Clear();
            int i = 0;
            //读取Condition变量,所有要显示的名称
            fi = HiMaxSys.CurrentDisplayConfig.Condition.GetType().GetFields();
            //网格中的每一行都获取数据
            for (i = 0; i < SelectedInfo.Count; i++)
            {
                string[] rowValues = new string[] { SelectedInfo[i].Text, "" };
                dataGridView1.Rows.Add(rowValues);
                //显示的名称列
                FieldInfo[] pi = fi;
                for (int j = 0; j < pi.Length; j++)
                {
                    FieldInfo info = pi[j];
                    if (info.Name == SelectedInfo[i].Name.ToString())
                    {
                        #region Set FontColor
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new Font(HiMaxSys.CurrentDisplayConfig.font.fontName, ((ConditionPara)info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontSize, FontStyle.Regular);
                        dataGridView1.Rows[i].DefaultCellStyle.ForeColor = ((ConditionPara)info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontColor;
                        #endregion
                        break;
                    }
                }
                //显示的名称修改为可见
                switch (SelectedInfo[i].Name)
                {
                    case AllInfo.Pitch:
                        HiMaxSys.CurrentDisplayConfig.Condition.Pitch.isShow = true;
                        break;
                    case AllInfo.Status:
                        HiMaxSys.CurrentDisplayConfig.Condition.Status.isShow = true;
                        break;
                    case AllInfo.StarNum:
                        HiMaxSys.CurrentDisplayConfig.Condition.StarNum.isShow = true;
                        break;
                    case AllInfo.BottomElevation:
                        HiMaxSys.CurrentDisplayConfig.Condition.BottomElevation.isShow = true;
                        break;
                    case AllInfo.DepthDiff:
                        HiMaxSys.CurrentDisplayConfig.Condition.DepthDiff.isShow = true;
                        break;
                    case AllInfo.LOG:
                        HiMaxSys.CurrentDisplayConfig.Condition.LOG.isShow = true;
                        break;
                    case AllInfo.SurveyLine:
                        HiMaxSys.CurrentDisplayConfig.Condition.SurveyLine.isShow = true;
                        break;
                    case AllInfo.H:
                        HiMaxSys.CurrentDisplayConfig.Condition.H.isShow = true;
                        break;
                    case AllInfo.HighDepth:
                        HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                        break;
                    case AllInfo.WaterLevel:
                        HiMaxSys.CurrentDisplayConfig.Condition.WaterLevel.isShow = true;
                        break;
                    case AllInfo.Heading:
                        HiMaxSys.CurrentDisplayConfig.Condition.Heading.isShow = true;
                        break;
                    case AllInfo.E:
                        HiMaxSys.CurrentDisplayConfig.Condition.E.isShow = true;
                        break;
                    case AllInfo.Heave:
                        HiMaxSys.CurrentDisplayConfig.Condition.Heave.isShow = true;
                        break;
                    case AllInfo.Marking:
                        HiMaxSys.CurrentDisplayConfig.Condition.Marking.isShow = true;
                        break;
                    case AllInfo.Temp:
                        HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow = true;
                        break;
                    case AllInfo.N:
                        HiMaxSys.CurrentDisplayConfig.Condition.N.isShow = true;
                        break;
                    case AllInfo.SoundVolocity:
                        HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow = true;
                        break;
                    case AllInfo.B:
                        HiMaxSys.CurrentDisplayConfig.Condition.B.isShow = true;
                        break;
                    case AllInfo.Draught:
                        HiMaxSys.CurrentDisplayConfig.Condition.Draught.isShow = true;
                        break;
                    case AllInfo.LowDepth:
                        HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                        break;
                    case AllInfo.Speed:
                        HiMaxSys.CurrentDisplayConfig.Condition.Speed.isShow = true;
                        break;
                    case AllInfo.L:
                        HiMaxSys.CurrentDisplayConfig.Condition.L.isShow = true;
                        break;
                    case AllInfo.Headings:
                        HiMaxSys.CurrentDisplayConfig.Condition.Headings.isShow = true;
                        break;
                    case AllInfo.Height:
                        HiMaxSys.CurrentDisplayConfig.Condition.Height.isShow = true;
                        break;
                    case AllInfo.PDOP:
                        HiMaxSys.CurrentDisplayConfig.Condition.PDOP.isShow = true;
                        break;
                    case AllInfo.DataCollection:
                        HiMaxSys.CurrentDisplayConfig.Condition.DataCollection.isShow = true;
                        break;
                    case AllInfo.Time:
                        HiMaxSys.CurrentDisplayConfig.Condition.Time.isShow = true;
                        break;
                    case AllInfo.Roll:
                        HiMaxSys.CurrentDisplayConfig.Condition.Roll.isShow = true;
                        break;
                    default:
                        break;
                }

            }
            dataGridView1.ClearSelection();

        }
        #endregion

        /// <summary>
        /// DataGridView中的SelectionChanged事件，修改序号对应的实时显示信息
        /// </summary>
        #region dataGridView1_SelectionChanged
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            List<DataRowInfo> drInfos = new List<DataRowInfo>();//记录所选行的信息
            DataRowInfo sInfo;
            int len = 0;
            #region MyRegion
            foreach (DataGridViewRow dgvRow in dataGridView1.SelectedRows)//获取所选中的行，一行一行的读取
            {
                //将所选行放到drInfos集合中
                sInfo = new DataRowInfo();
                sInfo.Index = len;
                sInfo.Size = Convert.ToInt32(dgvRow.DefaultCellStyle.Font.Size);
                if (dgvRow.DefaultCellStyle.Font.Bold)
                {
                    sInfo.FontStyle = FontStyle.Bold;
                    checkBold.Checked = true;
                }
                else
                {
                    sInfo.FontStyle = FontStyle.Regular;
                    checkBold.Checked = false;
                }
                sInfo.Color = dgvRow.DefaultCellStyle.ForeColor;
                drInfos.Add(sInfo);
                len++;
            }
            #endregion
            #region 网格中只选中一行的处理方式
            if (drInfos.Count == 1)//所选上的行数只有1行
            {
                if (drInfos[0] != null)
                {
                    ComboxFontSize.Text = drInfos[0].Size.ToString();
                    colorPicker1.SelectedColor = drInfos[0].Color;
                }
                return;
            }
            #endregion

            #region 没有选上行或选的是多行
            int sameSizeNum = 0;
            int sameColorNum = 0;
            notEqualFontStyleNum = 0;
            int es = 0;
            while (es < drInfos.Count - 1)
            {
                #region 判断字号是否相等
                if (drInfos[es].Size == drInfos[es + 1].Size)
                {
                    sameSizeNum++;
                }
                else
                {
                    ComboxFontSize.Text = "";
                }
                #endregion

                #region 判断是否加粗不相等
                if (drInfos[es].FontStyle != drInfos[es + 1].FontStyle)
                {
                    notEqualFontStyleNum++;
                    checkBold.Checked = false;
                }
                #endregion

                #region  compare Selected rows' color is not equal,the color isn't displayed
                if (drInfos[es].Color.ToArgb() == drInfos[es + 1].Color.ToArgb())
                {
                    sameColorNum++;
                }
                else
                {
                    colorPicker1.Text = "";
                }
                #endregion
                es++;
            }

            if (sameSizeNum == drInfos.Count - 1)
            {
                ComboxFontSize.Text = drInfos[0].Size.ToString();
            }
            if (sameColorNum == drInfos.Count - 1)
            {
                colorPicker1.SelectedColor = drInfos[0].Color;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// 窗口释放时调用Dispose()函数释放资源
        /// </summary>
        #region 窗口释放时调用Dispose()函数释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ComboxFontSize_SelectedIndexChanged
        private void ComboxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboxFontSize.Text != "")
            {
                if (fontSizeFlag == "refreshConfigStatusInfo")
                {
                    #region 调用实时显示的网格显示函数
                    SetDataGridViewStyle(SelectType.SizeSelect);
                    #endregion
                }
            }

            fontSizeFlag = "refreshConfigStatusInfo";//存储程序调用设置字体大小ComboxFontSize_SelectedIndexChanged函数
        }
        #endregion

        #region checkBold_CheckedChanged
        private void checkBold_CheckedChanged(object sender, EventArgs e)
        {
            #region 调用实时显示的网格显示函数
            SetDataGridViewStyle(SelectType.CheckBold);
            #endregion
        }
        #endregion

        #region StatusInfo_Leave
        private void StatusInfo_Leave(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
        }
        #endregion

        #region PlaySoundThread
        private void PlaySoundThread()
        {
            while (true)
            {
#if !Debug
                try
                {
#endif
                    int length = 0;
                    while (length < SoundList.GetInstance().Sound.Count)
                    {
                        if (SoundList.GetInstance().Sound.Count != 0)
                        {
                            SosunderData sosunderInfo = SoundList.GetInstance().Sound.Dequeue();
                            if (sosunderInfo.FilType == '5')
                            {
                                SoundPlayer player = new SoundPlayer(new System.IO.MemoryStream(GetSounderByte(sosunderInfo.UDataStream)));
                                player.Play();
                            }
                            else
                            {
                                continue;
                            }

                        }
                        length++;
                    }
                    Thread.Sleep(100);
#if !Debug
                }
                catch (Exception)
                {

                }
#endif
            }
        }
        #endregion

        #region surveyInfo_AlarmChanged
        private void surveyInfo_AlarmChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region GetSounderByte
        private byte[] GetSounderByte(System.IO.UnmanagedMemoryStream sounde)
        {
            byte[] buffur = new byte[sounde.Length];
            sounde.Read(buffur, 0, (int)sounde.Length);
            return buffur;
        }
        #endregion
    }
}
