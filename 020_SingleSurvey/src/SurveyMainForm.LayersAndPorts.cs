using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Collector;
using Survey;

namespace SingleSurvey
{
	public partial class SurveyMainForm : BaseForm
	{
		/// <summary>
		/// 图层可视状态
		/// </summary>
		protected void SurveyMainForm_LayerVisibleChanged(object sender, EventArgs e)
		{
			if (chartLayersViewer.MyChartLayerList != null)
			{
				chartLayersViewer.Invalidate();
				chartLayersViewer.Refresh();
			}
		}

		protected void SurveyMainForm_LayerChanged(object sender, EventArgs e)
		{
			if (chartLayersViewer.MyChartLayerList != null)
			{
				foreach (ChartLayer layer in this.chartLayerListDefult)
				{
					this.chartLayersViewer.RemoveLayer(layer);
				}

				chartLayerList.Clear();

				// Walking LayerId backwards while inserting at index 0 leaves chartLayerList and the viewer in
				// LayerId order.
				for (int i = chartLayersViewer.LayerId.Count - 1; i >= 0; --i)
				{
					chartLayersViewer.AddLayerToFirst(this.chartLayerListDefult[chartLayersViewer.LayerId[i]]);
					chartLayerList.Insert(0, this.chartLayerListDefult[chartLayersViewer.LayerId[i]]);
				}

				chartLayersViewer.Invalidate();
				chartLayersViewer.Refresh();
			}
		}
		private void ClosePortList()
		{
			foreach (Controls.OutPortFormat item in outPutFormatList)
			{
				// Each port closes inside its own try, so one failure doesn't stop the rest.
				try
				{
					item.CloseSerialPort();
					item.CloseUdp();
				}
				catch
				{

				}
			}
		}

		private void RecordForm_SerialPortChanged(object sender, EventArgs e)
		{
			outPutFormatList = ((Controls.OutPutSerialPort)sender).outPutFormatList;
		}


#if OTHER_MAP_ENGINE // GetGPSCommData: only InitDevices/DevicesDispose/OpenPPS (out) bind it
		private void GetGPSCommData(DeviceDriver.GpsDriver.GpsDataEx m, byte[] commData)
		{
			string b = null;

			string[] data = null;

			sb.Append(Encoding.Default.GetString(commData));

			data = sb.ToString().Split('\n');
			// The buffer keeps the text after the last newline, so a sentence cut across two reads
			// is joined on the next read.
			sb.Remove(0, sb.Length);
			sb.Append(data[data.Length - 1]);
			for (int i = 0; i < data.Length - 1; i++)
			{

				string lineData = data[i];

				// Skipped lines also skip the Bluetooth check.
				if (lineData.StartsWith("$PHEBX,2,10"))
				{
					continue;
				}
				if (lineData.StartsWith("$GPGGA"))
				{
					outPutGGA = lineData;
				}
				if (lineData.StartsWith("$GPRMC"))
				{
					outPutRMC = lineData;
				}
				if (lineData.StartsWith("$PZHT"))
				{
					b = GetGpsMessageAcsII(commData);
				}
				// This runs for every line, not once per read; b stays null until a $PZHT line
				// appears in this read.
				if (HCollector.DataSturct.HiMaxSys.BlutoothAdress != string.Empty)
				{
					CheckBlutooth(b, HCollector.DataSturct.HiMaxSys.BlutoothAdress);
				}
			}

		}
#endif


	}
}
