// The host's stand-in for the Islands scenario's scene (level1): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayIslands(Transform root)
    {
    }
}
