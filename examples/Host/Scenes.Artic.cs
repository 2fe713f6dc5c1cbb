// The host's stand-in for the Artic scenario's scene (level3): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayArtic(Transform root)
    {
        // Its missions name no coordinates of their own: they fly the common world as it is (ARP1,
        // ARP2, WP1, SHP, the carrier, and the wingman's loop ahead of catapult 2 in Mission05).
    }
}
