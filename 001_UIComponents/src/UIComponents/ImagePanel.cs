using System;
using System.Drawing;
using System.Windows.Forms;

namespace UIComponents
{
	/// <summary>
	/// Drop-down grid of the images of a horizontal image strip, for picking one by a click. The
	/// image under the mouse is framed; a click raises ImageSelected with its index.
	/// </summary>
	public class ImagePanel : Control
	{
		public enum PanelSizeHints
		{
			MinimizeBoth,
			MinimizeWidth,
			MinimizeHeight,
		}

		private const int CellPadding = 2;

		private readonly Bitmap strip;
		private readonly int count;
		private readonly int rows;
		private readonly int columns;
		private readonly Size imageSize;
		private int hotImage = -1;

		public int DefaultImage = -1;
		public Color GridColor = Color.Empty;

		public event EventHandler ImageSelected;

		public ImagePanel(Bitmap strip, int count, int rows, int columns)
		{
			this.strip = strip;
			this.count = count;
			this.rows = Math.Max(1, rows);
			this.columns = Math.Max(1, columns);
			imageSize = new Size(strip.Width / Math.Max(1, count), strip.Height);
			Size = new Size(this.columns * CellSize.Width + 1, this.rows * CellSize.Height + 1);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private Size CellSize
		{
			get { return new Size(imageSize.Width + 2 * CellPadding, imageSize.Height + 2 * CellPadding); }
		}

		/// <summary>
		/// Rows (Height) and columns (Width) for count images: the most nearly square grid, with
		/// the hint deciding which side gets the spare cell.
		/// </summary>
		public static Size CalculateBestDimensions(int count, PanelSizeHints hints)
		{
			int side = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(count)));
			int other = Math.Max(1, (count + side - 1) / side);
			if (hints == PanelSizeHints.MinimizeHeight)
				return new Size(side, other);
			if (hints == PanelSizeHints.MinimizeWidth)
				return new Size(other, side);
			return new Size(side, other);
		}

		/// <summary>The index of the image at a point of the panel, or -1.</summary>
		public int ImageAt(Point pt)
		{
			if (pt.X < 0 || pt.Y < 0)
				return -1;
			int col = pt.X / CellSize.Width;
			int row = pt.Y / CellSize.Height;
			if (col >= columns || row >= rows)
				return -1;
			int index = row * columns + col;
			return index < count ? index : -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			for (int i = 0; i < count; i++)
			{
				Rectangle cell = new Rectangle((i % columns) * CellSize.Width, (i / columns) * CellSize.Height, CellSize.Width, CellSize.Height);
				e.Graphics.DrawImage(strip, new Rectangle(cell.X + CellPadding, cell.Y + CellPadding, imageSize.Width, imageSize.Height),
					new Rectangle(i * imageSize.Width, 0, imageSize.Width, imageSize.Height), GraphicsUnit.Pixel);
				if (GridColor != Color.Empty)
				{
					using (Pen pen = new Pen(GridColor))
						e.Graphics.DrawRectangle(pen, cell);
				}
				if (i == hotImage || (hotImage == -1 && i == DefaultImage))
					e.Graphics.DrawRectangle(SystemPens.Highlight, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
			}
			base.OnPaint(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			int index = ImageAt(e.Location);
			if (index != hotImage)
			{
				hotImage = index;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hotImage = -1;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			int index = ImageAt(e.Location);
			if (index != -1 && ImageSelected != null)
				ImageSelected(this, new ImageSelectedEventArgs(index));
			base.OnMouseUp(e);
		}
	}
}
