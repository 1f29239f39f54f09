/*
 * Exposes a logging helper that lives in the IL2CPP runtime to managed code: each property and
 * method forwards to its native counterpart through raw runtime calls instead of running managed
 * logic. The static constructor finds the native class, initializes it, and caches the field and
 * method handles. The CLR runs that constructor before any static member is first used, so the
 * handles are set before any accessor reads them. Each method packs its arguments into a stack
 * buffer of object pointers, invokes with a zero instance pointer because every target is static,
 * and rethrows any native exception as a managed one.
 */
using System;
using Il2CppInterop.Runtime;

namespace Doozy
{
    /// <summary>
    /// Abstract wrapper whose instances are only built around native objects that already exist,
    /// through the pointer constructor.
    /// </summary>
    public abstract class DDebug : Il2CppSystem.Object
    {
        public static unsafe string CurrentClass
        {
            get
            {
                // Starts at zero; the runtime writes a non-zero exception pointer here if the
                // native getter throws.
                IntPtr exception = IntPtr.Zero;
                // The argument array is null because the getter takes no parameters, and the
                // instance pointer is zero because the getter is static.
                IntPtr result = IL2CPP.il2cpp_runtime_invoke(DDebug.NativeMethodInfoPtr_get_CurrentClass_Public_Static_get_String_0, IntPtr.Zero, null, ref exception);
                // Checked before the result is converted, so a failed call throws instead of
                // returning a string built from an invalid pointer.
                Il2CppException.RaiseExceptionIfNecessary(exception);
                // Converts the returned native string into a managed string on every read.
                return IL2CPP.Il2CppStringToManaged(result);
            }
        }

