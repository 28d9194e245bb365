/*
 * Lazily builds one ResourceManager over the assembly's embedded resource set and serves the two
 * bitmaps that the status label puts on its up and down buttons.
 */
namespace SounderCollection.Properties
{
    /// <summary>
    /// Images of the status labels, read from SounderCollection.Properties.Resources.resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on first access only, so every later read shares the same manager.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SounderCollection.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap add
        {
            // ResourceManager.GetObject returns null for a missing name, and the cast passes that
            // null through rather than throwing.
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add"); }
        }

        internal static global::System.Drawing.Bitmap remove
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("remove"); }
        }
    }
}
