/*
 * Decodes one fixed-layout binary record into scaled numeric readings and lets callers copy them.
 * Analysis stores the byte array in the inherited Data and runs the base check. It then verifies a
 * 16-bit marker at offset 0 and reads bytes 2 to 51 into EnsembleCount and the properties,
 * dividing raw 16-bit integers by 10, 100 or 1000. A read past the end of the array is caught and
 * reported as false. Clone copies the decoded values into a fresh instance through the internal
 * static setters, and both constructors call InitializeRuntime.
 */
using System;
using System.Runtime.CompilerServices;
using cJxwT5Abi5ieaPFhYb;

namespace FCollector.DataStruct;

/// <summary>
/// The properties are read-only to callers; their values change only through Analysis and the
/// static Set helpers. An instance therefore holds whatever the last call to Analysis managed to
/// assign, which may be a partial decode.
/// </summary>
public class PD22_OutData : ADPBaseStruct
{
    /// <summary>
    /// Signed 16-bit value from bytes 2-3, widened to int so a negative raw value stays negative.
    /// As a public field, callers can overwrite it directly, and Clone copies it through the object
    /// initializer rather than a helper.
    /// </summary>
    public int EnsembleCount;

    /// <summary>
    /// qx through rc back the six time properties. Each holds one unsigned byte from offsets 4-9,
    /// so its value is always 0-255 even though the type is short.
    /// </summary>
    private short qx;

    private short qy;

    private short qz;

    private short ra;

    private short rb;

    private short rc;

    /// <summary>
    /// rd through rx back the scaled float properties in the same order that Analysis reads them,
    /// at offsets two bytes apart starting at 10.
    /// </summary>
    private float rd;

    private float re;

    private float rf;

    private float rg;

    private float rh;

    private float ri;

    private float rj;

    private float rk;

    private float rl;

    private float rm;

    private float rn;

    private float ro;

    private float rp;

    private float rq;

    private float rr;

    private float rs;

    private float rt;

    private float ru;

    private float rv;

    private float rw;

    private float rx;

