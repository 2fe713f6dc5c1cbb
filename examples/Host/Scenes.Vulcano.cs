// The host's stand-in for the Vulcano scenario's scene (level5): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayVulcano(Transform root)
    {
    }
}
