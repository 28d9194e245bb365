/*
 * Builds event handlers that refresh the project tree and a loading bar, plus a native tree-view
 * item struct. Each handler is a closure over its arguments, so its work runs later, when the
 * handler is raised. The tree handler rebuilds the root's second child from
 * surveyLineManager.Lines and records selectedlineindex, which the later steps use to highlight
 * and grey nodes, so the rebuild must finish first.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.InteropServices;  
using System.Drawing.Design;
using System.Security.Cryptography;
using FSurveyLib;
using FCollector;

namespace FVerticalVelocity
{
	public partial class FVerticalProjectInfo : FCollector.Controls.BaseWindow
	{
		/// <summary>
		/// Has the same two-int shape as the parameters of CreateLoadingInfoHandler.
		/// </summary>
		private delegate void SendLoadingInfo(int arg1, int arg2);
		//#######################画树目录的函数########################
		#region "画树目录的函数"
		private EventHandler CreateDrawTreeHandler(int i)
		{
			// The closure captures i itself, so the i++ below carries over between raises, and a
			// second raise numbers lines from where the first stopped.
			return delegate(Object sender, EventArgs e)
			{
				string s;
				FCollector.DataStruct.FSurveyLine [] surveyLines;
				int k, m;
				FCollector.DataStruct.FSurveyLine line;
				TreeNode tn1,tn;

				// Old line nodes are cleared first so that repeated raises do not duplicate them.
				projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();
				// The root shows the name of the folder above the project path; for C:\A\B\proj it
				// shows B.
				s = new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurrentProjectPath).Parent.Name;
				projectTreeView.Nodes[0].Text = s;

				surveyLines = surveyLineManager.Lines;
				for (k = 0; k < surveyLines.Length; k++)
				{
					line = surveyLines[k];
					tn1 = new TreeNode();
					tn1.Checked = true;
					tn1.Text = Properties.Resources.strTest + i.ToString();
					tn1.Name = Properties.Resources.strTest + i.ToString();
					tn1.Tag = XMessage.GetMessageString(5632);
					projectTreeView.Nodes[0].Nodes[1].Nodes.Add(tn1);
					tn = new TreeNode();
					tn.Text=line.FileName.ToString()+ XMessage.GetMessageString(5656);
					tn.Name = line.FileName.ToString()+ XMessage.GetMessageString(5656);
					tn.Tag = XMessage.GetMessageString(5724);
					tn.ImageIndex = 6;
					tn1.Nodes.Add(tn);
					// selectedlineindex takes the counter i, not k.
					if (line.FileName == surveyLineManager.CurrentLine.FileName)
					{
						selectedlineindex = i;
					}
					i++;
				}
				projectTreeView.Nodes[0].Nodes[1].Expand();
				// With no survey lines there is nothing to highlight, and indexing
				// Nodes[selectedlineindex] would throw.
				if (projectTreeView.Nodes[0].Nodes[1].Nodes.Count <= 0)
				{
					return;
				}
				projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Expand();
				Font fontStyle =new Font(new FontFamily(Properties.Resources.strMicrosoftYaHei), 10, FontStyle.Bold);
				projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Nodes[0].NodeFont = fontStyle;
				projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Nodes[0].ForeColor = Color.Blue;

				for (m = 0; m < projectTreeView.Nodes[0].Nodes[1].Nodes.Count; m++)
				{
					if (m == selectedlineindex)
					{
						// For the selected line only the third child is greyed, and only while the
						// task is adjusting parameters.
						if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.SurveyAdjustParameter
							&& projectTreeView.Nodes[0].Nodes[1].Nodes[m].Nodes.Count > 2)
						{
							projectTreeView.Nodes[0].Nodes[1].Nodes[m].Nodes[2].ForeColor = Color.Gray;
						}
						continue;
					}
					// The count checks guard the indexing, and every other line gets its second
					// and third children greyed.
					if (projectTreeView.Nodes[0].Nodes[1].Nodes[m].Nodes.Count > 1)
						projectTreeView.Nodes[0].Nodes[1].Nodes[m].Nodes[1].ForeColor = Color.Gray;
					if (projectTreeView.Nodes[0].Nodes[1].Nodes[m].Nodes.Count > 2)
						projectTreeView.Nodes[0].Nodes[1].Nodes[m].Nodes[2].ForeColor = Color.Gray;
				}
			};
		}
		#endregion

		/// <summary>
		/// Hides the bar once value reaches maximum, so a final call with loaded equal to total ends
		/// the display.
		/// </summary>
		private EventHandler CreateLoadingInfoHandler(int loaded, int total)
		{
			return delegate(Object sender, EventArgs e)
			{
				loadingBar.Visible = true;
				// Maximum is set before Value because ProgressBar.Value throws outside Minimum to
				// Maximum, so loaded must not exceed total.
				loadingBar.Maximum = total;
				loadingBar.Value = loaded;
				if (loadingBar.Value == loadingBar.Maximum)
				{
					loadingBar.Visible = false;
				}
			};
		}

		/// <summary>
		/// Mirrors the native tree-view item field by field, so the field order must not change;
		/// with CharSet.Auto, lpszText marshals as Unicode on current Windows.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
		private struct TVITEM
		{
			public int mask;
			public IntPtr hItem;
			public int state;
			public int stateMask;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpszText;
			public int cchTextMax;
			public int iImage;
			public int iSelectedImage;
			public int cChildren;
			public IntPtr lParam;
		}
	}

}
