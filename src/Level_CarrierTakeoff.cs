/*
 * Sets up a two-step carrier replay: take off from the object named Carrier, then switch to free
 * flight with the carrier still set as the target. The briefing and the messages come from
 * localization keys.
 */
using UnityEngine;

public class Level_CarrierTakeoff : Level_Replay {
    protected override void Awake() {
        base.Awake();

        BriefingText = Localization.Get("carriertakeoffdesc");

        LevelStep_TakeOffCarrier step_TakeOffCarrier = new LevelStep_TakeOffCarrier();
        step_TakeOffCarrier.TargetName = "CAR";
        step_TakeOffCarrier.TargetGO = GameObject.Find("Carrier");
        step_TakeOffCarrier.Distance = 1000f;
        step_TakeOffCarrier.MessageBriefing = Localization.Get("msg_takeoffcarrier");
        step_TakeOffCarrier.Message = TextMessageEntity.CreateLocalized("msg_takeoffcarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        Steps.Add(step_TakeOffCarrier);

        // Added after the takeoff step with the same target name and object, but with no Distance
        // set.
        LevelStep_FreeFlight step_FreeFlight = new LevelStep_FreeFlight();
        step_FreeFlight.TargetName = "CAR";
        step_FreeFlight.TargetGO = GameObject.Find("Carrier");
        step_FreeFlight.MessageBriefing = Localization.Get("msg_freeflight");
        step_FreeFlight.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        Steps.Add(step_FreeFlight);
    }
}
