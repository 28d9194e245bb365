/*
 * Holds the chosen display unit for length, area, speed, velocity and flow, and supplies static
 * converters and display names for those units. Each converter is a single multiply or divide by a
 * fixed factor, to or from the metre-based SI unit. Converting between two non-SI units therefore
 * means chaining through SI, for example LengthMileToMeter then LengthMeterToFt. Area and flow
 * factors are the length factors squared or cubed. GetUnitName turns a boxed unit enum into its
 * Chinese label for display. A new instance starts with every selection on its SI unit.
 */
using System;

namespace FCollector.Functions
{
    public partial class UnitSystem
    {
        /// <summary>
        /// Selected unit for length values; the setter accepts any value without checking it.
        /// </summary>
        public LengthUnit Lengthunit { get { return lengthunit; } set { lengthunit = value; } }

        private LengthUnit lengthunit;

        public AreaUnit Areaunit { get { return areaunit; } set { areaunit = value; } }

        private AreaUnit areaunit;

        public SpeedUnit Speedunit { get { return speedunit; } set { speedunit = value; } }

        private SpeedUnit speedunit;

        /// <summary>
        /// Velocity keeps its own selection, separate from Speedunit, although GetUnitName gives
        /// both enums the same five labels.
        /// </summary>
        public VelocityUnit Velocityunit { get { return velocityunit; } set { velocityunit = value; } }
        private VelocityUnit velocityunit;

        public FlowUnit Flowunit { get { return flowunit; } set { flowunit = value; } }

        private FlowUnit flowunit;

        /// <summary>
        /// 米转英里
        /// </summary>
        public static double LengthMeterToMile(double length)
        {
            // 1609.344 m per mile, so 3218.688 m gives 2 miles. The factors are linear, so
            // negative, zero and NaN inputs pass straight through with no check.
            return length / 1609.344;
        }

        /// <summary>
        /// 英里转米
        /// </summary>
        public static double LengthMileToMeter(double length)
        {
            return length * 1609.344;
        }

        /// <summary>
        /// 米转海里
        /// </summary>
        public static double LengthMeterToNauticalmile(double length)
        {
            // 1852 m per nautical mile, so 926 m gives 0.5.
            return length / 1852;
        }

        /// <summary>
        /// 海里转米
        /// </summary>
        public static double LengthNauticalmileToMeter(double length)
        {
            return length * 1852;
        }

        /// <summary>
        /// 千米转米
        /// </summary>
        public static double LengthKilometerToMeter(double length)
        {
            return length * 1000;
        }

        /// <summary>
        /// 米转千米
        /// </summary>
        public static double LengthMeterToKilometer(double length)
        {
            return length / 1000;
        }

        /// <summary>
        /// 米转英尺
        /// </summary>
        public static double LengthMeterToFt(double length)
        {
            // 0.3048 m per foot, so dividing 1 m gives about 3.2808 ft.
            return length / 0.3048;
        }

        /// <summary>
        /// 英尺转米
        /// </summary>
        public static double LengthFtToMeter(double length)
        {
            return length * 0.3048;
        }

        /// <summary>
        /// 平方米转平方英里
        /// </summary>

        public static double AreaSquareMeterToMile(double area)
        {
            // Squares the mile factor because area scales with length squared: 1609.344² ≈
            // 2,589,988.11 m² per square mile. Math.Pow is evaluated again on each call.
            return area / Math.Pow(1609.344, 2);
        }

        /// <summary>
        /// 平方英里转平方米
        /// </summary>

        public static double AreaSquareMileToMeter(double area)
        {
            return area * Math.Pow(1609.344, 2);
        }

        /// <summary>
        /// 平方米转平方海里
        /// </summary>

        public static double AreaSquareMeterToNauticalmile(double area)
        {
            return area / Math.Pow(1852, 2);
        }

        /// <summary>
        /// 平方海里转平方米
        /// </summary>

        public static double AreaSquareNauticalmileToMeter(double area)
        {
            return area * Math.Pow(1852, 2);
        }

        /// <summary>
        /// 平方米转平方千米
        /// </summary>

