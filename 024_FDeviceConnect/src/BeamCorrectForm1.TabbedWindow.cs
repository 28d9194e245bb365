/*
 * Drives a calibration form for a flow-measuring instrument: a combo box picks one of three tabs,
 * and the buttons write grid-based or matrix calibration data through a shared serial protocol
 * object. The burn buttons take the lock on the static ipP, call GetSurveyInfo to check the grids
 * and build ADP records, then start a background thread on SaveCorrectData. GetSurveyInfo turns
 * grid rows into BeamTransfer.sADP, and A19dataConvert turns BeamTransfer.sADP back into grid
 * rows. The dataFs and dataAngle lists are filled by A19dataConvert, and their counts set how many
 * rows GetSurveyInfo reads. The matrix part shows extra controls, parses coefficients from the
 * clipboard and sends bytes to the device.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using HCollector;
using QUADATIA.CommunicationLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;

namespace FDeviceConnect
{
	public partial class BeamCorrectForm1 : Form
	{
		#region 变量
		/// <summary>
		/// Static, so every form instance shares one protocol object and one lock. cmdBurning and
		/// cmdMatrixBurning take the lock with LockComm. It is released again if validation fails,
		/// or later in saveCorrect. Its ReadTimeout also sets how long the auto-closing message
		/// boxes stay open.
		/// </summary>
		static ProtocolIFlow ipP = new ProtocolIFlow();
		/// <summary>
		/// Static flag shared across instances; showDialog sets it to true when the matrix controls
		/// are revealed.
		/// </summary>
		public static bool MatrixisCorrect;
		#endregion
		#region 构造函数
		public BeamCorrectForm1()
		{
			InitializeComponent();
		}
		#endregion
		#region 选项卡切换
		void TabPanelSelect(TabPage tabPage)
		{
			tabControl1.SelectedTab = tabPage;
		}
		#endregion
        #region 按钮事件
		/// <summary>
		/// Drv.CurDrv.Comm may be null. When the port is open, Close() runs the normal closing
		/// path; in every other case the form is disposed directly.
		/// </summary>
		void cmdClose(object sender, EventArgs e)
		{
			ICommunication communication = Drv.CurDrv.Comm;
			if(communication != null && communication.IsOpen){
				Close();
			}else{
				Dispose(true);
			}
		}

		/// <summary>
		/// RowCount above 9 means ten rows already exist, so ten is the limit. After adding, every
		/// header is renumbered from 1.
		/// </summary>
		void cmdAddRow(object sender, EventArgs e)
		{
			if(dataGridView2.RowCount > 9){
				MessageBox.Show("最大10行数据");
				return;
			}else{
				dataGridView2.Rows.Add();
				for(int i = 0; i < dataGridView2.RowCount; i++)
				{
					// string.Concat(i + 1) turns the zero-based index into a one-based label, e.g.
					// i = 0 gives "1".
					this.dataGridView2.Rows[i].HeaderCell.Value = string.Concat(i + 1).ToString();
				}
			}
		}

		/// <summary>
		/// Only the first entry of SelectedRows is removed, even when several rows are selected.
		/// Renumbering afterwards keeps the headers contiguous: deleting row 2 of 3 relabels the
		/// old row 3 as "2".
		/// </summary>
		void cmdDel(object sender, EventArgs e)
		{
			DataGridViewSelectedRowCollection SelectedRowData = dataGridView2.SelectedRows;
			if(SelectedRowData.Count == 0){
				MessageBox.Show(Properties.Resources.strNoRowSelected);
				return;
			}else{
				dataGridView2.Rows.Remove(dataGridView2.SelectedRows[0]);
				for(int i = 0; i < dataGridView2.RowCount; i++)
				{
					this.dataGridView2.Rows[i].HeaderCell.Value = string.Concat(i + 1).ToString();
				}
			}
		}
		#endregion
		#region 进入初始化界面
		/// <summary>
		/// The order of these three names fixes the indexes that ComBox_SelectedIndexChanged maps
		/// to tabs (0 ADP, 1 194A, 2 194AS). If setting SelectedItem changes the selection, the
		/// SelectedIndexChanged handler runs.
		/// </summary>
		private void BeamCorrectForm1_Load(object sender, EventArgs e)
		{
			string[] stringTabType = { FCollector.Result.ADPInfo.TabName, FCollector.Result.Msg194A.TabName, FCollector.Result.Msg194AS.TabName};
			Combox.Items.Clear();
			Combox.Items.AddRange(stringTabType);
			Combox.SelectedItem = Properties.Resources.strMain;
		}
		#endregion
		#region 选择表格
		/// <summary>
		/// An index outside 0..2, such as -1, leaves the current tab as it is. GetSurveyInfo runs
		/// on every change and its result is discarded. It is called for its side effects: it may
		/// prune grid rows, replace BeamTransfer.sADP or show a message.
		/// </summary>
		private void ComBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (Combox.SelectedIndex)
			{
				case 0:		// ADP
					TabPanelSelect(tabADPInfo);
					break;
				case 1:		// 手簿立销量程
					TabPanelSelect(tab194A);
					break;
				case 2:		// 宽带ADCP立销量程
					TabPanelSelect(tab194AS);
					break;
			}
			GetSurveyInfo();
		}
		#endregion
        #region APD表格数据校准
		/// <summary>
		/// The order matters: the port lock is taken first. If validation then fails, the lock must
		/// be released here, because no background thread will run to release it.
		/// </summary>
		void cmdBurning(object sender, EventArgs e)
		{
			try
			{
				// 获取设备通讯
				if (!ipP.LockComm(Drv.CurDrv.Comm))
				{
					// 提示设备忙
					FAutoClosingMessageBox.Show(Properties.Resources.strDeviceBusy, "查询提示", ipP.ReadTimeout);
					return;
				}

				// GetSurveyInfo has already shown its own message, or has reset the screen, when
				// it returns null.
				if (GetSurveyInfo(tabADPInfo) == null)
				{
					ipP.UnLockComm();
					return;
				}
				showError();

				// The tab is disabled so the grids cannot be edited while the background thread
				// uses the data.
				tabADPInfo.Enabled = false;
				txtProgress.Visible = true;
				txtProgress.Text = Properties.Resources.strBurning;
				showTip(Properties.Resources.strTip);

				// thr is a field and is overwritten on each burn. IsBackground lets the
				// application exit while the thread is still running.
				thr = new Thread(SaveCorrectData) { IsBackground = true };
				thr.Start();
			}
			catch (Exception except)
			{
				// The extra false argument selects another FAutoClosingMessageBox.Show overload.
				// The ADP tab and progress text go back to their idle state.
				FAutoClosingMessageBox.Show(Properties.Resources.strErrBurning, "写入提示", ipP.ReadTimeout, false);
				tabADPInfo.Enabled = true;
				txtProgress.Visible = false;
				txtProgress.Text = Properties.Resources.strTip;
			}
		}

		/// <summary>
		/// 复制电池电压从仪器中读取的电池电压数据
		/// </summary>
		/// <returns></returns>
		private string copyInstrumentData(object sender, EventArgs e)
		{
			// Overwrites theRealAngle of every record in BeamTransfer.sADP with the instrument
			// battery value. It returns the text left in txtBat, or "" when sADP holds no records.
			// Each pass writes the same curADCP.sADP.Bat value into txtBat.
			txtBat.Text = "";
			foreach (ADP angleStr in BeamTransfer.sADP)
			{
				angleStr.theRealAngle = curADCP.sADP.Bat.ToString();
				txtBat.Text = string.Format("{0}", curADCP.sADP.Bat);
				// The record's own text is used only when the formatted battery value comes out
				// empty.
				if(txtBat.Text.Length == 0){
					txtBat.Text = angleStr.theRealAngle;
				}
			}
			return txtBat.Text;
		}

		/// <summary>
		/// 获取最后一条实际角度
		/// </summary>
		/// <returns></returns>
		private string copyInstruementHead()
		{
			// The loop keeps only the last element. GetSurveyInfo stores sADP in descending serial
			// order, so the last element is grid row 1: rows 1..3 are stored as 3,2,1 and row 1's
			// angle is returned. An empty array gives "".
			string sCombine = "";

			foreach (ADP angleStr in BeamTransfer.sADP)
			{
				sCombine = angleStr.theRealAngle;
			}
			return sCombine;
		}

		/// <summary>
		/// 显示提示
		/// </summary>
		/// <param name="mess"></param>
		void showTip(String mess)
		{
			txtTip.Text = mess;
		}

		/// <summary>
		/// 显示结果
		/// </summary>
		void showResult()
		{
			// The auto-closing box stays up for ipP.ReadTimeout, and then the progress text is
			// cleared.
			string message = string.Format(Properties.Resources.strUpdateSucceeded);
			FAutoClosingMessageBox.Show(message, Properties.Resources.strPrompt, ipP.ReadTimeout);
			txtProgress.Text = "";
		}

		/// <summary>
		/// 显示错误
		/// </summary>
		void showError()
		{
			// No message is shown here; the name aside, the only effect is the screen reset.
			Reset();
		}

		/// <summary>
		/// 重新设置界面显示状态
		/// </summary>
		void Reset()
		{
			// Only the ADP tab's controls are restored; tab194AS and Text1 are left unchanged.
			tabADPInfo.Enabled = true;
			txtProgress.Visible = false;
			showTip(Properties.Resources.strTip);
		}
		#endregion
		#region 矩阵校准
		/// <summary>
		/// Same sequence as cmdBurning, but it disables tab194AS and uses Text1 for progress.
		/// GetSurveyInfo ignores the tab argument in its body and reads whichever grid holds rows.
		/// The same SaveCorrectData thread is started.
		/// </summary>
		void cmdMatrixBurning(object sender, EventArgs e)
		{
			try
			{
				// 获取设备通讯
				if (!ipP.LockComm(Drv.CurDrv.Comm))
				{
					// 提示设备忙
					FAutoClosingMessageBox.Show(Properties.Resources.strDeviceBusy, "查询提示", ipP.ReadTimeout);
					return;
				}

				if (GetSurveyInfo(tab194AS) == null)
				{
					ipP.UnLockComm();
					return;
				}
				// Reset acts on the ADP tab controls, not on the matrix controls changed below.
				showError();

				tab194AS.Enabled = false;
				Text1.Visible = true;
				Text1.Text = Properties.Resources.strBurning;
				showTip(Properties.Resources.strTipUpdateFirmWare);

				thr = new Thread(SaveCorrectData) { IsBackground = true };
				thr.Start();
			}
			catch (Exception except)
			{
				FAutoClosingMessageBox.Show(Properties.Resources.strErrBurning, "写入提示", ipP.ReadTimeout, false);
				tab194AS.Enabled = true;
				Text1.Visible = false;
				Text1.Text = Properties.Resources.strTip;
			}
		}
        #endregion
        #region 宽带ADCP立销矩校准界面
        /// <summary>
        /// A gray clCalibration1 acts as a flag. showDialog paints it gray at its end, so later
        /// clicks do nothing, and this file never restores the colour.
        /// </summary>
        private void ToolStripButton5_Click(object sender, EventArgs e)
        {
			if (clCalibration1.BackColor == Color.Gray)
				return;
			else
				showDialog();
		}

		/// <summary>
		/// 矩阵数据传输串口
		/// </summary>
		/// <param name="data"></param>
		void Convert194Matrx(float[] data)
		{
			// The converted data is kept in iData even when the port is closed or absent. In that
			// case nothing is sent.
			iData = BeamTransfer.iFlowTransfer(data);
			if(Drv.CurDrv.Comm != null && Drv.CurDrv.Comm.IsOpen)
				ipP.SendBeamMatrixCorrect(Drv.CurDrv.Comm, iData, ipP.ReadTimeout);
		}

		/// <summary>
		/// 显示矩阵校准控件
		/// </summary>
		void showDialog()
		{
			// Saving stays disabled until CmdReadMatrix_Click parses at least one non-blank
			// coefficient line.
			cmdSaveMatrixCorrect.Enabled = false;
			BeamCorrectForm1.MatrixisCorrect = true;
			lbMatrix.Visible = true;
			lbMatrixData.Visible = true;
			lbMatrixRule.Visible = true;
			lbMatrixSerialNumber.Visible = true;
			cbMatrix.Visible = true;
			txtMatrix.Visible = true;
			ckFourMatrix.Visible = true;
			ckFiveMatrix.Visible = true;
			txtPasteMatrix.Visible = true;
			cmdReadMatrix.Visible = true;
			cmdEditMatrix.Visible = true;
			txtMessage.Visible = true;

			cbMatrix.Items.Clear();
			cbMatrix.Items.AddRange(new string[] { "关", "开" });
			// Index 0 is the first item added, so the matrix switch starts in the off position.
			cbMatrix.SelectedIndex = 0;

			// With all text selected, the next paste replaces whatever the box already holds.
			txtPasteMatrix.SelectAll();
			Text3.Visible = false;
			Text4.Visible = false;
			Text5.Visible = false;
			Text6.Visible = false;
			Text7.Visible = false;
			Text8.Visible = false;
			Text9.Visible = false;
			Text10.Visible = false;
			Text11.Visible = false;

			clCalibration1.BackColor = Color.Gray;
		}
        #endregion
        #region 串口获取矩阵校准数据
        /// <summary>
        /// A new ProtocolIFlow is used rather than ipP, so this read does not take the shared lock.
        /// The combo box then shows index 1 when flowHeadingBatteryMatrix.FlowCalibration is true,
        /// otherwise index 0.
        /// </summary>
        private void CmdEditMatrix_Click(object sender, EventArgs e)
		{
			ProtocolIFlow communication = new ProtocolIFlow();
			communication.ReadingBeamMatrixCorrect(Drv.CurDrv.Comm);
			cbMatrix_01.SelectedIndex = flowHeadingBatteryMatrix.FlowCalibration ? 1 : 0;
		}
		#endregion
		#region 重置矩阵校准
		private void TxtPasteMatrix_TextChanged(object sender, EventArgs e)
		{
			// Any edit of the pasted text disables cmdEditMatrix and enables txtPasteData with the
			// prompt text.
			cmdEditMatrix.Enabled = false;
			txtPasteData.Enabled = true;
			txtPasteData.Text = string.Format(Properties.Resources.strPrompt);
		}
		#endregion
		#region 获取矩阵系数
		private void CmdReadMatrix_Click(object sender, EventArgs e)
		{
			string strMatrixData = Clipboard.GetText();
			string[] strMatrix;

			// The clipboard text must contain "newdata=" exactly four times, which splits it into
			// exactly five pieces. Any other count falls through to the format error below.
			strMatrix = strMatrixData.Split(new string[] { "newdata=" }, StringSplitOptions.None);
			if (strMatrix.Length == 5){

				String Matrix = "";
				// 消除最后一个\r\n
				Matrix = strMatrixData.Trim();
				// After trimming, the text is split into lines on '\n'. Indexes 0..4 are read
				// directly below, so at least five lines are needed; with fewer, the next lines
				// throw IndexOutOfRangeException.
				strMatrix = Matrix.Split('\n');

				// The raw, unstripped lines are kept so they can be shown in txtMatrix later.
				String[] _newdata = new String[5];

				_newdata[0] = strMatrix[0];
				strMatrix[0] = _newdata[0].Replace("Matrix=new Matrix(new", "");

				_newdata[1] = strMatrix[1];
				strMatrix[1] = _newdata[1].Replace("(", "");

				_newdata[2] = strMatrix[2];
				strMatrix[2] = _newdata[2].Replace("(", "");

				_newdata[3] = strMatrix[3];
				strMatrix[3] = _newdata[3].Replace("(", "");

				_newdata[4] = strMatrix[4];
				strMatrix[4] = _newdata[4].Replace("(", "");

				for (int i = 0; i < 5; i++)
				{
					uData[i] = 0;
				}

				// 去除行注释
				System.Text.RegularExpressions.Regex rRemoveNoise0 = new Regex(@"(?is)//.*?(\r\n|\n|$)", RegexOptions.None);
				for(int i=0; i<strMatrix.Length; i++){
					strMatrix[i] = rRemoveNoise0.Replace(strMatrix[i], "\n");
				}
				// Only Length - 2 lines are processed: with exactly five lines, i runs 0..2.
				for (int i = 0; i < strMatrix.Length - 2; i++)
				{
					txtMessage.SelectionStart = txtMessage.Text.Length;
					txtMessage.SelectionLength = 1;
					if (strMatrix[i].Trim().Length != 0)
					{
						// Up to five comma-separated fields go into uData[0..4], parsed with the
						// current culture. A field that fails to parse becomes 0. A field missing
						// from a shorter line keeps the value from the earlier line.
						float.TryParse(strMatrix[i].Split(',')[0].Trim(), out uData[0]);
						if (strMatrix[i].Split(',').Length > 1)
							float.TryParse(strMatrix[i].Split(',')[1].Trim(), out uData[1]);
						if (strMatrix[i].Split(',').Length > 2)
							float.TryParse(strMatrix[i].Split(',')[2].Trim(), out uData[2]);
						if (strMatrix[i].Split(',').Length > 3)
							float.TryParse(strMatrix[i].Split(',')[3].Trim(), out uData[3]);
						if (strMatrix[i].Split(',').Length > 4)
							float.TryParse(strMatrix[i].Split(',')[4].Trim(), out uData[4]);

						txtMessage.SelectionStart = txtMessage.Text.Length;
						txtMessage.SelectionLength = 1;
						txtMessage.AppendText(string.Format("{0}\n", "矩阵系数读取成功"));

						cmdSaveMatrixCorrect.Enabled = true;

						txtMatrix[i].Text = _newdata[i];

						if (strMatrix.Length == 5)
							txtMatrix5.AppendText(string.Format("{0}\n", uData[i]));
						else
							txtMatrix4.AppendText(string.Format("{0}\n", uData[i]));
					}
					else
					{
						// A line that is blank after comment removal counts as a failed read and
						// zeroes uData[i].
						uData[i] = 0;
						txtMessage.SelectionStart = txtMessage.Text.Length;
						txtMessage.SelectionLength = 1;
						txtMessage.AppendText(string.Format("{0}\n", "矩阵系数读取失败"));
					}
				}
			}
			else
			{
				MessageBox.Show("传输数据格式错误"); return;
			}
		}
        #endregion
        #region 串口升级界面
        private void ListView2_MouseClick(object sender, MouseEventArgs e)
        {
			// Only a right click opens the menu; other buttons are ignored.
			if (e.Button == MouseButtons.Right)
				contextMenuStrip1.Show(tabADPInfo, e.Location);
        }

		private void DgDataTabControl_Selected(object sender, EventArgs e)
		{
			groupBox3.Enabled = true;
			groupBox35.Enabled = true;
		}

		private void CalibrationSaveButton_Click(object sender, EventArgs e)
		{
			// FlowCalibration is true only when the selected text is exactly "矩阵校准"; no selection
			// gives false. The bytes go out through a new ProtocolIFlow, without taking ipP's
			// lock.
			matrixCalibration.FlowCalibration = (null != cbMatrix_01.SelectedItem && cbMatrix_01.SelectedItem.ToString().Equals("矩阵校准"));
			ProtocolIFlow communication = new ProtocolIFlow();
			communication.SendBeamMatrixCorrect(Drv.CurDrv.Comm, matrixCalibration.ToBytes(), ipP.ReadTimeout);
		}
		#endregion
		#region AD18数据校准
		/// <summary>
		/// 显示AD18标题栏数据
		/// </summary>
		void showAD18Info()
		{
			// The table is reset to a single row: the resource label followed by two "0" values.
			AD18dsrc.Clear();
			AD18dsrc.Rows.Add(Properties.Resources._194, "0", "0");
		}

		/// <summary>
		/// 传输AD18数据到串口
		/// </summary>
		/// <param name="data"></param>
		void Convert18Matrx(float[] data)
		{
			BeamTransfer.TRDITransfer(data);
		}
		#endregion
		#region 校准数据存档
		//设置gridview流速
		List<float> dataFs = new List<float>();
		//设置gridview航向
		List<float> dataAngle = new List<float>();

        /// <summary>
        /// 获取原始码表数据
        /// </summary>
        /// <returns></returns>
        private CorrectData GetSurveyInfo(TabPage tabPage = null)
        {
			// Builds a CorrectData from the two grids on dgTabControl's first two pages. EndEdit
			// commits any cell still being edited, so typed values are seen. The first page takes
			// precedence, and the second page is read only when the first has no rows. On success
			// it replaces BeamTransfer.sADP. On validation failure it shows a message and returns
			// null.
			CorrectData sdrObj = new CorrectData();
			((DataGridView)(dgTabControl.TabPages[0].Controls[0])).EndEdit(DataGridViewDataErrorContexts.Commit);
			sdrObj.correctRow1 = ((DataGridView)(dgTabControl.TabPages[0].Controls[0]));
			((DataGridView)(dgTabControl.TabPages[1].Controls[0])).EndEdit(DataGridViewDataErrorContexts.Commit);
			sdrObj.correctRow2 = ((DataGridView)(dgTabControl.TabPages[1].Controls[0]));
			try
            {
				if(sdrObj.correctRow1.Rows.Count == 0 && sdrObj.correctRow2.Rows.Count == 0)
                {
					FAutoClosingMessageBox.Show(Properties.Resources.strSurInfoNull, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
					return null;
                }

				if (sdrObj.correctRow1.Rows.Count != 0)
				{

					// The "as string" cast also yields null for a non-string value, which is
					// reported the same way as an empty cell.
					string strData = ((DataGridView)(dgTabControl.TabPages[0].Controls[0])).Rows[0].Cells[0].Value as string;
					if (strData == null)
					{
						FAutoClosingMessageBox.Show(Properties.Resources.strDataIsNullOrMore, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
						return null;
					}

					// Columns 0 to 3 must carry these resource header texts in this order. A wrong
					// angle header gets its own message.
					if (sdrObj.correctRow1.Columns[0].HeaderText != Properties.Resources.strCorrectData)
					{
						FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataHeadingErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
						return null;
					}

					if (sdrObj.correctRow1.Columns[1].HeaderText != Properties.Resources.strCorrectDataBat)
					{
						FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataHeadingErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
						return null;
					}
					if (sdrObj.correctRow1.Columns[2].HeaderText != Properties.Resources.strCorrectDataFlow)
					{
						FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataHeadingErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
						return null;
					}

					if (sdrObj.correctRow1.Columns[3].HeaderText != Properties.Resources.strCorrectDataAngle)
					{
						FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataAngleErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
						return null;
					}

					// The first row whose cells 2 and 3 are both empty is removed, and dataFs is
					// cut to that index, which ends the rows read. Example: dataFs holds 4 and
					// index 2 is empty, so dataFs drops to 2 and only rows 0 and 1 are used. An
					// index past the grid's rows throws, and the catch handles it.
					for (int i = 0; i < dataFs.Count; i++)
					{
						if (DataGridView1.Rows[i] == null || DataGridView1.Rows[i].Cells == null)
						{
							FAutoClosingMessageBox.Show(Properties.Resources.strDataIsNullOrMore, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
							return null;
						}

						if (DataGridView1.Rows[i].Cells[4] != null && DataGridView1.Rows[i].Cells[2].Value == null && DataGridView1.Rows[i].Cells[3].Value == null)
						{
							DataGridView1.Rows.RemoveAt(i);
							dataFs.RemoveRange(i, dataFs.Count - i);
							break;
						}
					}
					// The two arrays can differ in length, because dataFs may have been cut while
					// dataAngle was not.
					sdrObj.A1t194 = new ADP[dataFs.Count];
					sdrObj.A2t194 = new ADP[dataAngle.Count];
					for (int i = 0; i < dataFs.Count; i++)
					{
						sdrObj.A1t194[i] = new ADP();
						// The cells may hold floats, numeric text or nothing, which reads as 0. Text
						// that is not a number throws here, and the catch below resets the screen
						// and returns null.
						sdrObj.A1t194[i].theRealAngle = Convert.ToSingle(DataGridView1.Rows[i].Cells[1].Value).ToString();
						sdrObj.A1t194[i].theRealFs = Convert.ToSingle(DataGridView1.Rows[i].Cells[2].Value).ToString();
						sdrObj.A1t194[i].theActualAngle = Convert.ToSingle(DataGridView1.Rows[i].Cells[3].Value).ToString();
						// Serial numbers are one-based and follow the grid row order.
						sdrObj.A1t194[i].theSerialNumber = i + 1;
					}
					for (int i = 0; i < dataAngle.Count; i++)
					{
						sdrObj.A2t194[i] = new ADP();
						sdrObj.A2t194[i].theRealAngle = Convert.ToSingle(dataGridView3.Rows[i].Cells[1].Value).ToString();
						sdrObj.A2t194[i].theRealFs = Convert.ToSingle(dataGridView3.Rows[i].Cells[2].Value).ToString();
						sdrObj.A2t194[i].theActualAngle = Convert.ToSingle(dataGridView3.Rows[i].Cells[3].Value).ToString();
						sdrObj.A2t194[i].theSerialNumber = i + 1;
					}
					// The records are stored last row first, e.g. serials 3,2,1.
					// copyInstruementHead relies on this to reach row 1, and A19dataConvert
					// rebuilds the rows from this order.
					sdrObj.A1x194 = (from p in sdrObj.A1t194 orderby p.theSerialNumber descending select p).ToArray();
					BeamTransfer.sADP = sdrObj.A1x194;
				}
                else
                {
					// This branch mirrors the first using dataGridView2, dataGridView6 and the *S
					// arrays. It has no first-cell check, and it shares the same dataFs and
					// dataAngle lists.
					if (sdrObj.correctRow2.Rows.Count != 0)
                    {
						if (sdrObj.correctRow2.Columns[0].HeaderText != Properties.Resources.strCorrectData)
						{
							FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataHeadingErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
							return null;
						}

						if (sdrObj.correctRow2.Columns[1].HeaderText != Properties.Resources.strCorrectDataBat)
						{
							FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataHeadingErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
							return null;
						}
						if (sdrObj.correctRow2.Columns[2].HeaderText != Properties.Resources.strCorrectDataFlow)
						{
							FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataHeadingErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
							return null;
						}

						if (sdrObj.correctRow2.Columns[3].HeaderText != Properties.Resources.strCorrectDataAngle)
						{
							FAutoClosingMessageBox.Show(Properties.Resources.strCorrectDataAngleErr, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
							return null;
						}

						for (int i = 0; i < dataFs.Count; i++)
						{
							if (dataGridView2.Rows[i] == null || dataGridView2.Rows[i].Cells == null)
							{
								FAutoClosingMessageBox.Show(Properties.Resources.strDataIsNullOrMore, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
								return null;
							}

							if (dataGridView2.Rows[i].Cells[4] != null && dataGridView2.Rows[i].Cells[2].Value == null && dataGridView2.Rows[i].Cells[3].Value == null)
							{
								dataGridView2.Rows.RemoveAt(i);
								dataFs.RemoveRange(i, dataFs.Count - i);
								break;
							}
						}
						sdrObj.A1t194S = new ADP[dataFs.Count];
						sdrObj.A2t194S = new ADP[dataAngle.Count];
						for (int i = 0; i < dataFs.Count; i++)
						{
							sdrObj.A1t194S[i] = new ADP();
							sdrObj.A1t194S[i].theRealAngle = Convert.ToSingle(dataGridView2.Rows[i].Cells[1].Value).ToString();
							sdrObj.A1t194S[i].theRealFs = Convert.ToSingle(dataGridView2.Rows[i].Cells[2].Value).ToString();
							sdrObj.A1t194S[i].theActualAngle = Convert.ToSingle(dataGridView2.Rows[i].Cells[3].Value).ToString();
							sdrObj.A1t194S[i].theSerialNumber = i + 1;
						}
						for (int i = 0; i < dataAngle.Count; i++)
						{
							sdrObj.A2t194S[i] = new ADP();
							sdrObj.A2t194S[i].theRealAngle = Convert.ToSingle(dataGridView6.Rows[i].Cells[1].Value).ToString();
							sdrObj.A2t194S[i].theRealFs = Convert.ToSingle(dataGridView6.Rows[i].Cells[2].Value).ToString();
							sdrObj.A2t194S[i].theActualAngle = Convert.ToSingle(dataGridView6.Rows[i].Cells[3].Value).ToString();
							sdrObj.A2t194S[i].theSerialNumber = i + 1;
						}
						sdrObj.A1x194S = (from p in sdrObj.A1t194S orderby p.theSerialNumber descending select p).ToArray();
						BeamTransfer.sADP = sdrObj.A1x194S;
					}
                }
			}
			catch (Exception e)
			{
				
				// Any conversion or indexing error resets the ADP tab and returns null without
				// showing a message.
				showError();
				return null;
			}

			// Only the arrays of the branch that ran are filled. Those of the other branch stay
			// unset.
			return sdrObj;
		}
		#endregion
		#region 状态更新
		void showStateUpdate(object val, object type = null)
		{
			// val must be a boxed int and type, when given, a bool; otherwise the casts throw. A
			// value of 0 clears Text1 (with type true when type is given). A value of 1 goes to
			// saveCorrect, and other values are ignored.
			if (type == null)
				switch ((int)val)
				{
					case 0:
						Text1.Text = string.Empty;
						break;
					case 1:
						saveCorrect(val);
						break;
					default:break;
				}
			else
				switch ((int)val)
				{
					case 0:
						if ((bool)type)
							Text1.Text = string.Empty;
						break;
					case 1:
						saveCorrect(val, type);
						break;
					default: break;
				}
		}

		private void saveCorrect(object val, object _read = null)
		{
			// 当是读取数据的时候泽返回，不在执行下面的数据
			if (_read!=null && (bool)_read)
				return;

			// ShowMessageBox runs SavCorrectData while the burning text is shown, and its bool
			// result picks the branch. Both branches call UnLockComm, releasing the lock taken by
			// the burn buttons.
			FAutoClosingMessageBox autoxMsgBox = new FAutoClosingMessageBox(Properties.Resources.strBurning, ipP.ReadTimeout);
			if (autoxMsgBox.ShowMessageBox(SavCorrectData))
			{
				if (!ipP.UnLockComm())
				{
					string message = string.Format(Properties.Resources.strUpdateSucceeded);
					FAutoClosingMessageBox.Show(message, Properties.Resources.strPrompt, ipP.ReadTimeout);
				}
					

				txtProgress.Visible = false;
				txtProgress.Text = Properties.Resources.strTip;
			}
			else{
				// On failure the error text stays in Text1 instead of appearing in a popup.
				ipP.UnLockComm();
				Text1.Text = Properties.Resources.strErrBurning;
			}
		}
		#endregion
		#region 校准数据转换为码表数据
		private void A19dataConvert()
		{
			// Rebuilds the grid rows from BeamTransfer.sADP, the reverse of GetSurveyInfo. The
			// target pair of grids is the one whose page has rows. When both are empty a message
			// appears, and neither branch then runs. Bad numeric text makes float.Parse throw, and
			// this method does not catch it.
			CorrectData cdp = new CorrectData();
			cdp.correctRow1 = ((DataGridView)(dgTabControl.TabPages[0].Controls[0]));
			cdp.correctRow2 = ((DataGridView)(dgTabControl.TabPages[1].Controls[0]));
			if (cdp.correctRow1.Rows.Count == 0 && cdp.correctRow2.Rows.Count == 0)
			{
				FAutoClosingMessageBox.Show(Properties.Resources.strSurInfoNull, Properties.Resources.strInfo, SystemSetup.SystemSetupParam.Timeout);
			}

			if (cdp.correctRow1.Rows.Count != 0)
			{
				dataFs.Clear();
				dataAngle.Clear();
				DataGridView1.Rows.Clear();
				dataGridView3.Rows.Clear();


				for (int i = 0; i < BeamTransfer.sADP.Length; i++)
				{
					// The grids are cleared first, so this stops after ten records. Any later
					// records in sADP are not shown.
					if (DataGridView1.RowCount > 9)
					{
						MessageBox.Show("最大10行数据");
						return;
					}

					if (DataGridView1.RowCount >= 0)
					{
						//流速
						DataGridViewRow new_allXVel = new DataGridViewRow();
						
						DataGridViewRow new_allDV = new DataGridViewRow();
						//赋值
						dataFs.Add((float)System.Math.Floor((float)(float.Parse(BeamTransfer.sADP[i].theRealFs) * 10000.0F)/100)/100);
						dataAngle.Add((float)System.Math.Floor((float)(float.Parse(BeamTransfer.sADP[i].theActualAngle) * 10000.0F)/100)/100);

						DataGridViewCell dgvc1 = new DataGridViewTextBoxCell();
						DataGridViewCell dgvc2 = new DataGridViewTextBoxCell();
						dgvc1.Value = dataFs[i];
						dgvc2.Value = BeamTransfer.sADP[i].theRealAngle;
						// Cells 0 and 2 get the flow and theRealAngle only when the combo text is
						// "IFLOW"; otherwise the row has four blank cells.
						new_allXVel.Cells.Add(Combox.SelectedItem.ToString() == "IFLOW" ? dgvc1 : new DataGridViewTextBoxCell());
						new_allXVel.Cells.Add(new DataGridViewTextBoxCell());
						new_allXVel.Cells.Add(Combox.SelectedItem.ToString() == "IFLOW" ? dgvc2 : new DataGridViewTextBoxCell());
						new_allXVel.Cells.Add(new DataGridViewTextBoxCell());


						DataGridViewCell dgvc3 = new DataGridViewTextBoxCell();
						DataGridViewCell dgvc4 = new DataGridViewTextBoxCell();
						dgvc3.Value = dataAngle[i];
						dgvc4.Value = BeamTransfer.sADP[i].theRealAngle;

						new_allDV.Cells.Add(new DataGridViewTextBoxCell());
						new_allDV.Cells.Add(new DataGridViewTextBoxCell());
						// The angle grid fills cells 2 and 3 only when A1RawCen is not 4 and the
						// combo text is "IFLOW".
						new_allDV.Cells.Add(4 != Ds19A2.General.General.A1RawCen&& Combox.SelectedItem.ToString() == "IFLOW" ? dgvc3 : new DataGridViewTextBoxCell());
						new_allDV.Cells.Add(4 != Ds19A2.General.General.A1RawCen && Combox.SelectedItem.ToString() == "IFLOW" ? dgvc4 : new DataGridViewTextBoxCell());


						DataGridView1.Rows.Add(new_allXVel);
						dataGridView3.Rows.Add(new_allDV);
						for (int line = 0; line < DataGridView1.RowCount; line++)
						{
							this.DataGridView1.Rows[line].HeaderCell.Value = string.Concat(line + 1).ToString();
						}
						for (int line = 0; line < dataGridView3.RowCount; line++)
						{
							this.dataGridView3.Rows[line].HeaderCell.Value = string.Concat(line + 1).ToString();
						}
					}

					//吸潮电压
					DataGridView1.Rows[i].Cells[1].Value = curADCP.sADP.Bat;

				}
			}
			else
            {
				if (cdp.correctRow2.Rows.Count != 0)
                {
					dataFs.Clear();
					dataAngle.Clear();
					dataGridView2.Rows.Clear();
					dataGridView6.Rows.Clear();

					for (int i = 0; i < BeamTransfer.sADP.Length; i++)
					{
						if (dataGridView2.RowCount > 9)
						{
							MessageBox.Show("最大10行数据");
							return;
						}

						if (dataGridView2.RowCount >= 0)
						{
							//流速
							DataGridViewRow new_allXVel = new DataGridViewRow();
							
							DataGridViewRow new_allDV = new DataGridViewRow();
							//赋值
							dataFs.Add((float)System.Math.Floor((float)(float.Parse(BeamTransfer.sADP[i].theRealFs) * 10000.0F) / 100) / 100);
							dataAngle.Add((float)System.Math.Floor((float)(float.Parse(BeamTransfer.sADP[i].theActualAngle) * 10000.0F) / 100) / 100);

							DataGridViewCell dgvc1 = new DataGridViewTextBoxCell();
							DataGridViewCell dgvc2 = new DataGridViewTextBoxCell();
							dgvc1.Value = dataFs[i];
							dgvc2.Value = BeamTransfer.sADP[i].theRealAngle;
							// Same layout as the first branch, but the cells are filled only when
							// the combo text is "UnionFlow".
							new_allXVel.Cells.Add(Combox.SelectedItem.ToString() == "UnionFlow" ? dgvc1 : new DataGridViewTextBoxCell());
							new_allXVel.Cells.Add(new DataGridViewTextBoxCell());
							new_allXVel.Cells.Add(Combox.SelectedItem.ToString() == "UnionFlow" ? dgvc2 : new DataGridViewTextBoxCell());
							new_allXVel.Cells.Add(new DataGridViewTextBoxCell());


							DataGridViewCell dgvc3 = new DataGridViewTextBoxCell();
							DataGridViewCell dgvc4 = new DataGridViewTextBoxCell();
							dgvc3.Value = dataAngle[i];
							dgvc4.Value = BeamTransfer.sADP[i].theRealAngle;

							new_allDV.Cells.Add(new DataGridViewTextBoxCell());
							new_allDV.Cells.Add(new DataGridViewTextBoxCell());
							// Here the check uses PositionSystemCenter.A1RawCenter instead of the
							// General value used in the first branch.
							new_allDV.Cells.Add(4 != HCollector.DataStruct.PositionSystemCenter.A1RawCenter && Combox.SelectedItem.ToString() == "UnionFlow" ? dgvc3 : new DataGridViewTextBoxCell());
							new_allDV.Cells.Add(4 != HCollector.DataStruct.PositionSystemCenter.A1RawCenter && Combox.SelectedItem.ToString() == "UnionFlow" ? dgvc4 : new DataGridViewTextBoxCell());


							dataGridView2.Rows.Add(new_allXVel);
							dataGridView6.Rows.Add(new_allDV);
							for (int line = 0; line < dataGridView2.RowCount; line++)
							{
								this.dataGridView2.Rows[line].HeaderCell.Value = string.Concat(line + 1).ToString();
							}
							for (int line = 0; line < dataGridView6.RowCount; line++)
							{
								this.dataGridView6.Rows[line].HeaderCell.Value = string.Concat(line + 1).ToString();
							}
						}

						//吸潮电压
						dataGridView2.Rows[i].Cells[1].Value = curADCP.sADP.Bat;

					}
				}
            }
		}
		#endregion
	}
}
