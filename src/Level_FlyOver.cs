/*
 * Starts a free-flight replay at a random point near a named target, facing toward it. Awake picks
 * an offset of up to 8000 units on X and Z and stores the start position and the heading to the
 * target. It then runs base setup and adds one free-flight step aimed at the target.
 */
using UnityEngine;

public class Level_FlyOver : Level_Replay {
    /// <summary>
    /// Must match the name of a scene object; otherwise GameObject.Find returns null and the first
    /// use of targetGO.transform throws.
    /// </summary>
    public string TargetName = string.Empty;

    protected override void Awake() {
        GameObject targetGO = GameObject.Find(TargetName);
        // The integer Random.Range gives offsets from -8000 to 7999, and the height is the
        // target's own. Example: a target at (1000, 50, 2000) with offsets -3000 and 500 gives a
        // start of (-2000, 50, 2500).
        Vector3 startPos = new Vector3(targetGO.transform.position.x + Random.Range(-8000, 8000), targetGO.transform.position.y, targetGO.transform.position.z + Random.Range(-8000, 8000));
        StartX = startPos.x;
        StartZ = startPos.z;
        // For that example, fromToX is 3000 and fromToZ is -500, which gives a heading of about
        // 99.5 degrees.
        var fromToX = targetGO.transform.position.x - startPos.x;
        var fromToZ = targetGO.transform.position.z - startPos.z;
        // Atan2(x, z) gives the heading from +Z toward +X, in degrees. For example, a target at
        // +X only gives 90.
        StartRotationY = Mathf.Atan2(fromToX, fromToZ) * Mathf.Rad2Deg;
        // The start values are assigned before base.Awake, so they are already set when it runs.
        base.Awake();

        BriefingText = Localization.Get("flyoverdesc");

        LevelStep_FreeFlight step_FreeFlight = new LevelStep_FreeFlight();
        step_FreeFlight.TargetName = TargetName;
        step_FreeFlight.TargetGO = GameObject.Find(TargetName);
        step_FreeFlight.MessageBriefing = Localization.Get("msg_freeflight");
        step_FreeFlight.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        Steps.Add(step_FreeFlight);
    }
}
