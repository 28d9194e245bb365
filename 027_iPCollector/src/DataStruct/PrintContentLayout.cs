using System;

namespace iPCollector.DataStruct
{
    /// <summary>
    /// Enum used to indicate the manner to print an Image or a Control to the PrintDocument.
    /// </summary>
    public enum PrintContentLayout
    {
        /// <summary>
        /// No Layout : No resizing and no adjustments when printed ( will be printed based on its size on the PrintDocument ).
        /// </summary>
        None = 0,

        /// <summary>
        /// Tile Layout : Will print the Image \ Control repetitively untill the whole page is filled with the Image \ Control.
        /// </summary>
        Tile = 1,

        /// <summary>
        /// Center Layout : Will place the Image \ Control in the center of the page without any resizing.
        /// </summary>
        Center = 2,

        /// <summary>
        /// Stretch Layout : Image \ Control will be resized to fit on the full page.
        /// </summary>
        Stretch = 3,

        /// <summary>
        /// Zoom Layout : The Image \ Control will be zoomed in or out to fit the whole page.
        /// </summary>
        Zoom = 4
    }
}
