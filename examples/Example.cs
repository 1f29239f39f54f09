/*
 * Logs a load message naming the calling class, then changes the tag to "[MyMod]" so the warning,
 * which carries a Player context, and the error after it bear that tag.
 */
#:project ../src/Toolbox/DDebug/DDebug.csproj
// A mod's code logging through the game's DDebug.
using Doozy;
using Il2CppInterop.Runtime;

DDebug.Log(new Il2CppSystem.Object(IL2CPP.ManagedStringToIl2Cpp("Mod loaded by " + DDebug.CurrentClass)));
DDebug.TAG = "[MyMod]";
UnityEngine.Object player = new UnityEngine.Object(IL2CPP.ManagedStringToIl2Cpp("Player"));
DDebug.LogWarning(new Il2CppSystem.Object(IL2CPP.ManagedStringToIl2Cpp("Low health")), player);
DDebug.LogError(new Il2CppSystem.Object(IL2CPP.ManagedStringToIl2Cpp("Save failed")));
