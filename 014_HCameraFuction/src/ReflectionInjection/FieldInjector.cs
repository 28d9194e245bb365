/*
 * Fills the fields of a type with delegates built at run time from metadata tokens. The static
 * constructor first stores the manifest module of the assembly that defines one type.
 * InjectFieldDelegates then resolves a target type from that module by number. For each of its
 * public fields, it resolves a method whose token is the field's own token plus a fixed offset,
 * wraps that method in a delegate of the target type and stores the delegate in the field. Most of
 * the small wrappers cast their object arguments to reflection types and make one library call.
 */
namespace ReflectionInjection {
    internal class FieldInjector {
        /// <summary>
        /// Module used for every token lookup in InjectFieldDelegates. It is held as object and
        /// cast back inside each wrapper, and it is set once by the static constructor, so it is
        /// ready before any call.
        /// </summary>
        internal static object manifestModule;

        /// <summary>
        ///   Implementation method that replaces all delegate field references to
        ///   waiting methods with those waiting methods delegates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InjectFieldDelegates(int typemdt) {
            System.Type type;
            System.Reflection.FieldInfo field;
            System.Reflection.MethodInfo waitMethod;
            System.Reflection.FieldInfo[] fields;
            int i;
            // typemdt is relative to a fixed base, so typemdt 5 resolves token 33554437; a token
            // the module does not contain makes ResolveType throw.
            type = ResolveType2(manifestModule, (33554432 + typemdt));
            // GetFields with no binding flags returns public fields only, static and instance
            // alike, so non-public fields are left untouched.
            fields = type.GetFields();
            for (i = 0; i < fields.Length; i = i + 1) {
                field = fields[i];
                // The method token is derived from the field's token, so each field maps to
                // exactly one method; if the token resolves to a constructor, the cast to
                // MethodInfo throws.
                waitMethod = ((System.Reflection.MethodInfo)(ResolveMethod2(manifestModule, (GetMetadataToken(field) + 100663296))));
                // The resolved type itself is the delegate type, so it must be a delegate type
                // whose signature matches each method; the null target means only static fields
                // can be set, and an instance field makes SetValue throw.
                SetFieldValue(field, null, ((System.MulticastDelegate)(CreateDelegate(type, waitMethod))));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FieldInjector() {
            EnsureInitialized();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static FieldInjector() {
            EnsureInitialized();
            // EnsureInitialized runs before the type handle is resolved, and only the module of
            // that type's assembly is kept.
            manifestModule = GetManifestModule(ToSystemType(GetRuntimeTypeHandle(33555308)).Assembly);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type ResolveType2(object e, int i) {
            return ((System.Reflection.Module)(e)).ResolveType(i);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMetadataToken(object e) {
            return ((System.Reflection.MemberInfo)(e)).MetadataToken;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResolveMethod2(object e, int i) {
            return ((System.Reflection.Module)(e)).ResolveMethod(i);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(System.Type e, object i) {
            return System.Delegate.CreateDelegate(e, ((System.Reflection.MethodInfo)(i)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object e, object i, object o) {
            ((System.Reflection.FieldInfo)(e)).SetValue(i, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized() {
            global::Bootstrap.Initializer.Touch();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetRuntimeTypeHandle(int token) {
            return global::Metadata.MetadataTokenResolver.ResolveTypeHandle(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type ToSystemType(System.RuntimeTypeHandle e) {
            return System.Type.GetTypeFromHandle(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetManifestModule(object e) {
            return ((System.Reflection.Assembly)(e)).ManifestModule;
        }

        internal delegate void FieldAction(object o);
    }
}
