/*
 * Makes a borderless form that stays out of the taskbar and is shaped like a pill. GetBorderPath
 * builds a closed path from four corner arcs, each with a radius of half the client height, joined
 * by straight edges. SetRegion clips the window to that path on load and on every resize. The
 * Paint handler strokes the same path twice: first a wide translucent pen, then a narrow light
 * one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Survey.Controls
{
	public class ToolForm : Form
	{
		private IContainer components;

		public ToolForm()
		{
			InitializeComponent();
		}

		private GraphicsPath GetBorderPath()
		{
			Rectangle clientRectangle = ClientRectangle;
			GraphicsPath graphicsPath = new GraphicsPath(FillMode.Winding);
			// With the default 38-pixel height, the radius is 19 and the diameter is 38, so each
			// end becomes a full semicircle.
			int cornerRadius = clientRectangle.Height / 2;
			int cornerDiameter = cornerRadius * 2;
			graphicsPath.AddArc(clientRectangle.X, clientRectangle.Y, cornerDiameter, cornerDiameter, 180f, 90f);
			graphicsPath.AddLine(clientRectangle.X + cornerRadius, clientRectangle.Y, clientRectangle.Right - cornerRadius, clientRectangle.Y);
			graphicsPath.AddArc(clientRectangle.Right - cornerDiameter, clientRectangle.Y, cornerDiameter, cornerDiameter, 270f, 90f);
			graphicsPath.AddLine(clientRectangle.Right, clientRectangle.Y + cornerRadius, clientRectangle.Right, clientRectangle.Bottom - cornerRadius);
			graphicsPath.AddArc(clientRectangle.Right - cornerDiameter, clientRectangle.Bottom - cornerDiameter, cornerDiameter, cornerDiameter, 0f, 90f);
			graphicsPath.AddLine(clientRectangle.Right - cornerRadius, clientRectangle.Bottom, clientRectangle.X + cornerRadius, clientRectangle.Bottom);
			graphicsPath.AddArc(clientRectangle.X, clientRectangle.Bottom - cornerDiameter, cornerDiameter, cornerDiameter, 90f, 90f);
			graphicsPath.AddLine(clientRectangle.X, clientRectangle.Bottom - cornerRadius, clientRectangle.X, clientRectangle.Y + cornerRadius);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		private void SetRegion()
		{
			GraphicsPath borderPath = GetBorderPath();
			base.Region = new Region(borderPath);
			borderPath.Dispose();
		}

		protected override void OnLoad(EventArgs e)
		{
			SetRegion();
			base.OnLoad(e);
		}

		/// <summary>
		/// Rebuilding the region on each size change keeps the clipped shape matched to the new
		/// width and height.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			SetRegion();
			base.OnSizeChanged(e);
		}

		private void ToolForm_Paint(object sender, PaintEventArgs e)
		{
			GraphicsPath borderPath = GetBorderPath();
			// The 8-pixel band is drawn first so the 2-pixel light line lands on top of it. The
			// half of each stroke that falls outside the region is clipped away.
			using (Pen outerPen = new Pen(Color.FromArgb(200, 134, 155, 178), 8f))
			{
				e.Graphics.DrawPath(outerPen, borderPath);
			}
			using (Pen innerPen = new Pen(Color.FromArgb(255, 225, 225, 225), 2f))
			{
				e.Graphics.DrawPath(innerPen, borderPath);
			}
			borderPath.Dispose();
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
			base.SuspendLayout();
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = SystemColors.Info;
			ClientSize = new Size(367, 38);
			Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 134);
			FormBorderStyle = FormBorderStyle.None;
			Name = "";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "";
			Paint += ToolForm_Paint;
			ResumeLayout(false);
		}
	}
}
