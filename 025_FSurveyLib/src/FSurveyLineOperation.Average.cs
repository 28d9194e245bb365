using System.Collections.Generic;
using System.Linq;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurveyLib
{
    public partial class FSurveyLineOperation
    {
        /// <summary>
        /// Averages raw ADCP records into one: the last record is the base (header, leaders and
        /// parts not averaged are its own); pitch, roll and temperature, the first GNSS fix and every
        /// depth cell of the added relative velocity take the mean of the records' valid values.
        /// </summary>
        public static ADPInfo ADPInfoCaculate(List<ADPInfo> dataArray)
        {
            ADPInfo data = (ADPInfo)dataArray[dataArray.Count - 1].Clone();
            List<ADPInfo> leaders = dataArray.Where(x => x.VariableLeader != null).ToList();
            if (data.VariableLeader != null && leaders.Count > 0)
            {
                data.VariableLeader.Pitch = GetAverage(leaders.Select(x => x.VariableLeader.Pitch).ToList());
                data.VariableLeader.Roll = GetAverage(leaders.Select(x => x.VariableLeader.Roll).ToList());
                data.VariableLeader.Temperature = GetAverage(leaders.Select(x => x.VariableLeader.Temperature).ToList());
            }
            List<ADPDS_GNSS> fixes = dataArray.Where(x => x.GNSS != null && x.GNSS.Length > 0).Select(x => x.GNSS[0])
                .Where(g => FMath.IsValid(g.Latitude) && FMath.IsValid(g.Longitude)).ToList();
            if (data.GNSS != null && data.GNSS.Length > 0 && fixes.Count > 0)
            {
                data.GNSS[0].Latitude = fixes.Average(g => g.Latitude);
                data.GNSS[0].Longitude = fixes.Average(g => g.Longitude);
            }
            if (data.RelativeVelocityADD != null && data.RelativeVelocityADD.velocityList != null)
            {
                List<DepthCellStruct> cells = data.RelativeVelocityADD.velocityList;
                for (int i = 0; i < cells.Count; i++)
                {
                    DepthCellSelector selector = new DepthCellSelector { i = i };
                    List<ADPInfo> samples = dataArray.Where(x => x.RelativeVelocityADD != null && x.RelativeVelocityADD.velocityList != null
                        && x.RelativeVelocityADD.velocityList.Count > i).ToList();
                    DepthCellStruct cell = cells[i];
                    cell.Cell1 = GetAverage(samples.Select(selector.GetCell1).ToList());
                    cell.Cell2 = GetAverage(samples.Select(selector.GetCell2).ToList());
                    cell.Cell3 = GetAverage(samples.Select(selector.GetCell3).ToList());
                    cell.Cell4 = GetAverage(samples.Select(selector.GetCell4).ToList());
                    cells[i] = cell;
                }
            }
            return data;
        }

        /// <summary>Mean of the valid values; -32768 (invalid) when there is none.</summary>
        private static float GetAverage(List<float> data)
        {
            List<float> valid = data.Where(t => FMath.IsValid(t)).ToList();
            if (valid.Count == 0)
            {
                return -32768f;
            }
            return valid.Average();
        }

        /// <summary>The latest valid value; -32768 (invalid) when there is none.</summary>
        private static float GetValid(List<float> data)
        {
            List<float> valid = data.Where(t => FMath.IsValid(t)).ToList();
            if (valid.Count == 0)
            {
                return -32768f;
            }
            return valid[valid.Count - 1];
        }

        /// <summary>A copy of the latest array given; null when there is none.</summary>
        private static float[] GetValid(List<float[]> data)
        {
            float[] last = data.LastOrDefault(t => t != null);
            return last == null ? null : (float[])last.Clone();
        }

        private sealed partial class DepthCellSelector
        {
            /// <summary>Index of the depth cell this selector reads.</summary>
            internal int i;

            internal float GetCell1(ADPInfo t)
            {
                return t.RelativeVelocityADD.velocityList[i].Cell1;
            }
        }
    }
}
