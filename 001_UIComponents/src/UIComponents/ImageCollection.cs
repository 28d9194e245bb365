/*
 * Keeps a list of images normalized to one shared size and, where set, one transparent color.
 * Icons and Images added through the public add and insert methods pass through BitmapFromObject:
 * the first image adopts its own size for the collection while the size is still empty, and later
 * ones are redrawn by ResizeImage into 32bpp ARGB bitmaps of that size. One constructor splits a
 * horizontal strip bitmap into equal-width frames. The Images property rebuilds such a strip, and
 * ImageList turns it into a Windows Forms ImageList. Changing Size redraws every stored image, and
 * changing TransparentColor applies the color to each stored Bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace UIComponents
{
    /// <summary>
    /// <para>A collection of images that share one size and transparent color.</para>
    /// </summary>
    [Serializable]
    public class ImageCollection : ICollection, IList
    {
        /// <summary><para>The list of images.</para></summary>
        ArrayList images = null;

        /// <summary><para>Size of individual images.</para></summary>
        Size imageSize = System.Drawing.Size.Empty;

        /// <summary><para>Transparent color</para></summary>
        Color transparentColor = System.Drawing.Color.Empty;

        /// <summary>Creates an ImageList object from the contents of this collection.</summary>
        public static explicit operator ImageList(ImageCollection imageCollection)
        {
            // Each cast builds a new ImageList through the ImageList property. Casting a null
            // collection throws NullReferenceException here.
            return imageCollection.ImageList;
        }

        /// <summary><para>Creates an ImageCollection.</para></summary>
        public ImageCollection()
        {
            this.images = new ArrayList();
            this.imageSize = System.Drawing.Size.Empty;
            this.transparentColor = System.Drawing.Color.Empty;
        }

        /// <summary>Creates an ImageCollection.</summary>
        public ImageCollection(Size size)
        {
            this.images = new ArrayList();
            this.imageSize = System.Drawing.Size.Empty;
            this.transparentColor = System.Drawing.Color.Empty;
            // The field is set directly rather than through the Size property, which is fine
            // because there are no images yet to resize.
            this.imageSize = size;
        }

        /// <summary>Creates an ImageCollection.</summary>
        public ImageCollection(Color transparent)
        {
            this.images = new ArrayList();
            this.imageSize = System.Drawing.Size.Empty;
            this.transparentColor = System.Drawing.Color.Empty;
            this.transparentColor = transparent;
        }

        /// <summary>Creates an ImageCollection.</summary>
        public ImageCollection(Size size, Color transparent)
        {
            this.images = new ArrayList();
            this.imageSize = System.Drawing.Size.Empty;
            this.transparentColor = System.Drawing.Color.Empty;
            this.imageSize = size;
            this.transparentColor = transparent;
        }

        /// <summary><para>Creates an ImageCollection from a bitmap, with no transparent color.</para></summary>
        public ImageCollection(Bitmap images, int imageCount) : this(images, imageCount, System.Drawing.Color.Empty)
        {
        }

        /// <summary><para>Creates an ImageCollection from a bitmap.</para></summary>
        public ImageCollection(Bitmap images, int imageCount, Color transparentColor)
        {
            this.images = new ArrayList();
            this.imageSize = System.Drawing.Size.Empty;
            this.transparentColor = System.Drawing.Color.Empty;
            // A null bitmap is accepted only with a count of zero and gives an empty collection. A
            // null bitmap with any other count throws.
            if(images == null && imageCount != 0)
                throw new ArgumentException ("Invalid image");
            if(images == null)
                return;
            // The frame width must divide evenly: 160 px with 10 images gives 16-px frames, while
            // 150 px with 4 throws. A count of zero with a non-null bitmap throws
            // DivideByZeroException from the modulo.
            if((images.Width % imageCount) != 0)
                throw new ArgumentException ("Invalid image width/count");
            this.imageSize.Width = images.Width / imageCount;
            this.imageSize.Height = images.Height;
            // Frame i copies source columns starting at i times the frame width. With 16-px
            // frames, frame 2 reads x 32 to 47 at full height.
            for (int count = 0; (count < imageCount); count++)
            {
                // Frames are made 32bpp ARGB so transparency can be applied. ResizeImage then
                // treats them as already normalized while the size is unchanged.
                Bitmap bmp = new Bitmap(this.imageSize.Width, this.imageSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics graphics = Graphics.FromImage(bmp);
                try
                {
                    graphics.DrawImage(images, new System.Drawing.Rectangle(0, 0, this.imageSize.Width, this.imageSize.Height), (count * this.imageSize.Width), 0, this.imageSize.Width, this.imageSize.Height, GraphicsUnit.Pixel);

                }
                finally
                {
                    if (graphics != null) graphics.Dispose();
                }
                // The constructor argument is applied here, not the field. The field keeps the
                // Empty value assigned above.
                if (!transparentColor.IsEmpty)
                    bmp.MakeTransparent(transparentColor);
                this.images.Add(bmp);
            }
        }

        #region Properties
        /// <summary>Returns the images in this collection as a single Image, with each added horizontally.</summary>
        [Browsable(false)]
        public System.Drawing.Image Images
        {
            get
            {
                Bitmap bmp;
                Graphics graphics;
                // An empty collection yields null, which the ImageList property checks before
                // adding a strip.
                if (!(this.Count > 0))
                    return null;
                // The strip is the frame width times the count wide. For example, three 16x16
                // images give a 48x16 bitmap.
                bmp = new Bitmap(this.imageSize.Width * this.Count, this.imageSize.Height);
                graphics = Graphics.FromImage(bmp);
                try
                {
                    for (int count = 0; (count < this.Count); count++)
                    {
                        Rectangle rectangle = new Rectangle(
                            count * this.imageSize.Width, 
                            0, 
                            this.imageSize.Width, 
                            this.imageSize.Height);
                        // Only the top-left imageSize region of each image is copied, so an image
                        // stored through the typed indexer at another size is cropped rather than
                        // scaled.
                        graphics.DrawImage(
                            this[count], 
                            rectangle,
                            0,
                            0,
                            imageSize.Width,
                            imageSize.Height,
                            GraphicsUnit.Pixel);
                    }
                }
                finally
                {
                    if (graphics != null) graphics.Dispose();
                }
                return bmp;
            }
        }

        /// <summary>Returns an image from this list.</summary>
        [Browsable(false)]
        public System.Drawing.Image this[int index]
        {
              // The getter returns null for any entry that is not an Image. The setter stores the
              // value as is, with no resizing or transparency.
              get { return images[index] as Image; }
              set { images[index] = value; }
        }

        /// <summary>Gets or sets the size of the images.</summary>
        public Size Size
        {
            get { return this.imageSize; }
            set
            {
                // An equal size returns early and skips redrawing every image.
                if (value.Equals(this.imageSize))
                    return;
                this.imageSize = value;
                // The field must be assigned before this loop because ResizeImage reads the new
                // size through the Size property.
                for (int count = 0; (count < this.images.Count); count++)
                {
                    this.images[count] = this.ResizeImage((Image)this.images[count]);
                }
            }
        }

        /// <summary>Gets or sets the transparent color.</summary>
        public Color TransparentColor
        {
            get { return this.transparentColor; }
            set
            {
                // Only a changed color triggers the loop, and entries that are not Bitmaps are
                // skipped. MakeTransparent only adds transparency, so pixels made transparent by
                // an earlier color stay transparent.
                if (this.transparentColor != value)
                {
                    this.transparentColor = value;
                    for (int count = 0; (count < this.images.Count); count++)
                    {
                        if (this.images[count] is Bitmap)
                        {
                            ((Bitmap)(this.images[count])).MakeTransparent(this.transparentColor);
                        }
                    }
                }
            }
        }

        /// <summary>Returns this collections image as an ImageList object.</summary>
        public ImageList ImageList
        {
            get
            {
                // A new ImageList is returned on every get and the caller owns it. For an empty
                // collection it is empty and keeps its default ImageSize.
                ImageList imageList = new ImageList();
                Image strip = this.Images;
                if (strip != null)
                {
                    // ImageSize must be set before AddStrip, because AddStrip cuts the strip into
                    // frames of the list's image width.
                    imageList.ImageSize = this.imageSize;
                    imageList.Images.AddStrip(strip);
                }
                return imageList;
            }
        }
        #endregion Properties

        #region Private methods

        internal Image ResizeImage(Image fromImage)
        {
            Bitmap bmp;
            Graphics g;
            // An image that already matches in size and format is returned as the same instance,
            // not a copy.
            if (fromImage.Size == this.imageSize && fromImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                return fromImage;
            }

            // The whole source is scaled into the target, so a 32x32 image drawn into a 16x16 size
            // is halved in each direction.
            bmp = new Bitmap(Size.Width, Size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            g = Graphics.FromImage(bmp);
            try
            {
                Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                g.DrawImage(fromImage, rect, 0, 0, fromImage.Width, fromImage.Height, GraphicsUnit.Pixel);
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }
            // The collection's current transparent color is applied only to newly drawn bitmaps.
            if (!this.transparentColor.IsEmpty)
            {
                bmp.MakeTransparent(this.transparentColor);
            }
            fromImage = bmp;
            return fromImage;
        }

        private Image BitmapFromObject(object image)
        {
            Image bmp;

            if (image == null)
                throw new System.ArgumentNullException("image");

            // Icons become bitmaps. The parameterless MakeTransparent uses the bottom-left pixel's
            // color as the transparent color.
            if (image is Icon)
            {
                Bitmap iconBitmap = ((Icon)image).ToBitmap();
                iconBitmap.MakeTransparent();
                image = iconBitmap;
            }

            bmp = image as Image;
            if (bmp == null)
                throw new System.ArgumentException("Invalid image : " + image.GetType());

            // The first image added to a collection without a size sets the size through the Size
            // property and is stored unchanged in its own pixel format. For example, a 24x24 image
            // makes the collection 24x24.
            if (this.imageSize.Equals(System.Drawing.Size.Empty))
                this.Size = new System.Drawing.Size(bmp.Size.Width, bmp.Size.Height);
            else
                bmp = ResizeImage(bmp);
            return bmp;
        }

        /// <summary>
        /// The image passes through BitmapFromObject here, so callers that normalized it already
        /// normalize it twice.
        /// </summary>
        private int AddBitmap(Image image)
        {
            return this.images.Add(BitmapFromObject(image));
        }
        #endregion Private methods

        #region Public methods
        /// <summary><para>Adds the given Icon to the collection.</para></summary>
        public int Add(Icon icon)
        {
            return this.images.Add(BitmapFromObject(icon));
        }

        /// <summary>Adds the given Image to the collection.</summary>
        public int Add(Image image)
        {
            return AddBitmap(image);
        }

        /// <summary>Adds the given Images to the collection.</summary>
        public void AddRange(Image[] images)
        {
            // A null array throws before anything is added. A null element throws
            // ArgumentNullException partway through, and images added before it stay in the
            // collection.
            foreach(Image img in images)
                AddBitmap(img);
        }

        /// <summary>Inserts an image into the collection.</summary>
        public void Insert(int index, Image image)
        {
            this.images.Insert(index, BitmapFromObject(image));
        }

        /// <summary>Swaps the position of two images.</summary>
        public void Swap(int index1, int index2)
        {
            // Entries are exchanged as stored objects, without normalization. An index out of
            // range throws before any entry changes.
            object temp = this.images[index1];
            this.images[index1] = this.images[index2];
            this.images[index2] = temp;
        }
        #endregion

        #region ICollection Members
        /// <summary>Indicates whether the collection is synchronized (thread safe).</summary>
        [Browsable(false)]
        public bool IsSynchronized
        {
            // Reports the state of the internal ArrayList.
            get { return images.IsSynchronized; }
        }

        /// <summary>Gets the number of images in the collection.</summary>
        [ReadOnly(true)]
        public int Count
        {
            get { return images.Count; }
        }

        /// <summary>Copies the collection to the given Array.</summary>
        public void CopyTo(System.Array array, int index)
        {
            images.CopyTo(array, index);
        }

        /// <summary>Gets an object that can be used to synchronize collection access.</summary>
        [Browsable(false)]
        public object SyncRoot
        {
            get { return images.SyncRoot; }
        }
        #endregion ICollection Members

        #region IEnumerable Members
        /// <summary>Accesses the collection using an enumerator.</summary>
        public IEnumerator GetEnumerator()
        {
            return images.GetEnumerator();
        }
        #endregion IEnumerable Members

        #region IList Members
        /// <summary>Returns whether the collection is read only.</summary>
        [Browsable(false)]
        public bool IsReadOnly
        {
            get { return images.IsReadOnly; }
        }

        /// <summary>Gets or sets an image in the collection.</summary>
        object IList.this[int index]
        {
            get { return images[index]; }
            // Unlike the typed indexer, this setter normalizes the value through BitmapFromObject.
            set { images[index] = this.BitmapFromObject(value); }
        }
        
        /// <summary>Removes an image from the collection.</summary>
        public void RemoveAt(int index)
        {
            images.RemoveAt(index);
        }

        /// <summary>Inserts an item into the collection.</summary>
        public void Insert(int index, object value)
        {
            // BitmapFromObject returns an Image, so overload resolution picks Insert(int, Image),
            // which normalizes the value a second time. The second pass returns the same instance
            // when the size and format already match.
            Insert(index, this.BitmapFromObject(value));
        }

        /// <summary>Removes an item from the collection.</summary>
        public void Remove(object value)
        {
            // Bitmaps compare by reference, so only the stored instance is removed. When an image
            // was resized on add, that instance differs from the one the caller passed in.
            images.Remove(value);
        }

        /// <summary>Indicates if an item is contained in the collection.</summary>
        public bool Contains(object value)
        {
            return images.Contains(value);
        }

        /// <summary>Clears all images from the collection.</summary>
        public void Clear()
        {
            // The size and transparent color are kept, so images added after clearing are still
            // resized to the old size.
            images.Clear();
        }

        /// <summary>Returns the index position of an item in the collection.</summary>
        public int IndexOf(object value)
        {
            return images.IndexOf(value);
        }

        /// <summary>Adds an item to the collection.</summary>
        public int Add(object value)
        {
            // The value is normalized here and again inside AddBitmap. The returned index comes
            // from the ArrayList.
            return this.AddBitmap(this.BitmapFromObject(value));
        }
        
        /// <summary>Indicates whether the collection is fixed size.</summary>
        [Browsable(false)]
        public bool IsFixedSize
        {
            get { return images.IsFixedSize; }
        }
        #endregion IList Members
    }
}
