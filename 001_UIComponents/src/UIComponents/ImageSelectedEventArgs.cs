using System;

namespace UIComponents
{
    /// <summary>
    /// Provides data for the ImageSelected event.
    /// </summary>
    public class ImageSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// The index is fixed at construction, so handlers all see the same value and cannot change
        /// it for one another.
        /// </summary>
        private readonly int m_imageIndex;

        /// <summary>
        /// Initializes a new instance of the ImageSelectedEventArgs class.
        /// </summary>
        /// <param name="imageIndex">The index of the selected image</param>
        public ImageSelectedEventArgs(int imageIndex)
        {
            m_imageIndex = imageIndex;
        }

        /// <summary>
        /// Gets the index of the selected image.
        /// </summary>
        public int ImageIndex { get { return m_imageIndex; } }       
    }
}
