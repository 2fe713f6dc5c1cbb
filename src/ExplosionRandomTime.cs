/*
 * Sets off explosions at random intervals between MinElapsed and MaxElapsed seconds. Each
 * explosion records a replay event, bursts every child particle emitter and calls Collisione on
 * the active aircraft if it is within 500 units. In replay, InitReplay cancels the live schedule,
 * and explosions come only from frames that carry the "explosion" event. Separately, while playing
 * live within 3000 units of the aircraft, FailureTime counts down, and on expiry failure sets fuel
 * to -1, refreshes the fuel gauges and posts a message and a radio call.
 */
using UnityEngine;

public class ExplosionRandomTime : ReplayObject
{
    bool didfailure = false;
    public float FailureTime = 20;
    public float MinElapsed = 1f;
    public float MaxElapsed = 15f;

    protected override void Start()
    {
        base.Start();

        Invoke("Explosion", Random.Range(MinElapsed, MaxElapsed));
    }

    void Explosion()
    {
        AddPendingReplayEvents("explosion");

        if (Vector3.Distance(transform.position, Level.ActiveLevel.ActiveAircraft.transform.position)<500f)
            Level.ActiveLevel.ActiveAircraft.Collisione(string.Empty);

        ParticleEmitter[] emitters = GetComponentsInChildren<ParticleEmitter>();

        foreach (ParticleEmitter e in emitters)
            e.Emit();

        // In replay, recorded frames trigger each explosion, so no new one is scheduled here.
        if (!Master.Replay)
            Invoke("Explosion", Random.Range(MinElapsed, MaxElapsed));
    }

    public override void InitReplay(ObjectFrame Frame)
    {
        // Stops pending live explosions so that only recorded events fire during replay.
        CancelInvoke();
    }

    public override void SetReplayFrame(ObjectFrame Frame)
    {
        if (Frame.Events.Contains("explosion"))
            Explosion();
    }

    void Update()
    {
        if (Master.GameState==eGameState.PLAYING && !Master.Replay &&
            Vector3.Distance(transform.position, Level.ActiveLevel.ActiveAircraft.transform.position) < 3000f)
        {
            FailureTime -= Time.deltaTime;

            if (FailureTime < 0)
                failure();
        }
    }

    void failure()
    {
        // Update keeps calling failure once the timer is negative, so this flag limits the fuel,
        // gauge, message and audio changes to the first call.
        if (!didfailure)
        {
            didfailure = true;
            Level.ActiveLevel.ActiveAircraft.FuelLeft = -1;
            GUIFuel[] fs = Level.ActiveLevel.Gui.GetComponentsInChildren<GUIFuel>();

            foreach (GUIFuel f in fs)
                f.UpdateImmediate();

            Level.ActiveLevel.GUIMessage.DisplayMessage(Localization.Get("msg_vulcanofailure"), 8);

            Level.ActiveLevel.Gui.GetComponentInChildren<AudioRadio>().AddAudioMessage("failure");
        }
    }
}
