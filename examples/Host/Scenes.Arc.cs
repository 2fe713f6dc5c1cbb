// The host's stand-in for the Arc scenario's scene (level4): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayArc(Transform root)
    {
        WingmanSquare(root, "BNK");
        // The radar plane keeps pace with its escort: Level4_Mission01 gives it 250 m/s, about
        // the A7's top speed.
        SceneBuilder.Child(root, "F182").GetComponent<TrajectoryControllerAircraft>().SimplifyFollow = true;
        // "Street", the apron before the hangar HAN: the take-off from the hangar starts on it.
        SceneBuilder.Child(root, "Street").transform.position = SceneBuilder.Child(root, "HAN").transform.position + new Vector3(0, -1, 1400);
    }

    /// <summary>
    /// The wingman's loop of the Arc and Vulcano scenes: a square north-west of the carrier, wide
    /// enough for the controller's 1.4 km turns, flown anticlockwise from P3 north to P0 and back
    /// to P3 (FollowCompleted), then on through TRJ260. A wingman that waits for the player (its
    /// level sends it to P0 when the follow begins) waits on P3 facing P0, with the player coming up
    /// behind it; one launched from the carrier climbs to P0 clear of P3. The target it leads the
    /// player to lies just past P3.
    /// </summary>
    static void WingmanSquare(Transform root, string target)
    {
        Transform loop = SceneBuilder.Child(root, "F182Trajectory").transform;
        for (int i = 0; i < 4; i++)
        {
            loop.GetChild(i).position = new Vector3(i == 1 || i == 2 ? -5200 : -2000, 150, i < 2 ? 27200 : 24000);
        }
        loop.GetChild(3).GetComponent<TrajectoryTrigger>().NextTarget.position = new Vector3(1200, 150, 24000);
        SceneBuilder.Child(root, target).transform.position = new Vector3(500, 0, 24000);
        // The second airbase, where the radar plane's escorts land.
        SceneBuilder.Child(root, "ARP2").transform.position = new Vector3(6000, -1, 21000);
    }
}
