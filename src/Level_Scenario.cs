/*
 * Free-flight level: after the base setup and a FindGO lookup on ARP1 whose result is discarded,
 * it adds one plain LevelStep with an empty target name and the free-flight message.
 */
using UnityEngine;

public class Level_Scenario : Level
{
    protected override void Awake()
    {
        base.Awake();
        FindGO(GameObject.Find("ARP1"), "TakeoffTag");

        LevelStep addStep = new LevelStep();
        addStep.TargetName = string.Empty;
        addStep.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1,
                                                            TextMessageEntity.MessageUrgency.Normal
                                                            , 1f, -1f);
        Steps.Add(addStep);
    }
}
