/*
 * Fills the form's two lists from the current survey line: UpdateParameterInfo copies the vertical
 * profiler's fixed and variable leader fields, and selected horizontal parameters, into
 * InfoDataStruct entries held in dic, while InitListView puts one row per StatusParam value into
 * m_listView. The curFlag field gates updates: RefreshData sets it, and UpdateStatus runs
 * UpdateParameterInfo only while it is true. The constructors must call InitializeComponent before
 * InitListView, since the list control exists only after that call.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Functions;
using iHDataProcess;
using solviRio.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace solviRio
{
	public partial class ParameterForm : BaseInfoViewer
	{
		private void UpdateStatus(object state)
		{
			bool flag = this.curFlag;
			if (flag)
			{
				this.UpdateParameterInfo();
			}
		}

		/// <summary>
		/// Each entry is fetched by its display key and cast to InfoDataStruct, so each key must
		/// already be in dic. Any exception, such as a missing key or a null record, is caught by
		/// the empty catch and ends the update, leaving the later entries unchanged.
		/// </summary>
		private void UpdateParameterInfo()
		{
			try
			{
				bool flag = this.curSer == null;
				if (flag)
				{
					return;
				}
				else
				{
					if (this.curSer.VerticalADP != null)
					{
						ADPDS_Fix_FixLeader fixedLeader = this.curSer.VerticalADP.CurRecord.FixedLeader;
						InfoDataStruct infoDataStruct = (InfoDataStruct)this.dic["仪器序列号"];
						infoDataStruct.Value = fixedLeader.SerialNumber.ToString();
						infoDataStruct = (InfoDataStruct)this.dic["DSP版本"];
						infoDataStruct.Value = fixedLeader.DSPVertion.Vertion.ToString();
						infoDataStruct = (InfoDataStruct)this.dic["FPGA版本"];
						infoDataStruct.Value = fixedLeader.FpgaVertion.Vertion.ToString();
						infoDataStruct = (InfoDataStruct)this.dic["仪器盲区"];
						infoDataStruct.Value = string.Format("{0}米", fixedLeader.BlindRange);
						infoDataStruct = (InfoDataStruct)this.dic["采样层数"];
						infoDataStruct.Value = fixedLeader.WaterLayerCount.ToString();
						infoDataStruct = (InfoDataStruct)this.dic["层厚"];
						infoDataStruct.Value = fixedLeader.WaterLayerThickness.ToString();
						// When the system sets sound speed automatically during a survey, the
						// sound-speed entry keeps its earlier value.
						bool flag3 = iHFlowSys.AutoSetSVDuringSurvey();
						if (!flag3)
						{
							infoDataStruct = (InfoDataStruct)this.dic["下发声速"];
							infoDataStruct.Value = string.Format("{0}米/秒", fixedLeader.AmbiguityVelocity);
						}
						infoDataStruct = (InfoDataStruct)this.dic["内插方式"];
						infoDataStruct.Value = fixedLeader.PingCount.ToString();
						infoDataStruct = (InfoDataStruct)this.dic["内插时间"];
						infoDataStruct.Value = fixedLeader.PingIntervalFirst.ToString();
						infoDataStruct = (InfoDataStruct)this.dic["Pitch"];
						infoDataStruct.Value = string.Format("{0}°", this.curSer.VerticalADP.CurRecord.VariableLeader.Pitch);
						infoDataStruct = (InfoDataStruct)this.dic["Roll"];
						infoDataStruct.Value = string.Format("{0}°", this.curSer.VerticalADP.CurRecord.VariableLeader.Roll);
						infoDataStruct = (InfoDataStruct)this.dic["温度"];
						infoDataStruct.Value = string.Format("{0}℃", this.curSer.VerticalADP.CurRecord.VariableLeader.Temperature);
					}
					else if (this.curSer.HorizonADP == null)
					{
						this.m_txtInfo.Items.Clear();
						this.dic.Clear();
					}
					if (this.curSer.HorizonADP != null)
					{
						VelParam velParam = this.curSer.CurParam;
						if (velParam != null)
						{
							// The two horizontal entries are written only when the device reports
							// serial read and write support.
							bool serialReadAndWrite = this.curSer.Device.DeviceInfo.SerialReadAndWrite;
							if (serialReadAndWrite)
							{
								InfoDataStruct infoDataStruct = (InfoDataStruct)this.dic["发射盲区"];
								infoDataStruct.Value = string.Format("{0}米", velParam.VelBlindL);
								infoDataStruct = (InfoDataStruct)this.dic["发射脉宽"];
								infoDataStruct.Value = string.Format("{0}" + iHFlowSys.ToUnit(HAreaUnit.A_Cm2), velParam.VelRLength);
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// When CurPolRecover is set, curFlag is cleared before UpdateStatus runs, so that call
		/// finds the flag false and does no update; otherwise curFlag becomes true.
		/// </summary>
		public override void RefreshData()
		{
			bool flag = true;
			if (iHFlowSys.CurPolRecover)
			{
				this.curFlag = false;
				this.UpdateStatus(null);
			}
			else
			{
				this.curFlag = flag;
			}
		}

		private void InitListView(ListView m_listView)
		{
			foreach (object obj in Enum.GetValues(typeof(ParameterForm.StatusParam)))
			{
				ParameterForm.StatusParam statusParam = (ParameterForm.StatusParam)obj;
				if (this.statusShow == null)
				{
					this.statusShow = "";
				}
				// Each row's key and text are the enum name, which is how ChkParameterStaInfo
				// finds the row again by name; the empty sub-item provides the second column it
				// writes into.
				m_listView.Items.Add(statusParam.ToString(), statusParam.ToString(), -1).SubItems.Add("");
			}
		}

		private void m_listView_SizeChanged(object sender, EventArgs e)
		{
			// Splits the width evenly over the columns, truncating: a width of 601 with two
			// columns gives 300.5, so each column gets 300.
			double num = (double)this.m_listView.Width / (double)this.m_listView.Columns.Count;
			foreach (object obj in this.m_listView.Columns)
			{
				ColumnHeader columnHeader = (ColumnHeader)obj;
				columnHeader.Width = (int)num;
			}
		}

		public ParameterForm()
		{
			this.InitDockVal();
			this.InitializeComponent();
			this.InitListView(this.m_listView);
		}

		private void ParameterForm_DockStateChanged(object sender, EventArgs e)
		{
			bool isHidden = base.IsHidden;
			if (isHidden)
			{
				// Once the pane is hidden, RefreshData no longer runs on unit type changes.
				iHFlowSys.OnUnitTypeChange -= new Action(this.RefreshData);
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool disposing2 = disposing;
			if (disposing2)
			{
				this.curFlag = false;
				this.m_txtInfo.Items.Clear();
				this.dic.Clear();
				this.ParameterStatus.Clear();
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public ParameterForm(HSurveyDevice t_curDevice, HSurveyLine t_curSeri, DisplayConfig t_curParam)
		{
			base.dev = t_curDevice;
			this.curParam = t_curParam;
			this.curSer = t_curSeri;
			this.InitDockVal();
			this.InitializeComponent();
			this.InitListView(this.m_listView);
		}

		private void m_btParameterUpdate_Click(object sender, EventArgs e)
		{
			// Only a line whose ParentID is -1 may save; status flags are reset before the save.
			bool flag = this.curSer.ParentID == -1;
			if (flag)
			{
				this.curParam.ParamStatusReset();
				this.curParam.SaveParam();
			}
		}

		private void m_btParameterRevert_Click(object sender, EventArgs e)
		{
			bool flag = base.InvokeRequired;
			if (flag)
			{
				MethodInvoker method = delegate()
				{
					this.curParam.LoadParam();
				};
				base.Invoke(method);
			}
			else
			{
				if (this.curSer.ParentID == -1)
				{
					this.curParam.LoadParam();
				}
			}
		}

		private void ParameterForm_FormClosing_1(object sender, FormClosingEventArgs e)
		{
			base.Visible = false;
		}

		private void ParameterForm_Load_1(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Holds the text that ChkParameterStaInfo appends to and writes into a status row.
		/// </summary>
		private string statusShow;

		private bool curFlag = true;

		private IContainer components = null;
	}
}
