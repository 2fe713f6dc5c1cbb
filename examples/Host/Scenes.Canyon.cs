// The host's stand-in for the Canyon scenario's scene (level2): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayCanyon(Transform root)
    {
    }
}
