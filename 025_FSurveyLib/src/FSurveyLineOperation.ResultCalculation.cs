/*
 * Merges a batch of ResultData records into one. ResultDataCaculate takes counters, timing and
 * discharge totals from the last record and averages the scalar and four-component velocity values
 * across the batch. It averages the per-cell arrays four entries at a time, then derives speed and
 * direction from the averaged components. Headings go through GetAngleAverage, which takes a
 * circular mean so that values on either side of 0/360 don't cancel out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using FCollector.DataStruct;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FSurveyLib
{
    public partial class FSurveyLineOperation
    {
        /// <summary>
        /// Returns an empty ResultData if any record has SerialNumber 255, and otherwise the merged
        /// record. Fields described as "last" are copied from the final list element, so list order
        /// matters. An empty list passes the 255 check and then throws ArgumentOutOfRangeException
        /// at the first dataArray[Count - 1] access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ResultData ResultDataCaculate(List<ResultData> dataArray)
        {
            ResultData data = new ResultData();
            // A single record with serial number 255 discards the whole batch and returns a
            // default-constructed result.
            if (dataArray.Any(x => x.SerialNumber == 255))
            {
                return data;
            }
            data.Reference = dataArray[dataArray.Count - 1].Reference;
            data.PingNum = dataArray[dataArray.Count - 1].PingNum;

            data.Hmean = GetAverage(dataArray.Select(x => x.Hmean).ToList());
            data.Dtop = GetAverage(dataArray.Select(x => x.Dtop).ToList());
            data.Dbottom = GetAverage(dataArray.Select(x => x.Dbottom).ToList());
            data.Angle = GetAverage(dataArray.Select(x => x.Angle).ToList());
            data.StartCell = dataArray[dataArray.Count - 1].StartCell;
            data.CellNum = dataArray[dataArray.Count - 1].CellNum;
            data.CellNumH = dataArray[dataArray.Count - 1].CellNumH;
            data.CurTime = dataArray[dataArray.Count - 1].CurTime;
            data.StartTime = dataArray[dataArray.Count - 1].StartTime;
            data.Time = dataArray[dataArray.Count - 1].Time;
            data.Vearth[0] = GetAverage(dataArray.Select(x => x.Vearth[0]).ToList());
            data.Vearth[1] = GetAverage(dataArray.Select(x => x.Vearth[1]).ToList());
            data.Vearth[2] = GetAverage(dataArray.Select(x => x.Vearth[2]).ToList());
            data.Vearth[3] = GetAverage(dataArray.Select(x => x.Vearth[3]).ToList());
            data.Vgps[0] = GetAverage(dataArray.Select(x => x.Vgps[0]).ToList());
            data.Vgps[1] = GetAverage(dataArray.Select(x => x.Vgps[1]).ToList());
            data.Vgps[2] = GetAverage(dataArray.Select(x => x.Vgps[2]).ToList());
            data.Vgps[3] = GetAverage(dataArray.Select(x => x.Vgps[3]).ToList());
            data.Vvtg[0] = GetAverage(dataArray.Select(x => x.Vvtg[0]).ToList());
            data.Vvtg[1] = GetAverage(dataArray.Select(x => x.Vvtg[1]).ToList());
            data.Vvtg[2] = GetAverage(dataArray.Select(x => x.Vvtg[2]).ToList());
            data.Vvtg[3] = GetAverage(dataArray.Select(x => x.Vvtg[3]).ToList());
            // The output arrays are sized from the last record. Any entries that the cell loop
            // below doesn't reach stay 0.
            data.Vflow = new float[dataArray[dataArray.Count - 1].Vflow.Length];
            data.ReVflow = new float[dataArray[dataArray.Count - 1].ReVflow.Length];
            data.Vcell = new float[dataArray[dataArray.Count - 1].Vcell.Length];
            data.Acell = new float[dataArray[dataArray.Count - 1].Acell.Length];
            data.Ecell = new float[dataArray[dataArray.Count - 1].Ecell.Length];
            var arrayCount = dataArray.Count;
            var arrayLength = new List<int>();
            for (int i = 0; i < arrayCount; i++)
            {
                arrayLength.Add(dataArray[i].Vflow.Length);
            }
            // The number of cells is the shortest Vflow length divided by 4, using integer
            // division. For example, lengths 40 and 38 give 9 cells, so indices 36 and 37 stay 0.
            // The same bound is used to index Ecell, ReVflow and Acell in every record.
            arrayCount = arrayLength.Min() / 4;
            for (int i = 0; i < arrayCount; i++)
            {
                data.Vflow[4 * i + 0] = GetAverage(dataArray.Select(x => x.Vflow[4 * i + 0]).ToList());
                data.Vflow[4 * i + 1] = GetAverage(dataArray.Select(x => x.Vflow[4 * i + 1]).ToList());
                data.Vflow[4 * i + 2] = GetAverage(dataArray.Select(x => x.Vflow[4 * i + 2]).ToList());
                data.Vflow[4 * i + 3] = GetAverage(dataArray.Select(x => x.Vflow[4 * i + 3]).ToList());

                data.Ecell[4 * i + 0] = GetAverage(dataArray.Select(x => x.Ecell[4 * i + 0]).ToList());
                data.Ecell[4 * i + 1] = GetAverage(dataArray.Select(x => x.Ecell[4 * i + 1]).ToList());
                data.Ecell[4 * i + 2] = GetAverage(dataArray.Select(x => x.Ecell[4 * i + 2]).ToList());
                data.Ecell[4 * i + 3] = GetAverage(dataArray.Select(x => x.Ecell[4 * i + 3]).ToList());

                data.ReVflow[4 * i + 0] = GetAverage(dataArray.Select(x => x.ReVflow[4 * i + 0]).ToList());
                data.ReVflow[4 * i + 1] = GetAverage(dataArray.Select(x => x.ReVflow[4 * i + 1]).ToList());
                data.ReVflow[4 * i + 2] = GetAverage(dataArray.Select(x => x.ReVflow[4 * i + 2]).ToList());
                data.ReVflow[4 * i + 3] = GetAverage(dataArray.Select(x => x.ReVflow[4 * i + 3]).ToList());

                // The speed is the magnitude of averaged components 0 and 1. For example, (3, 4)
                // gives 5.
                data.Vcell[4 * i + 0] = (float)Math.Sqrt(Math.Pow(data.Ecell[4 * i + 0], 2) + Math.Pow(data.Ecell[4 * i + 1], 2));
                // Atan2(first, second) measures the angle from the second component toward the
                // first. It lies in -180..180 and isn't wrapped to 0..360. For example, (3, 4)
                // gives about 36.87 and (-1, 0) gives -90.
                data.Vcell[4 * i + 1] = (float)(Math.Atan2(data.Ecell[4 * i + 0], data.Ecell[4 * i + 1]) * 180 / Math.PI);
                data.Vcell[4 * i + 2] = data.Ecell[4 * i + 2];
                data.Vcell[4 * i + 3] = data.Ecell[4 * i + 3];

                // Acell has one value per cell, so it is indexed by i rather than 4 * i.
                data.Acell[i] = GetAverage(dataArray.Select(x => x.Acell[i]).ToList());
            }
            // Boat speed and direction use the same magnitude and Atan2(first, second) form as
            // Vcell, applied to the averaged Vearth.
            data.Vboat = (float)Math.Sqrt(Math.Pow(data.Vearth[0], 2) + Math.Pow(data.Vearth[1], 2));
            data.DirVboat = (float)(Math.Atan2(data.Vearth[0], data.Vearth[1]) * 180 / Math.PI);
            // The array-valued track fields come from GetValid over the whole batch. Entries 0 and
            // 1 of the four position tracks are then overwritten below.
            data.Distrack = GetValid(dataArray.Select(x => x.Distrack).ToList());
            data.BottomPosTrack = GetValid(dataArray.Select(x => x.BottomPosTrack).ToList());
            data.GGAPosTrack = GetValid(dataArray.Select(x => x.GGAPosTrack).ToList());
            data.VTGPosTrack = GetValid(dataArray.Select(x => x.VTGPosTrack).ToList());
            data.NonePosTrack = GetValid(dataArray.Select(x => x.NonePosTrack).ToList());
            data.Disline = GetValid(dataArray.Select(x => x.Disline).ToList());
            data.VboatMean = GetValid(dataArray.Select(x => x.VboatMean).ToList());

            // Entries 0 and 1 of each position track are replaced with batch means. Any further
            // entries keep whatever GetValid returned.
            data.BottomPosTrack[0] = GetAverage(dataArray.Select(x => x.BottomPosTrack[0]).ToList());
            data.BottomPosTrack[1] = GetAverage(dataArray.Select(x => x.BottomPosTrack[1]).ToList());

            data.VTGPosTrack[0] = GetAverage(dataArray.Select(x => x.VTGPosTrack[0]).ToList());
            data.VTGPosTrack[1] = GetAverage(dataArray.Select(x => x.VTGPosTrack[1]).ToList());

            data.GGAPosTrack[0] = GetAverage(dataArray.Select(x => x.GGAPosTrack[0]).ToList());
            data.GGAPosTrack[1] = GetAverage(dataArray.Select(x => x.GGAPosTrack[1]).ToList());

            data.NonePosTrack[0] = GetAverage(dataArray.Select(x => x.NonePosTrack[0]).ToList());
            data.NonePosTrack[1] = GetAverage(dataArray.Select(x => x.NonePosTrack[1]).ToList());

            // Each heading entry is a circular mean of the batch values, so angles either side of
            // 0/360 average correctly.
            data.Direction[0] = GetAngleAverage(dataArray.Select(x => (double)x.Direction[0]).ToList());
            // This follows the same circular mean for the second and third heading entries.
            data.Direction[1] = GetAngleAverage(dataArray.Select(x => (double)x.Direction[1]).ToList());
            data.Direction[2] = GetAngleAverage(dataArray.Select(x => (double)x.Direction[2]).ToList());

            data.Mcell = dataArray[dataArray.Count - 1].Mcell;

            // CurVel and CurDir are plain arithmetic means. Unlike Direction, they are not
            // circular means.
            data.CurVel = GetAverage(dataArray.Select(x => x.CurVel).ToList());
            data.CurDir = GetAverage(dataArray.Select(x => x.CurDir).ToList());

            // The mean velocity and direction, validity counts and all discharge, side and area
            // figures are taken from the last record and not recomputed.
            data.VelMean = dataArray[dataArray.Count - 1].VelMean;
            data.DirMean = dataArray[dataArray.Count - 1].DirMean;

            data.ValidCell = dataArray[dataArray.Count - 1].ValidCell;
            data.ValidPing = dataArray[dataArray.Count - 1].ValidPing;
            data.BadPing = dataArray[dataArray.Count - 1].BadPing;
            data.QTop = dataArray[dataArray.Count - 1].QTop;
            data.QReal = dataArray[dataArray.Count - 1].QReal;
            data.QBottom = dataArray[dataArray.Count - 1].QBottom;
            data.QStart = dataArray[dataArray.Count - 1].QStart;
            data.QEnd = dataArray[dataArray.Count - 1].QEnd;
            data.QCenter = dataArray[dataArray.Count - 1].QCenter;
            data.QTotal = dataArray[dataArray.Count - 1].QTotal;
            data.QCell = dataArray[dataArray.Count - 1].QCell;
            data.SideSpeed = dataArray[dataArray.Count - 1].SideSpeed;
            data.SideDepth = dataArray[dataArray.Count - 1].SideDepth;
            data.SideArea = dataArray[dataArray.Count - 1].SideArea;
            data.Wide = dataArray[dataArray.Count - 1].Wide;
            data.SArea = dataArray[dataArray.Count - 1].SArea;
            data.QPerS = dataArray[dataArray.Count - 1].QPerS;
            data.DiffTime = dataArray[dataArray.Count - 1].DiffTime;
            data.BeamFlag = dataArray[dataArray.Count - 1].BeamFlag;
            return data;
        }

        /// <summary>
        /// Converts each angle to radians, sums the sines and cosines, and takes Atan2 of the sums,
        /// which gives a mean in -180..180 degrees. For example, 350 and 10 give sin sum 0 and cos
        /// sum about 1.97, so the mean is 0 rather than 180. When every input is non-negative, a
        /// negative mean is shifted by 360, so 340 and 350 give -15 and then 345. An empty list
        /// gives Atan2(0, 0), which is 0.
        /// </summary>
        private static float GetAngleAverage(List<double> angles)
        {
            double sin = angles.Sum(a => Math.Sin(a * Math.PI / 180));
            double cos = angles.Sum(a => Math.Cos(a * Math.PI / 180));
            double mean = Math.Atan2(sin, cos) * 180 / Math.PI;
            if (mean < 0 && angles.All(a => a >= 0))
            {
                mean += 360;
            }
            return (float)mean;
        }
    }
}
