/*
 * Connects the calibration form's left and right input buttons to the shared PasteToClickedColumn
 * routine, and releases the form's designer components when the form is disposed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
	public partial class CalibrationForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dgvDataLeft_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyEventArgs keyEventArgs = (object)e as KeyEventArgs;
			if (keyEventArgs != null && keyEventArgs.Control && keyEventArgs.KeyCode == Keys.V)
			{
				PasteToClickedColumn();
				keyEventArgs.SuppressKeyPress = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnInputLeft_Click(object sender, EventArgs e)
		{
			PasteToClickedColumn();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnInputRight_Click(object sender, EventArgs e)
		{
			// The right button passes isleft false, while the left button relies on the
			// parameter's default.
			PasteToClickedColumn(isleft: false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Components are released only on the disposing path and only when the container was
			// set; base.Dispose runs in either case.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
