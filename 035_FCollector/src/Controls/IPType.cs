using System.Windows.Forms;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FCollector.Controls
{
    /// <summary>
    /// A byte selects one of five tile hosts, letting requests spread across subdomains.
    /// </summary>
    public enum IPType : byte
    {
        //添加域名，天地图目前用公共的域名即可
        /// <summary>
        /// a.tianditu.gov.cn
        /// </summary>
        A = 0x00,
        /// <summary>
        /// b.tianditu.gov.cn
        /// </summary>
        B = 0x01,
        /// <summary>
        /// c.tianditu.gov.cn
        /// </summary>
        C = 0x02,
        /// <summary>
        /// d.tianditu.gov.cn
        /// </summary>
        D = 0x03,
        /// <summary>
        /// e.tianditu.gov.cn
        /// </summary>
        E = 0x04
    }

}