        public static unsafe void Log(Il2CppSystem.Object message)
        {
            IntPtr exception = IntPtr.Zero;
            // One slot per native parameter, filled in parameter order; the buffer lives only for
            // this call.
            IntPtr* args = stackalloc IntPtr[1];
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(message);
            IL2CPP.il2cpp_runtime_invoke(DDebug.NativeMethodInfoPtr_Log_Public_Static_Void_Object_0, IntPtr.Zero, (void**)args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Same flow as the one-argument overload, but with a separate handle, because each
        /// overload is a distinct native method.
        /// </summary>
        public static unsafe void Log(Il2CppSystem.Object message, UnityEngine.Object context)
        {
            IntPtr exception = IntPtr.Zero;
            IntPtr* args = stackalloc IntPtr[2];
            // Slot order must match the native signature: message in slot 0 and context in slot 1.
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(message);
            args[1] = IL2CPP.Il2CppObjectBaseToPtr(context);
            IL2CPP.il2cpp_runtime_invoke(DDebug.NativeMethodInfoPtr_Log_Public_Static_Void_Object_Object_0, IntPtr.Zero, (void**)args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Same pattern as Log, but routed through the warning handle.
        /// </summary>
        public static unsafe void LogWarning(Il2CppSystem.Object message)
        {
            IntPtr exception = IntPtr.Zero;
            IntPtr* args = stackalloc IntPtr[1];
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(message);
            IL2CPP.il2cpp_runtime_invoke(DDebug.NativeMethodInfoPtr_LogWarning_Public_Static_Void_Object_0, IntPtr.Zero, (void**)args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public static unsafe void LogWarning(Il2CppSystem.Object message, UnityEngine.Object context)
        {
            IntPtr exception = IntPtr.Zero;
            IntPtr* args = stackalloc IntPtr[2];
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(message);
            args[1] = IL2CPP.Il2CppObjectBaseToPtr(context);
            IL2CPP.il2cpp_runtime_invoke(DDebug.NativeMethodInfoPtr_LogWarning_Public_Static_Void_Object_Object_0, IntPtr.Zero, (void**)args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Same pattern as Log, but routed through the error handle.
        /// </summary>
        public static unsafe void LogError(Il2CppSystem.Object message)
        {
            IntPtr exception = IntPtr.Zero;
            IntPtr* args = stackalloc IntPtr[1];
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(message);
            IL2CPP.il2cpp_runtime_invoke(DDebug.NativeMethodInfoPtr_LogError_Public_Static_Void_Object_0, IntPtr.Zero, (void**)args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public static unsafe void LogError(Il2CppSystem.Object message, UnityEngine.Object context)
        {
            IntPtr exception = IntPtr.Zero;
            IntPtr* args = stackalloc IntPtr[2];
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(message);
            args[1] = IL2CPP.Il2CppObjectBaseToPtr(context);
            IL2CPP.il2cpp_runtime_invoke(DDebug.NativeMethodInfoPtr_LogError_Public_Static_Void_Object_Object_0, IntPtr.Zero, (void**)args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        static DDebug()
        {
            // Finds the native class by assembly, namespace and class name; every later lookup
            // below uses this pointer.
            Il2CppClassPointerStore<DDebug>.NativeClassPtr = IL2CPP.GetIl2CppClass("DDebug.dll", "Doozy", "DDebug");
            // Runs the native class initializer so that TAG and SPACE hold their initial values
            // before a getter reads them.
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<DDebug>.NativeClassPtr);
            // Field handles are looked up by name and method handles by token, and each one is
            // stored in the field that its wrapper reads.
            DDebug.NativeFieldInfoPtr_TAG = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<DDebug>.NativeClassPtr, "TAG");
            DDebug.NativeFieldInfoPtr_SPACE = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<DDebug>.NativeClassPtr, "SPACE");
            DDebug.NativeMethodInfoPtr_get_CurrentClass_Public_Static_get_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663297);
            DDebug.NativeMethodInfoPtr_GetTypeNamePretty_Private_Static_String_Type_Boolean_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663298);
            DDebug.NativeMethodInfoPtr_Log_Public_Static_Void_Object_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663299);
            DDebug.NativeMethodInfoPtr_Log_Public_Static_Void_Object_Object_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663300);
            DDebug.NativeMethodInfoPtr_LogWarning_Public_Static_Void_Object_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663301);
            DDebug.NativeMethodInfoPtr_LogWarning_Public_Static_Void_Object_Object_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663302);
            DDebug.NativeMethodInfoPtr_LogError_Public_Static_Void_Object_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663303);
            DDebug.NativeMethodInfoPtr_LogError_Public_Static_Void_Object_Object_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<DDebug>.NativeClassPtr, 100663304);
        }

        /// <summary>
        /// Wraps an existing native object pointer, which the base class keeps.
        /// </summary>
        public DDebug(IntPtr pointer) : base(pointer)
        {
        }

        public static unsafe string TAG
        {
            get
            {
                // Receives the raw pointer to the native string that is stored in the static
                // field.
                IntPtr obj;
                IL2CPP.il2cpp_field_static_get_value(DDebug.NativeFieldInfoPtr_TAG, &obj);
                return IL2CPP.Il2CppStringToManaged(obj);
            }
            set
            {
                // Converts the managed value into a native string and stores it in the static
                // field, so later native reads see it.
                IL2CPP.il2cpp_field_static_set_value(DDebug.NativeFieldInfoPtr_TAG, (void*)IL2CPP.ManagedStringToIl2Cpp(value));
            }
        }

        /// <summary>
        /// Works like TAG, but through the SPACE field handle.
        /// </summary>
        public static unsafe string SPACE
        {
            get
            {
                IntPtr obj;
                IL2CPP.il2cpp_field_static_get_value(DDebug.NativeFieldInfoPtr_SPACE, &obj);
                return IL2CPP.Il2CppStringToManaged(obj);
            }
            set
            {
                IL2CPP.il2cpp_field_static_set_value(DDebug.NativeFieldInfoPtr_SPACE, (void*)IL2CPP.ManagedStringToIl2Cpp(value));
            }
        }

        /// <summary>
        /// Readonly handles that only the static constructor assigns.
        /// </summary>
        private static readonly IntPtr NativeFieldInfoPtr_TAG;

        private static readonly IntPtr NativeFieldInfoPtr_SPACE;

        /// <summary>
        /// Method handles that are passed to il2cpp_runtime_invoke, one for each native overload.
        /// </summary>
        private static readonly IntPtr NativeMethodInfoPtr_get_CurrentClass_Public_Static_get_String_0;

        private static readonly IntPtr NativeMethodInfoPtr_GetTypeNamePretty_Private_Static_String_Type_Boolean_0;

        private static readonly IntPtr NativeMethodInfoPtr_Log_Public_Static_Void_Object_0;

        private static readonly IntPtr NativeMethodInfoPtr_Log_Public_Static_Void_Object_Object_0;

        private static readonly IntPtr NativeMethodInfoPtr_LogWarning_Public_Static_Void_Object_0;

        private static readonly IntPtr NativeMethodInfoPtr_LogWarning_Public_Static_Void_Object_Object_0;

        private static readonly IntPtr NativeMethodInfoPtr_LogError_Public_Static_Void_Object_0;

        private static readonly IntPtr NativeMethodInfoPtr_LogError_Public_Static_Void_Object_Object_0;
    }
}
