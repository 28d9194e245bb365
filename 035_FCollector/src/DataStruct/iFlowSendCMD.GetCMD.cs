using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
#if REPEAT_OF_iFlowSendCMD_cs
        /// <summary>
        /// QR, QS, QV and QE only wrap the backing fields pa to pd. GetCMD compares them against
        /// ini_QR to ini_QE.
        /// </summary>
        public string QR
        {
            get { return pa; }
            set { this.pa = value; }
        }			//文件数量 QR 
        public string QS
        {
            get { return pb; }
            set { this.pb = value; }
        }			//追溯识别码_经营者代码 QS 
        public string QV
        {
            get { return pc; }
            set { this.pc = value; }
        }			//被抽单位类型 QV 
        public string QE
        {
            get { return pd; }
            set { this.pd = value; }
        }			//关联报告单号 QE
#endif

        /// <summary>
        /// Each entry is a parameter prefix followed by "CODE=value". A field is sent here only
        /// while it still equals its ini_ value, and then it goes out as the null-value marker
        /// instead of its content. A field that has been changed adds no entry in this method at
        /// all.
        /// </summary>
        public string[] GetCMD()		//XH=报文序列号 BH=报号 BP=车牌号 BT=台位号 BR=报日 CS=日抽规格号 CL=产品名称 SBF=(以上要求必填) CN=常规抽样 EA=提单号 EC=出境关别 ED=原产国 EH=合同日期 EN=许可证编号 EP=进出口标志 ER=抽样单号 ES=海关统一编号 ET=境内目的地 EZ=抽样地点代码 ME=检验要求 MM=委托企业(单位)代码 MR=委托企业(单位)联系人 MZ=电子文书目录 PA=证书/证明号 PCH=电子口岸预录入单编号 PC=中文产品名称 PCM=中文法定名称 PD=进出口日期 PD3=认定报检时间 CPH=产品登记号 PRO=原料产品名称 PT55=法人指定的检验项目（套餐编码） PT56=当事人委托的检验项目（套餐编码） TB=具体抽样日期 TC=具体抽样时间 TE=送样类型 TF=抽样方式 TP=送样类别 TS=样品目录 WA=样品量 WC=样品单位 WK=记录员 WM=样品数量 WN=文书编号 WP=生产企业名称 WR=日抽产品编号 WS=以上部分选填 WX=样品名称规格型号 XX=结束符 BB=1(检疫) LB=汇总单号 TBP4=批次报检号
        {
            List<string> cmdList = new List<string>();
            // The USB-disk flags are added before every other entry, so they always come first in
            // the returned array when present. Flag position 11 of the WD command string has to be
            // '1', and the Length > 11 check stops an out-of-range index when the string is 11
            // characters or shorter. For example, a 12-character string ending in '1' adds BB, BD
            // and YC3.
            if (IFlowSys.IsUDiskOrigin)
            {
                char[] strPar = GetStrFromCommand(this.WD).ToCharArray();
                if (strPar.Length > 11 && strPar[11] == '1')
                {
                    cmdList.Add(IFlowSys.WM_COPYDATA_PARAM + "BB=2");
                    cmdList.Add(IFlowSys.WM_COPYDATA_PARAM + "BD=0");
                    // When Frequency matches CCC_2020, YC3 carries WB. In every other case YC3 is
                    // the fixed date 2028-06-01.
                    cmdList.Add(IFlowSys.WM_COPYDATA_PARAM + (IFlowSys.Frequency == CCC_TYPE.CCC_2020.ToString() ? "YC3="+ this.WB : "YC3=2028-06-01"));
                }
            }
            #region BH
            // The following entries use the same prefix as the USB-disk entries above.
            string prefix = IFlowSys.WM_COPYDATA_PARAM;
            // Equals is called on the field itself, so every field checked in this way must be
            // non-null, or GetCMD throws a NullReferenceException.
            if (BH.Equals(ini_BH))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;

                cmdList.Add(prefix + "BH=" + strCmd); //报号
            }
            if (BP.Equals(ini_BP))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "BP=" + strCmd); //车牌号
            }
            if (BT.Equals(ini_BT))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "BT=" + strCmd); //台位号
            }
            if (BR.Equals(ini_BR))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "BR=" + strCmd); //报日
            }
            if (CR.Equals(ini_CR))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "CR=" + strCmd); //抽日
            }
            if (CS.Equals(ini_CS))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "CS=" + strCmd); //日抽规格号
            }
            if (CL.Equals(ini_CL))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "CL=" + strCmd); //产品名称
            }
            if (EA.Equals(ini_EA))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EA=" + strCmd); //提单号
            }
            if (EC.Equals(ini_EC))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EC=" + strCmd); //出境关别
            }
            if (ED.Equals(ini_ED))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "ED=" + strCmd); //原产国（地区）
            }
            if (EH.Equals(ini_EH))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EH=" + strCmd); //合同日期
            }
            if (EN.Equals(ini_EN))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EN=" + strCmd); //许可证编号
            }
            if (EP.Equals(ini_EP))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EP=" + strCmd); //进出口标志
            }
            if (ER.Equals(ini_ER))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "ER=" + strCmd); //抽样单号
            }
            if (ES.Equals(ini_ES))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "ES=" + strCmd); //海关统一编号
            }
            if (ET.Equals(ini_ET))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "ET=" + strCmd); //境内目的地
            }
            if (EV.Equals(ini_EV))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EV=" + strCmd); //独立参数附加文件（统一采类用）                     
            }
            if (EX.Equals(ini_EX))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EX=" + strCmd); //电子数据原样转出标志（统一采类用）              
            }
            if (EZ.Equals(ini_EZ))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "EZ=" + strCmd); //抽样地点代码
            }
            if (GE.Equals(ini_GE))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "GE=" + strCmd); //生产批号（危险品）                  
            }
            if (GT.Equals(ini_GT))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "GT=" + strCmd); //企业名称（危险品）                   
            }
            if (ME.Equals(ini_ME))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "ME=" + strCmd); //检验要求
            }
            if (MM.Equals(ini_MM))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "MM=" + strCmd); //委托企业(单位)代码
            }
            if (MR.Equals(ini_MR))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "MR=" + strCmd); //委托企业（单位）联系人
            }
            // MS is sent unconditionally with the value 3, which stands for electronic sampling:
            // XML, the electronic sampling sheet and the record.
            cmdList.Add(prefix + "MS=3");//电子流抽样统一发送 3（xml+电子抽样单+记录） 
            // MZ, WN, WS, WV, QB and QC are always sent with their current values, whether or not
            // they still hold the default. Each of these produces exactly one entry.
            cmdList.Add(prefix + "MZ=" + MZ); //电子文书目录
            if (PA.Equals(ini_PA))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "PA=" + strCmd); //证书/证明号
            }

            if (PC.Equals(ini_PC))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "PC=" + strCmd); //中文产品名称
            }
            if (PD.Equals(ini_PD))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "PD=" + strCmd); //进出口日期
            }
            if (PS.Equals(ini_PS))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "PS=" + strCmd); //进境转处理
            }
            if (PT55.Equals(ini_PT55))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "PT55=" + strCmd); //法定检测项目（套餐编码）
            }
            if (PT56.Equals(ini_PT56))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "PT56=" + strCmd); //非法定检测项目（套餐编码）                    
            }
            if (SV.Equals(ini_SV))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "SV=" + strCmd); //独立参数附加文件（统一采类用）
            }
            if (TB.Equals(ini_TB))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "TB=" + strCmd); //具体抽样日期
            }
            if (TC.Equals(ini_TC))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "TC=" + strCmd); //具体抽样时间
            }
            if (TE.Equals(ini_TE))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "TE=" + strCmd); //送样类型
            }
            if (TF.Equals(ini_TF))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "TF=" + strCmd); //抽样方式
            }
            if (TP.Equals(ini_TP))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "TP=" + strCmd); //送样类别
            }
            if (WA.Equals(ini_WA))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WA=" + strCmd); //样品量
            }
            if (WC.Equals(ini_WC))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WC=" + strCmd); //样品单位
            }
            if (WD.Equals(ini_WD))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WD=" + strCmd); //监管部门代码
            }
            if (WE.Equals(ini_WE))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WE=" + strCmd); //企业引用标志
            }
            if (WM.Equals(ini_WM))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WM=" + strCmd); //样品数量
            }

            cmdList.Add(prefix + "WN=" + WN); //文书编号 
            if (WP.Equals(ini_WP))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WP=" + strCmd); //生产企业名称
            }
            if (WR.Equals(ini_WR))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WR=" + strCmd); //日抽产品编号
            }
            cmdList.Add(prefix + "WS=" + WS); //防检生产企业名称 
            cmdList.Add(prefix + "WV=" + WV); //生产企业地址 
            if (WX.Equals(ini_WX))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "WX=" + strCmd); //经办人
            }
            if (ZD.Equals(ini_ZD))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "ZD=" + strCmd); //是否网抽
            }
            if (ZP.Equals(ini_ZP))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "ZP=" + strCmd); //抽样地点
            }
            if (KP.Equals(ini_KP))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "KP=" + strCmd); //企业名称
            }
            if (KD.Equals(ini_KD))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "KD=" + strCmd); //企业联系人                     
            }
            if (QA.Equals(ini_QA))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QA=" + strCmd); //企业纳税人识别号                    
            }
            // The trailing codes in these comments (EH, CR) are the other fields that QB and QC
            // correspond to.
            cmdList.Add(prefix + "QB=" + QB); //抽样登记表编号EH
            cmdList.Add(prefix + "QC=" + QC); //抽样登记表日期CR
            if (QD.Equals(ini_QD))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QD=" + strCmd); //备注
            }
            if (QG.Equals(ini_QG))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QG=" + strCmd); //商品编码（用于进出口供销类的中文证书打印）
            }
            if (QH.Equals(ini_QH))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QH=" + strCmd); //样品名称/电子样品单编号
            }

            if (QK.Equals(ini_QK))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QK=" + strCmd); //抽样基层（地域管辖）点                   
            }
            if (QL.Equals(ini_QL))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QL=" + strCmd); //追溯码/批号                       
            }
            if (QM.Equals(ini_QM))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QM=" + strCmd); //海关报单登记号
            }
            if (QN.Equals(ini_QN))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QN=" + strCmd); //被抽样单位属性
            }
            if (QR.Equals(ini_QR))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QR=" + strCmd); //文件数量 
            }
            if (QS.Equals(ini_QS))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QS=" + strCmd); //追溯识别码_经营者代码                       
            }
            if (QV.Equals(ini_QV))
            {
                //由于进出口审批电子单采样主体无法属性类型
                EnumOption enumBusiOpt = IFlowSys.USysBusiOption.GetOption("PCEnumCategory", "CKBS");
                // QV is set to "8" only when two conditions both hold: the current time is on or
                // after 2024-03-21, and the first character of the CKBS option code is one of A,
                // B, C or D. A missing option leaves the value as the null marker. The "?
                // true:false" adds nothing; the test is the && itself.
                if ((DateLogic.Create().GetNowTime().CompareTo(DateLogic.Create().DateParse("2024-03-21")) >= 0) && ((enumBusiOpt != null && "ABCD".Contains(StringLogic.Create().EmptyObject(enumBusiOpt.Code)[0])) ? true:false) )
                {
                    string strCmd = "8";//其它
                    cmdList.Add(prefix + "QV=" + strCmd); //被抽单位类型
                }
                else
                {
                    string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                    cmdList.Add(prefix + "QV=" + strCmd); //被抽单位类型
                }
               
            }
            if (QE.Equals(ini_QE))
            {
                string strCmd = IFlowSys.WM_COPYDATA_NULLVALUE;
                cmdList.Add(prefix + "QE=" + strCmd); //关联报告单号                   
            }
            #endregion
            // The order of the entries follows the order of the code above, so moving a block
            // changes the order in which the parameters are sent.
            return cmdList.ToArray();
        }

    }
}
