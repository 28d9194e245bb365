// Stands in for the native flow-solution library iFlowDll (not shipped): CalMain (per-ping flow
// solution) and CalTransMatrix (beam correction matrix), plus the measurement record the latter
// takes. It lives in the part (not in stubs/) because CalMain reads and writes the part's own
// parameter structs through the pointers it is given.
// CalMain computes, for each of the four references (bottom track, GGA, VTG, none), the boat
// velocity, the water velocity of each cell in earth coordinates (Vcell, and Ecell with the
// error velocity), each cell's means over the line's pings valid in it (Mcell: speed, direction,
// valid pings, vertical speed), depths and layers, the boat
// tracks and the discharge of the ping (measured part by the cross product of water and boat
// velocity, top and bottom parts from the first and last valid cell), adding to the totals kept
// in the result blocks since ping index 0. Edge discharges, the closed-loop correction (z) and
// the extrapolation methods of the parameter set are not done. CalTransMatrix computes nothing.
using System;
using System.Runtime.InteropServices;

namespace FCollector.DataStruct
{
    /// <summary>One heading run of the beam correction test: GGA and bottom-track speeds and headings.</summary>
    public partial struct ADCP_MEASURE_RESULT
    {
        public const int MaxCount = 10000;
        public int index;
        public float[] VGGA;
        public float[] VBTM;
        public float[] Heading;

        public ADCP_MEASURE_RESULT(bool flag)
        {
            index = 0;
            VGGA = new float[MaxCount];
            VBTM = new float[MaxCount];
            Heading = new float[MaxCount];
        }
    }

    public static partial class iFlowDll
    {
        /// <summary>
        /// A velocity component beyond this (m/s) is a bad-value marker of the device.
        /// </summary>
        private const float MaxVelocity = 20f;
        private const float NoMean = -32.768f;

