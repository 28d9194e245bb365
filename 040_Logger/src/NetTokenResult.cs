/*
 * Result envelope with a numeric code, a text message and an untyped payload, each behind
 * accessors that the JIT is told never to inline.
 */
using System;
using System.Runtime.CompilerServices;

namespace Logger
{
    public class NetTokenResult
    {
        //(1)隐藏变量名称
        private ulong code;
        private string message;
        /// <summary>
        /// Typed as Object, so any value or null may be stored, and readers must cast it
        /// themselves.
        /// </summary>
        private Object data;
        //(1)方法使用Setter/Getter进行访问
        public ulong Code
        {
            // NoInlining keeps each accessor as a separate method call rather than letting the JIT
            // fold it into the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return code;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { code = value; }
        }
        //(1)方法使用Setter/Getter进行访问
        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return message;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { message = value; }
        }
        //(1)方法使用Setter/Getter进行访问
        public Object Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                data = value;
            }
           
        }
        /// <summary>
        /// The constructor does nothing, so code starts at 0 and message and data start as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetTokenResult()
        {
        }
    }
}
