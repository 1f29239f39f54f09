// Stands in for Il2CppInterop.Runtime and the game's IL2CPP runtime behind it, in managed memory:
// a native pointer is a GCHandle to a managed object; a class is a Type, a field a FieldInfo, a method a MethodInfo.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Il2CppInterop.Runtime
{
    public static unsafe class IL2CPP
    {
        private const BindingFlags Static = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // the game's classes, by image, namespace and name
        private static readonly Dictionary<(string, string, string), Type> Classes = new Dictionary<(string, string, string), Type>
        {
            { ("DDebug.dll", "Doozy", "DDebug"), typeof(Doozy.DDebug) },
        };

        public static IntPtr GetIl2CppClass(string assemblyName, string namespaceName, string className)
        {
            Classes.TryGetValue((assemblyName, namespaceName, className), out Type type);
            return ToPtr(type);
        }

        public static void il2cpp_runtime_class_init(IntPtr klass)
        {
            RuntimeHelpers.RunClassConstructor(((Type)FromPtr(klass)).TypeHandle);
        }

        public static IntPtr GetIl2CppField(IntPtr clazz, string fieldName)
        {
            return ToPtr(((Type)FromPtr(clazz)).GetField(fieldName, Static));
        }

        public static IntPtr GetIl2CppMethodByToken(IntPtr clazz, int token)
        {
            // Only static methods are searched here, whereas Il2CppInterop scans all of the
            // class's methods for the token, instance ones included; a token no static method
            // carries gives zero.
            foreach (MethodInfo method in ((Type)FromPtr(clazz)).GetMethods(Static))
            {
                if (method.GetCustomAttribute<TokenAttribute>()?.Token == token)
                {
                    return ToPtr(method);
                }
            }
            return IntPtr.Zero;
        }

        public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, ref IntPtr exc)
        {
            MethodInfo info = (MethodInfo)FromPtr(method);
            // Each argument slot is read as a handle to an object, whereas the IL2CPP runtime
            // takes a value-type argument as a pointer to its raw data.
            object[] args = new object[info.GetParameters().Length];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = FromPtr((IntPtr)param[i]);
            }
            try
            {
                return ToPtr(info.Invoke(FromPtr(obj), args));
            }
            catch (TargetInvocationException e)
            {
                exc = ToPtr(e.InnerException);
                return IntPtr.Zero;
            }
        }

        public static IntPtr Il2CppObjectBaseToPtr(Il2CppObjectBase obj)
        {
            return obj == null ? IntPtr.Zero : obj.Pointer;
        }

        public static string Il2CppStringToManaged(IntPtr il2CppString)
        {
            return (string)FromPtr(il2CppString);
        }

        public static IntPtr ManagedStringToIl2Cpp(string str)
        {
            return ToPtr(str);
        }

        // a static field of a reference type: value is the object pointer itself on set, and where the pointer goes on get
        public static void il2cpp_field_static_get_value(IntPtr field, void* value)
        {
            *(IntPtr*)value = ToPtr(((FieldInfo)FromPtr(field)).GetValue(null));
        }

        public static void il2cpp_field_static_set_value(IntPtr field, void* value)
        {
            ((FieldInfo)FromPtr(field)).SetValue(null, FromPtr((IntPtr)value));
        }

        internal static IntPtr ToPtr(object obj)
        {
            return obj == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(obj));
        }

        internal static object FromPtr(IntPtr pointer)
        {
            return pointer == IntPtr.Zero ? null : GCHandle.FromIntPtr(pointer).Target;
        }
    }

    public class Il2CppException : Exception
    {
        private Il2CppException(string message) : base(message)
        {
        }

        public static void RaiseExceptionIfNecessary(IntPtr returnedException)
        {
            if (returnedException != IntPtr.Zero)
            {
                throw new Il2CppException(((Exception)IL2CPP.FromPtr(returnedException)).Message);
            }
        }
    }

    public static class Il2CppClassPointerStore<T>
    {
        public static IntPtr NativeClassPtr;
    }

    public abstract class Il2CppObjectBase
    {
        internal readonly IntPtr Pointer;

        protected Il2CppObjectBase(IntPtr pointer)
        {
            Pointer = pointer;
        }
    }

    // the metadata token of a method of the game's classes
    internal sealed class TokenAttribute : Attribute
    {
        public readonly int Token;

        public TokenAttribute(int token)
        {
            Token = token;
        }
    }
}
