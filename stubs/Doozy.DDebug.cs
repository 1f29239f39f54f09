// Stands in for the game's compiled Doozy.DDebug (image DDebug.dll), held by the IL2CPP runtime stand-in under the
// metadata tokens that DDebug.cs names; its log lines go to standard output in place of Unity's console.
using System;
using System.Diagnostics;
using Il2CppInterop.Runtime;

namespace Doozy
{
    internal static class DDebug
    {
        public static string TAG = "[Doozy]";

        public static string SPACE = " ";

        // the first class on the stack that is neither this one, the runtime's, reflection's nor the DDebug wrapper
        [Token(100663297)]
        public static string get_CurrentClass()
        {
            foreach (StackFrame frame in new StackTrace().GetFrames())
            {
                Type type = frame.GetMethod()?.DeclaringType;
                if (type != null && type.FullName != "Doozy.DDebug" && type.Assembly != typeof(DDebug).Assembly && type.Assembly != typeof(object).Assembly)
                {
                    return type.Name;
                }
            }
            return null;
        }

        [Token(100663299)]
        public static void Log(object message)
        {
            Write("Log", message, null);
        }

        [Token(100663300)]
        public static void Log(object message, object context)
        {
            Write("Log", message, context);
        }

        [Token(100663301)]
        public static void LogWarning(object message)
        {
            Write("Warning", message, null);
        }

        [Token(100663302)]
        public static void LogWarning(object message, object context)
        {
            Write("Warning", message, context);
        }

        [Token(100663303)]
        public static void LogError(object message)
        {
            Write("Error", message, null);
        }

        [Token(100663304)]
        public static void LogError(object message, object context)
        {
            Write("Error", message, context);
        }

        private static void Write(string level, object message, object context)
        {
            Console.WriteLine(level + ": " + TAG + SPACE + (message ?? "Null") + (context == null ? "" : " (" + context + ")"));
        }
    }
}
