namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        // Backing fields of the properties of this file (set in the constructor, iFlowSendCMD.Constructor.cs).
        private string eu, ptxx, tp, ud, uf, wc, wd, we, wf, wm, wn, wp, wr, ws, wv, wx, zd, zp, kp, kd, kf, kv, ks, kn;
        private string[] customCMD, projectCMD;
#if REPEAT_OF_iFlowSendCMD_cs
        /// <summary>
        /// 部构编码
        /// </summary>
        public string EH
        {
            // Every property in this class is a plain pass-through to its own field, with no
            // trimming, validation or change notification, so a value read back is exactly the
            // value last assigned, null included.
            get { return mj; }
            set { mj = value; }
        }

        /// <summary>
        /// 网号1
        /// </summary>
        public string EN
        {
            get { return mk; }
            set { mk = value; }
        }

        /// <summary>
        /// 文件存档文件名
        /// </summary>
        public string EP
        {
            get { return ml; }
            set { ml = value; }
        }

        /// <summary>
        /// 系统状态量
        /// </summary>
        public string ER
        {
            // The system status value is stored as an opaque string; its format is not checked on
            // assignment.
            get { return mm; }
            set { mm = value; }
        }

        /// <summary>
        /// A3
        /// </summary>
        public string ES
        {
            get { return mn; }
            set { mn = value; }
        }

        /// <summary>
        /// A4
        /// </summary>
        public string ET
        {
            get { return mo; }
            set { mo = value; }
        }
#endif

        /// <summary>
        /// 采集机状态量
        /// </summary>
        public string EU
        {
            // The collector status value is stored as given, with no check that it matches any
            // expected format.
            get { return eu; }
            set { eu = value; }
        }

