/*
 * Constructing iHDatastruct immediately runs its Initialize method.
 */
namespace iHDataProcess
{
    /// <summary>
    /// 常用数据结构
    /// </summary>
    internal partial class iHDatastruct
    {
        public iHDatastruct()
        {
            Initialize();
        }
    }
}
