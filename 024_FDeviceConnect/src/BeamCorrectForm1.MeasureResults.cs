/*
 * Turns the grid's correction rows into the two measurement groups that MeasureResult holds, and
 * handles the form's buttons. GetInputMeasureResultData checks the rows, picks an angle pair, and
 * copies each group's GGA velocity, bottom velocity and heading into MeasureResult[0] and
 * MeasureResult[1]. btnInput_Click writes CorrectionData into rowMergeView1. btnTransfor_Click
 * rewrites MatrixCorrect through BeamTransfer. btnMore_Click shows or hides gbxRead and moves
 * btnClose and lblBottom to match.
 */
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FDeviceDriver;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FDeviceConnect
{
	public partial class BeamCorrectForm1 : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GetInputMeasureResultData()
		{
			List<CorrectData> a = GetDataGridViewAllData();
			// Between 1 and 40 rows are accepted; an empty grid or one with more rows shows a
			// message and returns false.
			if (a.Count <= 0 || a.Count > 40)
			{
				The_finalString(messageBox, sMsg2(), Total_Lanaguage(), 3);
				return false;
			}
			List<bool> validList = a.Select((CorrectData x) => x.isValid).ToList();
			if (validList.Contains(false))
			{
				// Only the first invalid row is reported, by its SurNum.
				int index = validList.IndexOf(false);
				string msg = InvalidRow_Language() + a[index].SurNum.ToString();
				The_finalString(messageBox, sMsg2(), msg, 3);
				return false;
			}
			List<float> angles = a.Select((CorrectData x) => x.Angle).ToList();
			List<float> vgga0;
			List<float> vbtm0;
			List<float> heading0;
			List<float> vgga1;
			List<float> vbtm1;
			List<float> heading1;
			// The 0/90 pair is tested first, so it wins when both pairs are present. Rows at any
			// other angle are dropped, so a 45° row is ignored once 0/90 is chosen.
			if (angles.Contains(90f) && angles.Contains(0f))
			{
				vgga0 = a.Where((CorrectData x) => x.Angle == 0f).Select((CorrectData x) => x.BoatVel_GGA).ToList();
				vbtm0 = a.Where((CorrectData x) => x.Angle == 0f).Select((CorrectData x) => x.BoatVel_Btm).ToList();
				heading0 = a.Where((CorrectData x) => x.Angle == 0f).Select((CorrectData x) => x.Heading).ToList();
				vgga1 = a.Where((CorrectData x) => x.Angle == 90f).Select((CorrectData x) => x.BoatVel_GGA).ToList();
				vbtm1 = a.Where((CorrectData x) => x.Angle == 90f).Select((CorrectData x) => x.BoatVel_Btm).ToList();
				heading1 = a.Where((CorrectData x) => x.Angle == 90f).Select((CorrectData x) => x.Heading).ToList();
			}
			else if (angles.Contains(45f) && angles.Contains(135f))
			{
				vgga0 = a.Where((CorrectData x) => x.Angle == 45f).Select((CorrectData x) => x.BoatVel_GGA).ToList();
				vbtm0 = a.Where((CorrectData x) => x.Angle == 45f).Select((CorrectData x) => x.BoatVel_Btm).ToList();
				heading0 = a.Where((CorrectData x) => x.Angle == 45f).Select((CorrectData x) => x.Heading).ToList();
				vgga1 = a.Where((CorrectData x) => x.Angle == 135f).Select((CorrectData x) => x.BoatVel_GGA).ToList();
				vbtm1 = a.Where((CorrectData x) => x.Angle == 135f).Select((CorrectData x) => x.BoatVel_Btm).ToList();
				heading1 = a.Where((CorrectData x) => x.Angle == 135f).Select((CorrectData x) => x.Heading).ToList();
			}
			else
			{
				The_finalString(messageBox, sMsg2(), AngleError_Language(), 3);
				return false;
			}
			// index is set to the group size before the copy below is tested.
			MeasureResult[0].index = vgga0.Count;
			MeasureResult[1].index = vgga1.Count;
			// Values are copied only when the group is non-empty and no longer than the VGGA
			// array; otherwise MeasureResult[0] keeps its earlier values.
			if (vgga0.Count > 0 && vgga0.Count <= MeasureResult[0].VGGA.Length)
			{
				for (int i = 0; i < vgga0.Count; i++)
				{
					MeasureResult[0].VGGA[i] = vgga0[i];
					MeasureResult[0].VBTM[i] = vbtm0[i];
					MeasureResult[0].Heading[i] = heading0[i];
				}
			}
			if (vgga1.Count > 0 && vgga1.Count <= MeasureResult[1].VGGA.Length)
			{
				for (int i = 0; i < vgga1.Count; i++)
				{
					MeasureResult[1].VGGA[i] = vgga1[i];
					MeasureResult[1].VBTM[i] = vbtm1[i];
					MeasureResult[1].Heading[i] = heading1[i];
				}
			}
			vgga0.Clear();
			vbtm0.Clear();
			heading0.Clear();
			vgga1.Clear();
			vbtm1.Clear();
			heading1.Clear();
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetLineStr(int length)
		{
			// Builds a run of length dashes, so 3 gives "---", and zero or a negative length gives
			// an empty string.
			string dashes = "";
			if (length > 0)
			{
				for (int i = 0; i < length; i++)
				{
					dashes += "-";
				}
			}
			return dashes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnReadClear_Click(object sender, EventArgs e)
		{
			initReadBeamCorrectAngle();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnInput_Click(object sender, EventArgs e)
		{
			// Nothing is written unless CorrectionData has 16 elements and the grid has at least
			// four rows.
			if (CorrectionData == null || CorrectionData.Length != 16 || rowMergeView1.RowCount < 4)
			{
				return;
			}
			for (int row = 0; row < 4; row++)
			{
				for (int col = 0; col < 4; col++)
				{
					string format;
					// Columns 0, 1 and 3 use four decimals and column 2 uses three. Cells[col + 1]
					// is used because grid column 0 holds the row label.
					if (col == 0 || col == 1)
					{
						format = "F4";
					}
					else if (col == 2)
					{
						format = "F3";
					}
					else
					{
						format = "F4";
					}
					float value = CorrectionData[row, col];
					// A zero is always shown as "0.000", whatever the column's format.
					rowMergeView1.Rows[row].Cells[col + 1].Value = ((value == 0f) ? "0.000" : value.ToString(format));
				}
				// Rows pair up under the labels 1.1, 1.2, 2.1 and 2.2. For example, row 3 gives
				// floor(1.5) + 1 = 2, and since 3 is odd it adds 0.2.
				double pairNumber = Math.Floor(row / 2d) + 1d;
				rowMergeView1.Rows[row].Cells[0].Value = ((row % 2 == 0) ? (pairNumber + 0.1) : (pairNumber + 0.2)).ToString();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnTransfor_Click(object sender, EventArgs e)
		{
			GetMatrixValue1();
			// The transform runs only when the first matrix element is non-zero; otherwise str93
			// is shown and MatrixCorrect is left as it is.
			if (MatrixCorrect[0] != 0f)
			{
				// The beam correction matrix becomes the BJ-BI-BK-BT transform (BeamTransfer).
				MatrixCorrect = BeamTransfer.iFlowTransfer(MatrixCorrect);
				ShowMatrixValue1(MatrixCorrect);
				return;
			}
			The_finalString(messageBox, sMsg2(), str93(), 3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnMore_Click(object sender, EventArgs e)
		{
			if (gbxRead.Visible)
			{
				gbxRead.Visible = false;
				btnMore.Text = str237();
				// With the group hidden, btnClose sits 20 px to the left of btnMore and lblBottom
				// takes the same point.
				btnClose.Location = new Point(btnMore.Location.X - btnClose.Size.Width - 20, btnMore.Location.Y);
				lblBottom.Location = btnClose.Location;
				return;
			}
			gbxRead.Visible = true;
			btnMore.Text = str210();
			Point btnClosePosition = gbxRead.Location;
			// With the group shown, btnClose goes 20 px below gbxRead, with its right edge lined
			// up with btnMore's. lblBottom goes 20 px below it.
			int top = btnClosePosition.Y + gbxRead.Size.Height + 20;
			btnClosePosition = btnMore.Location;
			int left = btnClosePosition.X + btnMore.Size.Width - btnClose.Width;
			btnClose.Location = new Point(left, top);
			lblBottom.Location = new Point(left, top + 20);
		}
	}
}
