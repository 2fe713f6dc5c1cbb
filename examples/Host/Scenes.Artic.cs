// The host's stand-in for the Artic scenario's scene (level3): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayArtic(Transform root)
    {
    }
}
