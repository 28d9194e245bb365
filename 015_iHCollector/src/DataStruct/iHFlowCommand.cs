/*
 * Holds one set of command strings in two layers: public ini_ fields keep baseline values, and the
 * matching properties keep the current values. The constructor starts both layers at empty
 * strings, so a fresh instance has no differences. CompareCMD walks the properties in a fixed
 * order and returns the ones to send. Some entries are always included, some only when they differ
 * from their ini_ baseline, and CK only when it is non-empty. GetDefault returns the baseline
 * layer on its own. Clone copies only the current layer and then hands the copy to CopySettingsTo.
 */
using System;
using System.Collections.Generic;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// 客户自定义命令集
    /// </summary>
    public partial class iHFlowCommand : ICloneable
    {
        /// <summary>
        /// 参考命令序列
        /// </summary>
        public string ini_BP = "";
        /// <summary>
        /// 碳柱号设置
        /// </summary>
        public string ini_CB = "";
        /// <summary>
        /// 命令复位
        /// </summary>
        public string ini_Reset = "";
        /// <summary>
        /// 自定义1
        /// </summary>
        public string ini_CL = "";
        /// <summary>
        /// 测量命令
        /// </summary>
        public string ini_CR = "";
        /// <summary>
        /// 自定义2
        /// </summary>
        public string ini_CS = "";
        /// <summary>
        /// 色谱柱参数号
        /// </summary>
        public string ini_EC = "";
        /// <summary>
        /// 评价组分参数号
        /// </summary>
        public string ini_ED = "";
        /// <summary>
        /// 课后进样延期设置
        /// </summary>
        public string ini_EP = "";
        /// <summary>
        /// 报告参数号
        /// </summary>
        public string ini_ER = "";
        /// <summary>
        /// 评价标准参数号
        /// </summary>
        public string ini_ES = "";
        /// <summary>
        /// 事件表
        /// </summary>
        public string ini_ET = "";
        /// <summary>
        /// 退柱命令
        /// </summary>
        public string ini_EX = "";
        /// <summary>
        /// 前处理号
        /// </summary>
        public string ini_EZ = "";
        /// <summary>
        /// 积分参数
        /// </summary>
        public string ini_IA = "";
        /// <summary>
        /// 积分关闭
        /// </summary>
        public string ini_IB = "";
        /// <summary>
        /// 标定方法参数
        /// </summary>
        public string ini_IE = "";
        /// <summary>
        /// 标定方法切换
        /// </summary>
        public string ini_IF = "";
        /// <summary>
        /// 分析结果输出方法
        /// </summary>
        public string ini_IO = "";
        /// <summary>
        /// 进谱时间号
        /// </summary>
        public string ini_IQ = "";
        /// <summary>
        /// 结果计算方式号
        /// </summary>
        public string ini_IS = "";
        /// <summary>
        /// 分析方法名
        /// </summary>
        public string ini_IU = "";
        /// <summary>
        /// 分析方法注释栏
        /// </summary>
        public string ini_IV = "";
        /// <summary>
        /// 谱图分析参数
        /// </summary>
        public string ini_IZ = "";
        /// <summary>
        /// 自定义3
        /// </summary>
        public string ini_MS;
        /// <summary>
        /// 操作者名
        /// </summary>
        public string ini_MZ;
        /// <summary>
        /// 停进样命令，bChromDoc无此命令
        /// </summary>
        public string ini_SE = "";
        /// <summary>
        /// 警报温度命令
        /// </summary>
        public string ini_TE = "";
        /// <summary>
        /// 自动提峰命令
        /// </summary>
        public string ini_TF = "";
        /// <summary>
        /// 程序温度命令
        /// </summary>
        public string ini_TN = "";
        /// <summary>
        /// 同步命令
        /// </summary>
        public string ini_TP = "";
        /// <summary>
        /// 命令集名
        /// </summary>
        public string ini_TS = "";
        /// <summary>
        /// 恒温命令
        /// </summary>
        public string ini_WA = "";
        /// <summary>
        /// 恒温时间
        /// </summary>
        public string ini_WB = "";
        /// <summary>
        /// 测量方法改变
        /// </summary>
        public string ini_WC = "";
        /// <summary>
        /// 程序温度时间
        /// </summary>
        public string ini_WD = "";
        /// <summary>
        /// 设置辅助电源
        /// </summary>

        public string ini_WF = "";
        /// <summary>
        /// 初始恒温命令
        /// </summary>
        public string ini_WN = "";
        /// <summary>
        /// 进样器命令
        /// </summary>
        public string ini_WP = "";
        /// <summary>
        /// 启动进样命令
        /// </summary>
        public string ini_WQ = "";
        /// <summary>
        /// 自动进样命令
        /// </summary>
        public string ini_WR = "";
        /// <summary>
        /// 预运行命令
        /// </summary>
        public string ini_WS = "";
        /// <summary>
        /// 终止命令
        /// </summary>
        public string ini_WV = "";
        /// <summary>
        /// 测量方法
        /// </summary>
        public string ini_PA = "";
        /// <summary>
        /// 自定义4
        /// </summary>
        public string ini_PC = "";
        /// <summary>
        /// 调制器参数设置
        /// </summary>
        public string ini_PD = "";
        /// <summary>
        /// 工作站设置
        /// </summary>
        public string ini_PS = "";
        /// <summary>
        /// 命令名
        /// </summary>
        public string ini_PT11 = "";
        /// <summary>
        /// 软件注释栏
        /// </summary>
        public string ini_PT12 = ""; 
        /// <summary>
        /// 硬件注释栏
        /// </summary>
        public string ini_PT13 = "";
        /// <summary>
        /// 保留时间1
        /// </summary>
        public string ini_PT14 = "";
        /// <summary>
        /// 保留时间2
        /// </summary>
        public string ini_PT15 = "";
        /// <summary>
        /// 保留时间3
        /// </summary>
        public string ini_PT16 = "";
        /// <summary>
        /// 峰面积1
        /// </summary>
        public string ini_PT17 = "";
        /// <summary>
        /// 峰面积2
        /// </summary>
        public string ini_PT18 = "";
        /// <summary>
        /// 操作级别名
        /// </summary>
        public string ini_PT20 = "";
        /// <summary>
        /// 自动命令号
        /// </summary>
        public string ini_PT21 = "";
        /// <summary>
        /// 进样瓶位置号
        /// </summary>
        public string ini_PT22 = "";
        /// <summary>
        /// 色谱柱名
        /// </summary>
        public string ini_PT30 = "";
        /// <summary>
        /// 色谱柱型号
        /// </summary>
        public string ini_PT31 = "";
        /// <summary>
        /// 命令文件
        /// </summary>
        public string ini_VP = "";

        /// <summary>
        /// Current values, one per baseline field with the same suffix (BP pairs with ini_BP, PT11
        /// with ini_PT11). CompareCMD reads these and tests each conditional one against its
        /// partner, so a value counts as changed only relative to that partner.
        /// </summary>
        public string BP { get; set; }
        public string CB { get; set; }
        /// <summary>
        /// Reset is set by the constructor and copied by Clone, but neither CompareCMD nor
        /// GetDefault reads Reset or ini_Reset.
        /// </summary>
        public string Reset { get; set; }
        public string CL { get; set; }
        public string CR { get; set; }
        /// <summary>
        /// CK is the only property with no ini_ partner and the only one the constructor leaves
        /// unset, so it starts as null. CompareCMD appends it only when it is non-null and
        /// non-empty.
        /// </summary>
        public string CK { get; set; }
        public string CS { get; set; }
        public string EC { get; set; }
        public string ED { get; set; }
        public string ES { get; set; }
        public string ET { get; set; }
        public string EP { get; set; }
        public string ER { get; set; }
        public string EX { get; set; }
        public string EZ { get; set; }
        public string IA { get; set; }
        public string IB { get; set; }
        public string IE { get; set; }
        public string IF { get; set; }
        public string IO { get; set; }
        public string IQ { get; set; }
        public string IS { get; set; }
        public string IU { get; set; }
        public string IV { get; set; }
        public string IZ { get; set; }
        public string MS { get; set; }
        public string MZ { get; set; }
        public string SE { get; set; }
        public string TE { get; set; }
        public string TF { get; set; }
        public string TN { get; set; }
        public string TP { get; set; }
        public string TS { get; set; }
        public string WA { get; set; }
        public string WB { get; set; }
        public string WC { get; set; }
        public string WD { get; set; }
        public string WF { get; set; }
        public string WN { get; set; }
        public string WP { get; set; }
        public string WQ { get; set; }
        public string WR { get; set; }
        public string WS { get; set; }
        public string WV { get; set; }
        public string PA { get; set; }
        public string PC { get; set; }
        public string PD { get; set; }
        public string PS { get; set; }
        public string PT11 { get; set; }
        public string PT12 { get; set; }
        public string PT13 { get; set; }
        public string PT14 { get; set; }
        public string PT15 { get; set; }
        public string PT16 { get; set; }
        public string PT17 { get; set; }
        public string PT18 { get; set; }
        public string PT20 { get; set; }
        public string PT21 { get; set; }
        public string PT22 { get; set; }
        public string PT30 { get; set; }
        public string PT31 { get; set; }
        public string VP { get; set; }

        /// <summary>
        /// Assigns an empty string to every property except CK, matching the "" initializers on the
        /// baseline fields. An untouched instance therefore passes every baseline comparison in
        /// CompareCMD unchanged.
        /// </summary>
        public iHFlowCommand(bool flag)
        {
            // ini_MS and ini_MZ are the only baseline fields declared without an initializer.
            // Without these two assignments they would stay null while MS and MZ become "", and
            // null != "" would make CompareCMD send MS and MZ for an instance nobody edited.
            ini_MS = "";
            ini_MZ = "";

            // Starting every compared property at "" (the same value as its baseline) means only
            // later writes make a conditional entry show up in CompareCMD.
            BP = "";
            CB = "";
            CL = "";
            CR = "";
            CS = "";
            EC = "";
            ED = "";
            EP = "";
            ER = "";
            ES = "";
            ET = "";
            EX = "";
            EZ = "";
            IA = "";
            IB = "";
            IE = "";
            IF = "";
            IO = "";
            IQ = "";
            IS = "";
            IU = "";
            IV = "";
            IZ = "";
            PA = "";
            PC = "";
            PD = "";
            PS = "";
            PT11 = "";
            PT12 = "";
            PT13 = "";
            PT14 = "";
            PT15 = "";
            PT16 = "";
            PT17 = "";
            PT18 = "";
            PT20 = "";
            PT21 = "";
            PT22 = "";
            PT30 = "";
            PT31 = "";
            Reset = "";
            MS = "";
            MZ = "";
            SE = "";
            TE = "";
            TF = "";
            TN = "";
            TP = "";
            TS = "";
            WA = "";
            WB = "";
            WC = "";
            WD = "";
            WF = "";
            WN = "";
            WP = "";
            WQ = "";
            WR = "";
            WS = "";
            WV = "";
            VP = "";
        }

        /// <summary>
        /// Produces a new instance with the same current values, but the ini_ baselines are not
        /// carried over. The copy keeps the "" baselines from the field initializers and
        /// constructor. As a result, its CompareCMD reports any non-empty conditional property as
        /// changed, even if the source had that same value as its baseline.
        /// </summary>
        public object Clone()
        {
            // Going through the constructor gives the copy "" in every property and baseline
            // before the assignments below overwrite the current layer.
            iHFlowCommand cmd = new iHFlowCommand(true);
            cmd.BP = this.BP;            //参考命令序列
            cmd.CB = this.CB;//碳柱命令序列
            cmd.CL = this.CL;
            cmd.CR = this.CR;
            // CK is copied like the others, so a null CK stays null in the copy, and CompareCMD
            // still skips it.
            cmd.CK = this.CK;
            cmd.CS = this.CS;
            cmd.EC = this.EC;
            cmd.ED = this.ED;   //评价组分参数号
            cmd.EP = this.EP;
            cmd.ER = this.ER;
            cmd.ES = this.ES;
            cmd.ET = this.ET;
            cmd.EX = this.EX;
            cmd.EZ = this.EZ;
            cmd.IA = this.IA;   //积分参数
            cmd.IB = this.IB;
            cmd.IE = this.IE;
            cmd.IF = this.IF;
            cmd.IO = this.IO;
            cmd.IQ = this.IQ;
            cmd.IS = this.IS;
            cmd.IU = this.IU;
            cmd.IV = this.IV;
            cmd.IZ = this.IZ;
            cmd.PA = this.PA;//测量方法
            cmd.PC = this.PC;
            cmd.PD = this.PD;
            cmd.PS = this.PS;
            cmd.PT11 = this.PT11;
            cmd.PT12 = this.PT12;
            cmd.PT13 = this.PT13;
            cmd.PT14 = this.PT14;
            cmd.PT15 = this.PT15;
            cmd.PT16 = this.PT16;
            cmd.PT17 = this.PT17;
            cmd.PT18 = this.PT18;
            cmd.PT20 = this.PT20;
            cmd.PT21 = this.PT21;
            cmd.PT22 = this.PT22;
            cmd.PT30 = this.PT30;
            cmd.PT31 = this.PT31;
            // Strings are immutable, so sharing the references here gives the same effect as
            // copying the text.
            cmd.Reset = this.Reset;

            cmd.MS = this.MS;
            cmd.MZ = this.MZ;
            cmd.SE = this.SE;
            cmd.TE = this.TE;
            cmd.TF = this.TF;
            cmd.TN = this.TN;
            cmd.TP = this.TP;
            cmd.TS = this.TS;
            cmd.WA = this.WA;
            cmd.WB = this.WB; //值控温恒温

            cmd.WC = this.WC;
            cmd.WD = this.WD;
            cmd.WF = this.WF;
            cmd.WN = this.WN;
            cmd.WP = this.WP;
            cmd.WQ = this.WQ;
            cmd.WR = this.WR;
            cmd.WS = this.WS;
            cmd.WV = this.WV;
            cmd.VP = this.VP;
            // Runs after all per-property assignments, so CopySettingsTo receives a copy whose
            // current layer is already filled in.
            CopySettingsTo(cmd);
            // The return type is object to satisfy ICloneable, so callers must cast the result
            // back to iHFlowCommand.
            return cmd;
        }

        /// <summary>
        /// Builds the outgoing list in one fixed order, and the order does not depend on which
        /// values changed. An entry that passes its test is appended at its set position and the
        /// rest are simply left out. For example, if only WB was changed from "" to "X", then "X"
        /// appears between the WA and WC positions.
        /// </summary>
        public string[] CompareCMD()
        {
            // space is empty, so "+ space" leaves the text unchanged. It does turn a null property
            // into "", because concatenating null with a string yields the other operand.
            string space = "";
            List<string> lstCMD = new List<string>();

            // CR and CL are always the first two entries, whatever their values, so a receiver can
            // rely on their positions.
            lstCMD.Add(CR + space);
            lstCMD.Add(CL + space);
            // != on strings compares content ordinally, not references. An equal value that was
            // assigned separately is still treated as unchanged.
            if (ini_BP != BP)
                lstCMD.Add(BP + space);
            if (ini_CB != CB)
                lstCMD.Add(CB + space);
            if (ini_EC != EC)
                lstCMD.Add(EC + space);
            if (ini_ED != ED)
                lstCMD.Add(ED + space);
            if (ini_EP != EP)
                lstCMD.Add(EP + space);
            if (ini_ER != ER)
                lstCMD.Add(ER + space);
            if (ini_ES != ES)
                lstCMD.Add(ES + space);
            if (ini_ET != ET)
                lstCMD.Add(ET + space);
            // EX is always sent and is not compared with ini_EX, unlike its neighbours.
            lstCMD.Add(EX + space);
            if (ini_EZ != EZ)
                lstCMD.Add(EZ + space);
            if (ini_IA != IA)
                lstCMD.Add(IA + space);
            if (ini_IB != IB)
                lstCMD.Add(IB + space);
            if (ini_IE != IE)
                lstCMD.Add(IE + space);
            // IF and IO are always sent, in that order, between IE and IQ.
            lstCMD.Add(IF + space);
            lstCMD.Add(IO + space);
            if (ini_IQ != IQ)
                lstCMD.Add(IQ + space);
            if (ini_IS != IS)
                lstCMD.Add(IS + space);
            if (ini_IU != IU)
                lstCMD.Add(IU + space);
            if (ini_IV != IV)
                lstCMD.Add(IV + space);
            if (ini_IZ != IZ)
                lstCMD.Add(IZ + space);
            // These two comparisons depend on the constructor having set ini_MS and ini_MZ to "".
            // Otherwise a null baseline would never equal a current value.
            if (ini_MS != MS)
                lstCMD.Add(MS + space);
            if (ini_MZ != MZ)
                lstCMD.Add(MZ + space);
            if (ini_SE != SE)
                lstCMD.Add(SE + space);
            if (ini_TE != TE)
                lstCMD.Add(TE + space);
            if (ini_TF != TF)
                lstCMD.Add(TF + space);
            if (ini_TN != TN)
                lstCMD.Add(TN + space);
            if (ini_TP != TP)
                lstCMD.Add(TP + space);
            if (ini_TS != TS)
                lstCMD.Add(TS + space);
            if (ini_WA != WA)
                lstCMD.Add(WA + space);
            if (ini_WB != WB)
                lstCMD.Add(WB + space);
            if (ini_WC != WC)
                lstCMD.Add(WC + space);
            if (ini_WD != WD)
                lstCMD.Add(WD + space);
            // WF and WN are always sent regardless of their baselines.
            lstCMD.Add(WF + space);
            lstCMD.Add(WN + space);
            if (ini_WP != WP)
                lstCMD.Add(WP + space);
            if (ini_WQ != WQ)
                lstCMD.Add(WQ + space);
            if (ini_WR != WR)
                lstCMD.Add(WR + space);
            // WS and WV are always sent, one after the other.
            lstCMD.Add(WS + space);
            lstCMD.Add(WV + space);
            if (ini_PA != PA)
                lstCMD.Add(PA + space);
            if (ini_PC != PC)
                lstCMD.Add(PC + space);
            // PD is always sent, placed between PC and PS.
            lstCMD.Add(PD + space);
            if (ini_PS != PS)
                lstCMD.Add(PS + space);
            // VP is always sent. It is the last fixed entry.
            lstCMD.Add(VP + space);
            // Flow zero, result/origin saving and parameter saving are sent only when changed.
            if (ini_LV != FlowZero)
                lstCMD.Add(FlowZero + space);
            // Each of these three follows the same rule as the earlier entries: the current value
            // is appended at this fixed position only when it differs from the matching ini_
            // value.
            if (ini_MN != MsMzNum)
                lstCMD.Add(MsMzNum + space);
            if (ini_FN != OriginSave)
                lstCMD.Add(OriginSave + space);
            if (ini_FR != SaveParam)
                lstCMD.Add(SaveParam + space);
            // CK is tested for emptiness rather than against a baseline, and it always comes last
            // when present. A null or "" CK adds nothing.
            if (!string.IsNullOrEmpty(CK))
                lstCMD.Add(CK + space);
            // On a fresh instance with CK unset, where the four settings above match their
            // baselines, the array holds exactly the 11 always-sent entries, all "". They appear
            // in this order: CR, CL, EX, IF, IO, WF, WN, WS, WV, PD, VP.
            return lstCMD.ToArray();
        }

        /// <summary>
        /// Returns every listed baseline unconditionally: 44 entries starting BP, CB, CL, CR. This
        /// order differs from CompareCMD, which starts with CR, CL, so the two arrays cannot be
        /// matched by index. ini_MS, ini_MZ, ini_Reset and CK have no entry here.
        /// </summary>
        public string[] GetDefault()
        {
            // Same empty suffix as CompareCMD. It only makes a null baseline come out as "".
            string space = "";
          
            // A list initializer turned into an array keeps the listed order, and the length does
            // not depend on the field values.
            return new List<string>()
            {
                ini_BP + space,
                ini_CB + space,
                ini_CL + space,
                ini_CR + space,
                ini_EC + space,
                ini_ED + space,
                ini_EP + space,
                ini_ER + space,
                ini_ES + space,
                ini_ET + space,
                ini_EX + space,
                ini_EZ + space,
                ini_IA + space,
                ini_IB + space,
                ini_IE + space,
                ini_IF + space,
                ini_IO + space,
                ini_IQ + space,
                ini_IS + space,
                ini_IU + space,
                ini_IV + space,
                ini_IZ + space,
                ini_SE + space,
                ini_TE + space,
                ini_TF + space,
                ini_TN + space,
                ini_TP + space,
                ini_TS + space,
                ini_WA + space,
                ini_WB + space,
                ini_WC + space,
                ini_WD + space,
                ini_WF + space,
                ini_WN + space,
                ini_WP + space,
                ini_WQ + space,
                ini_WR + space,
                ini_WS + space,
                ini_WV + space,
                ini_PA + space,
                ini_PC + space,
                ini_PD + space,
                ini_PS + space,
                ini_VP + space,
            }.ToArray();
        }
    }

}
