/*
 * Moves attribute names between an available list (listBoxAttr, mirrored by myComboxItem) and an
 * ordered chosen list (listBoxMode), lets the user reorder the chosen list, and starts or cancels
 * an export on a separate thread. Azimuth projects two B/L pairs through UTM_Btox and returns the
 * bearing between them in degrees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text;

using FCollector.DataStruct;
namespace FSurvey
{
	public partial class SurveysExportForm : Form
	{
		#region Events
		void buttonAdd_Click(object sender, EventArgs e)
		{
			if (listBoxAttr.SelectedItems.Count == 0) return;
			for (int i = 0; i < listBoxAttr.SelectedItems.Count; i++)
			{
				listBoxMode.Items.Add(listBoxAttr.SelectedItems[i]);
			}
			// Walks backwards because each removal shrinks SelectedItems; myComboxItem drops every
			// entry with the same name.
			for (int j = listBoxAttr.SelectedItems.Count - 1; j >= 0; j--)
			{
				ComboxItem expr = myComboxItem.SingleOrDefault(d => d.Name == listBoxAttr.SelectedItems[j].ToString());
				myComboxItem.RemoveAll(d => d.Name == expr.Name);
				listBoxAttr.Items.Remove(listBoxAttr.SelectedItems[j]);
			}
		}

		void buttonRemove_Click(object sender, EventArgs e)
		{
			if (listBoxMode.Items.Count > 0)
			{
				for (int i = 0; i < listBoxMode.SelectedItems.Count; i++)
				{
					listBoxAttr.Items.Add(listBoxMode.SelectedItems[i]);
					// The entry is rebuilt from dataList so the restored attribute gets its data
					// value back; SingleOrDefault throws if dataList has two items with that name.
					ComboxItem item = dataList.SingleOrDefault(d => d.Name == listBoxMode.SelectedItems[i].ToString());
					ComboxItem item1 = new ComboxItem((int)item.Data, item.Name);
					myComboxItem.Add(item1);
				}
				for (int j = listBoxMode.SelectedItems.Count - 1; j >= 0; j--)
				{
					listBoxMode.Items.Remove(listBoxMode.SelectedItems[j]);
				}
			}
		}

		void buttonUp_Click(object sender, EventArgs e)
		{
			int index = listBoxMode.SelectedIndex;
			if (index > 0)
			{
				// Copies the item above to just after the selected one, then drops the original:
				// A,B,C with C selected becomes A,C,B.
				if (index == listBoxMode.Items.Count - 1)
					listBoxMode.Items.Add(listBoxMode.Items[index - 1]);
				else
					listBoxMode.Items.Insert(index + 1, listBoxMode.Items[index - 1]);
				listBoxMode.Items.RemoveAt(index - 1);
			}
		}

		void buttonDown_Click(object sender, EventArgs e)
		{
			int index = listBoxMode.SelectedIndex;
			if (index < listBoxMode.Items.Count - 1 && index >= 0)
			{
				// With A,B,C and index 0, inserting B gives B,A,B,C and removing index 2 leaves
				// B,A,C.
				listBoxMode.Items.Insert(index, listBoxMode.Items[index + 1]);
				listBoxMode.Items.RemoveAt(index + 2);
			}
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			// A click during an export only sets CancelExport instead of starting a second thread.
			if (IsExporting)
			{
				CancelExport = true;
				return;
			}

			if (textBoxSavePath.Text == "")
				return;

			if (listBoxMode.Items.Count == 0)
				return;

			Thread thread = new Thread(ExportRecords);
			thread.IsBackground = InterfaceSet.SettingSave.IsBackgroudThread;
			thread.Priority = InterfaceSet.SettingSave.ThreadPriority;
			thread.Start();
		}
		#endregion

		private double Azimuth(double B1, double L1, double B2, double L2)
		{
			double x1 = 0.0, y1 = 0.0;
			double x2 = 0.0, y2 = 0.0;
			double deltaX, deltaY, distance;
			double angle;
			UTM_Btox(B1, L1, ref x1, ref y1);

			UTM_Btox(B2, L2, ref x2, ref y2);

			deltaX = x2 - x1;
			deltaY = y2 - y1;
			distance = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
			if (distance < 0.0001)
			{
				return 0.0;
			}
			else
			{			
				// Acos covers 0 to π, so a negative deltaY flips the angle into the other half:
				// deltaX 0, deltaY -1 gives 270, keeping results in [0, 360).
				angle = Math.Acos(deltaX / distance);
				if (deltaY < 0)
				{
					angle = 2 * Math.PI - angle;
				}
				return angle / Math.PI * 180.0;
			}
		}

	}
}
