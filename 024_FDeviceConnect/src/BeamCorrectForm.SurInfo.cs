/*
 * Holds survey averages (sample count, two boat speeds, heading and beam angle) in a small value
 * struct, with a constructor that sets the count to 1.1 and zeroes the rest, and a field-by-field
 * copy returned as object.
 */
using System.Threading;
using System.Windows.Forms;
using FCollector;
using HCollector;
using FDeviceDriver;
using DeviceDriver;
using FDeviceConnect.Properties;
using System.Collections.Concurrent;
using System.IO.MemoryMappedFiles;
using Timer = System.Windows.Forms.Timer;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm : Form
    {
    }

    /// <summary>
    /// v7.23
    /// </summary>
    public struct SurInfo
    {
        /// <summary>
        /// 样本总数
        /// </summary>
        public float SurNum;
        /// <summary>
        /// 均值，船速
        /// </summary>
        public float BoatVel_GGA;
        /// <summary>
        /// 均值，船速
        /// </summary>
        public float BoatVel_Btm;
        /// <summary>
        /// 均值，船艏向
        /// </summary>
        public float Heading;
        /// <summary>
        /// 均值，波束角
        /// </summary>
        public float Angle;

        /// <summary>
        /// 构造函数（重置SurNum参数=1.1f）
        /// </summary>
        /// <param name="reset">未使用</param>
        public SurInfo(bool reset = true)
        {
            // The reset argument is never read, so each call gives this same starting state
            // whatever is passed.
            SurNum = 1.1f;
            BoatVel_GGA = 0f;
            BoatVel_Btm = 0f;
            Heading = 0f;
            Angle = 0f;
        }

        /// <summary>
        /// 自定义的克隆实现
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Every field is assigned below, so this instance's starting values don't matter.
            SurInfo clone = new SurInfo();

            clone.SurNum = this.SurNum;
            clone.BoatVel_GGA = this.BoatVel_GGA;
            clone.BoatVel_Btm = this.BoatVel_Btm;
            clone.Heading = this.Heading;
            clone.Angle = this.Angle;

            // The struct is boxed on return, so callers cast back to SurInfo to read the copy.
            return clone;
        }
    }
}
