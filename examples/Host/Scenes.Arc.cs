// The host's stand-in for the Arc scenario's scene (level4): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayArc(Transform root)
    {
    }
}
