/*
 * Converts beam, bottom-track, water-track and earth-coordinate arrays into other layouts by
 * reordering elements and flipping their signs, and checks 16-element matrices by the signs of
 * four entries. Every converter returns a new array and leaves its input untouched. Closedloop
 * holds closed-loop state with an option object and a dictionary of float arrays keyed by int.
 * ComboxItem pairs an object with a display name for drop-down lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FCollector.DataStruct
{
    /// <summary>
    /// Beam二进制数据转换（Reverse矩阵 转换为BJ-BI矩阵）格式,用于点云计算
    /// </summary>
    public static class BeamTransfer
    {
        /// <summary>
        /// Permutes the 16 values in three blocks: entries 0–7 are reordered and negated, 8–11 and
        /// 12–15 are reordered within their block and keep their sign. For example, trdi[6] = 0.5
        /// becomes r[0] = -0.5.
        /// </summary>
        public static float[] TRDITransfer(float[] trdi)
        {
            float[] r = new float[16];

            // A null input or one whose length is not 16 returns an all-zero array instead of
            // throwing.
            if (trdi != null && trdi.Length == 16)
            {
                r[0] = -trdi[6];
                r[1] = -trdi[7];
                r[2] = -trdi[5];
                r[3] = -trdi[4];
                r[4] = -trdi[2];
                r[5] = -trdi[3];
                r[6] = -trdi[1];
                r[7] = -trdi[0];
                r[8] = trdi[10];
                r[9] = trdi[11];
                r[10] = trdi[9];
                r[11] = trdi[8];
                r[12] = trdi[14];
                r[13] = trdi[15];
                r[14] = trdi[13];
                r[15] = trdi[12];
            }

            return r;
        }

        /// <summary>
        /// 对Reverse[Inverse[ADCP数据]]矩阵进行变换，变换为 BJ-BI-BK-BT 矩阵，用于点云计算
        /// </summary>
        public static float[] iFlowTransfer(float[] iflow)
        {
            float[] r = new float[16];

            // Same block scheme as TRDITransfer with a different order inside each block. For
            // example, iflow[7] = 2 becomes r[0] = -2, and iflow[11] goes to r[8] unchanged. Bad
            // input again yields zeros.
            if (iflow != null && iflow.Length == 16)
            {
                r[0] = -iflow[7];
                r[1] = -iflow[6];
                r[2] = -iflow[4];
                r[3] = -iflow[5];
                r[4] = -iflow[3];
                r[5] = -iflow[2];
                r[6] = -iflow[0];
                r[7] = -iflow[1];
                r[8] = iflow[11];
                r[9] = iflow[10];
                r[10] = iflow[8];
                r[11] = iflow[9];
                r[12] = iflow[15];
                r[13] = iflow[14];
                r[14] = iflow[12];
                r[15] = iflow[13];
            }

            return r;
        }

        /// <summary>
        /// 获取一个周期中，换能器的顺序
        /// </summary>
        public static float[] BeamNumTransfer(float[] beams)
        {
            // Needs at least four elements and throws otherwise. Input {a,b,c,d} gives {c,d,b,a}.
            return new float[4] { beams[2], beams[3], beams[1], beams[0] };
        }

        /// <summary>
        /// 验证4X4 BJ-BI-BK矩阵正确
        /// </summary>
        public static bool IsMatrix4(float[] matrix)
        {
            bool r = false;
            // Only the signs of entries 0, 1, 6 and 7 are checked. A null matrix throws on Length
            // instead of returning false.
            if (matrix.Length == 16 && matrix[6] > 0 && matrix[1] < 0 && matrix[0] > 0 && matrix[7] < 0)
            {
                r = true;
            }

            return r;

        }

        /// <summary>
        /// 验证 4x4 BJ-BI-BK-BT 矩阵正确
        /// </summary>
        public static bool IsMatrix5(float[] matrix)
        {
            bool r = false;
            // Differs from IsMatrix4 only in the signs it expects: entry 6 must be negative and
            // entry 7 positive.
            if (matrix.Length == 16 && matrix[6] < 0 && matrix[1] < 0 && matrix[0] > 0 && matrix[7] > 0)
                r = true;

            return r;
        }

        /// <summary>
        /// 对地球坐标系矩阵进行变换，将东北天转换为船体坐标系下的x,y,z,w
        /// </summary>
        public static float[] EarthTransfer(float[] earths, int flag)
        {
            float[] r = new float[4];
            // Flag 0 swaps the first two values and negates the third. Flag 1 also negates the
            // swapped pair. Any other flag returns zeros. For {1,2,3,4}, flag 0 gives {2,1,-3,4}
            // and flag 1 gives {-2,-1,-3,4}.
            if (flag == 0)
            {
                r[0] = earths[1];
                r[1] = earths[0];
                r[2] = -earths[2];
                r[3] = earths[3];
            }
            else if (flag == 1)
            {
                r[0] = -earths[1];
                r[1] = -earths[0];
                r[2] = -earths[2];
                r[3] = earths[3];

            }

            return r;

        }

        public static float[] iEarthTransfer(float[] earths)
        {
            // Negates the first three values and keeps the fourth, so {1,2,3,4} becomes
            // {-1,-2,-3,4}.
            return new float[4] { -earths[0], -earths[1], -earths[2], earths[3] };
        }

        /// <summary>
        /// 多波束底跟踪数据转换，每个通道顺序 0,1,3,2颠倒过来
        /// </summary>
        public static float[] BtmDataTransfer(float[] oriData)
        {
            float[] r = null;
            int segment = 0;
            int i = 0;

            r = new float[oriData.Length];

            for (i = 0; i < oriData.Length; i++)
            {
                // The position inside each group of four decides the sign. Positions 0 and 1 are
                // negated, so {1,2,3,4,5} becomes {-1,-2,3,4,-5}. Lengths that are not a multiple
                // of four still work.
                segment = i % 4;

                switch (segment)
                {
                    case 0:
                    case 1:
                        r[i] = -oriData[i];
                        break;
                    default:
                        r[i] = oriData[i];
                        break;

                }

            }

            return r;

        }

        /// <summary>
        /// 水跟踪数据处理，每4个一反向
        /// </summary>
        public static float[] WaterDataTransfer(float[] oriData)
        {
            float[] r = null;
            int i = 0;

            r = new float[oriData.Length];
            i = 0;
            for (i = 0; i < oriData.Length; i += 1)
            {
                // Only position 2 of each group of four is negated, so {1,2,3,4} becomes
                // {1,2,-3,4}.
                if ((i % 4) == 2)
                    r[i] = -oriData[i];
                else
                    r[i] = oriData[i];

            }
            return r;
        }
    }

    /// <summary>
    /// 闭合环线
    /// </summary>
    public partial class Closedloop
    {
        /// <summary>
        /// 结束行
        /// </summary>
        public int endlineflag;
        public int xpgmline;
        public OptPara OptPara;
        public Dictionary<int, float[]> Z;
        /// <summary>
        /// 历史工程是否已经在修改
        /// </summary>
        public bool HistoryProjectUpdate;
        /// <summary>
        /// 百分比值
        /// </summary>
        public float percent = 0.1f;

        public Closedloop()
        {
            OptPara = new OptPara(1);
            Z = new Dictionary<int, float[]>();
            xpgmline = 1;
            // Init runs last, so it already sees OptPara, Z and xpgmline set.
            Init();
        }


    }

    /// <summary>
    /// 工具栏下拉项格式
    /// </summary>
    public partial class ComboxItem
    {
        public object Data;
        public string Name;

        public ComboxItem()
        {
            InitData();
            // Name is set after InitData, so it ends up empty whatever InitData does.
            Name = "";
        }

        public ComboxItem(object data, string name)
        {
            Data = data;
            Name = name;
        }

        /// <summary>
        /// List controls show items through ToString, so Name is the visible text and Data stays
        /// hidden.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

}
