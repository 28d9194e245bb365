using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace UIComponents
{
    /// <summary>Contains ImageList along with the other info to build frame ImageLists</summary>
    [Serializable]
    public class ImageSet : Component 
	{
        /// <summary>
        /// Every property below reads through this field, so it must never be null; each
        /// constructor assigns it first.
        /// </summary>
        private ImageCollection m_imgs = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ImageSet()
        {
            m_imgs = new ImageCollection();
        }

        /// <summary>
        /// Simple ctor
        /// </summary>
        /// <param name="size"></param>
        public ImageSet(Size size)
        {
            m_imgs = new ImageCollection(size);
        }

        /// <summary>
        /// Simple ctor
        /// </summary>
        /// <param name="size"></param>
        /// <param name="transparentColor"></param>
        public ImageSet(Size size, Color transparentColor)
        {
            m_imgs = new ImageCollection(size, transparentColor);
        }

        /// <summary>
        /// Simple ctor
        /// </summary>
        /// <param name="transparentColor"></param>
        public ImageSet(Color transparentColor)
        {
            m_imgs = new ImageCollection(transparentColor);
        }

        /// <summary>
        /// Simple ctor
        /// </summary>
        /// <param name="images"></param>
        /// <param name="count"></param>
		public ImageSet(Bitmap images, int count) 
		{
            // The strip bitmap is split into count images of equal size, so count should divide
            // the strip width evenly.
            m_imgs = new ImageCollection(images, count);
		}

        /// <summary>
        /// Simple ctor
        /// </summary>
        /// <param name="images"></param>
        /// <param name="count"></param>
        /// <param name="transparentColor"></param>
        public ImageSet(Bitmap images, int count, Color transparentColor)
        {
            m_imgs = new ImageCollection(images, count, transparentColor);
        }

        /// <summary>
        /// Gets/sets the transparent color for the images
        /// </summary>
        [Description("Transparent color for images in the ImageSet")]
        public Color TransparentColor
        {
            get { return m_imgs.TransparentColor; }
            set { m_imgs.TransparentColor = value; }
        }

        /// <summary>
        /// Gets/sets the collection of images.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageCollection Images
        {
            get { return m_imgs; }
            // A new collection replaces the old one without copying its images, so any ImageList
            // or Preview obtained earlier may no longer match this set.
            set
            {
                if (m_imgs != value)
                {
                    m_imgs = value;
                }
            }
        }

        /// <summary>
        /// Gets the image list created from the Images property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ImageList ImageList
        {
            get { return m_imgs.ImageList; }
        }

        /// <summary>
        /// Gets the preview image created from the Images property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Image Preview
        {
            // Preview returns the collection's Images value rather than the ImageList, so
            // designers get a single image instead of a list.
            get { return m_imgs.Images; }
        }

        /// <summary>
        /// Number of images in our image list
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("Number of images in the ImageSet")]
        public int Count
        {
            get { return m_imgs.Count; }
        }

        /// <summary>
        /// Size of the images that will be in our image set.
        /// </summary>
		[Description("Dimensions for images in the ImageSet")] 
		public Size Size 
		{
            // Width and Height below read this same Size, so changing it here changes both of
            // them.
            get { return m_imgs.Size; }
			set { m_imgs.Size = value; }
		}

        /// <summary>
        /// Gets the width of our image set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Width
        {
            get { return m_imgs.Size.Width; }
        }

        /// <summary>
        /// Gets the height of our image set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Height
        {
            get { return m_imgs.Size.Height; }
        }
	}
}
