/*
 * Holds process-wide settings and acquisition status in static fields, plus two small data
 * classes. Static constructors assign the defaults before any static member is first used.
 * iFlowAcquireStatue keeps its subscriber list in one delegate field that is changed without
 * locks, and StatusChange invokes that list. StatusChange sets no flag itself, so callers must
 * update the status fields before calling it if handlers are to read the new values.
 */
using System;
using System.Collections.Generic;

namespace FCollector.DataStruct
{
    public static class iFlowWareSetting
    {

        /// <summary>
        /// Runs once, before the first access to any static member, so readers always see these
        /// defaults rather than zero or false from field initialization.
        /// </summary>
        static iFlowWareSetting()
        {
            CacheMaxPingSum = 2500;
            ClearCacheMethd = 1;
            UseCache = false;
            DeveloperMode = false;
        }

        /// <summary>
        /// 最多存储数据帧数
        /// ps
        /// </summary>
        public static int CacheMaxPingSum; //最多存储数据帧数ps
        public static int ClearCacheMethd; //清除缓存的方式，SINGLE_FRAME_ASNS在采集结束时清空ADCPService中的所有单帧数据
        public static bool UseCache; //是否选择缓存
        public static bool DeveloperMode; //是否是开发模式
        public const string DEVELOPERKEY = "DEVELOPER_KEY_PLACEHOLDER"; //激活码

    }
    public static class iFlowAcquireStatue
    {
        static iFlowAcquireStatue()
        {
            GPSQuality = "";
            HeadingStatus = false;
            // EchoStatus is the only flag that starts true.
            EchoStatus = true;
            EchoShow = false;
            OriDataStatus = false;
            GPSStatus = false;
            ADCPStatus = false;
        }

        private static Action acquireStatusChanged;

        /// <summary>
        /// Each accessor reads the current delegate and builds the new invocation list.
        /// CompareExchange stores it only if the field still holds what was read; if another thread
        /// changed it meanwhile, the loop retries with the newer value, so concurrent subscriptions
        /// are not lost.
        /// </summary>
        public static event Action OnAcquireStatusChange
        {
            add
            {
                Action expected, current = acquireStatusChanged;
                do
                {
                    expected = current;
                    Action combined = (Action)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref acquireStatusChanged, combined, expected);
                } while (expected != current);
            }
            // Removing a handler that was never added leaves the list unchanged, because
            // Delegate.Remove then returns its source.
            remove
            {
                Action expected, current = acquireStatusChanged;
                do
                {
                    expected = current;
                    Action combined = (Action)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref acquireStatusChanged, combined, expected);
                } while (expected != current);
            }
        }

        public static void StatusChange()
        {
            // The local copy keeps a concurrent unsubscribe from nulling the field between the
            // check and the call; with no subscribers nothing runs.
            Action handler = acquireStatusChanged;
            if (handler != null)
            {
                handler();
            }
        }
        public static bool ADCPStatus; //仪器状态，一首次检测到数据就认为仪器
        public static bool OriDataStatus; //仪器原始数据通断状态，原始数据状态与GPS状态合并
        public static bool GPSStatus; //GPS通断状态
        public static string GPSQuality; //GPS质量
        public static bool HeadingStatus; //Heading状态
        public static bool EchoStatus;
        public static bool EchoShow;

    }
    /// <summary>
    /// 基本结构类
    /// </summary>
    public class BaseStruct
    {
        public BaseStruct()
        {
            IsSelected = false;
        }

        /// <summary>
        /// Number and Value keep their default 0 here, and IsSelected stays false.
        /// </summary>
        public BaseStruct(AllParams name, string text, string value)
        {
            Name = name;
            Text = text;
            ViewValue = value;
        }

        public int Number;
        /// <summary>
        /// 显示的属性名称
        /// </summary>
        public string Text;
        /// <summary>
        /// 属性名称
        /// </summary>
        public AllParams Name;
        /// <summary>
        /// 属性值
        /// </summary>
        public double Value;
        /// <summary>
        /// 影响View上显示的属性值
        /// </summary>
        public string ViewValue;
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool IsSelected;
    }
    /// <summary>
    /// 速度结构体
    /// </summary>
    public class Velocity
    {
        /// <summary>
        /// Both components start at -1 instead of the float default 0, so X or Y read before being
        /// set returns -1.
        /// </summary>
        public Velocity()
        {
            X = -1;
            Y = -1;
        }

        private float x;

        public float X
        {
            get { return x; }
            set { x = value; }
        }

        private float y;

        public float Y
        {
            get { return y; }
            set { y = value; }
        }
    }
}
