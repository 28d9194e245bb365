using System.Windows.Forms;

namespace ControlLib
{
	/// <summary>
	/// Description of FakeChildNode.
	/// </summary>
	public class FakeChildNode : TreeNode
	{
		/// <summary>
		/// Added only so its parent shows an expand button.
		/// </summary>
		public FakeChildNode(TreeNode parent)
			: base()
		{
			this.Text = "虚节点";
			parent.Nodes.Add(this);
		}
	}
}
