// Stands in for Il2CppSystem.Object of the game's generated Il2Cppmscorlib.
using System;
using Il2CppInterop.Runtime;

namespace Il2CppSystem
{
    public class Object : Il2CppObjectBase
    {
        public Object(IntPtr pointer) : base(pointer)
        {
        }
    }
}
