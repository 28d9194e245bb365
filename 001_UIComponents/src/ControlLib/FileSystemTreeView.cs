/*
 * Shows a directory tree in a TreeView, filling each folder only when it is first expanded, with
 * files optionally listed and filtered by a regex. Load creates the root DirectoryNode and expands
 * it, which runs BeforeExpand to load its children. AfterExpand and AfterCollapse then swap the
 * closed and open folder icons.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace ControlLib
{
	public class FileSystemTreeView : TreeView
	{
		public static readonly int DriverImageIndex;
		public static readonly int FolderImageIndex;
		public static readonly int OpenFolderImageIndex;
		public static readonly int FileImageIndex;

		bool showFiles = true;
		public bool ShowFiles
		{
			get
			{
				return showFiles;
			}
			set
			{
				showFiles = value;
			}
		}
		public Regex FilterExtension;

		ImageList imageList;
		IContainer components;

		public FileSystemTreeView()
		{
			InitializeComponent();
			ImageList = imageList;
			// A click with any button selects the node under the pointer.
			MouseDown += new MouseEventHandler(FileSystemTreeView_MouseDown);
			BeforeExpand += new TreeViewCancelEventHandler(FileSystemTreeView_BeforeExpand);
		}

		#region 事件处理方法

		void FileSystemTreeView_MouseDown(object sender, MouseEventArgs e)
		{
			TreeNode node;
			node = GetNodeAt(e.X, e.Y);
			if (node != null)
				SelectedNode = node;
		}

		void FileSystemTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// A file node has no contents to load.
			if (e.Node is FileNode)
				return;

			DirectoryNode dirNode;
			dirNode = (DirectoryNode)e.Node;
			// The Loaded check keeps later expansions from loading the folder again; the first
			// child is removed before the real subfolders and files are added.
			if (!dirNode.Loaded)
			{
				dirNode.Nodes[0].Remove();
				dirNode.LoadDirectory();

				if (ShowFiles)
				{
					dirNode.LoadFiles(FilterExtension);
				}
			}
		}

		#endregion

		public bool Load(string directoryPath)
		{
			if (!Directory.Exists(directoryPath))
				return false;

			DirectoryNode dirNode = new DirectoryNode(this, new DirectoryInfo(directoryPath));
			dirNode.Expand();
			return true;
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSystemTreeView));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "COMPUTER_2.ICO");
			this.imageList.Images.SetKeyName(1, "FOLDERCLOSED.ICO");
			this.imageList.Images.SetKeyName(2, "FOLDEROPEN.ICO");
			this.imageList.Images.SetKeyName(3, "NOTE01.ICO");
			// 
			// FileSystemTreeView
			// 
			this.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.InitializeNodeIcon_Collapse);
			this.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.InitializeNodeIcon_Expand);
			this.ResumeLayout(false);

		}

		private void InitializeNodeIcon_Expand(object sender, TreeViewEventArgs e)
		{
			// Only nodes showing the closed-folder icon are changed, so drive and file icons stay
			// as they are.
			if (e.Node.ImageIndex == FolderImageIndex)
			{
				e.Node.ImageIndex = OpenFolderImageIndex;
				e.Node.SelectedImageIndex = OpenFolderImageIndex;
			}
		}

		private void InitializeNodeIcon_Collapse(object sender, TreeViewEventArgs e)
		{
			if (e.Node.ImageIndex == OpenFolderImageIndex)
			{
				e.Node.ImageIndex = FolderImageIndex;
				e.Node.SelectedImageIndex = FolderImageIndex;
			}
		}

		/// <summary>
		/// These indices match the image key order set in InitializeComponent, from 0 to 3.
		/// </summary>
		static FileSystemTreeView()
		{
			DriverImageIndex = 0;
			FolderImageIndex = 1;
			OpenFolderImageIndex = 2;
			FileImageIndex = 3;
		}
	}
}
