// The host's stand-in for the Vulcano scenario's scene (level5): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    static void LayVulcano(Transform root)
    {
        // The volcano erupts from its crater; as the level opens it throws out rocks.
        Transform volcano = SceneBuilder.Add<ExplosionRandomTime>(root, "VLC").transform;
        SceneBuilder.Child(volcano, "Eruption").AddComponent<ParticleEmitter>().emit = false;
        var rubble = SceneBuilder.Child(volcano, "Rubble").AddComponent<RubbleCreater>();
        rubble.bits = Resources.Load<Rigidbody>("Scene/Rock");
        rubble.useUp = true;
        rubble.up = rubble.vel = 30;
        var smoke = rubble.gameObject.AddComponent<DestroyRubble>();
        smoke.particleEmitters = new[] { rubble.gameObject.AddComponent<ParticleEmitter>() };
        smoke.time = 5;
        WingmanSquare(root, "SAM");
        // The field by LND where Level5_Mission06 lands and takes off again.
        Transform field = SceneBuilder.Child(root, "LND").transform;
        Ground(field, "Strip", field.position + new Vector3(0, -1, 0), new Vector3(60, 2, 3000), 13);
        // The radar plane comes up from the south past the waypoint WP1 as Level5_Mission04's
        // player arrives there from the carrier.
        SceneBuilder.Child(root, "767").transform.position = new Vector3(2700, 3000, -12000);
    }
}
