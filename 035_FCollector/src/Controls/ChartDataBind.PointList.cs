using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FCollector.Controls;

public partial class ChartDataBind
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private List<Velocity> GetPointList(float[] varX, float[] varY)
	{
		var list = new List<Velocity>();
		// Arrays of different lengths give an empty list, not a partial one.
		if (varX.Length == varY.Length)
		{
			for (var i = 0; i < varX.Length; i++)
			{
				if (i == 0 && varX.Length > 1)
				{
					if (!IsExceptionData(varX[i]) || (!IsExceptionData(varY[i]) && IsExceptionData(varX[i + 1]))
					    || IsExceptionData(varY[i + 1]))
					{
						list.Add(new Velocity
						{
							X = varX[i],
							Y = varY[i]
						});
					}
				}
				else if (i == varX.Length - 1 && i > 0)
				{
					if (IsExceptionData(varX[i - 1]) || (IsExceptionData(varY[i - 1]) && !IsExceptionData(varX[i])) ||
					    !IsExceptionData(varY[i]))
					{
						list.Add(new Velocity
						{
							X = varX[i],
							Y = varY[i]
						});
					}
				}
				else if (varX.Length > 2)
				{
					if (IsExceptionData(varX[i - 1]) || (IsExceptionData(varY[i - 1]) && !IsExceptionData(varX[i]))
					    || !IsExceptionData(varY[i]) || IsExceptionData(varX[i + 1]) || IsExceptionData(varY[i + 1]))
					{
						list.Add(new Velocity
						{
							X = varX[i],
							Y = varY[i]
						});
					}
				}
			}
		}

		return list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsExceptionData(float f)
	{
		// Rounding to three decimals lets near values such as 32.7671 still match the error codes.
		var rounded = (float)Math.Round(f, 3);
		if (rounded == 32.767f || rounded == -32.768f || rounded == -32768f || rounded == 32767f)
		{
			return true;
		}

		return float.IsNegativeInfinity(f) || float.IsPositiveInfinity(f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExamineSeriesCount(Chart chart)
	{
		var pointCount = 0;
		for (var i = 0; i < chart.Series.Count; i++)
		{
			pointCount += chart.Series[i].Points.Count;
		}

		if (pointCount != 0)
		{
			return;
		}

		// Three NaN points at X 0 go on the last series, so the chart renders while plotting
		// nothing.
		for (var j = 0; j < 3; j++)
		{
			chart.Series[chart.Series.Count - 1].Points.AddXY(0.0, double.NaN);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ChartDataBind()
	{
		// Each new instance replaces the one ChartTool held, so the last one constructed is used.
		ChartTool.ChartDataBind = this;
	}
}
