/// <summary>
/// Sets up a replay with a single free-flight step that, unlike the other levels, has no target
/// name or target object assigned.
/// </summary>
public class Level_FreeFlight : Level_Replay {
    protected override void Awake() {
        base.Awake();

        BriefingText = Localization.Get("msg_freeflight");

        LevelStep_FreeFlight step_FreeFlight = new LevelStep_FreeFlight();
        step_FreeFlight.MessageBriefing = Localization.Get("msg_freeflight");
        step_FreeFlight.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        Steps.Add(step_FreeFlight);
    }
}
