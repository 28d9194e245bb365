/*
 * A PictureBox that draws its images in a grid of square cells, outlines the cell under the mouse
 * in blue, and records a selected cell as Index. Mouse moves track the hovered cell and repaint
 * only when it changes. A mouse press copies the hovered cell's index into Index. OnPaint
 * recomputes the column and row counts from the current size on every paint, so the grid follows
 * resizes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace ControlLib
{
    public partial class ImagePicker : PictureBox
    {
        int _columns;

        int _rows;

        int _hoverColumn;

        int _hoverRow;

        int _hoverIndex;

        int _index;

        int _clickColumn;

        int _clickRow;

        int _imageSize;

        private ImageList _images;
        public ImageList Images
        {
            get { return this._images; }
            set { this._images = value; }
        }

        public int Index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        public int ImageSize
        {
            get { return this._imageSize; }
            set { this._imageSize = value; }
        }

        public ImagePicker()
        {
            this._imageSize = 36;
            InitializeComponent();
            this._images = new ImageList();
            this._images.ImageSize = new Size(this._imageSize, this._imageSize);
            // These counts use the size at construction time; OnPaint recomputes them before
            // drawing.
            this._columns = this.Width / this._images.ImageSize.Width;
            this._rows = this.Height / this._images.ImageSize.Width;
            this.MouseMove += new MouseEventHandler(this.OnPickerMouseMove);
            this.MouseDown += new MouseEventHandler(this.OnPickerMouseDown);
        }

        void OnPickerMouseDown(object sender, MouseEventArgs e)
        {
            // A press beyond the last full column is clamped to the last column, e.g. with 36px
            // cells and 3 columns, x=120 gives column 2.
            this._clickColumn = e.X > (this._images.ImageSize.Width * this._columns) ? (this._columns - 1) : (e.X / this._images.ImageSize.Width);
            this._clickRow = e.Y > (this._images.ImageSize.Width * this._rows) ? (this._rows - 1) : (e.Y / this._images.ImageSize.Width);
            // The index comes from the hovered cell in row-major order: row 1, column 2 with 4
            // columns gives 6, which can exceed the number of images.
            this._hoverIndex = this._hoverRow * this._columns + this._hoverColumn;
            this._index = this._hoverIndex;
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this._images.ImageSize = new Size(this._imageSize, this._imageSize);
            this._columns = this.Width / this._images.ImageSize.Width;
            this._rows = this.Height / this._images.ImageSize.Width;

            // The columns > 0 guard avoids a division by zero when the control is narrower than
            // one cell.
            for (int i = 0; this._columns > 0 && i < this._images.Images.Count; i++)
            {
                int column = i % this._columns;
                int row = i / this._columns;
                e.Graphics.DrawImageUnscaled(this._images.Images[i], column * this._images.ImageSize.Width, row * this._images.ImageSize.Width);
            }

            for (int x = 0; x <= this._columns; x++)
            {
                // Lines are drawn at every multiple of the cell side, including both outer edges,
                // so n columns need n+1 lines.
                e.Graphics.DrawLine(Pens.LightGray, this._images.ImageSize.Width * x, 0, this._images.ImageSize.Width * x, this._images.ImageSize.Width * this._rows);
            }

            for (int y = 0; y <= this._rows; y++)
            {
                e.Graphics.DrawLine(Pens.LightGray, 0, this._images.ImageSize.Width * y, this._images.ImageSize.Width * this._columns, this._images.ImageSize.Width * y);
            }

            e.Graphics.DrawRectangle(Pens.Blue, this._hoverColumn * this._images.ImageSize.Width, this._hoverRow * this._images.ImageSize.Width, this._images.ImageSize.Width, this._images.ImageSize.Width);
        }

        void OnPickerMouseMove(object sender, MouseEventArgs e)
        {
            // A position at or past the grid's right edge maps to the last column, e.g. with 3
            // columns of 36px, x=108 gives 2 rather than 3.
            this._hoverColumn = e.X >= (this._images.ImageSize.Width * this._columns) ? (this._columns - 1) : (e.X / this._images.ImageSize.Width);
            this._hoverRow = e.Y >= (this._images.ImageSize.Width * this._rows) ? (this._rows - 1) : (e.Y / this._images.ImageSize.Width);
            int index = this._hoverRow * this._columns + this._hoverColumn;
            // Skips the repaint while the pointer stays in the same cell, so moving within a cell
            // causes no redraw.
            if (index == this._hoverIndex)
                return;
            this._hoverIndex = index;
            this.Refresh();
        }

        public void Add(Image image)
        {
            // Added images are shown on the next paint, filling cells left to right, then top to
            // bottom.
            this._images.Images.Add(image);
        }
    }
}