    /// <summary>
    /// Holds the raw byte at offset 4 with nothing added to it, so a stored 24 stays 24.
    /// </summary>
    public short TOPYear
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return qx;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            qx = value;
        }
    }

    public short TOPMonth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return qy;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            qy = value;
        }
    }

    public short TOPDay
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return qz;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            qz = value;
        }
    }

    public short TOPHour
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return ra;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            ra = value;
        }
    }

    public short TOPMin
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rb;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rb = value;
        }
    }

    public short TOPSec
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rc = value;
        }
    }

    /// <summary>
    /// Only this reading is divided by 10; for example, raw 15000 gives 1500.0.
    /// </summary>
    public float SpeedOfSound
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rd = value;
        }
    }

    /// <summary>
    /// The raw value is divided by 100, so an Int16 source limits it to -327.68 to 327.67. The same
    /// bound applies to every property scaled by 100.
    /// </summary>
    public float PressDepth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return re;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            re = value;
        }
    }

    public float Heading
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rf;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rf = value;
        }
    }

    public float Pitch
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rg;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rg = value;
        }
    }

    public float Roll
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rh;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rh = value;
        }
    }

    public float Salinity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return ri;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            ri = value;
        }
    }

    public float Temperature
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rj = value;
        }
    }

    /// <summary>
    /// The eight velocity properties and EarthVel are divided by 1000, so raw -250 becomes -0.25
    /// and the reachable range is -32.768 to 32.767.
    /// </summary>
    public float NorthVelBeam
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rk;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rk = value;
        }
    }

    public float EastVelBeam
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rl;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rl = value;
        }
    }

    public float UpVelBeam
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rm = value;
        }
    }

    public float ErrVelBeam
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rn;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rn = value;
        }
    }

    public float NorthVelEarth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return ro;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            ro = value;
        }
    }

    public float EastVelEarth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rp;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rp = value;
        }
    }

    public float UpVelEarth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rq;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rq = value;
        }
    }

    public float ErrVelEarth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rr;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rr = value;
        }
    }

    public float EarthVel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rs;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rs = value;
        }
    }

    /// <summary>
    /// Scaled by 100 like Heading, unlike EarthVel beside it, which uses 1000.
    /// </summary>
    public float EarthDir
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rt;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rt = value;
        }
    }

    /// <summary>
    /// The four range values at offsets 44-51 are read last, which makes 52 bytes the minimum array
    /// length for Analysis to finish with true.
    /// </summary>
    public float Bm1RngBtm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return ru;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            ru = value;
        }
    }

    public float Bm2RngBtm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rv;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rv = value;
        }
    }

    public float Bm3RngBtm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rw;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rw = value;
        }
    }

    public float Bm4RngBtm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return rx;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            rx = value;
        }
    }

    /// <summary>
    /// Every reading stays at zero until Analysis assigns it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PD22_OutData()
    {
        InitializeRuntime();
    }

    /// <summary>
    /// Hands the array to the base constructor and then runs InitializeRuntime, as the
    /// parameterless constructor does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PD22_OutData(byte[] data)
        : base(data)
    {
        InitializeRuntime();
    }

    /// <summary>
    /// Returns false when the base check fails, the marker differs or a read throws. Otherwise it
    /// assigns each field in offset order and returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Analysis(byte[] data)
    {
        bool result;
        // Data is assigned before any check and stays assigned even when a later check returns
        // false.
        Data = data;
        if (!base.Analysis())
        {
            return false;
        }
        try
        {
            // Bytes 0-1, read as a signed 16-bit integer, must equal 32382. Any other value
            // rejects the record before any reading is set.
            if (ReadInt16(Data, 0) != 32382)
            {
                return false;
            }
            // From here on, an array that is too short makes BitConverter throw, and the catch
            // returns false. Properties already assigned above keep their new values. A null Data
            // that reaches this point also throws and is caught.
            EnsembleCount = ReadInt16(Data, 2);
            // Each time field is a single byte widened to short with no scaling or range check, so
            // a byte of 200 yields 200.
            TOPYear = Data[4];
            TOPMonth = Data[5];
            TOPDay = Data[6];
            TOPHour = Data[7];
            TOPMin = Data[8];
            TOPSec = Data[9];
            // ReadInt16 uses BitConverter, so the pair is read in the machine's byte order. On a
            // little-endian host, bytes 0x98 0x3A give 15000, which divided by 10 gives 1500.0.
            SpeedOfSound = ReadInt16(Data, 10) / 10f;
            PressDepth = ReadInt16(Data, 12) / 100f;
            Heading = ReadInt16(Data, 14) / 100f;
            Pitch = ReadInt16(Data, 16) / 100f;
            Roll = ReadInt16(Data, 18) / 100f;
            Salinity = ReadInt16(Data, 20) / 100f;
            Temperature = ReadInt16(Data, 22) / 100f;
            // The Beam and Earth velocity groups each take four consecutive pairs, at offsets
            // 24-31 and 32-39, in North, East, Up, Err order.
            NorthVelBeam = ReadInt16(Data, 24) / 1000f;
            EastVelBeam = ReadInt16(Data, 26) / 1000f;
            UpVelBeam = ReadInt16(Data, 28) / 1000f;
            ErrVelBeam = ReadInt16(Data, 30) / 1000f;
            NorthVelEarth = ReadInt16(Data, 32) / 1000f;
            EastVelEarth = ReadInt16(Data, 34) / 1000f;
            UpVelEarth = ReadInt16(Data, 36) / 1000f;
            ErrVelEarth = ReadInt16(Data, 38) / 1000f;
            EarthVel = ReadInt16(Data, 40) / 1000f;
            EarthDir = ReadInt16(Data, 42) / 100f;
            Bm1RngBtm = ReadInt16(Data, 44) / 100f;
            Bm2RngBtm = ReadInt16(Data, 46) / 100f;
            Bm3RngBtm = ReadInt16(Data, 48) / 100f;
            Bm4RngBtm = ReadInt16(Data, 50) / 100f;
            result = true;
        }
        catch
        {
            // Swallows any exception, including out-of-range reads, so callers see only false.
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Builds a new instance through the parameterless constructor, then copies EnsembleCount and
    /// all 27 properties. Clone itself copies no Data from the source instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Clone()
    {
        PD22_OutData copy = new PD22_OutData
        {
            EnsembleCount = EnsembleCount
        };
        // The copy's private setters are reached through the static helpers. The order of the
        // calls does not change the result, because each helper writes only its own field.
        SetTOPYear(copy, TOPYear);
        SetTOPMonth(copy, TOPMonth);
        SetTOPDay(copy, TOPDay);
        SetTOPHour(copy, TOPHour);
        SetTOPMin(copy, TOPMin);
        SetTOPSec(copy, TOPSec);
        SetSpeedOfSound(copy, SpeedOfSound);
        SetPressDepth(copy, PressDepth);
        SetHeading(copy, Heading);
        SetPitch(copy, Pitch);
        SetRoll(copy, Roll);
        SetSalinity(copy, Salinity);
        SetTemperature(copy, Temperature);
        SetNorthVelBeam(copy, NorthVelBeam);
        SetEastVelBeam(copy, EastVelBeam);
        SetUpVelBeam(copy, UpVelBeam);
        SetErrVelBeam(copy, ErrVelBeam);
        SetNorthVelEarth(copy, NorthVelEarth);
        SetEastVelEarth(copy, EastVelEarth);
        SetUpVelEarth(copy, UpVelEarth);
        SetErrVelEarth(copy, ErrVelEarth);
        SetEarthVel(copy, EarthVel);
        SetEarthDir(copy, EarthDir);
        SetBm1RngBtm(copy, Bm1RngBtm);
        SetBm2RngBtm(copy, Bm2RngBtm);
        SetBm3RngBtm(copy, Bm3RngBtm);
        SetBm4RngBtm(copy, Bm4RngBtm);
        return copy;
    }

    /// <summary>
    /// Both constructors call this before they return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime()
    {
        VGBw0HDkD6ecRxNgrT.Jv0Am3IzXJ200();
    }

    /// <summary>
    /// Casts buffer to byte[] and reads two bytes at offset. It throws when the cast fails or when
    /// offset + 2 exceeds the array length, and Analysis depends on catching that exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static short ReadInt16(object buffer, int offset)
    {
        return BitConverter.ToInt16((byte[])buffer, offset);
    }

    /// <summary>
    /// Each Set helper casts target to PD22_OutData, so passing any other type throws
    /// InvalidCastException before anything is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTOPYear(object target, short value)
    {
        ((PD22_OutData)target).TOPYear = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTOPMonth(object target, short value)
    {
        ((PD22_OutData)target).TOPMonth = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTOPDay(object target, short value)
    {
        ((PD22_OutData)target).TOPDay = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTOPHour(object target, short value)
    {
        ((PD22_OutData)target).TOPHour = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTOPMin(object target, short value)
    {
        ((PD22_OutData)target).TOPMin = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTOPSec(object target, short value)
    {
        ((PD22_OutData)target).TOPSec = value;
    }

    /// <summary>
    /// Stores the already-scaled value unchanged, so Clone carries 1500.0 across as 1500.0 rather
    /// than rescaling it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSpeedOfSound(object target, float value)
    {
        ((PD22_OutData)target).SpeedOfSound = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPressDepth(object target, float value)
    {
        ((PD22_OutData)target).PressDepth = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHeading(object target, float value)
    {
        ((PD22_OutData)target).Heading = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPitch(object target, float value)
    {
        ((PD22_OutData)target).Pitch = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRoll(object target, float value)
    {
        ((PD22_OutData)target).Roll = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSalinity(object target, float value)
    {
        ((PD22_OutData)target).Salinity = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTemperature(object target, float value)
    {
        ((PD22_OutData)target).Temperature = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetNorthVelBeam(object target, float value)
    {
        ((PD22_OutData)target).NorthVelBeam = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetEastVelBeam(object target, float value)
    {
        ((PD22_OutData)target).EastVelBeam = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetUpVelBeam(object target, float value)
    {
        ((PD22_OutData)target).UpVelBeam = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetErrVelBeam(object target, float value)
    {
        ((PD22_OutData)target).ErrVelBeam = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetNorthVelEarth(object target, float value)
    {
        ((PD22_OutData)target).NorthVelEarth = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetEastVelEarth(object target, float value)
    {
        ((PD22_OutData)target).EastVelEarth = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetUpVelEarth(object target, float value)
    {
        ((PD22_OutData)target).UpVelEarth = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetErrVelEarth(object target, float value)
    {
        ((PD22_OutData)target).ErrVelEarth = value;
    }

    /// <summary>
    /// Like the other float helpers, this bypasses the scaling in Analysis, so any float can be
    /// stored, including values outside the Int16-derived range.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetEarthVel(object target, float value)
    {
        ((PD22_OutData)target).EarthVel = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetEarthDir(object target, float value)
    {
        ((PD22_OutData)target).EarthDir = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBm1RngBtm(object target, float value)
    {
        ((PD22_OutData)target).Bm1RngBtm = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBm2RngBtm(object target, float value)
    {
        ((PD22_OutData)target).Bm2RngBtm = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBm3RngBtm(object target, float value)
    {
        ((PD22_OutData)target).Bm3RngBtm = value;
    }

    /// <summary>
    /// Clone calls this last, which completes the copy of the readings.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBm4RngBtm(object target, float value)
    {
        ((PD22_OutData)target).Bm4RngBtm = value;
    }
}
