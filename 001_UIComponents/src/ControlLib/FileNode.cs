/*
 * Leaf tree node for one file: it shows the file's name with the tree's file icon and appends
 * itself to the given DirectoryNode's children as soon as it is constructed.
 */
using System.Windows.Forms;
using System.IO;

namespace ControlLib
{
	/// <summary>
	/// Description of FileNode.
	/// </summary>
	public class FileNode : TreeNode
	{
		private FileInfo fileInfo;
		private DirectoryNode directoryNode;
		
		
		public FileNode(DirectoryNode directoryNode,
		                FileInfo fileInfo)
			: base()
		{
			this.fileInfo = fileInfo;
			this.Text = this.fileInfo.Name;
			this.directoryNode = directoryNode;
			this.ImageIndex = FileSystemTreeView.FileImageIndex;
			this.SelectedImageIndex =this.ImageIndex;
			directoryNode.Nodes.Add(this);
		}
	}
}
