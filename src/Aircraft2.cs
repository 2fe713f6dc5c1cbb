using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Classe rappresentante un aereo.
/// </summary>
public class Aircraft2 : ReplayObject
{
    /// <summary>
    /// Stato dell'aereo.
    /// </summary>
    public eGearState LandingGearState;
    public eAereoState Stato;

    #region Parti Statiche
    public GameObject[] GearsGo;
    public GameObject Smoke;
    public GameObject BurnDx;
    public GameObject BurnSx;
    #endregion

    protected float localDeltaTime;
    private float lastTime;

    /// <summary>
    /// Ricezione di chiamata all'avvio dello script.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        // Fuori dalla replay eseguo quanto segue
        if (!Master.Replay)
        {
            // Gravity is turned off only in live play; during a replay the transform is driven
            // straight from recorded frames.
            rigidbody.useGravity = false;

            // In base allo stato del carrello lo imposto sui parametri corretti
            switch (LandingGearState)
            {
                // The in-transit states are snapped to their end state, so the gear objects are
                // either all shown or all hidden.
                case eGearState.TODOWN:
                case eGearState.DOWN:
                    foreach (GameObject go in GearsGo)
                        go.SetActive(true);
                    break;
                case eGearState.UP:
                case eGearState.TOUP:
                    foreach (GameObject go in GearsGo)
                        go.SetActive(false);
                    break;
            }

            // Live play always starts in flight, whatever state was set in the editor.
            Stato = eAereoState.INVOLO;
        }
    }

    public void GearUp()
    {
        foreach (GameObject go in GearsGo)
            go.SetActive(false);
        LandingGearState = eGearState.UP;
    }

    public void GearDown()
    {
        foreach (GameObject go in GearsGo)
            go.SetActive(true);
        LandingGearState = eGearState.DOWN;
    }


    public void Failure()
    {
        // The state is set before the smoke, so it changes even when no smoke object is assigned.
        Stato = eAereoState.ESPLOSO;
        if (Smoke != null && Smoke.particleSystem != null)
            Smoke.particleSystem.Play();
    }

    public void Parachute(float Delay)
    {
        StartCoroutine(parachute(Delay));
    }

    public IEnumerator parachute(float Delay)
    {
        // The position is taken now, so the parachute appears where the aircraft was when called,
        // not where it is after the delay.
        Vector3 pos = transform.position;
        yield return new WaitForSeconds(Delay);
        Instantiate(Resources.Load("Elements/Parachute"), pos, Quaternion.identity);
    }

    /// <summary>
    /// Operazioni di record del frame di gioco.
    /// </summary>
    /// <returns>Il frame creato via codice.</returns>
    public override ObjectFrame RecordReplayFrame()
    {
        ObjectFrameAircraft frame = new ObjectFrameAircraft();
        // Pending events move into this frame and are cleared, so each event is stored in exactly
        // one frame.
        frame.Events = PendingReplayEvents;
        PendingReplayEvents = string.Empty;
        // Recorded power is 100 if either flame is visible and 90 otherwise; playback treats
        // exactly 100 as flames on and anything below as flames off.
        if ((BurnDx != null && BurnDx.activeSelf) || (BurnSx != null && BurnSx.activeSelf))
            frame.Potenza = 100f;
        else
            frame.Potenza = 90f;
        frame.Position = transform.position;
        // The roll is read from the first child rather than the root, because playback restores
        // root pitch and yaw with zero roll and puts the roll back on that child.
        frame.EulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.GetChild(0).localEulerAngles.z);
        frame.GearState = LandingGearState;
        frame.StatoAereo = Stato;
        return frame;
    }

    /// <summary>
    /// Imposta l'accensione dei fuochi di attivazione.
    /// </summary>
    public void SetBurnsOn()
    {
        if (BurnDx != null)
            BurnDx.SetActive(true);
        if (BurnSx != null)
            BurnSx.SetActive(true);
    }

    /// <summary>
    /// Imposta lo spegnimento dei fuochi di attivazione.
    /// </summary>
    public void SetBurnsOff()
    {
        if (BurnDx != null)
            BurnDx.SetActive(false);
        if (BurnSx != null)
            BurnSx.SetActive(false);
    }

    public void FixedUpdate()
    {
        // While a flame is shown it gets a random roll each physics step, which makes it flicker.
        if (BurnDx != null && BurnDx.activeSelf)
            BurnDx.transform.localEulerAngles = new Vector3(UnityEngine.Random.Range(0, 360), 0, 0);
        if (BurnSx != null && BurnSx.activeSelf)
            BurnSx.transform.localEulerAngles = new Vector3(UnityEngine.Random.Range(0, 360), 0, 0);
    }

    /// <summary>
    /// Operazioni di inizializzazione della replay.
    /// </summary>
    /// <param name="Frame">Frame da usare per l'inizializzazione, precedentemente registrato.</param>
    public override void InitReplay(ObjectFrame Frame)
    {
        // The cast gives null for a frame of another type, and the next line then fails on it.
        ObjectFrameAircraft frame = Frame as ObjectFrameAircraft;
        transform.position = frame.Position;
        transform.eulerAngles = new Vector3(frame.EulerAngles.x, frame.EulerAngles.y, 0);
        // The child is always set with a yaw of 180 plus the recorded roll, matching where
        // RecordReplayFrame reads the roll.
        transform.GetChild(0).localEulerAngles = new Vector3(0, 180, frame.EulerAngles.z);
        if (frame.Potenza == 100f)
            if (BurnDx != null)
                if (!BurnDx.activeSelf)
                    SetBurnsOn();
        if (frame.Potenza < 100f)
            if (BurnSx != null)
                if (BurnSx.activeSelf)
                    SetBurnsOff();
        // se il carrello è down
        if (frame.GearState == eGearState.DOWN)
        {
            // lo imposto down
            foreach (GameObject go in GearsGo)
                go.SetActive(true);
            LandingGearState = eGearState.DOWN;
        }
        // altrimenti
        else if (frame.GearState == eGearState.UP)
        {
            // lo imposto up
            foreach (GameObject go in GearsGo)
                go.SetActive(false);
            LandingGearState = eGearState.UP;
        }
        // se l'aereo non è esploso
        if (frame.StatoAereo != eAereoState.ESPLOSO)
        {
            // spengo la fumata nera
            if (Smoke != null && Smoke.particleSystem != null)
                Smoke.particleSystem.Stop();
        }
        // se l'aereo è esploso
        else
        {
            // accendo la fumata nera
            if (Smoke != null && Smoke.particleSystem != null)
                Smoke.particleSystem.Play();
        }
        // imposto lo stato dell'aereo
        Stato = frame.StatoAereo;
    }

    /// <summary>
    /// Operazioni di aggiornamento del frame della replay.
    /// </summary>
    /// <param name="Frame">Frame da aggiornare.</param>
    public override void SetReplayFrame(ObjectFrame Frame)
    {
        ObjectFrameAircraft frame = Frame as ObjectFrameAircraft;
        // Time since the previous playback frame, measured on level time rather than
        // Time.deltaTime, so it follows how often frames are applied.
        localDeltaTime = Time.timeSinceLevelLoad - lastTime;
        lastTime = Time.timeSinceLevelLoad;
        // Only the right flame is checked before switching on and only the left before switching
        // off, so the two are assumed to stay in step.
        if (frame.Potenza == 100f)
            if (BurnDx != null)
                if (!BurnDx.activeSelf)
                    SetBurnsOn();
        if (frame.Potenza < 100f)
            if (BurnSx != null)
                if (BurnSx.activeSelf)
                    SetBurnsOff();
        // imposto posizione e rotazione del velivolo
        transform.position = frame.Position;
        transform.eulerAngles = new Vector3(frame.EulerAngles.x, frame.EulerAngles.y, 0);
        transform.GetChild(0).localEulerAngles = new Vector3(0, 180, frame.EulerAngles.z);
        // se il carrello è passato a -> down
        if (frame.GearState == eGearState.DOWN && LandingGearState != eGearState.DOWN)
            GearDown();
        // altrimenti se è up
        else if (frame.GearState == eGearState.UP && LandingGearState != eGearState.UP)
            GearUp();
        LandingGearState = frame.GearState;
        // se l'aereo non era esploso e ora lo è
        if (Stato != eAereoState.ESPLOSO && frame.StatoAereo == eAereoState.ESPLOSO)
            Failure();
    }
}
