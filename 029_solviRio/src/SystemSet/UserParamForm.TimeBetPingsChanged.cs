/*
 * Converts the ping-interval spinner value to seconds on each change and refills the averaging
 * list with its first sixty multiples.
 */
using System;
using System.Windows.Forms;
using HCollector.FunctionClass;
using iHCollector.DataStruct;
using iHCollector.Functions;
using solviRio.Properties;

namespace solviRio.SystemSet
{
	public partial class UserParamForm : Form
	{
		private void numTimeBetPings_ValueChanged(object sender, EventArgs e)
		{
			string[] parts = SetTE(numTimeBetPings.Value).Split(new char[2] { ':', ' ' });
			// Pieces 1 to 3 are hours, minutes and seconds; piece 0 is skipped, so 0, 1 and 30
			// give 90.
			TE = int.Parse(parts[1]) * 3600 + int.Parse(parts[2]) * 60 + decimal.Parse(parts[3]);
			cbAverageInterval.Items.Clear();
			for (int n = 1; n <= 60; n++)
			{
				cbAverageInterval.Items.Add(TE * n);
			}
			cbAverageInterval.SelectedIndex = 0;
		}
	}
}
