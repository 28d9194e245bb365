/*
 * Part of the export form: it computes speed between two timed east/north positions, saves a
 * custom format's attributes and separator to the user record file, and keeps the form open while
 * an export runs. Save errors are passed to a shared error callback instead of being thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace FSurvey
{
	public partial class SurveysExportForm : Form
	{
		private double GetSpeed(DateTime T1, double E1, double N1, DateTime T2, double E2, double N2)
		{
			double seconds = (T2.Subtract(T1).TotalSeconds);
			// Equal timestamps return 0 rather than dividing by zero.
			if (seconds == 0.0)
			{
				return 0.0;
			}
			double northDelta = N2 - N1;
			double eastDelta = E2 - E1;
			double distance = Math.Sqrt(northDelta * northDelta + eastDelta * eastDelta);
			// 3.6/1.852 turns metres per second into knots. For example, 10 units in 2 s gives 5 ×
			// 1.9438 ≈ 9.72.
			return 3.6 / 1.8520000000000001 * distance / seconds;
		}

		private void SaveFormat(CustomFormat format)
		{
			try
			{
				StreamWriter streamWriter = new StreamWriter(userRecordFile);
				try
				{
					string formatLine = "";
					RecordAttr[] data = format.data;
					for (int i = 0; i < data.Length; i++)
					{
						// Every attribute, the last included, is followed by "(".
						formatLine = formatLine + data[i].ToString() + "(";
					}
					streamWriter.WriteLine(formatLine);
					// The separator follows the attribute line with no trailing newline.
					streamWriter.Write(format.Separator);
				}
				finally
				{
					if (streamWriter != null)
					{
						((IDisposable)streamWriter).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				string @namespace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
				string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
				string name = MethodBase.GetCurrentMethod().Name;
				string errorInfo = @namespace + ";" + fullName + ";" + name;
				FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(errorInfo, ex);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void SurveysExportFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (IsExporting)
			{
				SingleSurveyStruct.curExportStop = true;
				// Closing is refused and the export is flagged to stop, so the form closes only on
				// a later attempt once IsExporting is false.
				e.Cancel = true;
			}
		}
	}
}
