/*
 * Holds one mutable record of string values, keyed by short uppercase codes, with no methods and
 * no logic beyond storage. There are two kinds of state side by side. The first is private ini_
 * strings: an unsuffixed group plus five regions whose field names end in _300K, _600K, _1200k,
 * _3000k_High or _3000k_Low. The second is a set of private fields that public get/set properties
 * expose one to one. Every accessor passes its value through unchanged, so null, empty and any
 * other text are kept as given, and no call order is needed. QN and QR share one two-slot array,
 * and QS sits in a one-slot array. WB and ini_WN_300K are public fields with no accessor.
 */
namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        
        /// <summary>
        /// Opens the unsuffixed ini_ group. Every ini_ field except ini_WN_300K is private and has
        /// no property, so only code inside the class can read or set it. Each one stays null until
        /// that code assigns it, because a string field with no initializer starts null. The same
        /// code letters reappear in the suffixed regions below, with one separate field per region
        /// wherever that code is present.
        /// </summary>
        private string ini_BH;
        /// <summary>
        /// ini_BP is independent of the BP property, which reads and writes bp. Assigning BP leaves
        /// this string as it was, and assigning ini_BP does not change what BP returns.
        /// </summary>
        private string ini_BP;
        /// <summary>
        /// ini_BT has counterparts ini_BT_300K, ini_BT_600K, ini_BT_1200k, ini_BT_3000k_High and
        /// ini_BT_3000k_Low. Each is its own field, so a value set in one group is not seen in any
        /// other.
        /// </summary>
        private string ini_BT;
        private string ini_BR;
        /// <summary>
        /// ini_CR and cr, the field behind the CR property, are different storage. Code that fills
        /// one has to fill the other itself if both must agree.
        /// </summary>
        private string ini_CR;

        /// <summary>
        /// 密闭风量等级
        /// </summary>
        private string ini_CL;
        /// <summary>
        /// CS is one of the codes that also has a public property. CS reads cs, so a value stored
        /// in ini_CS is not visible through CS unless some code copies it across.
        /// </summary>
        private string ini_CS;
        /// <summary>
        /// The unsuffixed group has no EB field. EB appears only as ini_EB_300K and ini_EB_600K, so
        /// code keyed by EB has to treat this group and the 1200k and 3000k regions as lacking it.
        /// </summary>
        private string ini_EA;
        /// <summary>
        /// ini_EC is separate from the EC property's field ec. Reading EC never returns this value.
        /// </summary>
        private string ini_EC;

        /// <summary>
        /// ED
        /// </summary>
        private string ini_ED;

        /// <summary>
        /// 局扇风量无地点
        /// </summary>
        private string ini_EH;
        /// <summary>
        /// EN also has a property of the same name, backed by en. That property neither reads nor
        /// writes ini_EN or any of its suffixed copies.
        /// </summary>
        private string ini_EN;

        /// <summary>
        /// 局扇启动前风量
        /// </summary>
        private string ini_EP;

        /// <summary>
        /// EQ稳压
        /// </summary>
        private string ini_ER;

        /// <summary>
        /// ES稳流
        /// </summary>
        private string ini_ES;
        /// <summary>
        /// ET, EV and EX each have a property of the same name over et, ev and ex. These three ini_
        /// fields stay separate from those properties.
        /// </summary>
        private string ini_ET;
        /// <summary>
        /// ini_EV's suffixed copies do not share one spelling of the suffix: ini_EV_1200K and
        /// ini_EV_3000K_Low use uppercase K, while ini_EV_3000k_High uses lowercase. C# names are
        /// case-sensitive, so each must be written as declared.
        /// </summary>
        private string ini_EV;
        private string ini_EX;

        /// <summary>
        /// EZ火源
        /// </summary>
        private string ini_EZ;

        /// <summary>
        /// 下井特殊管理人员信息
        /// </summary>
        private string ini_GE;
        /// <summary>
        /// In this group GE and GT sit between EZ and ME. In the 300K and 600K regions they come
        /// after the K fields. Position makes no difference to access by name.
        /// </summary>
        private string ini_GT;
        /// <summary>
        /// ME, MM, MR, MT, MS and MZ recur in all six groups with matching suffixes. The unsuffixed
        /// versions here have no accessor, unlike the ME to MZ properties over me to mz.
        /// </summary>
        private string ini_ME;
        private string ini_MM;
        private string ini_MR;
        private string ini_MT;

        /// <summary>
        /// 密闭施工安全管理
        /// </summary>
        private string ini_MS;
        private string ini_MZ;
        /// <summary>
        /// PA, PC, PD and PS appear in every group. The suffixed copies differ only in name, not in
        /// type; all are plain strings that start null.
        /// </summary>
        private string ini_PA;
        private string ini_PC;
        private string ini_PD;
        private string ini_PS;
        /// <summary>
        /// ini_PT55 and ini_PT56 are the only PT codes in the unsuffixed group. Each suffixed
        /// region also carries PT11 to PT18, PT20 to PT22, PT30 and PT31, and no group has a PT19
        /// field.
        /// </summary>
        private string ini_PT55;
        private string ini_PT56;

        /// <summary>
        /// QA防尘
        /// </summary>
        private string ini_QA;

        /// <summary>
        /// QB防火
        /// </summary>
        private string ini_QB;

        /// <summary>
        /// QC防漏
        /// </summary>
        private string ini_QC;

        /// <summary>
        /// QD防治水
        /// </summary>
        private string ini_QD;

        /// <summary>
        /// QE防爆
        /// </summary>
        private string ini_QE;

        /// <summary>
        /// QG防冲击地压
        /// </summary>
        private string ini_QG;

        /// <summary>
        /// QH酒精测试
        /// </summary>
        private string ini_QH;

        /// <summary>
        /// QK防冲击地压
        /// </summary>
        private string ini_QK;

        /// <summary>
        /// QL安全质量
        /// </summary>
        private string ini_QL;

        /// <summary>
        /// QM年度培训
        /// </summary>
        private string ini_QM;

        /// <summary>
        /// QN其他
        /// </summary>
        private string ini_QN;

        /// <summary>
        /// QR瓦检员
        /// </summary>
        private string ini_QR;

        /// <summary>
        /// QS负责人
        /// </summary>
        private string ini_QS;

        /// <summary>
        /// QV
        /// </summary>
        private string ini_QV;

        /// <summary>
        /// SC生产系统
        /// </summary>
        private string ini_SC;

        /// <summary>
        /// SV通风系统
        /// </summary>
        private string ini_SV;

        /// <summary>
        /// TB绝对湿度
        /// </summary>
        private string ini_TB;

        /// <summary>
        /// TC局扇开停状态
        /// </summary>
        private string ini_TC;

        /// <summary>
        /// TE
        /// </summary>
        private string ini_TE;

        /// <summary>
        /// TF防尘喷雾状态
        /// </summary>
        private string ini_TF;
        /// <summary>
        /// TP has an ini_ field in all six groups but no public property. This differs from TB, TC,
        /// TE, TF and TS, which are also exposed through properties over tb, tc, te, tf and ts.
        /// </summary>
        private string ini_TP;

        /// <summary>
        /// 断电状态
        /// </summary>
        private string ini_TS;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UD;
        /// <summary>
        /// WA is also exposed by the WA property, backed by wa. That property touches neither
        /// ini_WA nor its suffixed versions.
        /// </summary>
        private string ini_WA;
        /// <summary>
        /// WC, WD, WE, WF, WM, WN, WP, WR, WS and WV have no property anywhere in the class. The
        /// values held in these fields are reachable only from inside it, apart from the public
        /// ini_WN_300K.
        /// </summary>
        private string ini_WC;
        private string ini_WD;
        private string ini_WE;

        /// <summary>
        /// WF瓦斯超限断电
        /// </summary>
        private string ini_WF;
        private string ini_WM;
        private string ini_WN;
        private string ini_WP;
        private string ini_WR;
        private string ini_WS;
        /// <summary>
        /// ini_WB is distinct from the public field WB declared at the end of the class. Writing WB
        /// from outside changes only that field, never ini_WB or its suffixed copies.
        /// </summary>
        private string ini_WB;
        /// <summary>
        /// ini_WV in this group carries no summary, but its suffixed copies share one. The storage
        /// is the same kind either way: a private string that starts null.
        /// </summary>
        private string ini_WV;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WX;

        /// <summary>
        /// 风量超限断电解除时间
        /// </summary>
        private string ini_ZD;

        /// <summary>
        /// 高浓度瓦斯积聚区解除时间
        /// </summary>
        private string ini_ZP;
        /// <summary>
        /// The unsuffixed group's K fields are KP, KD, KF, KV and KS, with no KN. The 300K and 600K
        /// regions have KN but no KD, and the 1200k and 3000k regions have both. Code that walks
        /// the K codes must expect different sets per group.
        /// </summary>
        private string ini_KP;
        private string ini_KD;
        private string ini_KF;
        private string ini_KV;
        /// <summary>
        /// ini_KS is the last unsuffixed field. None of the K codes has a property, so every K
        /// value is reachable only from inside the class.
        /// </summary>
        private string ini_KS;


        #region 300K高瓦斯
        /// <summary>
        /// Opens the fields whose names end in _300K. Compared with the unsuffixed group, this
        /// region adds EB, SD, SE0, SP, SB, UF and the PT run from PT11 to PT31, and it leaves out
        /// KD and WX.
        /// </summary>
        private string ini_BH_300K;

        /// <summary>
        /// ini_BP_300K and the other BP copies are not linked. Nothing in the class copies one
        /// group's value into another.
        /// </summary>
        private string ini_BP_300K;

        private string ini_BT_300K;
        private string ini_BR_300K;

        /// <summary>
        /// Like every field in this region, ini_CR_300K starts null and changes only when code
        /// inside the class assigns it.
        /// </summary>
        private string ini_CR_300K;

        /// <summary>
        /// 密闭风量等级
        /// </summary>
        private string ini_CL_300K;
        private string ini_CS_300K;
        private string ini_EA_300K;
        /// <summary>
        /// EB exists only here and as ini_EB_600K. There is no unsuffixed ini_EB and no EB
        /// property.
        /// </summary>
        private string ini_EB_300K;
        private string ini_EC_300K;
        private string ini_ED_300K;

        /// <summary>
        /// 局扇风量无地点
        /// </summary>
        private string ini_EH_300K;
        /// <summary>
        /// ini_EN_300K sits between EH and EP, in the same order as the unsuffixed group. The order
        /// is the same within the region, but that alignment has no effect on how the fields are
        /// reached.
        /// </summary>
        private string ini_EN_300K;

        /// <summary>
        /// 局扇启动前风量
        /// </summary>
        private string ini_EP_300K;

        /// <summary>
        /// EQ稳压
        /// </summary>
        private string ini_ER_300K;

        /// <summary>
        /// ES稳流
        /// </summary>
        private string ini_ES_300K;
        private string ini_ET_300K;
        private string ini_EV_300K;
        private string ini_EX_300K;
        private string ini_EZ_300K;
        private string ini_ME_300K;
        private string ini_MM_300K;
        private string ini_MR_300K;
        /// <summary>
        /// ini_MT_300K, like its siblings ME to MZ, is separate from the MT property's field mt.
        /// </summary>
        private string ini_MT_300K;

        /// <summary>
        /// 密闭施工安全管理
        /// </summary>
        private string ini_MS_300K;
        private string ini_MZ_300K;
        private string ini_PA_300K;
        private string ini_PC_300K;
        private string ini_PD_300K;
        private string ini_PS_300K;
        /// <summary>
        /// The PT run in this region goes PT11 to PT18, then PT20 to PT22, PT30, PT31, PT55 and
        /// PT56. PT01 to PT10, with no PT06, exist only as properties over pt01 to pt10 and have no
        /// ini_ field in any group.
        /// </summary>
        private string ini_PT11_300K;
        private string ini_PT12_300K;
        private string ini_PT13_300K;
        private string ini_PT14_300K;
        private string ini_PT15_300K;
        private string ini_PT16_300K;
        private string ini_PT17_300K;
        private string ini_PT18_300K;
        /// <summary>
        /// The run skips from ini_PT18_300K to ini_PT20_300K, and the properties skip the same way
        /// from PT18 to PT20.
        /// </summary>
        private string ini_PT20_300K;
        private string ini_PT21_300K;
        private string ini_PT22_300K;

        /// <summary>
        /// PT30打钻艺
        /// </summary>
        private string ini_PT30_300K;

        /// <summary>
        /// PT31大直径钻孔
        /// </summary>
        private string ini_PT31_300K;
        /// <summary>
        /// PT55 and PT56 have an ini_ field in all six groups, unlike the rest of the PT codes.
        /// </summary>
        private string ini_PT55_300K;
        private string ini_PT56_300K;

        /// <summary>
        /// SC生产系统
        /// </summary>
        private string ini_SC_300K;

        /// <summary>
        /// SD矿压
        /// </summary>
        private string ini_SD_300K;

        /// <summary>
        /// 尘层厚度 灰色
        /// </summary>
        private string ini_SE0_300K;

        /// <summary>
        /// SP出风井 专用回风巷
        /// </summary>
        private string ini_SP_300K;

        /// <summary>
        /// SV通风系统
        /// </summary>
        private string ini_SV_300K;

        /// <summary>
        /// SB备用
        /// </summary>
        private string ini_SB_300K;

        /// <summary>
        /// TB绝对湿度
        /// </summary>
        private string ini_TB_300K;

        /// <summary>
        /// TC局扇开停状态
        /// </summary>
        private string ini_TC_300K;

        /// <summary>
        /// TE
        /// </summary>
        private string ini_TE_300K;

        /// <summary>
        /// TF防尘喷雾状态
        /// </summary>
        private string ini_TF_300K;
        /// <summary>
        /// ini_TP_300K has no property, like every TP field.
        /// </summary>
        private string ini_TP_300K;

        /// <summary>
        /// 断电状态
        /// </summary>
        private string ini_TS_300K;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UD_300K;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UF_300K;
        /// <summary>
        /// WA is the only W code in this region that the WA property also names. Even so, that
        /// property reads wa, not this field.
        /// </summary>
        private string ini_WA_300K;
        private string ini_WC_300K;
        private string ini_WD_300K;
        private string ini_WE_300K;

        /// <summary>
        /// WF瓦斯超限断电
        /// </summary>
        private string ini_WF_300K;
        private string ini_WM_300K;
        /// <summary>
        /// ini_WN_300K is the only ini_ field declared public. Any code holding an instance can
        /// read or overwrite it directly, with no accessor in between. ini_WN_600K and the rest of
        /// this region stay private, so changing this field's visibility changes what outside code
        /// can compile against.
        /// </summary>
        public string ini_WN_300K;
        private string ini_WP_300K;
        private string ini_WR_300K;
        /// <summary>
        /// ini_WS_300K has no property. The WS summary that appears on the 1200k and 3000k copies
        /// is absent here, but the field type and default are the same.
        /// </summary>
        private string ini_WS_300K;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WB_300K;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WV_300K;

        /// <summary>
        /// 风量超限断电解除时间
        /// </summary>
        private string ini_ZD_300K;

        /// <summary>
        /// 高浓度瓦斯积聚区解除时间
        /// </summary>
        private string ini_ZP_300K;
        /// <summary>
        /// This name ends in lowercase 300k, while its neighbours use 300K. C# identifiers are
        /// case-sensitive, so any reference must use this exact spelling.
        /// </summary>
        private string ini_KP_300k;
        private string ini_KF_300K;
        private string ini_KS_300K;
        /// <summary>
        /// KN appears in this region but has no unsuffixed field. KD, present in the unsuffixed
        /// group, has no _300K field.
        /// </summary>
        private string ini_KN_300K;
        private string ini_KV_300K;
        /// <summary>
        /// In this region GE and GT follow the K fields rather than sitting after EZ. Lookups go by
        /// name, so the position has no effect.
        /// </summary>
        private string ini_GE_300K;
        private string ini_GT_300K;

        /// <summary>
        /// QA隔爆防尘
        /// </summary>
        private string ini_QA_300K;

        /// <summary>
        /// QB隔爆防火
        /// </summary>
        private string ini_QB_300K;

        /// <summary>
        /// QC隔爆防漏
        /// </summary>
        private string ini_QC_300K;

        /// <summary>
        /// QD隔爆防治水
        /// </summary>
        private string ini_QD_300K;

        /// <summary>
        /// QG隔爆防冲击地压
        /// </summary>
        private string ini_QG_300K;

        /// <summary>
        /// QH隔爆酒精测试
        /// </summary>
        private string ini_QH_300K;

        /// <summary>
        /// QK隔爆防冲击地压
        /// </summary>
        private string ini_QK_300K;

        /// <summary>
        /// QL隔爆安全质量
        /// </summary>
        private string ini_QL_300K;

        /// <summary>
        /// QM隔爆年度培训
        /// </summary>
        private string ini_QM_300K;

        /// <summary>
        /// QN隔爆其他
        /// </summary>
        private string ini_QN_300K;

        /// <summary>
        /// QR隔爆瓦检员
        /// </summary>
        private string ini_QR_300K;

        /// <summary>
        /// QS隔爆负责人
        /// </summary>
        private string ini_QS_300K;

        /// <summary>
        /// QV隔爆
        /// </summary>
        private string ini_QV_300K;

        /// <summary>
        /// QE隔爆
        /// </summary>
        private string ini_QE_300K;
        #endregion


        #region 600K高瓦斯
        /// <summary>
        /// Holds the same set of codes as the _300K region, field for field, with the suffix _600K.
        /// The only declaration difference is that ini_WN_600K is private while ini_WN_300K is
        /// public.
        /// </summary>
        private string ini_BH_600K;
        private string ini_BP_600K;
        private string ini_BT_600K;
        private string ini_BR_600K;

        private string ini_CR_600K;

        /// <summary>
        /// 密闭风量等级
        /// </summary>
        private string ini_CL_600K;
        private string ini_CS_600K;
        private string ini_EA_600K;
        /// <summary>
        /// ini_EB_600K is the second and last EB field in the class, matching ini_EB_300K.
        /// </summary>
        private string ini_EB_600K;
        private string ini_EC_600K;
        private string ini_ED_600K;

        /// <summary>
        /// 局扇风量无地点
        /// </summary>
        private string ini_EH_600K;
        private string ini_EN_600K;

        /// <summary>
        /// 局扇启动前风量
        /// </summary>
        private string ini_EP_600K;

        /// <summary>
        /// EQ稳压
        /// </summary>
        private string ini_ER_600K;

        /// <summary>
        /// ES稳流
        /// </summary>
        private string ini_ES_600K;
        private string ini_ET_600K;
        private string ini_EV_600K;
        private string ini_EX_600K;
        private string ini_EZ_600K;
        private string ini_ME_600K;
        private string ini_MM_600K;
        private string ini_MR_600K;
        private string ini_MT_600K;

        /// <summary>
        /// 密闭施工安全管理
        /// </summary>
        private string ini_MS_600K;
        private string ini_MZ_600K;
        private string ini_PA_600K;
        private string ini_PC_600K;
        private string ini_PD_600K;
        private string ini_PS_600K;
        /// <summary>
        /// The _600K PT fields follow the same run as the _300K ones: PT11 to PT18, PT20 to PT22,
        /// PT30, PT31, PT55 and PT56.
        /// </summary>
        private string ini_PT11_600K;
        private string ini_PT12_600K;
        private string ini_PT13_600K;
        private string ini_PT14_600K;
        private string ini_PT15_600K;
        private string ini_PT16_600K;
        private string ini_PT17_600K;
        private string ini_PT18_600K;
        private string ini_PT20_600K;
        private string ini_PT21_600K;
        private string ini_PT22_600K;

        /// <summary>
        /// PT30打钻艺
        /// </summary>
        private string ini_PT30_600K;

        /// <summary>
        /// PT31大直径钻孔
        /// </summary>
        private string ini_PT31_600K;
        private string ini_PT55_600K;
        private string ini_PT56_600K;

        /// <summary>
        /// SC生产系统
        /// </summary>
        private string ini_SC_600K;

        /// <summary>
        /// SD矿压
        /// </summary>
        private string ini_SD_600K;

        /// <summary>
        /// 尘层厚度 灰色
        /// </summary>
        private string ini_SE0_600K;

        /// <summary>
        /// SP出风井 专用回风巷
        /// </summary>
        private string ini_SP_600K;

        /// <summary>
        /// SV通风系统
        /// </summary>
        private string ini_SV_600K;

        /// <summary>
        /// SB备用
        /// </summary>
        private string ini_SB_600K;

        /// <summary>
        /// TB绝对湿度
        /// </summary>
        private string ini_TB_600K;

        /// <summary>
        /// TC局扇开停状态
        /// </summary>
        private string ini_TC_600K;

        /// <summary>
        /// TE
        /// </summary>
        private string ini_TE_600K;

        /// <summary>
        /// TF防尘喷雾状态
        /// </summary>
        private string ini_TF_600K;
        /// <summary>
        /// ini_TP_600K has no summary and no property, like its copies in the other groups.
        /// </summary>
        private string ini_TP_600K;

        /// <summary>
        /// 断电状态
        /// </summary>
        private string ini_TS_600K;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UD_600K;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UF_600K;
        private string ini_WA_600K;
        private string ini_WC_600K;
        private string ini_WD_600K;
        private string ini_WE_600K;

        /// <summary>
        /// WF瓦斯超限断电
        /// </summary>
        private string ini_WF_600K;
        private string ini_WM_600K;
        /// <summary>
        /// ini_WN_600K is private, unlike ini_WN_300K. Outside code can reach the 300K value
        /// directly but not this one.
        /// </summary>
        private string ini_WN_600K;
        private string ini_WP_600K;
        private string ini_WR_600K;
        private string ini_WS_600K;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WB_600K;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WV_600K;

        /// <summary>
        /// 风量超限断电解除时间
        /// </summary>
        private string ini_ZD_600K;

        /// <summary>
        /// 高浓度瓦斯积聚区解除时间
        /// </summary>
        private string ini_ZP_600K;
        /// <summary>
        /// As in the 300K region, the KP name ends in lowercase 600k while the other K fields here
        /// use 600K. The exact spelling is required.
        /// </summary>
        private string ini_KP_600k;
        private string ini_KF_600K;
        private string ini_KS_600K;
        /// <summary>
        /// KN is present and KD absent in this region, the same as in the _300K region.
        /// </summary>
        private string ini_KN_600K;
        private string ini_KV_600K;
        /// <summary>
        /// GE and GT again follow the K fields, matching the _300K layout.
        /// </summary>
        private string ini_GE_600K;
        private string ini_GT_600K;

        /// <summary>
        /// QA隔爆防尘
        /// </summary>
        private string ini_QA_600K;

        /// <summary>
        /// QB隔爆防火
        /// </summary>
        private string ini_QB_600K;

        /// <summary>
        /// QC隔爆防漏
        /// </summary>
        private string ini_QC_600K;

        /// <summary>
        /// QD隔爆防治水
        /// </summary>
        private string ini_QD_600K;

        /// <summary>
        /// QG隔爆防冲击地压
        /// </summary>
        private string ini_QG_600K;

        /// <summary>
        /// QH隔爆酒精测试
        /// </summary>
        private string ini_QH_600K;

        /// <summary>
        /// QK隔爆防冲击地压
        /// </summary>
        private string ini_QK_600K;

        /// <summary>
        /// QL隔爆安全质量
        /// </summary>
        private string ini_QL_600K;

        /// <summary>
        /// QM隔爆年度培训
        /// </summary>
        private string ini_QM_600K;

        /// <summary>
        /// QN隔爆其他
        /// </summary>
        private string ini_QN_600K;

        /// <summary>
        /// QR隔爆瓦检员
        /// </summary>
        private string ini_QR_600K;

        /// <summary>
        /// QS隔爆负责人
        /// </summary>
        private string ini_QS_600K;

        /// <summary>
        /// QV隔爆
        /// </summary>
        private string ini_QV_600K;

        /// <summary>
        /// QE隔爆
        /// </summary>
        private string ini_QE_600K;
        #endregion


        #region 1200K
        /// <summary>
        /// The fields here end in _1200k or _1200K depending on the field. CL, EV, the PT run, UF,
        /// WB, KF, KV, KS, KN and the Q fields use uppercase. Compared with the 300K region, this
        /// one has no EB, SD, SE0 or SB, has no WX, and does have KD.
        /// </summary>
        private string ini_BH_1200k;
        private string ini_BP_1200k;
        private string ini_BT_1200k;
        private string ini_BR_1200k;

        private string ini_CR_1200k;

        /// <summary>
        /// 密闭风量等级
        /// </summary>
        private string ini_CL_1200K;
        /// <summary>
        /// ini_CS_1200k uses the lowercase suffix, while ini_CL_1200K just above uses uppercase.
        /// Each name has to match its own declaration.
        /// </summary>
        private string ini_CS_1200k;
        private string ini_EA_1200k;

        private string ini_EC_1200k;
        private string ini_ED_1200k;

        /// <summary>
        /// 局扇风量无地点
        /// </summary>
        private string ini_EH_1200k;
        private string ini_EN_1200k;

        /// <summary>
        /// 局扇启动前风量
        /// </summary>
        private string ini_EP_1200k;

        /// <summary>
        /// EQ稳压
        /// </summary>
        private string ini_ER_1200k;

        /// <summary>
        /// ES稳流
        /// </summary>
        private string ini_ES_1200k;
        private string ini_ET_1200k;
        /// <summary>
        /// ini_EV_1200K is the only E field in this region with an uppercase K.
        /// </summary>
        private string ini_EV_1200K;
        private string ini_EX_1200k;
        private string ini_EZ_1200k;

        /// <summary>
        /// 下井特殊管理人员信息
        /// </summary>
        private string ini_GE_1200k;
        /// <summary>
        /// GE and GT sit after EZ here, as in the unsuffixed group, not after the K fields as in
        /// the 300K and 600K regions.
        /// </summary>
        private string ini_GT_1200k;
        private string ini_ME_1200k;
        private string ini_MM_1200k;
        private string ini_MR_1200k;
        private string ini_MT_1200k;

        /// <summary>
        /// 密闭施工安全管理
        /// </summary>
        private string ini_MS_1200k;
        private string ini_MZ_1200k;
        private string ini_PA_1200k;
        private string ini_PC_1200k;
        private string ini_PD_1200k;
        private string ini_PS_1200k;
        /// <summary>
        /// Every PT field in this region ends in uppercase 1200K, while most other codes here use
        /// 1200k.
        /// </summary>
        private string ini_PT11_1200K;
        private string ini_PT12_1200K;
        private string ini_PT13_1200K;
        private string ini_PT14_1200K;
        private string ini_PT15_1200K;
        private string ini_PT16_1200K;
        private string ini_PT17_1200K;
        private string ini_PT18_1200K;
        private string ini_PT20_1200K;
        private string ini_PT21_1200K;
        private string ini_PT22_1200K;

        /// <summary>
        /// PT30打钻艺
        /// </summary>
        private string ini_PT30_1200K;

        /// <summary>
        /// PT31大直径钻孔
        /// </summary>
        private string ini_PT31_1200K;
        private string ini_PT55_1200K;
        private string ini_PT56_1200K;

        /// <summary>
        /// SC生产系统
        /// </summary>
        private string ini_SC_1200k;

        /// <summary>
        /// SP出风井 专用回风巷
        /// </summary>
        private string ini_SP_1200k;

        /// <summary>
        /// SV通风系统
        /// </summary>
        private string ini_SV_1200k;

        /// <summary>
        /// TB绝对湿度
        /// </summary>
        private string ini_TB_1200k;

        /// <summary>
        /// TC局扇开停状态
        /// </summary>
        private string ini_TC_1200k;

        /// <summary>
        /// TE
        /// </summary>
        private string ini_TE_1200k;

        /// <summary>
        /// TF防尘喷雾状态
        /// </summary>
        private string ini_TF_1200k;
        /// <summary>
        /// ini_TP_1200k, like every TP field, has no property and is reachable only from inside the
        /// class.
        /// </summary>
        private string ini_TP_1200k;

        /// <summary>
        /// 断电状态
        /// </summary>
        private string ini_TS_1200k;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UD_1200k;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UF_1200K;
        /// <summary>
        /// The W fields here run WA, WC, WD, WE, WF, WM, WN, WP, WR, WS, then WB and WV, with no
        /// WX.
        /// </summary>
        private string ini_WA_1200k;
        private string ini_WC_1200k;
        private string ini_WD_1200k;
        private string ini_WE_1200k;

        /// <summary>
        /// WF瓦斯超限断电
        /// </summary>
        private string ini_WF_1200k;
        private string ini_WM_1200k;
        private string ini_WN_1200k;
        private string ini_WP_1200k;
        private string ini_WR_1200k;

        /// <summary>
        /// WS降尘稳压
        /// </summary>
        private string ini_WS_1200k;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WB_1200K;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WV_1200k;

        /// <summary>
        /// 风量超限断电解除时间
        /// </summary>
        private string ini_ZD_1200k;

        /// <summary>
        /// 高浓度瓦斯积聚区解除时间
        /// </summary>
        private string ini_ZP_1200k;
        private string ini_KP_1200k;
        /// <summary>
        /// KD reappears here after being absent from the 300K and 600K regions. This region holds
        /// KP, KD, KF, KV, KS and KN.
        /// </summary>
        private string ini_KD_1200k;
        private string ini_KF_1200K;
        private string ini_KV_1200K;
        private string ini_KS_1200K;
        /// <summary>
        /// ini_KN_1200K is the last K field of this region. Its name uses uppercase K, like KF, KV
        /// and KS, while KP and KD use lowercase.
        /// </summary>
        private string ini_KN_1200K;

        /// <summary>
        /// QA隔爆防尘
        /// </summary>
        private string ini_QA_1200K;

        /// <summary>
        /// QB隔爆防火
        /// </summary>
        private string ini_QB_1200K;

        /// <summary>
        /// QC隔爆防漏
        /// </summary>
        private string ini_QC_1200K;

        /// <summary>
        /// QD隔爆防治水
        /// </summary>
        private string ini_QD_1200K;

        /// <summary>
        /// QG隔爆防冲击地压
        /// </summary>
        private string ini_QG_1200K;

        /// <summary>
        /// QH隔爆酒精测试
        /// </summary>
        private string ini_QH_1200K;

        /// <summary>
        /// QK隔爆防冲击地压
        /// </summary>
        private string ini_QK_1200K;

        /// <summary>
        /// QL隔爆安全质量
        /// </summary>
        private string ini_QL_1200K;

        /// <summary>
        /// QM隔爆年度培训
        /// </summary>
        private string ini_QM_1200K;

        /// <summary>
        /// QN隔爆其他
        /// </summary>
        private string ini_QN_1200K;

        /// <summary>
        /// QR隔爆瓦检员
        /// </summary>
        private string ini_QR_1200K;

        /// <summary>
        /// QS隔爆负责人
        /// </summary>
        private string ini_QS_1200K;

        /// <summary>
        /// QV隔爆
        /// </summary>
        private string ini_QV_1200K;

        /// <summary>
        /// QE隔爆
        /// </summary>
        private string ini_QE_1200K;
        #endregion


        #region 3000k高瓦斯
        /// <summary>
        /// Holds the same codes as the 1200k region plus WX, each ending in _3000k_High or
        /// _3000K_High depending on the field. There is no EB, SD, SE0 or SB here.
        /// </summary>
        private string ini_BH_3000k_High;
        private string ini_BP_3000k_High;
        private string ini_BT_3000k_High;
        private string ini_BR_3000k_High;

        private string ini_CR_3000k_High;

        /// <summary>
        /// 密闭风量等级
        /// </summary>
        private string ini_CL_3000K_High;
        /// <summary>
        /// ini_CS_3000k_High and ini_CS_3000k_Low are separate fields. The High and Low regions
        /// never share storage for any code.
        /// </summary>
        private string ini_CS_3000k_High;
        private string ini_EA_3000k_High;

        private string ini_EC_3000k_High;
        private string ini_ED_3000k_High;

        /// <summary>
        /// 局扇风量无地点
        /// </summary>
        private string ini_EH_3000k_High;
        private string ini_EN_3000k_High;

        /// <summary>
        /// 局扇启动前风量
        /// </summary>
        private string ini_EP_3000k_High;

        /// <summary>
        /// EQ稳压
        /// </summary>
        private string ini_ER_3000k_High;

        /// <summary>
        /// ES稳流
        /// </summary>
        private string ini_ES_3000k_High;
        private string ini_ET_3000k_High;
        private string ini_EV_3000k_High;
        private string ini_EX_3000k_High;
        private string ini_EZ_3000k_High;

        /// <summary>
        /// 下井特殊管理人员信息
        /// </summary>
        private string ini_GE_3000k_High;
        /// <summary>
        /// GE and GT follow EZ in this region, the same as the 1200k layout.
        /// </summary>
        private string ini_GT_3000k_High;
        private string ini_ME_3000k_High;
        private string ini_MM_3000k_High;
        private string ini_MR_3000k_High;
        private string ini_MT_3000k_High;

        /// <summary>
        /// 密闭施工安全管理
        /// </summary>
        private string ini_MS_3000k_High;
        private string ini_MZ_3000k_High;
        private string ini_PA_3000k_High;
        private string ini_PC_3000k_High;
        private string ini_PD_3000k_High;
        private string ini_PS_3000k_High;
        /// <summary>
        /// The PT fields here end in uppercase 3000K_High, while most other codes use 3000k_High.
        /// </summary>
        private string ini_PT11_3000K_High;
        private string ini_PT12_3000K_High;
        private string ini_PT13_3000K_High;
        private string ini_PT14_3000K_High;
        private string ini_PT15_3000K_High;
        private string ini_PT16_3000K_High;
        private string ini_PT17_3000K_High;
        private string ini_PT18_3000K_High;
        private string ini_PT20_3000K_High;
        private string ini_PT21_3000K_High;
        private string ini_PT22_3000K_High;

        /// <summary>
        /// PT30打钻艺
        /// </summary>
        private string ini_PT30_3000K_High;

        /// <summary>
        /// PT31大直径钻孔
        /// </summary>
        private string ini_PT31_3000K_High;
        private string ini_PT55_3000K_High;
        private string ini_PT56_3000K_High;

        /// <summary>
        /// SC生产系统
        /// </summary>
        private string ini_SC_3000k_High;

        /// <summary>
        /// SP出风井 专用回风巷
        /// </summary>
        private string ini_SP_3000k_High;

        /// <summary>
        /// SV通风系统
        /// </summary>
        private string ini_SV_3000k_High;

        /// <summary>
        /// TB绝对湿度
        /// </summary>
        private string ini_TB_3000k_High;

        /// <summary>
        /// TC局扇开停状态
        /// </summary>
        private string ini_TC_3000k_High;

        /// <summary>
        /// TE
        /// </summary>
        private string ini_TE_3000k_High;

        /// <summary>
        /// TF防尘喷雾状态
        /// </summary>
        private string ini_TF_3000k_High;
        /// <summary>
        /// ini_TP_3000k_High has no property, like every TP field.
        /// </summary>
        private string ini_TP_3000k_High;

        /// <summary>
        /// 断电状态
        /// </summary>
        private string ini_TS_3000k_High;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UD_3000k_High;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UF_3000K_High;
        /// <summary>
        /// ini_WA_3000k_High is separate from the WA property's field wa.
        /// </summary>
        private string ini_WA_3000k_High;
        private string ini_WC_3000k_High;
        private string ini_WD_3000k_High;
        private string ini_WE_3000k_High;

        /// <summary>
        /// WF瓦斯超限断电
        /// </summary>
        private string ini_WF_3000k_High;
        private string ini_WM_3000k_High;
        private string ini_WN_3000k_High;
        private string ini_WP_3000k_High;
        private string ini_WR_3000k_High;

        /// <summary>
        /// WS降尘稳压
        /// </summary>
        private string ini_WS_3000k_High;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WB_3000K_High;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WV_3000k_High;
        /// <summary>
        /// WX has a field only in the unsuffixed group and in the two 3000k regions. The 300K, 600K
        /// and 1200k regions have none.
        /// </summary>
        private string ini_WX_3000k_High;

        /// <summary>
        /// 风量超限断电解除时间
        /// </summary>
        private string ini_ZD_3000k_High;

        /// <summary>
        /// 高浓度瓦斯积聚区解除时间
        /// </summary>
        private string ini_ZP_3000k_High;
        /// <summary>
        /// In this region KP and KD use the lowercase 3000k suffix, while KF, KS, KN and KV use
        /// 3000K. Each name must be spelled as declared.
        /// </summary>
        private string ini_KP_3000k_High;
        private string ini_KD_3000k_High;
        private string ini_KF_3000K_High;
        private string ini_KS_3000K_High;
        private string ini_KN_3000K_High;
        /// <summary>
        /// ini_KV_3000K_High closes the K fields. The High region orders them KP, KD, KF, KS, KN,
        /// KV, which differs from the Low region's KP, KD, KF, KV, KS, KN.
        /// </summary>
        private string ini_KV_3000K_High;

        /// <summary>
        /// QA隔爆防尘
        /// </summary>
        private string ini_QA_3000K_High;

        /// <summary>
        /// QB隔爆防火
        /// </summary>
        private string ini_QB_3000K_High;

        /// <summary>
        /// QC隔爆防漏
        /// </summary>
        private string ini_QC_3000K_High;

        /// <summary>
        /// QD隔爆防治水
        /// </summary>
        private string ini_QD_3000K_High;

        /// <summary>
        /// QG隔爆防冲击地压
        /// </summary>
        private string ini_QG_3000K_High;

        /// <summary>
        /// QH隔爆酒精测试
        /// </summary>
        private string ini_QH_3000K_High;

        /// <summary>
        /// QK隔爆防冲击地压
        /// </summary>
        private string ini_QK_3000K_High;

        /// <summary>
        /// QL隔爆安全质量
        /// </summary>
        private string ini_QL_3000K_High;

        /// <summary>
        /// QM隔爆年度培训
        /// </summary>
        private string ini_QM_3000K_High;

        /// <summary>
        /// QN隔爆其他
        /// </summary>
        private string ini_QN_3000K_High;

        /// <summary>
        /// QR隔爆瓦检员
        /// </summary>
        private string ini_QR_3000K_High;

        /// <summary>
        /// QS隔爆负责人
        /// </summary>
        private string ini_QS_3000K_High;

        /// <summary>
        /// QV隔爆
        /// </summary>
        private string ini_QV_3000K_High;

        /// <summary>
        /// QE隔爆
        /// </summary>
        private string ini_QE_3000K_High;
        #endregion


        #region 3000k低瓦斯
        /// <summary>
        /// Mirrors the 3000k high region code for code, with _Low in place of _High. The case of
        /// the K differs on some fields, such as ini_EV_3000K_Low against ini_EV_3000k_High, and
        /// ini_KF_3000k_Low against ini_KF_3000K_High.
        /// </summary>
        private string ini_BH_3000k_Low;
        private string ini_BP_3000k_Low;
        private string ini_BT_3000k_Low;
        private string ini_BR_3000k_Low;

        private string ini_CR_3000k_Low;

        /// <summary>
        /// 密闭风量等级
        /// </summary>
        private string ini_CL_3000K_Low;
        private string ini_CS_3000k_Low;
        private string ini_EA_3000k_Low;

        private string ini_EC_3000k_Low;
        private string ini_ED_3000k_Low;

        /// <summary>
        /// 局扇风量无地点
        /// </summary>
        private string ini_EH_3000k_Low;
        private string ini_EN_3000k_Low;

        /// <summary>
        /// 局扇启动前风量
        /// </summary>
        private string ini_EP_3000k_Low;

        /// <summary>
        /// EQ稳压
        /// </summary>
        private string ini_ER_3000k_Low;

        /// <summary>
        /// ES稳流
        /// </summary>
        private string ini_ES_3000k_Low;
        private string ini_ET_3000k_Low;
        /// <summary>
        /// ini_EV_3000K_Low uses uppercase K, while ini_EV_3000k_High uses lowercase. The two
        /// spellings are not interchangeable.
        /// </summary>
        private string ini_EV_3000K_Low;
        private string ini_EX_3000k_Low;
        private string ini_EZ_3000k_Low;

        /// <summary>
        /// 下井特殊管理人员信息
        /// </summary>
        private string ini_GE_3000k_Low;
        private string ini_GT_3000k_Low;
        private string ini_ME_3000k_Low;
        private string ini_MM_3000k_Low;
        private string ini_MR_3000k_Low;
        private string ini_MT_3000k_Low;

        /// <summary>
        /// 密闭施工安全管理
        /// </summary>
        private string ini_MS_3000k_Low;
        private string ini_MZ_3000k_Low;
        private string ini_PA_3000k_Low;
        private string ini_PC_3000k_Low;
        private string ini_PD_3000k_Low;
        private string ini_PS_3000k_Low;
        /// <summary>
        /// The Low PT fields use uppercase 3000K_Low, matching the High region's PT pattern.
        /// </summary>
        private string ini_PT11_3000K_Low;
        private string ini_PT12_3000K_Low;
        private string ini_PT13_3000K_Low;
        private string ini_PT14_3000K_Low;
        private string ini_PT15_3000K_Low;
        private string ini_PT16_3000K_Low;
        private string ini_PT17_3000K_Low;
        private string ini_PT18_3000K_Low;
        private string ini_PT20_3000K_Low;
        private string ini_PT21_3000K_Low;
        private string ini_PT22_3000K_Low;

        /// <summary>
        /// PT30打钻艺
        /// </summary>
        private string ini_PT30_3000K_Low;

        /// <summary>
        /// PT31大直径钻孔
        /// </summary>
        private string ini_PT31_3000K_Low;
        private string ini_PT55_3000K_Low;
        private string ini_PT56_3000K_Low;

        /// <summary>
        /// SC生产系统
        /// </summary>
        private string ini_SC_3000k_Low;

        /// <summary>
        /// SP出风井 专用回风巷
        /// </summary>
        private string ini_SP_3000k_Low;

        /// <summary>
        /// SV通风系统
        /// </summary>
        private string ini_SV_3000k_Low;

        /// <summary>
        /// TB绝对湿度
        /// </summary>
        private string ini_TB_3000k_Low;

        /// <summary>
        /// TC局扇开停状态
        /// </summary>
        private string ini_TC_3000k_Low;

        /// <summary>
        /// TE
        /// </summary>
        private string ini_TE_3000k_Low;

        /// <summary>
        /// TF防尘喷雾状态
        /// </summary>
        private string ini_TF_3000k_Low;
        /// <summary>
        /// ini_TP_3000k_Low is the TP field of the last group and, like the others, has no
        /// property.
        /// </summary>
        private string ini_TP_3000k_Low;

        /// <summary>
        /// 断电状态
        /// </summary>
        private string ini_TS_3000k_Low;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UD_3000k_Low;

        /// <summary>
        /// 风量断线报警记录
        /// </summary>
        private string ini_UF_3000k_Low;
        /// <summary>
        /// The W fields here follow the same order as the High region, including WX after WV.
        /// </summary>
        private string ini_WA_3000k_Low;
        private string ini_WC_3000k_Low;
        private string ini_WD_3000k_Low;
        private string ini_WE_3000k_Low;

        /// <summary>
        /// WF瓦斯超限断电
        /// </summary>
        private string ini_WF_3000k_Low;
        private string ini_WM_3000k_Low;
        private string ini_WN_3000k_Low;
        private string ini_WP_3000k_Low;
        private string ini_WR_3000k_Low;

        /// <summary>
        /// WS降尘稳压
        /// </summary>
        private string ini_WS_3000k_Low;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WB_3000k_Low;

        /// <summary>
        /// 网络开始
        /// </summary>
        private string ini_WV_3000k_Low;
        /// <summary>
        /// ini_WX_3000k_Low is the last of the three WX fields in the class.
        /// </summary>
        private string ini_WX_3000k_Low;

        /// <summary>
        /// 风量超限断电解除时间
        /// </summary>
        private string ini_ZD_3000k_Low;

        /// <summary>
        /// 高浓度瓦斯积聚区解除时间
        /// </summary>
        private string ini_ZP_3000k_Low;
        private string ini_KP_3000k_Low;
        private string ini_KD_3000k_Low;
        /// <summary>
        /// ini_KF_3000k_Low uses lowercase k, while ini_KF_3000K_High uses uppercase. All K fields
        /// in the Low region use the lowercase suffix.
        /// </summary>
        private string ini_KF_3000k_Low;
        private string ini_KV_3000k_Low;
        private string ini_KS_3000k_Low;
        private string ini_KN_3000k_Low;

        /// <summary>
        /// QA隔爆防尘
        /// </summary>
        private string ini_QA_3000K_Low;
        /// <summary>
        /// QB隔爆防火
        /// </summary>
        private string ini_QB_3000K_Low;
        /// <summary>
        /// QC隔爆防漏
        /// </summary>
        private string ini_QC_3000K_Low;

        /// <summary>
        /// QD隔爆防治水
        /// </summary>
        private string ini_QD_3000K_Low;

        /// <summary>
        /// QG隔爆防冲击地压
        /// </summary>
        private string ini_QG_3000K_Low;

        /// <summary>
        /// QH隔爆酒精测试
        /// </summary>
        private string ini_QH_3000K_Low;

        /// <summary>
        /// QK隔爆防冲击地压
        /// </summary>
        private string ini_QK_3000K_Low;

        /// <summary>
        /// QL隔爆安全质量
        /// </summary>
        private string ini_QL_3000K_Low;

        /// <summary>
        /// QM隔爆年度培训
        /// </summary>
        private string ini_QM_3000K_Low;

        /// <summary>
        /// QN隔爆其他
        /// </summary>
        private string ini_QN_3000K_Low;

        /// <summary>
        /// QR隔爆瓦检员
        /// </summary>
        private string ini_QR_3000K_Low;

        /// <summary>
        /// QS隔爆负责人
        /// </summary>
        private string ini_QS_3000K_Low;

        /// <summary>
        /// QV隔爆
        /// </summary>
        private string ini_QV_3000K_Low;

        /// <summary>
        /// QE隔爆
        /// </summary>
        private string ini_QE_3000K_Low;
        #endregion

        /// <summary>
        /// 隔爆复位命令
        /// </summary>
        private string reset;
        /// <summary>
        /// BH甲烷超限断电
        /// </summary>
        private string bh;
        /// <summary>
        /// BP掘进风筒风量变
        /// </summary>
        private string bp;
        /// <summary>
        /// BT瓦斯电闭锁
        /// </summary>
        private string bt;
        /// <summary>
        /// BR风电闭锁
        /// </summary>
        private string br;
        /// <summary>
        /// CB密闭风量等级
        /// </summary>
        private string cb;
        /// <summary>
        /// CK采掘地点
        /// </summary>
        private string ck;
        /// <summary>
        /// CR瓦斯抽采管理
        /// </summary>
        private string cr;
        /// <summary>
        /// CS瓦斯抽采系统
        /// </summary>
        private string cs;
        /// <summary>
        /// CV风压
        /// </summary>
        private string cv;
        /// <summary>
        /// CL瓦斯涌出信息
        /// </summary>
        private string cl;
        /// <summary>
        /// EA风机风量
        /// </summary>
        private string ea;
        /// <summary>
        /// EC局扇风量
        /// </summary>
        private string ec;
        /// <summary>
        /// ED局扇故障
        /// </summary>
        private string ed;
        /// <summary>
        /// EH局扇风量无地点
        /// </summary>
        private string eh;
        /// <summary>
        /// EN局扇厂家编号
        /// </summary>
        private string en;
        /// <summary>
        /// EP局扇启动前风量
        /// </summary>
        private string ep;
        /// <summary>
        /// EQ稳压
        /// </summary>
        private string er;
        /// <summary>
        /// ES稳流
        /// </summary>
        private string es;
        /// <summary>
        /// ET风门闭锁
        /// </summary>
        private string et;
        /// <summary>
        /// EV通风机功能故障
        /// </summary>
        private string ev;
        /// <summary>
        /// EX风机风量
        /// </summary>
        private string ex;
        /// <summary>
        /// EZ火源
        /// </summary>
        private string ez;
        /// <summary>
        /// GE管理人员下井信息
        /// </summary>
        private string ge;
        /// <summary>
        /// GT发爆信息
        /// </summary>
        private string gt;
        /// <summary>
        /// ME密闭施工安全管理
        /// </summary>
        private string me;
        /// <summary>
        /// MM密闭施工安全管理
        /// </summary>
        private string mm;
        /// <summary>
        /// MR密闭施工安全管理
        /// </summary>
        private string mr;
        /// <summary>
        /// MT密闭施工安全管理
        /// </summary>
        private string mt;
        /// <summary>
        /// MS密闭施工安全管理
        /// </summary>
        private string ms;
        /// <summary>
        /// MZ密闭施工安全管理
        /// </summary>
        private string mz;
        /// <summary>
        /// PA打钻工艺
        /// </summary>
        private string pa;
        /// <summary>
        /// PC管道运输闭锁
        /// </summary>
        private string pc;
        /// <summary>
        /// PD瓦斯排放
        /// </summary>
        private string pd;
        /// <summary>
        /// PS水泡子
        /// </summary>
        private string ps;
        /// <summary>
        /// PT01高负压抽采瓦斯区域
        /// </summary>
        private string pt01;
        /// <summary>
        /// PT02自燃
        /// </summary>
        private string pt02;
        /// <summary>
        /// PT03坚持瓦斯检查
        /// </summary>
        private string pt03;
        /// <summary>
        /// PT04煤与瓦斯突出
        /// </summary>
        private string pt04;
        /// <summary>
        /// PT05冲击地压
        /// </summary>
        private string pt05;
        /// <summary>
        /// PT07冒顶片帮及顶板事故
        /// </summary>
        private string pt07;
        /// <summary>
        /// PT08机电事故
        /// </summary>
        private string pt08;
        /// <summary>
        /// PT09运输及其他事故
        /// </summary>
        private string pt09;
        /// <summary>
        /// PT10顶（岩）板事故
        /// </summary>
        private string pt10;
        /// <summary>
        /// PT55大直径钻孔
        /// </summary>
        private string pt55;
        /// <summary>
        /// PT56回风流中瓦斯浓度超限
        /// </summary>
        private string pt56;
        /// <summary>
        /// PT11一通三防
        /// </summary>
        private string pt11;
        /// <summary>
        /// PT12顶板异常
        /// </summary>
        private string pt12;
        /// <summary>
        /// PT13冒顶超前支护
        /// </summary>
        private string pt13;
        /// <summary>
        /// PT14支护方式
        /// </summary>
        private string pt14;
        /// <summary>
        /// PT15粉尘管理
        /// </summary>
        private string pt15;
        /// <summary>
        /// PT16安全隐患
        /// </summary>
        private string pt16;
        /// <summary>
        /// PT17水喷雾
        /// </summary>
        private string pt17;
        /// <summary>
        /// PT18电气失爆
        /// </summary>
        private string pt18;
        /// <summary>
        /// PT20皮带机安全大检查
        /// </summary>
        private string pt20;
        /// <summary>
        /// PT21放顶煤
        /// </summary>
        private string pt21;
        /// <summary>
        /// PT22顶板管理
        /// </summary>
        private string pt22;
        /// <summary>
        /// PT30打钻艺
        /// </summary>
        private string pt30;
        /// <summary>
        /// PT31大直径钻孔
        /// </summary>
        private string pt31;
        /// <summary>
        /// QA防尘
        /// </summary>
        private string qa;
        /// <summary>
        /// QB防火
        /// </summary>
        private string qb;
        /// <summary>
        /// QC防漏
        /// </summary>
        private string qc;
        /// <summary>
        /// QD防治水
        /// </summary>
        private string qd;
        /// <summary>
        /// QE防爆
        /// </summary>
        private string qe;
        /// <summary>
        /// QG防冲击地压
        /// </summary>
        private string qg;
        /// <summary>
        /// QK防冲击地压
        /// </summary>
        private string qk;
        /// <summary>
        /// QH酒精测试
        /// </summary>
        private string qh;
        /// <summary>
        /// QL安全质量
        /// </summary>
        private string ql;
        /// <summary>
        /// QM年度培训
        /// </summary>
        private string qm;
        /// <summary>
        /// QR瓦检员
        /// </summary>
        private string[] qnAndQr = new string[2];
        /// <summary>
        /// QS负责人
        /// </summary>
        private string[] qsValues = new string[1];
        /// <summary>
        /// QV
        /// </summary>
        private string qv;
        /// <summary>
        /// NN
        /// </summary>
        private string nn;
        /// <summary>
        /// SC生产系统
        /// </summary>
        private string sc;
        /// <summary>
        /// SV通风系统
        /// </summary>
        private string sv;
        /// <summary>
        /// TB绝对湿度
        /// </summary>
        private string tb;
        /// <summary>
        /// TC局扇开停状态
        /// </summary>
        private string tc;
        /// <summary>
        /// TE 
        /// </summary>
        private string te;
        /// <summary>
        /// TF防尘喷雾状态
        /// </summary>
        private string tf;
        /// <summary>
        /// TS控尘风机水泵开停状态
        /// </summary>
        private string ts;
        /// <summary>
        /// 08防突风电闭锁 低浓度
        /// </summary>
        private string f08;
        /// <summary>
        /// 08防突风电闭锁 高浓度
        /// </summary>
        private string g08;
        /// <summary>
        /// 09防突瓦斯断电 高低浓度
        /// </summary>
        private string p09;
        /// <summary>
        /// WA风电闭锁
        /// </summary>
        private string wa;
        /// <summary>
        /// TO稳压干雾
        /// </summary>
        private string to;

        /// <summary>
        /// Starts the property block. Every property maps one name to one private backing field and
        /// passes values straight through, with no trimming, null check or format check, so
        /// whatever a caller sets is exactly what a later get returns, null included. Reset, CB,
        /// CK, CV, NN, TO, _08F, _08G and _09 have no ini_ counterpart in any group.
        /// </summary>
        public string Reset
        {
            // Returns null until the setter has run, because reset has no initializer.
            get
            {
                return this.reset;
            }
            set
            {
                // Replaces the previous value outright. No event, flag or history is kept, so
                // nothing else in the class learns of the change.
                this.reset = value;
            }
        }

        /// <summary>
        /// Reads and writes bh only. ini_BH and its five suffixed versions are separate fields and
        /// are not touched here.
        /// </summary>
        public string BH
        {
            get
            {
                // Returns the stored reference as is; an empty string and null stay distinct.
                return this.bh;
            }
            set
            {
                this.bh = value;
            }
        }

        public string BP
        {
            get
            {
                return this.bp;
            }
            set
            {
                this.bp = value;
            }
        }

        /// <summary>
        /// BT wraps bt. There is no link to ini_BT or its copies, so the two kinds of BT value can
        /// disagree.
        /// </summary>
        public string BT
        {
            get
            {
                return this.bt;
            }
            set
            {
                this.bt = value;
            }
        }

        public string BR
        {
            get
            {
                return this.br;
            }
            set
            {
                this.br = value;
            }
        }
        /// <summary>
        /// CB, CK and CV have backing fields and properties but no ini_ field in any group.
        /// </summary>
        public string CB
        {
            get
            {
                return this.cb;
            }
            set
            {
                this.cb = value;
            }
        }
        public string CK
        {
            get
            {
                return this.ck;
            }
            set
            {
                this.ck = value;
            }
        }
        public string CR
        {
            get
            {
                return this.cr;
            }
            set
            {
                this.cr = value;
            }
        }
        public string CS
        {
            get
            {
                return this.cs;
            }
            set
            {
                this.cs = value;
            }
        }
        public string CV
        {
            get
            {
                return this.cv;
            }
            set
            {
                this.cv = value;
            }
        }
        /// <summary>
        /// CL is backed by cl. The ini_CL fields in each group are separate, and this property
        /// never consults them.
        /// </summary>
        public string CL
        {
            get
            {
                return this.cl;
            }
            set
            {
                this.cl = value;
            }
        }
        /// <summary>
        /// EA wraps ea. There is no ini_EB-style companion property; EB has fields only in the 300K
        /// and 600K regions.
        /// </summary>
        public string EA
        {
            get
            {
                return this.ea;
            }
            set
            {
                this.ea = value;
            }
        }
        public string EC
        {
            get
            {
                return this.ec;
            }
            set
            {
                this.ec = value;
            }
        }
        public string ED
        {
            get
            {
                return this.ed;
            }
            set
            {
                this.ed = value;
            }
        }
        public string EH
        {
            get
            {
                return this.eh;
            }
            set
            {
                this.eh = value;
            }
        }
        public string EN
        {
            get
            {
                return this.en;
            }
            set
            {
                this.en = value;
            }
        }
        public string EP
        {
            get
            {
                return this.ep;
            }
            set
            {
                this.ep = value;
            }
        }
        public string ER
        {
            get
            {
                return this.er;
            }
            set
            {
                this.er = value;
            }
        }
        /// <summary>
        /// ES wraps es. Setting it leaves every ini_ES field as it was.
        /// </summary>
        public string ES
        {
            get
            {
                return this.es;
            }
            set
            {
                this.es = value;
            }
        }
        public string ET
        {
            get
            {
                return this.et;
            }
            set
            {
                this.et = value;
            }
        }
        public string EV
        {
            get
            {
                return this.ev;
            }
            set
            {
                this.ev = value;
            }
        }
        public string EX
        {
            get
            {
                return this.ex;
            }
            set
            {
                this.ex = value;
            }
        }
        public string EZ
        {
            get
            {
                return this.ez;
            }
            set
            {
                this.ez = value;
            }
        }
        /// <summary>
        /// GE and GT wrap ge and gt. The ini_GE and ini_GT fields exist separately in all six
        /// groups.
        /// </summary>
        public string GE
        {
            get
            {
                return this.ge;
            }
            set
            {
                this.ge = value;
            }
        }
        public string GT
        {
            get
            {
                return this.gt;
            }
            set
            {
                this.gt = value;
            }
        }
        /// <summary>
        /// ME, MM, MR, MT, MS and MZ each have their own backing field, so setting one never
        /// changes another, even though several share the same summary text.
        /// </summary>
        public string ME
        {
            get
            {
                return this.me;
            }
            set
            {
                this.me = value;
            }
        }
        public string MM
        {
            get
            {
                return this.mm;
            }
            set
            {
                this.mm = value;
            }
        }
        public string MR
        {
            get
            {
                return this.mr;
            }
            set
            {
                this.mr = value;
            }
        }
        public string MT
        {
            get
            {
                return this.mt;
            }
            set
            {
                this.mt = value;
            }
        }
        public string MS
        {
            get
            {
                return this.ms;
            }
            set
            {
                this.ms = value;
            }
        }
        public string MZ
        {
            get
            {
                return this.mz;
            }
            set
            {
                this.mz = value;
            }
        }
        /// <summary>
        /// PA wraps pa. The six ini_PA fields are untouched by this property.
        /// </summary>
        public string PA
        {
            get
            {
                return this.pa;
            }
            set
            {
                this.pa = value;
            }
        }
        public string PC
        {
            get
            {
                return this.pc;
            }
            set
            {
                this.pc = value;
            }
        }
        public string PD
        {
            get
            {
                return this.pd;
            }
            set
            {
                this.pd = value;
            }
        }
        public string PS
        {
            get
            {
                return this.ps;
            }
            set
            {
                this.ps = value;
            }
        }

        /// <summary>
        /// PT01高负压抽采瓦斯区域
        /// </summary>
        public string PT01
        {
            // PT01 to PT10 run without PT06 and exist only as properties here. No group holds an
            // ini_PT01 to ini_PT10 field.
            get
            {
                return this.pt01;
            }
            set
            {
                this.pt01 = value;
            }
        }
        public string PT02
        {
            get
            {
                return this.pt02;
            }
            set
            {
                this.pt02 = value;
            }
        }
        public string PT03
        {
            get
            {
                return this.pt03;
            }
            set
            {
                this.pt03 = value;
            }
        }

        public string PT04
        {
            get
            {
                return this.pt04;
            }
            set
            {
                this.pt04 = value;
            }
        }
        public string PT05
        {
            get
            {
                return this.pt05;
            }
            set
            {
                this.pt05 = value;
            }
        }

        /// <summary>
        /// There is no PT06 property or field, so the run goes straight from PT05 to PT07.
        /// </summary>
        public string PT07
        {
            get
            {
                return this.pt07;
            }
            set
            {
                this.pt07 = value;
            }
        }
        public string PT08
        {
            get
            {
                return this.pt08;
            }
            set
            {
                this.pt08 = value;
            }
        }
        public string PT09
        {
            get
            {
                return this.pt09;
            }
            set
            {
                this.pt09 = value;
            }
        }
        public string PT10
        {
            get
            {
                return this.pt10;
            }
            set
            {
                this.pt10 = value;
            }
        }
        /// <summary>
        /// PT55 wraps pt55, one value per instance. Each of the six groups holds its own ini_PT55
        /// value, and none of them is read here.
        /// </summary>
        public string PT55
        {
            get
            {
                return this.pt55;
            }
            set
            {
                this.pt55 = value;
            }
        }
        public string PT56
        {
            get
            {
                return this.pt56;
            }
            set
            {
                this.pt56 = value;
            }
        }
        /// <summary>
        /// PT11 wraps pt11. The five suffixed ini_PT11 fields are separate, and the unsuffixed
        /// group has none.
        /// </summary>
        public string PT11
        {
            get
            {
                return this.pt11;
            }
            set
            {
                this.pt11 = value;
            }
        }
        public string PT12
        {
            get
            {
                return this.pt12;
            }
            set
            {
                this.pt12 = value;
            }
        }
        public string PT13
        {
            get
            {
                return this.pt13;
            }
            set
            {
                this.pt13 = value;
            }
        }
        public string PT14
        {
            get
            {
                return this.pt14;
            }
            set
            {
                this.pt14 = value;
            }
        }
        public string PT15
        {
            get
            {
                return this.pt15;
            }
            set
            {
                this.pt15 = value;
            }
        }
        public string PT16
        {
            get
            {
                return this.pt16;
            }
            set
            {
                this.pt16 = value;
            }
        }
        public string PT17
        {
            get
            {
                return this.pt17;
            }
            set
            {
                this.pt17 = value;
            }
        }
        public string PT18
        {
            get
            {
                return this.pt18;
            }
            set
            {
                this.pt18 = value;
            }
        }
        /// <summary>
        /// The run goes from PT18 straight to PT20. There is no PT19 anywhere in the class.
        /// </summary>
        public string PT20
        {
            get
            {
                return this.pt20;
            }
            set
            {
                this.pt20 = value;
            }
        }
        public string PT21
        {
            get
            {
                return this.pt21;
            }
            set
            {
                this.pt21 = value;
            }
        }
        public string PT22
        {
            get
            {
                return this.pt22;
            }
            set
            {
                this.pt22 = value;
            }
        }
        /// <summary>
        /// PT30 and PT31 wrap pt30 and pt31. Their ini_ copies exist only in the five suffixed
        /// regions.
        /// </summary>
        public string PT30
        {
            get
            {
                return this.pt30;
            }
            set
            {
                this.pt30 = value;
            }
        }
        public string PT31
        {
            get
            {
                return this.pt31;
            }
            set
            {
                this.pt31 = value;
            }
        }
        /// <summary>
        /// QA to QM each wrap one plain string field. QN, QR and QS differ in being backed by array
        /// slots.
        /// </summary>
        public string QA
        {
            get
            {
                return this.qa;
            }
            set
            {
                this.qa = value;
            }
        }
        public string QB
        {
            get
            {
                return this.qb;
            }
            set
            {
                this.qb = value;
            }
        }
        public string QC
        {
            get
            {
                return this.qc;
            }
            set
            {
                this.qc = value;
            }
        }
        public string QD
        {
            get
            {
                return this.qd;
            }
            set
            {
                this.qd = value;
            }
        }
        public string QE
        {
            get
            {
                return this.qe;
            }
            set
            {
                this.qe = value;
            }
        }
        public string QG
        {
            get
            {
                return this.qg;
            }
            set
            {
                this.qg = value;
            }
        }
        public string QK
        {
            get
            {
                return this.qk;
            }
            set
            {
                this.qk = value;
            }
        }
        public string QH
        {
            get
            {
                return this.qh;
            }
            set
            {
                this.qh = value;
            }
        }
        public string QL
        {
            get
            {
                return this.ql;
            }
            set
            {
                this.ql = value;
            }
        }
        public string QM
        {
            get
            {
                return this.qm;
            }
            set
            {
                this.qm = value;
            }
        }
        /// <summary>
        /// Backed by slot 0 of qnAndQr, a two-element array that its field initializer creates for
        /// each instance. Index 0 is in range for that array, and QN reads null until set.
        /// </summary>
        public string QN
        {
            get
            {
                // The elements of a new string array are null, so this returns null until QN is
                // assigned.
                return this.qnAndQr[0];
            }
            set
            {
                // Writes only slot 0. QR's value in slot 1 is left as it was.
                this.qnAndQr[0] = value;
            }

        }
        /// <summary>
        /// Backed by slot 1 of the same array as QN. For example, setting QN to "a" and then QR to
        /// "b" leaves qnAndQr as {"a", "b"}, so reading QN still gives "a" and QR gives "b".
        /// </summary>
        public string QR
        {
            get
            {
                return this.qnAndQr[1];
            }
            set
            {
                // Writing slot 1 does not touch slot 0, so the two codes stay independent even
                // though they share one array object.
                this.qnAndQr[1] = value;
            }
        }
        /// <summary>
        /// Backed by the only slot of qsValues, a one-element array from its initializer. Index 0
        /// is its sole valid index, so QS acts like a plain field that starts null.
        /// </summary>
        public string QS
        {
            get
            {
                return this.qsValues[0];
            }
            set
            {
                // Overwrites slot 0. The array keeps its length of one, so no earlier QS value is
                // kept.
                this.qsValues[0] = value;
            }
        }
        public string QV
        {
            get
            {
                return this.qv;
            }
            set
            {
                this.qv = value;
            }
        }
        /// <summary>
        /// NN wraps nn. There is no ini_NN field in any group.
        /// </summary>
        public string NN
        {
            get
            {
                return this.nn;
            }
            set
            {
                this.nn = value;
            }
        }
        public string SC
        {
            get
            {
                return this.sc;
            }
            set
            {
                this.sc = value;
            }
        }
        public string SV
        {
            get
            {
                return this.sv;
            }
            set
            {
                this.sv = value;
            }
        }
        public string TB
        {
            get
            {
                return this.tb;
            }
            set
            {
                this.tb = value;
            }
        }
        public string TC
        {
            get
            {
                return this.tc;
            }
            set
            {
                this.tc = value;
            }
        }
        public string TE
        {
            get
            {
                return this.te;
            }
            set
            {
                this.te = value;
            }
        }
        public string TF
        {
            get
            {
                return this.tf;
            }
            set
            {
                this.tf = value;
            }
        }
        /// <summary>
        /// TS wraps ts. The six ini_TS fields are separate and are not changed by this setter.
        /// </summary>
        public string TS
        {
            get
            {
                return this.ts;
            }
            set
            {
                this.ts = value;
            }
        }

        /// <summary>
        /// 防突风电闭锁 低浓度
        /// </summary>
        public string _08F
        {
            // The leading underscore on _08F is needed because a C# identifier cannot begin with a
            // digit. The getter returns f08, which starts null.
            get
            {
                return this.f08;
            }
            set
            {
                this.f08 = value;
            }
        }

        /// <summary>
        /// 防突风电闭锁 高浓度
        /// </summary>
        public string _08G
        {
            // Returns g08. The low and high variants of this code are separate fields, so setting
            // _08G leaves _08F unchanged, and the reverse holds too.
            get
            {
                return this.g08;
            }
            set
            {
                this.g08 = value;
            }
        }

        /// <summary>
        /// 防突瓦斯断电 高低浓度
        /// </summary>
        public string _09
        {
            // Returns p09, a single field. Unlike the _08 pair, this code has no separate high and
            // low storage.
            get
            {
                return this.p09;
            }
            set
            {
                this.p09 = value;
            }
        }

        /// <summary>
        /// WA风电闭锁
        /// </summary>
        public string WA
        {
            // Returns wa, which stays independent of ini_WA and its five suffixed copies.
            get
            {
                return this.wa;
            }
            set
            {
                this.wa = value;
            }
        }

        /// <summary>
        /// TO稳压干雾
        /// </summary>
        public string TO
        {
            // Returns to. TO has no ini_ counterpart in any group.
            get
            {
                return this.to;
            }
            set
            {
                // This is the last accessor in the class. WB, declared after it, is a public field
                // with no property, so writes to it take effect immediately and are not routed
                // through any code.
                this.to = value;
            }
        }

        /// <summary>
        /// WB瓦斯超限断电 低浓度
        /// </summary>
        public string WB;
    }
}
