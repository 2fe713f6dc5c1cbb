// The host's stand-in for the Vulcano scenario's scene (level5): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayVulcano(Transform root)
    {
        WingmanSquare(root, "SAM");
        // The field by LND where Level5_Mission06 lands and takes off again.
        Transform field = SceneBuilder.Child(root, "LND").transform;
        Ground(field, "Strip", field.position + new Vector3(0, -1, 0), new Vector3(60, 2, 3000), 13);
        // The radar plane comes up from the south past the waypoint WP1 as Level5_Mission04's
        // player arrives there from the carrier.
        SceneBuilder.Child(root, "767").transform.position = new Vector3(2700, 3000, -12000);
    }
}