        public static void CalMain(int index, int headingMode, int estimateValue, int endlineflag, float scalefactor,
            IntPtr paraSet, IntPtr sysPara, IntPtr origPara, IntPtr basePara, IntPtr waterPara, IntPtr boatPara,
            IntPtr flowPara, float[] ratioArea, float[] z, IntPtr optPara)
        {
            // The result blocks are allocated by the program (IFlowSys.*Paraptr); without them
            // there is nothing to write to.
            if (basePara == IntPtr.Zero || waterPara == IntPtr.Zero || boatPara == IntPtr.Zero || flowPara == IntPtr.Zero)
                return;
            ParaSet para = (ParaSet)Marshal.PtrToStructure(paraSet, typeof(ParaSet));
            SysPara sys = (SysPara)Marshal.PtrToStructure(sysPara, typeof(SysPara));
            OrigPara orig = (OrigPara)Marshal.PtrToStructure(origPara, typeof(OrigPara));
            int cells = Math.Min(sys.WN + sys.WN_kp, ConstPara.MAXTOTALCELL);

            // Depth under the transducer: mean of the beams that saw the bottom, plus the draft.
            float hsum = 0; int hcount = 0;
            foreach (float h in orig.H)
            {
                if (h > 0) { hsum += h; hcount++; }
            }
            float depth = hcount > 0 ? hsum / hcount + para.Dadcp : 0;

            // Boat velocity of each reference: bottom track measures the bottom moving against the
            // boat, GNSS the boat itself; the last reference has none.
            float[][] vboat =
            {
                Valid(orig.Vb_earth) ? new[] { -orig.Vb_earth[0], -orig.Vb_earth[1] } : null,
                Valid(orig.Vgps) ? new[] { orig.Vgps[0], orig.Vgps[1] } : null,
                Valid(orig.Vvtg) ? new[] { orig.Vvtg[0], orig.Vvtg[1] } : null,
                new float[] { 0, 0 }
            };

            for (int r = 0; r < ConstPara.REFERENCE; r++)
            {
                IntPtr bp = Block(basePara, r, IFlowSys.baseParaSize), wp = Block(waterPara, r, IFlowSys.waterParaSize);
                IntPtr tp = Block(boatPara, r, IFlowSys.boatParaSize), fp = Block(flowPara, r, IFlowSys.flowParaSize);
                // Ping 0 starts a new line; later pings add to what the blocks hold.
                bool first = index == 0;
                BasePara b = first ? NewBase() : (BasePara)Marshal.PtrToStructure(bp, typeof(BasePara));
                WaterPara w = first ? NewWater() : (WaterPara)Marshal.PtrToStructure(wp, typeof(WaterPara));
                BoatPara t = first ? NewBoat() : (BoatPara)Marshal.PtrToStructure(tp, typeof(BoatPara));
                FlowPara f = first ? NewFlow() : (FlowPara)Marshal.PtrToStructure(fp, typeof(FlowPara));

                double dt = first ? 0 : Math.Max(0, orig.CurTime - b.CurTime);
                if (first) b.StartTime = orig.CurTime;
                b.CurTime = orig.CurTime;
                b.Time = b.CurTime - b.StartTime;
                b.Hmean = depth; b.Hbeam = depth; b.HVert = orig.VerticalDepthH; b.Hdepth = orig.DepthH[0];
                b.Angle = para.Angle;
                Array.Copy(orig.Vb_earth, b.Vb_earth, ConstPara.COOR);
                Array.Copy(orig.Vgps, b.Vgps, ConstPara.COOR);
                Array.Copy(orig.Vvtg, b.Vvtg, ConstPara.COOR);

                // Cells whose centre lies above the bottom less the side-lobe zone (6 %) count.
                b.StartCell = para.Deltopcell;
                b.CellNum = 0;
                for (int c = 0; c < cells; c++)
                {
                    float centre = para.Dadcp + sys.DF + c * sys.WS;
                    if (depth > 0 && centre < depth * 0.94f) b.CellNum = c + 1;
                }
                b.CellNum = Math.Max(0, b.CellNum - para.Delbtmcell);
                b.CellNumH = b.CellNum - b.StartCell;
                b.Dtop = para.Dadcp + sys.DF + b.StartCell * sys.WS - sys.WS / 2;
                b.Dbottom = Math.Max(0, depth - (para.Dadcp + sys.DF + b.CellNum * sys.WS - sys.WS / 2));

                float[] vb = vboat[r];
                float qMeasured = 0, qTop = 0, qBottom = 0, vx = 0, vy = 0;
                int valid = 0, firstValid = -1, lastValid = -1;
                for (int c = 0; c < cells; c++)
                {
                    int k = c * ConstPara.COOR;
                    Array.Copy(orig.V_flow_earth, k, b.ReV_flow_earth, k, ConstPara.COOR);
                    bool ok = vb != null && c >= b.StartCell && c < b.CellNum
                        && Math.Abs(orig.V_flow_earth[k]) < MaxVelocity && Math.Abs(orig.V_flow_earth[k + 1]) < MaxVelocity;
                    for (int j = 0; j < ConstPara.COOR; j++) b.V_flow_earth[k + j] = w.Vcell[k + j] = w.Ecell[k + j] = 0;
                    w.Acell[c] = 0; f.Qcell[c] = 0;
                    if (!ok) continue;
                    // Water over ground = water against the boat + boat over ground.
                    float wx = orig.V_flow_earth[k] + vb[0], wy = orig.V_flow_earth[k + 1] + vb[1];
                    b.V_flow_earth[k] = w.Vcell[k] = w.Ecell[k] = wx;
                    b.V_flow_earth[k + 1] = w.Vcell[k + 1] = w.Ecell[k + 1] = wy;
                    b.V_flow_earth[k + 2] = w.Vcell[k + 2] = w.Ecell[k + 2] = orig.V_flow_earth[k + 2];
                    // Earth-coordinate cell velocities: east, north, up and the error velocity.
                    w.Ecell[k + 3] = orig.V_flow_earth[k + 3];
                    w.Acell[c] = Direction(wx, wy);
                    // Cell means over the line's pings valid in this cell: speed and direction of the
                    // mean east/north velocity, the number of those pings, the mean vertical speed.
                    int m = c * ConstPara.BEAM;
                    float n = w.Mcell[m + 2], dir = Functions.FMath.AngleToRadian(w.Mcell[m + 1]);
                    float mx = (w.Mcell[m] * (float)Math.Sin(dir) * n + wx) / (n + 1), my = (w.Mcell[m] * (float)Math.Cos(dir) * n + wy) / (n + 1);
                    w.Mcell[m] = (float)Math.Sqrt(mx * mx + my * my);
                    w.Mcell[m + 1] = Direction(mx, my);
                    w.Mcell[m + 2] = n + 1;
                    w.Mcell[m + 3] = (w.Mcell[m + 3] * n + orig.V_flow_earth[k + 2]) / (n + 1);
                    f.Qcell[c] = (float)((wx * vb[1] - wy * vb[0]) * sys.WS * dt);
                    qMeasured += f.Qcell[c];
                    vx += wx; vy += wy; valid++;
                    if (firstValid < 0) firstValid = c;
                    lastValid = c;
                }
                if (valid > 0)
                {
                    qTop = f.Qcell[firstValid] / sys.WS * b.Dtop;
                    qBottom = f.Qcell[lastValid] / sys.WS * b.Dbottom;
                    vx /= valid; vy /= valid;
                    w.V = (float)Math.Sqrt(vx * vx + vy * vy);
                    w.DirV = Direction(vx, vy);
                    // Running means over the valid pings of the line.
                    w.VXMean = (w.VXMean * f.ValidPING + vx) / (f.ValidPING + 1);
                    w.VYMean = (w.VYMean * f.ValidPING + vy) / (f.ValidPING + 1);
                    w.VMean = (float)Math.Sqrt(w.VXMean * w.VXMean + w.VYMean * w.VYMean);
                    w.DrtVmean = Direction(w.VXMean, w.VYMean);
                    f.ValidPING++;
                }
                else
                {
                    w.V = 0; w.DirV = 0;
                    f.BadPING++;
                }
                f.PINGNum++;
                f.ValidCell = valid;
                f.Q[0] += qTop; f.Q[1] += qMeasured; f.Q[2] += qBottom;
                f.Q[6] = f.Q[0] + f.Q[1] + f.Q[2] + f.Q[3] + f.Q[4] + f.Q[5];
                f.DiffTime = dt;
                f.QPerS = dt > 0 ? (float)((qTop + qMeasured + qBottom) / dt) : 0;

                // Tracks of every source, and this reference's boat speed and distance.
                Move(t.BottomPosTrack, vboat[0], dt);
                Move(t.GGAPosTrack, vboat[1], dt);
                Move(t.VTGPosTrack, vboat[2], dt);
                float[] track = r == 0 ? t.BottomPosTrack : r == 1 ? t.GGAPosTrack : r == 2 ? t.VTGPosTrack : t.NonePosTrack;
                if (vb != null)
                {
                    t.Vboat = (float)Math.Sqrt(vb[0] * vb[0] + vb[1] * vb[1]);
                    t.DirVboat = Direction(vb[0], vb[1]);
                    t.Distrack += (float)(t.Vboat * dt);
                    f.SArea += (float)(depth * t.Vboat * dt);
                }
                t.Disline = (float)Math.Sqrt(track[0] * track[0] + track[1] * track[1]);
                t.Drtrack = Direction(track[0], track[1]);
                t.VboatMean = b.Time > 0 ? (float)(t.Distrack / b.Time) : 0;
                t.Direction[0] = t.DirVboat; t.Direction[1] = t.Drtrack; t.Direction[2] = w.DirV;
                f.Wide = t.Disline;
                if (ratioArea != null && r < ratioArea.Length) ratioArea[r] = depth > 0 ? (b.CellNumH * sys.WS) / depth : 0;
                if (z != null && r < z.Length) z[r] = 0;

                Marshal.StructureToPtr(b, bp, false);
                Marshal.StructureToPtr(w, wp, false);
                Marshal.StructureToPtr(t, tp, false);
                Marshal.StructureToPtr(f, fp, false);
            }
        }

