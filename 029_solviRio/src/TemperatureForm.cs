/*
 * Shows a single plot viewer set up for cloud-style temperature plotting; closing the window hides
 * it for reuse and then calls the ChangeMenuView callback.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;
namespace solviRio;

public class TemperatureForm : BaseWindow
{
	/// <summary>
	/// Must be assigned before the user closes the form, since the closing handler invokes it
	/// without a null check.
	/// </summary>
	public MethodInvoker ChangeMenuView;

	private IContainer components;

	public PlotViewer pvTemperature;

	public TemperatureForm()
	{
		InitializeComponent();
	}

	private void TemperatureForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		Hide();
		// Cancelling the close keeps the form and its plot alive, so it can be shown again.
		e.Cancel = true;
		ChangeMenuView();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemperatureForm));
		pvTemperature = new FCollector.Controls.PlotViewer(components);
		FCollector.Controls.GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
		((System.ComponentModel.ISupportInitialize)pvTemperature).BeginInit();
		SuspendLayout();
		resources.ApplyResources(pvTemperature, "pvTemperature");
		pvTemperature.BackColor = System.Drawing.SystemColors.Window;
		pvTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		pvTemperature.Checked = false;
		pvTemperature.CoordMode = FCollector.Controls.CoordModeType.UserDef;
		pvTemperature.CurserPoint = (System.Drawing.PointF)resources.GetObject("pvTemperature.CurserPoint");
		pvTemperature.DADCP = 0.075f;
		pvTemperature.Data = null;
		pvTemperature.DisplayName = "";
		pvTemperature.Extremum = true;
		pvTemperature.GradationData = gradientColor1;
		pvTemperature.HRulerDisplay = FCollector.Controls.HRulerType.None;
		pvTemperature.HRulerFormat = "";
		pvTemperature.HScale = 1f;
		pvTemperature.IsCursor = false;
		pvTemperature.IsMouse = false;
		pvTemperature.IsMouseWheel = true;
		pvTemperature.IsMove = false;
		pvTemperature.IsToolTip = false;
		pvTemperature.MaxX = 0f;
		pvTemperature.MaxY = 0f;
		pvTemperature.MergeViewer = (System.Drawing.Bitmap)resources.GetObject("pvTemperature.MergeViewer");
		pvTemperature.Name = "pvTemperature";
		pvTemperature.PlotMode = FCollector.DataStruct.PlotType.Cloud;
		pvTemperature.TabStop = false;
		pvTemperature.ToolMsgList = null;
		pvTemperature.VectorColor = System.Drawing.Color.Blue;
		pvTemperature.VRulerDisplay = FCollector.Controls.VRulerType.None;
		pvTemperature.VRulerFormat = "";
		pvTemperature.VRulerMarkUnit = "";
		pvTemperature.VScale = 1f;
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(pvTemperature);
		this.DoubleBuffered = true;
		this.Name = "TemperatureForm";
		this.ShowIcon = false;
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(TemperatureForm_FormClosing);
		((System.ComponentModel.ISupportInitialize)pvTemperature).EndInit();
		ResumeLayout(false);
	}
}
