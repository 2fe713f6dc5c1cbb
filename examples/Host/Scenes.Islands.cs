// The host's stand-in for the Islands scenario's scene (level1): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayIslands(Transform root)
    {
        // The main airbase lies north of the carrier, where Level1_Mission02's wingman starts
        // (1287, 156.7, 14959) heading 180: its runway runs south, from the take-off point at its
        // northern end towards the wingman.
        Transform airbase = root.FindChild("ARP1");
        airbase.position = new Vector3(1287, -1, 17500);
        airbase.eulerAngles = new Vector3(0, 180, 0);
    }
}
