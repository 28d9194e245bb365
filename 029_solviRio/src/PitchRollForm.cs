using System.Windows.Forms;
using System.Runtime.CompilerServices;

using FCollector.Controls;

namespace solviRio
{
	/// <summary>
	/// Class of pitch roll display form
	/// </summary>
	public partial class PitchRollForm : FCollector.Controls.BaseWindow
	{
		// for pitchroll
		public MethodInvoker ChangeMenuView;	// Menu change delegate

		/// <summary>
		/// Default Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PitchRollForm()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PitchRollForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Hide();
			// Cancelling the close keeps the form and its plot viewer undisposed, so the same
			// instance can be shown again later.
			e.Cancel = true;
			// Runs after hiding, so the main window's view menu reflects the form as hidden.
			this.ChangeMenuView.Invoke();
		}

		/// <summary>
		/// Called when the form is disposed
		/// </summary>
		/// <param name="disposing">Parameter of Dispose</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				// The plot viewer was created with components as its container, so this disposes
				// it too.
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
