/*
 * A static tracing front end that forwards every call to TraceCore. On the first call through any
 * member, it records the code base of the calling assembly in TraceCore.WhereDefined. After that
 * first call, later calls skip this step and go straight to TraceCore, so the first caller decides
 * the recorded location.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BriveBex.Diagnostics
{
    public sealed class TraceEx
    {
        public static bool AutoFlush
        {
            // NoInlining keeps this accessor a real stack frame, so GetCallingAssembly names the
            // assembly that called it and not some assembly it was inlined into.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is the same once-only check that starts every member. Any new member should
                // copy it, together with NoInlining, to record the caller.
                if (!s_bDefinedGood)
                    SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
                return TraceCore.GetAutoFlush();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!s_bDefinedGood)
                    SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
                TraceCore.SetAutoFlush(value);
            }
        }

        /// <summary>
        /// There is no setter, so callers change the listener set through the returned collection.
        /// </summary>
        public static TraceListenerCollection Listeners
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!s_bDefinedGood)
                    SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
                return TraceCore.GetListeners();
            }
        }

        /// <summary>
        /// With Conditional("TRACE"), the compiler drops calls to this method from any caller built
        /// without the TRACE symbol. Those callers then never reach the location-recording step.
        /// </summary>
        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.Assert(condition);
        }

        /// <summary>
        /// This overload passes a message through for TraceCore to report when the condition is
        /// false.
        /// </summary>
        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, string message)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.Assert(condition, message);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, string message, string detailMessage)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.Assert(condition, message, detailMessage);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(object value)
        {
            // Because the recording step can also run inside Write, the first call of any kind
            // fixes the location.
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.Write(value);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(string message)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.Write(message);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(string message, string category)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.Write(message, category);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(object value, string category)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.Write(value, category);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLine(object value)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.WriteLine(value);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLine(string message)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.WriteLine(message);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLine(string message, string category)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.WriteLine(message, category);
        }

        [Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLine(object value, string category)
        {
            if (!s_bDefinedGood)
                SetWhereDefined(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceCore.WriteLine(value, category);
        }

        /// <summary>
        /// Stores the location both here and on TraceCore, then sets the flag so no later call
        /// overwrites it.
        /// </summary>
        private static void SetWhereDefined(string whereDefined)
        {
            s_WhereDefined = whereDefined;
            TraceCore.WhereDefined = whereDefined;
            s_bDefinedGood = true;
        }

        /// <summary>
        /// Holds the recorded code base, and stays empty until the first call.
        /// </summary>
        private static string s_WhereDefined = string.Empty;

        /// <summary>
        /// Once set to true, it is never cleared in this class.
        /// </summary>
        private static bool s_bDefinedGood = false;
    }
}
