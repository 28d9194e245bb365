/*
 * Shows a folder as a tree node whose children load on demand. Each constructor attaches the node
 * to a parent DirectoryNode or to the tree view's root, then calls LoadChildNodes. That adds one
 * FakeChildNode when the folder has any subfolder, or any file while the tree's ShowFiles is true,
 * so the node can be expanded. Loaded stays false while that placeholder is the first child.
 * LoadDirectory and LoadFiles add the real children but do not remove it.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

namespace ControlLib
{
	/// <summary>
	/// Description of DirectoryNode.
	/// </summary>
	public class DirectoryNode : TreeNode
	{
		private DirectoryInfo directoryInfo;
		
		public DirectoryNode(DirectoryNode parent,DirectoryInfo directoryInfo)
			: base()
		{
			this.directoryInfo = directoryInfo;
			this.Text = this.directoryInfo.Name;
			// 设置文件夹未选中时的图标
			this.ImageIndex = FileSystemTreeView.FolderImageIndex;
			
			// 设置文件夹选中时的图标
			this.SelectedImageIndex = FileSystemTreeView.FolderImageIndex;
			
			parent.Nodes.Add(this);
			
			LoadChildNodes();
		}
		
		
		public DirectoryNode(FileSystemTreeView treeView,DirectoryInfo directoryInfo)
			: base()
		{
			this.directoryInfo = directoryInfo;
			this.Text = this.directoryInfo.Name;
			
			// 判断此文件夹是否为驱动器根目录
			if (this.directoryInfo.FullName == Directory.GetDirectoryRoot(this.directoryInfo.FullName))
			{
				// 设置驱动器的图标
				this.ImageIndex = FileSystemTreeView.DriverImageIndex;
				
				// 设置驱动器选中时的图标
				this.SelectedImageIndex = FileSystemTreeView.DriverImageIndex;
				
				// Drops the trailing separator of a root name, e.g. C:\ becomes C:.
				this.Text = this.directoryInfo.Name.Remove(this.directoryInfo.Name.Length - 1);
			}
			else
			{
				// 设置文件夹未选中时的图标
				this.ImageIndex = FileSystemTreeView.FolderImageIndex;
				
				// 设置文件夹选中时的图标
				this.SelectedImageIndex = FileSystemTreeView.FolderImageIndex;
			}
			
			// Must come before LoadChildNodes, which reads TreeView, and that is set only once the
			// node is in a tree.
			treeView.Nodes.Add(this);
			
			LoadChildNodes();
		}
		
		
		private void LoadChildNodes()
		{
			// Any failure reading the folder, such as denied access, leaves no placeholder, so the
			// node shows as not expandable.
			try
			{
				int fileCount = 0;
				
				// 是否载入文件？
				if (TreeView.ShowFiles == true)
				{
					fileCount = this.directoryInfo.GetFiles().Length;
				}
				
				// 判断此文件夹是否含有子文件夹或文件
				if (fileCount + this.directoryInfo.GetDirectories().Length > 0)
				{
					// 创建一个虚节点
					new FakeChildNode(this);
				}
			}
			catch
			{
			}
		}
		
		
		public void LoadDirectory()
		{
			// 获得此文件夹下的所有文件夹
			DirectoryInfo[] subDirectoryInfos =
				this.directoryInfo.GetDirectories();
			
			foreach(DirectoryInfo subDirectoryInfo in subDirectoryInfos)
			{
				// 生成文件夹节点
				new DirectoryNode(this,subDirectoryInfo);
			}
		}
		
		
		public void LoadFiles(Regex filter)
		{
			// 获得此文件夹下的所有文件
			FileInfo[] fileInfos = this.directoryInfo.GetFiles();
			
			foreach(FileInfo fileInfo in fileInfos)
			{
				// Extension includes the dot, e.g. ".txt"; a null filter keeps every file.
				if (filter == null || filter.IsMatch(fileInfo.Extension))
				{
					// 生成文件节点
					new FileNode(this,fileInfo);
				}
			}
		}
		
		public bool Loaded
		{
			get
			{
				if (this.Nodes.Count != 0 && this.Nodes[0] is FakeChildNode)
				{
					return false;
				}
				return true;
			}
		}
		
		public new FileSystemTreeView TreeView
		{
			get
			{
				return (FileSystemTreeView)base.TreeView;
			}
		}
	}
}
