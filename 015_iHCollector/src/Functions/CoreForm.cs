/*
 * Enumerations for the unit system and for velocity, area, length, speed and flow units. The
 * velocity, area, length and speed lists use one order, nmile, m, mile, km, ft, so equal numeric
 * values name matching units.
 */
namespace iHCollector.Functions {
    public enum HUnitType {
        Nautical,
        Metric,
        Custom,
        English
    }

    public enum HVelocityUnit {
        nmileph,
        mps,
        mileph,
        kmph,
        ftps
    }

    public enum HAreaUnit {
        nmile2,
        m2,
        mile2,
        km2,
        ft2
    }

    public enum HLengthUnit {
        nmile,
        m,
        mile,
        km,
        ft
    }

    public enum HSpeedUnit {
        nmileph,
        mps,
        mileph,
        kmph,
        ftps
    }

    public enum HFlowUnit {
        m3ps,
        ft3ps
    }
}
