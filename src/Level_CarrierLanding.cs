/*
 * Sets up a two-step carrier replay: fly to the carrier, then land on it. Both steps target the
 * scene object named Carrier under the label CAR. The briefing text and the step messages are
 * localized strings looked up by key.
 */
using UnityEngine;

public class Level_CarrierLanding : Level_Replay {
    protected override void Awake() {
        base.Awake();

        BriefingText = Localization.Get("carrierlandingdesc");

        LevelStep_FlyTo step_FlyTo = new LevelStep_FlyTo();
        step_FlyTo.TargetGO = GameObject.Find("Carrier");
        step_FlyTo.TargetName = "CAR";
        step_FlyTo.MessageBriefing = Localization.Get("msg_flytocarrier");
        step_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        step_FlyTo.Distance = 3000f;
        step_FlyTo.AudioClipName = "flycarrier";
        Steps.Add(step_FlyTo);

        // Added after the approach leg. It makes its own GameObject.Find call, so both steps get
        // null if no object named Carrier exists.
        LevelStep_LandingCarrier step_LandingCarrier = new LevelStep_LandingCarrier();
        step_LandingCarrier.TargetGO = GameObject.Find("Carrier");
        step_LandingCarrier.TargetName = "CAR";
        step_LandingCarrier.MessageBriefing = Localization.Get("msg_landoncarrier");
        step_LandingCarrier.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        step_LandingCarrier.AudioClipName = "landcarrier";
        Steps.Add(step_LandingCarrier);
    }
}
