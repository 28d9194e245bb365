/*
 * These nested classes of DiskManage carry values captured in their fields and apply them to the
 * owning form through methods with the EventHandler signature. Each handler copies its fields onto
 * Owner's properties and controls, so the fields must be set before the handler runs.
 */
using System;
using System.Windows.Forms;

namespace solteRio.TestSet
{
	public partial class DiskManage : Form
	{
		/// <summary>
		/// 文件校验失败提示
		/// </summary>
		private sealed partial class FileCheckErrorContext
		{
			internal void OnTipClicked(object sender, EventArgs e)
			{
				// Builds a one-entry message array from obj, a looked-up separator and the
				// check-error text, and passes a count of 1 to match.
				var fileName = obj + ResourceAccess.ResourceLookup.ol99ukmDA(6562) + Properties.Resources.strFileCheckError;
				Owner.ShowStorageProgressTip(new string[] { fileName }, 1);
			}
		}

		/// <summary>
		/// 当前文件信息
		/// </summary>
		private sealed class CurrentFileContext
		{
			public DiskManage Owner;
			public string fileName;
			public int fileSize;

			internal void UpdateFileInfo(object sender, EventArgs e)
			{
				Owner.FileName = fileName;
				Owner.FileSize = fileSize;
				Owner.tsslFileName.Text = Owner.FileName;
				// Shows the size in kilobytes; for example, 2048 bytes becomes 2, then gets the
				// looked-up format.
				Owner.tsslFileSize.Text = (Owner.FileSize / 1024f).ToString(ResourceAccess.ResourceLookup.ol99ukmDA(314));
			}
		}

		/// <summary>
		/// 设备文件列表返回操作
		/// </summary>
		private sealed class FileListPopulator
		{
			public DiskManage Owner;
			public string[] fileInfo;

			internal void PopulateFileList(object sender, EventArgs e)
			{
				// BeginUpdate and EndUpdate hold off redrawing while the list is rebuilt.
				Owner.lvFileList.BeginUpdate();
				Owner.lvFileList.Items.Clear();
				for (var i = 0; i < fileInfo.Length; i++)
				{
					var ts = new ListViewItem();
					ts.Text = "";
					// Entries of 32 characters or fewer are skipped and never listed.
					if (fileInfo[i].Length > 32)
					{
						var file = fileInfo[i];
						if (file.Contains("/mnt/sdcard/"))
						{
							file = file.Replace("/mnt/sdcard/", "");
						}
						// After the prefix is removed, characters 0–10 and 12–30 fill the first
						// two columns, and everything from 32 on fills the third.
						ts.SubItems.Add(file.Substring(0, 11));
						ts.SubItems.Add(file.Substring(12, 19));
						ts.SubItems.Add(file.Substring(32));
						Owner.lvFileList.Items.Add(ts);
					}
				}
				Owner.lvFileList.EndUpdate();
				// The notice also appears when fileInfo is empty.
				if (Owner.lvFileList.Items.Count == 0)
				{
					MessageBox.Show(Properties.Resources.strNoDataFiles, Properties.Resources.strTips, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// 当前文件信息及进度重置
		/// </summary>
		private sealed class CurrentFileInfoState
		{
			public DiskManage Owner;
			public string fileName;
			public int fileSize;

			internal void OnStatusTick(object sender, EventArgs e)
			{
				Owner.FileName = fileName;
				Owner.FileSize = fileSize;
				Owner.tsslFileName.Text = Owner.FileName;
				Owner.tsslFileSize.Text = (Owner.FileSize / 1024f).ToString(ResourceAccess.ResourceLookup.ol99ukmDA(6688));
				// Unlike CurrentFileContext, this also resets the progress bar to zero.
				Owner.ShowProgressBarStatus(0f);
			}
		}

		/// <summary>
		/// 设备上传来的文件信息
		/// </summary>
		private sealed partial class FileCopier
		{
			public string BaseName;
			public DiskManage Owner;
			public byte[] Buffer;
			public int DataLength;
		}
	}
}