        public static double AreaSquareMeterToKilometer(double area)
        {
            // 1000² = 1,000,000 m² per km², so 2,500,000 m² gives 2.5.
            return area / Math.Pow(1000, 2);
        }

        /// <summary>
        /// 平方千米转平方米
        /// </summary>

        public static double AreaSquareKilometerToMeter(double area)
        {
            return area * Math.Pow(1000, 2);
        }

        /// <summary>
        /// 平方英尺转平方米
        /// </summary>

        public static double AreaSquareFtToMeter(double area)
        {
            // 0.3048² = 0.09290304 m² per square foot, so 100 ft² gives 9.290304 m².
            return area * Math.Pow(0.3048, 2);
        }

        /// <summary>
        /// 平方米转平方英尺
        /// </summary>

        public static double AreaSquareMeterToFt(double area)
        {
            return area / Math.Pow(0.3048, 2);
        }


        /// <summary>
        /// 立方米转升
        /// </summary>
        public static double VolumeCubicMetreToLitre(double volume)
        {
            // 1000 L per cubic metre. The reverse below divides by the same constant, so a round
            // trip returns the input up to floating-point rounding.
            return volume * 1000;
        }

        /// <summary>
        /// 升转立方米
        /// </summary>

        public static double VolumeLitreToCubicMetre(double volume)
        {
            return volume / 1000;
        }

        /// <summary>
        /// 立方米转桶
        /// </summary>
        public static double VolumeCubicMetreToBarrel(double volume)
        {
            // Scales by the fixed 6.1102569 used here, so 2 m³ gives 12.2205138.
            // VolumeBarrelToCubicMetre divides by the same constant, so the two are inverses up to
            // rounding.
            return volume * 6.1102569;
        }

        /// <summary>
        /// 桶转立方米
        /// </summary>

        public static double VolumeBarrelToCubicMetre(double volume)
        {
            return volume / 6.1102569;
        }

        /// <summary>
        /// 米每秒转千米每小时
        /// </summary>
        public static double SpeedMpsToKmph(double speed)
        {
            // 3.6 is 3600 s per hour divided by 1000 m per km, so 10 m/s gives 36 km/h.
            return speed * 3.6;
        }

        /// <summary>
        /// 千米每小时转米每秒
        /// </summary>
        public static double SpeedKmphToMps(double speed)
        {
            return speed / 3.6;
        }

        /// <summary>
        /// 米每秒转节
        /// </summary>
        public static double SpeedMpsToNmps(double speed)
        {
            // Divides by 0.514 m/s per knot, so 5.14 m/s gives 10 knots; SpeedNmpsToMps multiplies
            // by the same factor.
            return speed / 0.514;
        }

        /// <summary>
        /// 节转米每秒
        /// </summary>
        public static double SpeedNmpsToMps(double speed)
        {
            return speed * 0.514;
        }

        /// <summary>
        /// 米每秒转英里每小时
        /// </summary>
        public static double SpeedMpsToMiph(double speed)
        {
            // 2.236936 matches 3600 / 1609.344, seconds per hour over metres per mile, so 10 m/s
            // gives about 22.37 mph.
            return speed * 2.236936;
        }

        /// <summary>
        /// 英里每小时转米每秒
        /// </summary>
        public static double SpeedMiphToMps(double speed)
        {
            return speed / 2.236936;
        }

        /// <summary>
        /// 英尺每秒转米每秒
        /// </summary>
        public static double SpeedFtpsToMps(double speed)
        {
            // Feet per second reuse the plain length factor because the time unit does not change.
            return speed * 0.3048;
        }

        /// <summary>
        /// 米每秒转英尺每秒
        /// </summary>
        public static double SpeedMpsToFtps(double speed)
        {
            return speed / 0.3048;
        }

        /// <summary>
        /// 立方米每秒转升每秒
        /// </summary>
        public static double FlowM3psToLps(double flow)
        {
            return flow * 1000;
        }

        /// <summary>
        /// 升每秒转立方米每秒
        /// </summary>
        public static double FlowLpsToM3ps(double flow)
        {
            return flow / 1000;
        }

