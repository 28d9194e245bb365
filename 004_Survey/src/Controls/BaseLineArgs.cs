using System;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Survey.Controls
{
	/// <summary>
	/// 基线类
	/// 属性表控件对应的基线类
	/// </summary>
	public class BaseLineArgs : EventArgs
	{
		/// <summary>
		/// 是否添加新线
		/// </summary>
		public bool IsNewLine;

		/// <summary>
		/// 是否删除新线
		/// </summary>
		public bool IsDelete;

		/// <summary>
		/// Both flags start false, so a default instance reports neither an added nor a deleted
		/// line.
		/// </summary>
		public BaseLineArgs()
		{
		}
	}
}
