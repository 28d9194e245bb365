using System;
using System.Windows.Forms;

namespace ControlEx
{
	/// <summary>
	/// 数值输入框。
	/// </summary>
	public class NumberText : TextBox
    
	{
		/// <summary>
		/// Windows 窗体设计器支持所必需的
		/// </summary>
		private System.ComponentModel.IContainer components;

		public NumberText()
		{
			// Hooks up the Enter, Leave and KeyPress handlers that give the box its number-only
			// behaviour.
			InitializeComponent();
		}
		public NumberText(System.ComponentModel.IContainer container)
		{
			// Adding the control to the container lets the container dispose it along with its
			// other components.
			container.Add(this);

			InitializeComponent();
		}


		#region//Event
		/// <summary>
		/// 为空时恢复原来的文本
		/// </summary>
		private void NumberText_Leave(object sender, System.EventArgs e)
		{
			// If the user clears the box and then leaves it, the text saved on Enter is put back.
			if(this.Text==""||this.Text==null)
			{
				this.Text=_strTextTemp;
			}
		}
		private string _strTextTemp;
		/// <summary>
		/// 保存原来的文本
		/// </summary>
		private void NumberText_Enter(object sender, System.EventArgs e)
		{
			_strTextTemp=this.Text;
		}
		/// <summary>
		/// 设置数值输入框的输入
		/// </summary>
		private void NumberText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Digits, the decimal point and backspace (character 8) return early, so the TextBox
			// handles them as usual.
			if(e.KeyChar=='0')
				return;
			else if(e.KeyChar=='1')return;
			else if(e.KeyChar=='2')return;
			else if(e.KeyChar=='3')return;
			else if(e.KeyChar=='4')return;
			else if(e.KeyChar=='5')return;
			else if(e.KeyChar=='6')return;
			else if(e.KeyChar=='7')return;
			else if(e.KeyChar=='8')return;
			else if(e.KeyChar=='9')return;
			else if(e.KeyChar=='.')return;
			else if(e.KeyChar==8)
				return;
			// Any other key is marked handled, so the TextBox does not insert it; for example,
			// typing 'a' leaves the text unchanged.
			e.Handled = true;
		}
		#endregion

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NumberText
			// 
			this.Leave += new System.EventHandler(this.NumberText_Leave);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberText_KeyPress);
			this.Enter += new System.EventHandler(this.NumberText_Enter);
			this.ResumeLayout(false);
		}
		#endregion

    }
}
