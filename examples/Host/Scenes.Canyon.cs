// The host's stand-in for the Canyon scenario's scene (level2): where its world lies.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The canyon floor, 93.6 m above the sea north of the coast (z 14500), holds the airbases
    /// and the targets; the carrier lies offshore to the south. ARP1's runway runs through the spot
    /// where Level2_Mission02 starts the wingman facing south, and the player starts behind it.
    /// The wingman's loop starts between the runway's southern end and the carrier, so that it
    /// lies ahead of both of its starts (Level2_Mission01 launches it from the deck heading north),
    /// and runs low through the canyon to PLT, where the follow ends.
    /// </summary>
    static void LayCanyon(Transform root)
    {
        const float floor = 93.6f;
        // Moves the object at path below root (its children go with it) to a world position.
        Transform Place(string path, Vector3 position)
        {
            Transform t = root.Find(path);
            t.position = position;
            return t;
        }
        Ground(root, "Canyon", new Vector3(-3000, floor - 50, 26500), new Vector3(26000, 100, 24000), 13);
        // Turned round, ARP1 is landed on and taken off from southwards, from its northern end.
        Place("ARP1", new Vector3(-3890.6f, floor - 1, 17750)).eulerAngles = new Vector3(0, 180, 0);
        Place("ARP2", new Vector3(2000, floor - 1, 26000));
        Place("ARP3", new Vector3(-10000, floor - 1, 20000));
        // Level2_Mission05's own start: ARP3's northern end, facing the sea.
        Place(Master.SelectedLevelName + "(Clone)/TakeoffTag", new Vector3(-10000, floor, 21400)).eulerAngles = new Vector3(0, 180, 0);
        Place("Carrier", new Vector3(-3900, 0, 10500));
        Place("ReplayCameraTOWER", new Vector3(-3690, floor + 50, 18200));
        Place("ReplayCameraCARRIER", new Vector3(-3750, 40, 10400));
        Place("PLT", new Vector3(-3000, floor, 25000));
        Place("WP1", new Vector3(2000, floor, 34000));
        Place("CHP", new Vector3(7000, floor, 30000));
        Place("BRD2", new Vector3(-10000, floor, 26000));
        Place("JP1", new Vector3(-12000, floor, 31000));
        // From its take-off run (60) or its launch (100) the wingman settles at cruise speed.
        TrajectoryTrigger start = Place("F182Trajectory/P0", new Vector3(-3890, 140, 16000)).GetComponent<TrajectoryTrigger>();
        start.OverridesSpeed = true;
        start.TargetSpeed = 100;
        Place("F182Trajectory/P1", new Vector3(-8500, 140, 16000));
        Place("F182Trajectory/P2", new Vector3(-8500, 140, 22000));
        Place("F182Trajectory/P3", new Vector3(-3500, 140, 24500));
        Place(Master.SelectedLevelName + "(Clone)/Trajectory/TRJ260", new Vector3(-1000, 140, 20000));
    }
}
