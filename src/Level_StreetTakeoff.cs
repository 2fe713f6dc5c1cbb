/*
 * Builds a two-step replay level: the player takes off from a marker placed on the street object,
 * then flies freely with no target, each step carrying its localized briefing and on-screen
 * message.
 */
using UnityEngine;

public class Level_StreetTakeoff : Level_Replay
{
	protected override void Awake()
	{
		base.Awake();
	
		BriefingText = Localization.Get("streettakeoffdesc");
		
		// The start marker is searched for under the "Street" object; a null result would throw
		// when its transform is read below.
		GameObject takeoff = Level.FindGO(GameObject.Find("Street"), "TakeoffTag");
		
		// Takeoff
		LevelStep_TakeOff stepTakeoff = new LevelStep_TakeOff();
		stepTakeoff.TargetName = "ARP1";
		stepTakeoff.TargetGO = GameObject.Find("Street");
		stepTakeoff.MessageBriefing = Localization.Get("msg_takeoff");
		stepTakeoff.Message = TextMessageEntity.CreateLocalized("msg_takeoff", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1);
		stepTakeoff.StartPosition = takeoff.transform.position;
		stepTakeoff.StartAngle = takeoff.transform.eulerAngles.y;
		stepTakeoff.Distance = 1000f;
		Steps.Add(stepTakeoff);
		
		// Free flight
		LevelStep_FreeFlight stepFreeFlight = new LevelStep_FreeFlight();
		stepFreeFlight.TargetName = string.Empty;
		stepFreeFlight.MessageBriefing = Localization.Get("msg_freeflight");
		stepFreeFlight.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1);
		Steps.Add(stepFreeFlight);
	}
}