        /// <summary>
        /// 立方英尺每秒转立方米每秒
        /// </summary>
        public static double FlowFt3psToM3ps(double flow)
        {
            // Cubes the foot factor: 0.3048³ ≈ 0.0283168 m³ per cubic foot, so 100 ft³/s gives
            // about 2.83 m³/s.
            return flow * Math.Pow(0.3048, 3);
        }

        /// <summary>
        /// 立方米每秒转立方英尺每秒
        /// </summary>
        public static double FlowM3psToFt3ps(double flow)
        {
            return flow / Math.Pow(0.3048, 3);
        }

        /// <summary>
        /// 获得单位名称
        /// </summary>
        /// <param name="type">单位枚举值</param>
        /// <returns>单位名称</returns>
        public static string GetUnitName(object type)
        {
            // Stays empty unless a listed enum value matches, so null, an object of another type,
            // or an enum value outside the listed cases all return this initial value.
            string name = "";
            // The parameter is object so one method serves all five enums. The is test matches
            // only a boxed enum of exactly that type, so passing the underlying int fails every
            // branch.
            if (type is LengthUnit)
            {
                LengthUnit unit = (LengthUnit)type;
                switch (unit)
                {
                    case LengthUnit.m:
                        name = "米";
                        break;
                    case LengthUnit.mile:
                        name = "英里";
                        break;
                    case LengthUnit.ft:
                        name = "英尺";
                        break;
                    case LengthUnit.nmile:
                        name = "海里";
                        break;
                    case LengthUnit.km:
                        name = "千米";
                        break;
                }
            }
            else if (type is AreaUnit)
            {
                AreaUnit unit = (AreaUnit)type;
                switch (unit)
                {
                    case AreaUnit.m2:
                        name = "平方米";
                        break;
                    case AreaUnit.mile2:
                        name = "平方英里";
                        break;
                    case AreaUnit.ft2:
                        name = "平方英尺";
                        break;
                    case AreaUnit.nmile2:
                        name = "平方海里";
                        break;
                    case AreaUnit.km2:
                        name = "平方千米";
                        break;
                }
            }
            else if (type is SpeedUnit)
            {
                SpeedUnit unit = (SpeedUnit)type;
                switch (unit)
                {
                    case SpeedUnit.mps:
                        name = "米每秒";
                        break;
                    case SpeedUnit.kmph:
                        name = "千米每小时";
                        break;
                    case SpeedUnit.mileph:
                        name = "英里每小时";
                        break;
                    case SpeedUnit.nmileph:
                        name = "节";
                        break;
                    case SpeedUnit.ftps:
                        name = "英尺每秒";
                        break;
                }
            }
            else if (type is VelocityUnit)
            {
                // SpeedUnit and VelocityUnit are distinct types, so each needs its own branch even
                // though both produce identical labels.
                VelocityUnit unit = (VelocityUnit)type;
                switch (unit)
                {
                    case VelocityUnit.mps:
                        name = "米每秒";
                        break;
                    case VelocityUnit.kmph:
                        name = "千米每小时";
                        break;
                    case VelocityUnit.mileph:
                        name = "英里每小时";
                        break;
                    case VelocityUnit.nmileph:
                        name = "节";
                        break;
                    case VelocityUnit.ftps:
                        name = "英尺每秒";
                        break;
                }
            }
            else if (type is FlowUnit)
            {
                // Only two flow units are named here; any other FlowUnit value leaves the name
                // empty.
                FlowUnit unit = (FlowUnit)type;
                switch (unit)
                {
                    case FlowUnit.m3ps:
                        name = "立方米每秒";
                        break;
                    case FlowUnit.ft3ps:
                        name = "立方英尺每秒";
                        break;
                }
            }
            return name;
        }

        /// <summary>
        /// Defaults every selection to its SI unit, the same base that all the converters above go
        /// through.
        /// </summary>
        public UnitSystem()
        {
            lengthunit = LengthUnit.m;
            areaunit = AreaUnit.m2;
            speedunit = SpeedUnit.mps;
            velocityunit = VelocityUnit.mps;
            flowunit = FlowUnit.m3ps;
        }
    }
}
