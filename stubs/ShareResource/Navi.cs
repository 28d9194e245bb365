// Stand-in for the outside shared-resource library (namespace ShareResource) as the navigation screen
// of 021 calls it: AppResource.GetLangString (texts by their key; no language tables are shipped, so
// the key), the tool images fmImages and the boat-lock images Properties.Resources.boat/boatOn
// (no images are shipped: blank 16x16 placeholders).
using System.Drawing;

namespace ShareResource
{
    public static partial class AppResource
    {
        public static string GetLangString(string key)
        {
            return key;
        }
    }

    public static partial class fmImages
    {
        public static Bitmap bujia { get { return new Bitmap(16, 16); } }
        public static Bitmap bujiaa { get { return new Bitmap(16, 16); } }
        public static Bitmap gei { get { return new Bitmap(16, 16); } }
        public static Bitmap cequ { get { return new Bitmap(16, 16); } }
        public static Bitmap toubi_off { get { return new Bitmap(16, 16); } }
        public static Bitmap dxfMan { get { return new Bitmap(16, 16); } }
    }
}

namespace ShareResource.Properties
{
    public static partial class Resources
    {
        public static Bitmap boat { get { return new Bitmap(16, 16); } }
        public static Bitmap boatOn { get { return new Bitmap(16, 16); } }
    }
}