        public static void CalTransMatrix(ADCP_MEASURE_RESULT[] measureResult, float[] transMatrix, float[] alphaDev, float[] betaDev)
        {
        }

        /// <summary>
        /// The result block of a reference, at the stride the caller reads the blocks with.
        /// </summary>
        private static IntPtr Block(IntPtr start, int reference, int size)
        {
            return new IntPtr(start.ToInt64() + (long)reference * size);
        }

        private static bool Valid(float[] v)
        {
            return v != null && v.Length > 1 && Math.Abs(v[0]) < MaxVelocity && Math.Abs(v[1]) < MaxVelocity;
        }

        /// <summary>
        /// Direction of an east/north vector in degrees clockwise from north.
        /// </summary>
        private static float Direction(float east, float north)
        {
            double deg = Math.Atan2(east, north) * 180 / Math.PI;
            return (float)(deg < 0 ? deg + 360 : deg);
        }

        private static void Move(float[] track, float[] v, double dt)
        {
            if (v == null) return;
            track[0] += (float)(v[0] * dt);
            track[1] += (float)(v[1] * dt);
        }

        private static BasePara NewBase()
        {
            return new BasePara { Vb_earth = new float[ConstPara.COOR], Vgps = new float[ConstPara.COOR], Vvtg = new float[ConstPara.COOR],
                V_flow_earth = new float[ConstPara.MAXTOTALCELL * ConstPara.COOR], ReV_flow_earth = new float[ConstPara.MAXTOTALCELL * ConstPara.COOR] };
        }

        private static WaterPara NewWater()
        {
            WaterPara w = new WaterPara { Vcell = new float[ConstPara.MAXTOTALCELL * ConstPara.COOR], Acell = new float[ConstPara.MAXTOTALCELL],
                Ecell = new float[ConstPara.MAXTOTALCELL * ConstPara.BEAM], Mcell = new float[ConstPara.MAXTOTALCELL * ConstPara.BEAM] };
            // A cell with no valid ping yet has no means (the device's no-velocity value) and 0 pings.
            for (int m = 0; m < w.Mcell.Length; m += ConstPara.BEAM) w.Mcell[m] = w.Mcell[m + 1] = w.Mcell[m + 3] = NoMean;
            return w;
        }

        private static BoatPara NewBoat()
        {
            return new BoatPara { BottomPosTrack = new float[ConstPara.VTGDATA], GGAPosTrack = new float[ConstPara.VTGDATA],
                VTGPosTrack = new float[ConstPara.VTGDATA], NonePosTrack = new float[ConstPara.VTGDATA], Direction = new float[ConstPara.TRACKTYPE] };
        }

        private static FlowPara NewFlow()
        {
            return new FlowPara { Q = new float[ConstPara.FLOWTYPE], Qcell = new float[ConstPara.MAXTOTALCELL], Side = new float[ConstPara.SIDE] };
        }
    }
}