#if REPEAT_OF_iFlowSendCMD_cs
        /// <summary>
        /// B2
        /// </summary>
        public string EV
        {
            get { return mq; }
            set { mq = value; }
        }

        /// <summary>
        /// C1
        /// </summary>
        public string EX
        {
            get { return mr; }
            set { mr = value; }
        }

        /// <summary>
        /// 网关测试计时长度(s)
        /// </summary>
        public string EZ
        {
            // The gateway test duration in seconds is held as a string with no range check, so
            // zero, negative or non-numeric input passes through and must be rejected where the
            // timer is set.
            get { return ms; }
            set { ms = value; }
        }

        /// <summary>
        /// 网关状态量
        /// </summary>
        public string ME
        {
            // The gateway status value is stored as given, just like the other status strings.
            get { return mt; }
            set { mt = value; }
        }

        /// <summary>
        /// 备注4
        /// </summary>
        public string MM
        {
            get { return mu; }
            set { mu = value; }
        }

        /// <summary>
        /// 备注3
        /// </summary>
        public string MR
        {
            get { return mv; }
            set { mv = value; }
        }

        /// <summary>
        /// 备注5
        /// </summary>
        public string MS
        {
            get { return mw; }
            set { mw = value; }
        }

        /// <summary>
        /// 备注6
        /// </summary>
        public string MZ
        {
            get { return mx; }
            set { mx = value; }
        }

        /// <summary>
        /// 采集终端网段
        /// </summary>
        public string MT
        {
            // The terminal network segment is not validated as an address or mask when assigned.
            get { return my; }
            set { my = value; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public string PA
        {
            get { return mz; }
            set { mz = value; }
        }

        /// <summary>
        /// 透传方式
        /// </summary>
        public string PC
        {
            // The transparent-transmission mode is free text here, so an unknown mode is accepted
            // on assignment and only fails, if at all, where it is interpreted.
            get { return na; }
            set { na = value; }
        }

        /// <summary>
        /// H1
        /// </summary>
        public string PD
        {
            get { return nb; }
            set { nb = value; }
        }

        /// <summary>
        /// SG
        /// </summary>
        public string PS
        {
            get { return nc; }
            set { nc = value; }
        }
#endif

        /// <summary>
        /// 以太网端口 采集模块
        /// </summary>
        public string PTXX
        {
            get { return ptxx; }
            set { ptxx = value; }
        }

#if REPEAT_OF_iFlowSendCMD_cs
        /// <summary>
        /// 5510度电表
        /// </summary>
        public string PT55
        {
            get { return ne; }
            set { ne = value; }
        }

        /// <summary>
        /// 5510A
        /// </summary>
        public string PT56
        {
            get { return nf; }
            set { nf = value; }
        }

        /// <summary>
        /// sc1控制命令码
        /// </summary>
        public string SC
        {
            get { return ng; }
            set { ng = value; }
        }

        /// <summary>
        /// sv1
        /// </summary>
        public string SV
        {
            get { return nh; }
            set { nh = value; }
        }

        /// <summary>
        /// AB1刷卡器
        /// </summary>
        public string TB
        {
            get { return ni; }
            set { ni = value; }
        }

        /// <summary>
        /// 验证位
        /// </summary>
        public string TC
        {
            get { return nj; }
            set { nj = value; }
        }

        /// <summary>
        /// AE1 透明传输,数据传输标志
        /// </summary>
        public string TE
        {
            get { return nk; }
            set { nk = value; }
        }

        /// <summary>
        /// AF1
        /// </summary>
        public string TF
        {
            get { return nl; }
            set { nl = value; }
        }
#endif

        /// <summary>
        /// 密文
        /// </summary>
        public string TP
        {
            // Ciphertext is held as a string and passed through untouched; no encoding or decoding
            // happens in this accessor.
            get { return tp; }
            set { tp = value; }
        }

#if REPEAT_OF_iFlowSendCMD_cs
        /// <summary>
        /// 安全令牌 测试验证
        /// </summary>
        public string TS
        {
            // The security token is kept in the same plain field style as the other settings, with
            // no masking on read.
            get { return nn; }
            set { nn = value; }
        }
#endif

        /// <summary>
        /// UD
        /// </summary>
        public string UD
        {
            get { return ud; }
            set { ud = value; }
        }

        /// <summary>
        /// 路由透传模式
        /// </summary>
        public string UF
        {
            // The routing transparent-transmission mode is stored without validation, like PC.
            get { return uf; }
            set { uf = value; }
        }

#if REPEAT_OF_iFlowSendCMD_cs
        /// <summary>
        /// AB1
        /// </summary>
        public string WA
        {
            get { return nq; }
            set { nq = value; }
        }
#endif

        /// <summary>
        /// AC1
        /// </summary>
        public string WC
        {
            get { return wc; }
            set { wc = value; }
        }

        /// <summary>
        /// AD1
        /// </summary>
        public string WD
        {
            get { return wd; }
            set { wd = value; }
        }

        /// <summary>
        /// AE1
        /// </summary>
        public string WE
        {
            get { return we; }
            set { we = value; }
        }

        /// <summary>
        /// AF1
        /// </summary>
        public string WF
        {
            get { return wf; }
            set { wf = value; }
        }

        /// <summary>
        /// 类别
        /// </summary>
        public string WM
        {
            get { return wm; }
            set { wm = value; }
        }

        /// <summary>
        /// 端0自定义
        /// </summary>
        public string WN
        {
            get { return wn; }
            set { wn = value; }
        }

        /// <summary>
        /// 自定义
        /// </summary>
        public string WP
        {
            get { return wp; }
            set { wp = value; }
        }

        /// <summary>
        /// WRD 端口0
        /// </summary>
        public string WR
        {
            get { return wr; }
            set { wr = value; }
        }

        /// <summary>
        /// SC
        /// </summary>
        public string WS
        {
            get { return ws; }
            set { ws = value; }
        }

        /// <summary>
        /// SV
        /// </summary>
        public string WV
        {
            get { return wv; }
            set { wv = value; }
        }

        /// <summary>
        /// AB
        /// </summary>
        public string WX
        {
            get { return wx; }
            set { wx = value; }
        }

        /// <summary>
        /// ZD=0端口定时命名
        /// </summary>
        public string ZD
        {
            // The scheduled command for port 0 is stored verbatim, with no check of its syntax.
            get { return zd; }
            set { zd = value; }
        }

        /// <summary>
        /// ZD=0端口1定时命名
        /// </summary>
        public string ZP
        {
            // The scheduled command for port 1 follows the same rule as ZD.
            get { return zp; }
            set { zp = value; }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        public string KP
        {
            // The baud rate is kept as text and never parsed here, so an empty or non-numeric
            // value is stored unchanged; whoever opens the serial port must convert and validate
            // it.
            get { return kp; }
            set { kp = value; }
        }
        /// <summary>
        /// BF
        /// </summary>
        public string KD
        {
            get { return kd; }
            set { kd = value; }
        }

        /// <summary>
        /// BH
        /// </summary>
        public string KF
        {
            get { return kf; }
            set { kf = value; }
        }

        /// <summary>
        /// CV
        /// </summary>
        public string KV
        {
            get { return kv; }
            set { kv = value; }
        }

        /// <summary>
        /// CS
        /// </summary>
        public string KS
        {
            get { return ks; }
            set { ks = value; }
        }

        /// <summary>
        /// CN
        /// </summary>
        public string KN
        {
            get { return kn; }
            set { kn = value; }
        }

#if REPEAT_OF_iFlowSendCMD_cs
        /// <summary>
        /// AT
        /// </summary>
        public string GT
        {
            get { return ok; }
            set { ok = value; }
        }

        /// <summary>
        /// AE
        /// </summary>
        public string GE
        {
            get { return ol; }
            set { ol = value; }
        }
#endif

        /// <summary>
        /// 本地参数-备注1-备注40
        /// </summary>
        public string[] CustomCMD
        {
            // The getter hands back the stored array itself, not a copy, so changing an element
            // through it changes the list held here; the setter keeps the caller's reference the
            // same way, and null is accepted.
            get { return customCMD; }
            set { customCMD = value; }
        }

        /// <summary>
        /// 项目参数1、用于传输项目中特殊要求的命令，类似发送Excel参数备注项
        /// </summary>
        public string[] ProjectCMD
        {
            get
            {
                // Same reference sharing as CustomCMD: the returned array is the stored instance,
                // so edits to its elements show up in every later read of ProjectCMD.
                return projectCMD;
            }
            set
            {
                // No length or content check is made, so a null, empty or partly null array is
                // stored as given and readers must handle each case.
                projectCMD = value;
            }
        }

#if REPEAT_OF_iFlowSendCMD_cs
        public string QA
        {
            get
            {
                return op;
            }
            set
            {
                op = value;
            }
        }

        /// <summary>
        /// QB
        /// </summary>
        public string QB
        {
            get
            {
                return oq;
            }
            set
            {
                oq = value;
            }
        }

        /// <summary>
        /// 协议头
        /// </summary>
        public string QC
        {
            get
            {
                // The protocol header is stored exactly as set; any framing or length rule must be
                // enforced by the code that builds the message.
                return os;
            }
            set
            {
                os = value;
            }
        }

        /// <summary>
        /// 转发格式
        /// </summary>
        public string QD
        {
            get
            {
                // The forwarding format is stored as free text and checked nowhere in this
                // accessor.
                return ot;
            }
            set
            {
                ot = value;
            }
        }

        /// <summary>
        /// 网关支持
        /// </summary>
        public string QG
        {
            get
            {
                return ou;
            }
            set
            {
                ou = value;
            }
        }

        /// <summary>
        /// 网关最大列数
        /// </summary>
        public string QH
        {
            // The maximum column count is stored as text without conversion, so callers that size
            // tables from it must parse it and handle empty or invalid values.
            get
            {
                return ov;
            }
            set
            {
                ov = value;
            }
        }

        /// <summary>
        /// Number
        /// </summary>
        public string QK
        {
            get
            {
                return ow;
            }
            set
            {
                ow = value;
            }
        }

        /// <summary>
        /// 总参数
        /// </summary>
        public string QL
        {
            get
            {
                return ox;
            }
            set
            {
                ox = value;
            }
        }

        public string QM
        {
            get
            {
                return oy;
            }
            set
            {
                oy = value;
            }
        }

        /// <summary>
        /// 报文修改中，L1参数
        /// </summary>
        public string QN
        {
            get
            {
                // The L1 parameter used during message editing is held as given, with no
                // validation on assignment.
                return oz;
            }
            set
            {
                oz = value;
            }
        }
#endif


    }
}
