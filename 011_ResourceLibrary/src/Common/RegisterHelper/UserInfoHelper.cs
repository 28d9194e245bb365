/*
 * Produces this machine's hardware code: it takes the first combined hardware string and passes it
 * to the native UUID generator.
 */
using ResourceLibrary.Common;
using System.Collections.Generic;

namespace ResourceLibrary.Common.RegisterHelper
{
    public static class UserInfoHelper
    {

        public static string GetHardID()
        {
            string hardid = "";
            var hardids = new List<string>();

            hardids = ResourceLibrary.Common.RegisterHelper.RegisterCode.GetHardID();
            // The empty default is used only if GetHardID returns an empty list.
            if (hardids.Count > 0)
            {
                hardid = hardids[0];
            }
            return RegisterCode.GetHardIDCom(hardid);

        }
    }
}
