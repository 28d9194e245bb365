// Stand-in for the outside TORTALIN.Helper.ybGlob, a global store of named default objects that
// the sounder port settings (031 PortsParam) read when they are created. The real store's content
// is not here; this one starts with the defaults that 031's own code falls back to when its
// settings cannot be read (local 127.0.0.1, remote 127.0.1.1, mode "Shallow"), and the program can
// put others in with SetObj. A name it does not hold gives null.
using System.Collections.Generic;

namespace TORTALIN.Helper
{
    public static partial class ybGlob
    {
        private static readonly Dictionary<string, object> store = new Dictionary<string, object>
        {
            { "本地端口默认IP", "127.0.0.1" },
            { "参考机端口默认IP", "127.0.1.1" },
            { "大风本地端口默认IP", "127.0.0.1" },
            { "大风参考机端口默认IP", "127.0.1.1" },
            { "测深时效模式", "Shallow" },
        };

        public static object GetObj(string name)
        {
            object value;
            lock (store)
                return store.TryGetValue(name, out value) ? value : null;
        }

        public static void SetObj(string name, object value)
        {
            lock (store)
                store[name] = value;
        }
    }
}
