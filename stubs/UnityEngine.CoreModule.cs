// Stands in for UnityEngine.Object of the game's generated UnityEngine.CoreModule.
using System;

namespace UnityEngine
{
    public class Object : Il2CppSystem.Object
    {
        public Object(IntPtr pointer) : base(pointer)
        {
        }
    }
}
