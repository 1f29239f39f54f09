/*
 * Checks the DDebug logging calls by capturing what they write to standard output and comparing it
 * with exact expected lines. Messages and contexts are made from managed strings turned into
 * string pointers, then wrapped in the interop object types. Output redirects Console.Out around a
 * single logging action and then restores it. The tag test also changes shared static state and
 * puts it back afterwards.
 */
using System;
using System.IO;
using Il2CppInterop.Runtime;
using Xunit;

namespace Doozy.Tests
{
    // one class, so that the tests that capture standard output don't run in parallel
    public class DDebugTests
    {
        private static Il2CppSystem.Object Message(string text)
        {
            return new Il2CppSystem.Object(IL2CPP.ManagedStringToIl2Cpp(text));
        }

        private static UnityEngine.Object Context(string name)
        {
            return new UnityEngine.Object(IL2CPP.ManagedStringToIl2Cpp(name));
        }

        private static string Output(Action log)
        {
            TextWriter console = Console.Out;
            // A fixed "\n" line ending keeps the expected strings the same on every platform,
            // since Console.WriteLine would otherwise end lines with Environment.NewLine.
            StringWriter output = new StringWriter { NewLine = "\n" };
            Console.SetOut(output);
            try
            {
                log();
            }
            finally
            {
                // Restoring in finally keeps later tests and the runner from writing into this
                // buffer even when the logging call throws.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void LogWritesTheMessageWithAndWithoutContext()
        {
            // Each line is the level, a colon, the tag, the separator and the message text; with a
            // context, a space and the context's name in parentheses follow, so "Hello" with
            // "Player" gives "Log: [Doozy] Hello (Player)".
            Assert.Equal("Log: [Doozy] Hello\nLog: [Doozy] Hello (Player)\n",
                Output(() => { DDebug.Log(Message("Hello")); DDebug.Log(Message("Hello"), Context("Player")); }));
        }

        [Fact]
        public void LogWarningWritesAWarningWithAndWithoutContext()
        {
            Assert.Equal("Warning: [Doozy] Low health\nWarning: [Doozy] Low health (Player)\n",
                Output(() => { DDebug.LogWarning(Message("Low health")); DDebug.LogWarning(Message("Low health"), Context("Player")); }));
        }

        [Fact]
        public void LogErrorWritesAnErrorWithAndWithoutContext()
        {
            Assert.Equal("Error: [Doozy] Save failed\nError: [Doozy] Save failed (Player)\n",
                Output(() => { DDebug.LogError(Message("Save failed")); DDebug.LogError(Message("Save failed"), Context("Player")); }));
        }

        [Fact]
        public void CurrentClassNamesTheCallingClass()
        {
            // The expected value is the name of the class whose method reads CurrentClass, which
            // here is this test class.
            Assert.Equal(nameof(DDebugTests), DDebug.CurrentClass);
        }

        [Fact]
        public void TagAndSpaceAreSetReadBackAndUsedByTheNextLine()
        {
            // TAG and SPACE are static and shared by every test, so their values are saved before
            // being changed.
            string tag = DDebug.TAG;
            string space = DDebug.SPACE;
            try
            {
                DDebug.TAG = "[Mod]";
                DDebug.SPACE = " - ";
                Assert.Equal("[Mod]", DDebug.TAG);
                Assert.Equal(" - ", DDebug.SPACE);
                // The separator is placed between the tag and the message as given, so " - "
                // yields "[Mod] - Hello".
                Assert.Equal("Log: [Mod] - Hello\n", Output(() => DDebug.Log(Message("Hello"))));
            }
            finally
            {
                // Putting the defaults back keeps the other tests, which expect "[Doozy]" and a
                // single space, passing in any order.
                DDebug.TAG = tag;
                DDebug.SPACE = space;
            }
        }
    }
}
