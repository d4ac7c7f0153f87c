// Stands in for part of the Unity engine: the namespace UnityEngine.Audio, imported by the game but not otherwise used.
namespace UnityEngine.Audio
{
    // A namespace exists for `using` only when it holds a type.
    internal class AudioNamespace
    {
    }
}
