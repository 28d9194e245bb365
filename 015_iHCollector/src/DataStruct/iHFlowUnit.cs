/*
 * Converts quantities in both directions between the base units the code treats as native (meters,
 * meters per second, square meters and cubic meters per second) and a unit chosen by enum. Each
 * Change method maps a base-unit value into the chosen unit. Each Back method maps a value in that
 * unit back to the base unit. Every case other than the base unit delegates to one UnitSystem
 * helper. All methods are static and keep no state, so they share nothing and may be called in any
 * order. A unit with no case of its own falls to the default branch and returns the input
 * unchanged, just as the base-unit case does.
 */
using iHCollector.Functions;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// 单位换算
    /// </summary>
    public class iHFlowUnit
    {


        /// <summary>
        /// 按所选单位改变长度
        /// </summary>
        public static double ChangeLengthUnit(double data, HLengthUnit typeout)
        {
            // newdata starts as the input, so both the base-unit case and the default case hand
            // back data untouched; for example, ChangeLengthUnit(12.5, HLengthUnit.m) returns
            // 12.5.
            double newdata = data;
            switch (typeout)
            {
                case HLengthUnit.m:
                    {
                        newdata = data;
                        break;
                    }
                case HLengthUnit.km:
                    {
                        // The helper named meter-to-kilometer has a kilometer-to-meter counterpart
                        // in BackLengthUnit, so a value kept in meters can be shown in km and
                        // later read back into meters.
                        newdata = UnitSystem.LengthMeterToKilometer(data);
                        break;
                    }
                case HLengthUnit.mile:
                    {
                        newdata = UnitSystem.LengthMeterToMile(data);
                        break;
                    }
                case HLengthUnit.nmile:
                    {
                        newdata = UnitSystem.LengthMeterToNauticalmile(data);
                        break;
                    }
                case HLengthUnit.ft:
                    {
                        newdata = UnitSystem.LengthMeterToFt(data);
                        break;
                    }
                // Any HLengthUnit value without a case, such as an integer cast to the enum
                // outside its named members, lands here and leaves data in meters without raising
                // an error.
                default:
                    {
                        break;
                    }
            }
            return newdata;
        }

        /// <summary>
        /// 反改变长度，用于还原设置
        /// </summary>
        public static double BackLengthUnit(double data, HLengthUnit typeout)
        {
            // This is the inverse of ChangeLengthUnit: data is read as being in typeout and turned
            // into meters, so callers must pass the same unit they used when converting out.
            double newdata = data;
            switch (typeout)
            {
                case HLengthUnit.m:
                    {
                        newdata = data;
                        break;
                    }
                case HLengthUnit.km:
                    {
                        newdata = UnitSystem.LengthKilometerToMeter(data);
                        break;
                    }
                case HLengthUnit.mile:
                    {
                        newdata = UnitSystem.LengthMileToMeter(data);
                        break;
                    }
                case HLengthUnit.nmile:
                    {
                        newdata = UnitSystem.LengthNauticalmileToMeter(data);
                        break;
                    }
                case HLengthUnit.ft:
                    {
                        newdata = UnitSystem.LengthFtToMeter(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return newdata;
        }

        /// <summary>
        /// 按所选单位改变speed v.s. m/s
        /// </summary>
        public static double ChangeSpeedUnit(double data, HSpeedUnit typeout)
        {
            // Speed treats m/s as the base; HSpeedUnit.mps and any member without a case return
            // the value as given.
            double newdata = data;
            switch (typeout)
            {
                case HSpeedUnit.mps:
                    {
                        newdata = data;
                        break;
                    }
                case HSpeedUnit.nmileph:
                    {
                        // Each HSpeedUnit member pairs with exactly one UnitSystem helper. A new
                        // member needs a case here and a matching case in BackSpeedUnit; otherwise
                        // it silently behaves as m/s in that direction.
                        newdata = UnitSystem.SpeedMpsToNmps(data);
                        break;
                    }
                case HSpeedUnit.mileph:
                    {
                        newdata = UnitSystem.SpeedMpsToMiph(data);
                        break;
                    }
                case HSpeedUnit.kmph:
                    {
                        newdata = UnitSystem.SpeedMpsToKmph(data);
                        break;
                    }
                case HSpeedUnit.ftps:
                    {
                        newdata = UnitSystem.SpeedMpsToFtps(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return newdata;

        }

        /// <summary>
        /// 反按所选单位改变speed v.s. m/s
        /// </summary>
        public static double BackSpeedUnit(double data, HSpeedUnit typeout)
        {
            // This reverses ChangeSpeedUnit case for case, calling the opposite-direction helper
            // for each listed member.
            double newdata = data;
            switch (typeout)
            {
                case HSpeedUnit.mps:
                    {
                        newdata = data;
                        break;
                    }
                case HSpeedUnit.nmileph:
                    {
                        // A value given in the nmileph unit is passed to SpeedNmpsToMps, the
                        // counterpart of the helper used in ChangeSpeedUnit for the same member.
                        newdata = UnitSystem.SpeedNmpsToMps(data);
                        break;
                    }
                case HSpeedUnit.mileph:
                    {
                        newdata = UnitSystem.SpeedMiphToMps(data);
                        break;
                    }
                case HSpeedUnit.kmph:
                    {
                        newdata = UnitSystem.SpeedKmphToMps(data);
                        break;
                    }
                case HSpeedUnit.ftps:
                    {
                        newdata = UnitSystem.SpeedFtpsToMps(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return newdata;
        }

        /// <summary>
        /// 按所选单位改变V velocity v.s. m/s
        /// </summary>
        public static double ChangeVelocityUnit(double data, HVelocityUnit typeout)
        {
            // HVelocityUnit is a separate enum, but its cases call the same UnitSystem speed
            // helpers as ChangeSpeedUnit. For matching members, velocity and speed conversions
            // therefore give identical results.
            double newdata = data;
            switch (typeout)
            {
                case HVelocityUnit.mps:
                    {
                        newdata = data;
                        break;
                    }
                case HVelocityUnit.nmileph:
                    {
                        newdata = UnitSystem.SpeedMpsToNmps(data);
                        break;
                    }
                case HVelocityUnit.mileph:
                    {
                        newdata = UnitSystem.SpeedMpsToMiph(data);
                        break;
                    }
                case HVelocityUnit.kmph:
                    {
                        newdata = UnitSystem.SpeedMpsToKmph(data);
                        break;
                    }
                case HVelocityUnit.ftps:
                    {
                        newdata = UnitSystem.SpeedMpsToFtps(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return newdata;
        }

        /// <summary>
        /// 按所选单位反改变V velocity v.s. m/s
        /// </summary>
        public static double BackVelocityUnit(double data, HVelocityUnit typeout)
        {
            // This returns a velocity in m/s from a value in typeout. It mirrors
            // ChangeVelocityUnit and shares its helpers with BackSpeedUnit.
            double newdata = data;
            switch (typeout)
            {
                case HVelocityUnit.mps:
                    {
                        newdata = data;
                        break;
                    }
                case HVelocityUnit.nmileph:
                    {
                        newdata = UnitSystem.SpeedNmpsToMps(data);
                        break;
                    }
                case HVelocityUnit.mileph:
                    {
                        newdata = UnitSystem.SpeedMiphToMps(data);
                        break;
                    }
                case HVelocityUnit.kmph:
                    {
                        newdata = UnitSystem.SpeedKmphToMps(data);
                        break;
                    }
                case HVelocityUnit.ftps:
                    {
                        newdata = UnitSystem.SpeedFtpsToMps(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return newdata;
        }

        /// <summary>
        /// 按所选单位改变面积
        /// </summary>
        public static double ChangeAreaUnit(double data, HAreaUnit typeout)
        {
            // Area uses square meters as the base; a typeout of m2, or a value with no case,
            // returns data unchanged.
            double newdata = data;
            switch (typeout)
            {
                case HAreaUnit.m2:
                    {
                        newdata = data;
                        break;
                    }
                case HAreaUnit.km2:
                    {
                        // Area has its own square-unit helpers rather than reusing the length
                        // helpers, so the scaling for km2, mile2, nmile2 and ft2 is whatever those
                        // UnitSystem methods apply.
                        newdata = UnitSystem.AreaSquareMeterToKilometer(data);
                        break;
                    }
                case HAreaUnit.mile2:
                    {
                        newdata = UnitSystem.AreaSquareMeterToMile(data);
                        break;
                    }
                case HAreaUnit.nmile2:
                    {
                        newdata = UnitSystem.AreaSquareMeterToNauticalmile(data);
                        break;
                    }
                case HAreaUnit.ft2:
                    {
                        newdata = UnitSystem.AreaSquareMeterToFt(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return newdata;

        }

        /// <summary>
        /// 按所选单位反改变面积
        /// </summary>
        public static double BackVelocityUnit(double data, HAreaUnit typeout)
        {
            // This overload shares its name with the velocity inverse. The compiler picks it
            // whenever the second argument is an HAreaUnit, and it converts area from typeout back
            // to square meters.
            double newdata = data;
            switch (typeout)
            {
                case HAreaUnit.m2:
                    {
                        newdata = data;
                        break;
                    }
                case HAreaUnit.km2:
                    {
                        // This is the counterpart of AreaSquareMeterToKilometer in ChangeAreaUnit,
                        // so a km2 value returns to square meters.
                        newdata = UnitSystem.AreaSquareKilometerToMeter(data);
                        break;
                    }
                case HAreaUnit.mile2:
                    {
                        newdata = UnitSystem.AreaSquareMileToMeter(data);
                        break;
                    }
                case HAreaUnit.nmile2:
                    {
                        newdata = UnitSystem.AreaSquareNauticalmileToMeter(data);
                        break;
                    }
                case HAreaUnit.ft2:
                    {
                        newdata = UnitSystem.AreaSquareFtToMeter(data);
                        break;
                    }
                default:
                    {
                        // An unlisted HAreaUnit value is treated as already being in square
                        // meters.
                        break;
                    }
            }
            return newdata;
        }

        /// <summary>
        /// 按所选单位改变流量
        /// </summary>
        public static double ChangeFlowUnit(double data, HFlowUnit typeout)
        {
            // Flow has only two listed units: m3ps passes through, and ft3ps goes through the
            // cubic-meter-to-cubic-foot helper. Every other value stays in m3ps.
            double newdata = data;
            switch (typeout)
            {
                case HFlowUnit.m3ps:
                    {
                        newdata = data;
                        break;
                    }
                case HFlowUnit.ft3ps:
                    {
                        // This is the only non-identity flow case; its reverse is FlowFt3psToM3ps
                        // in BackFlowUnit.
                        newdata = UnitSystem.FlowM3psToFt3ps(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return newdata;
        }

        /// <summary>
        /// 按所选单位退回流量
        /// </summary>
        public static double BackFlowUnit(double data, HFlowUnit typeout)
        {
            // This is the inverse of ChangeFlowUnit: a ft3ps value is turned back into cubic
            // meters per second, and anything else is returned as given.
            double newdata = data;
            switch (typeout)
            {
                case HFlowUnit.m3ps:
                    {
                        newdata = data;
                        break;
                    }
                case HFlowUnit.ft3ps:
                    {
                        newdata = UnitSystem.FlowFt3psToM3ps(data);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // As in every method here, the result is newdata, so the identity and default paths
            // return the original argument itself.
            return newdata;
        }
    }
}
