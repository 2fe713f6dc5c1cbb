using UnityEngine;

/// <summary>
/// Classe frame dati di un aereo.
/// </summary>
public class ObjectFrameAircraft : ObjectFrame
{
    /// <summary>
    /// Stato dell'aereo.
    /// </summary>
    public eAereoState StatoAereo;

    /// <summary>
    /// Valore corrispondente all'input di controllo,
    /// in orizzontale.
    /// </summary>
    public float AsseH;

    /// <summary>
    /// Valore corrispondente all'input di controllo,
    /// in verticale.
    /// </summary>
    public float AsseV;

    /// <summary>
    /// Valore della potenza erogata al motore.
    /// </summary>
    public float Potenza;

    public float Airbrake;

    /// <summary>
    /// Posizione del centro del gruppo della videocamera principale dell'oggetto.
    /// </summary>
    public Vector3 CameraGroupPosition;
    /// <summary>
    /// Rotazioni angolari del centro del gruppo della videocamera principale dell'oggetto.
    /// </summary>
    public Vector3 CameraGroupEulerAngles;

    /// <summary>
    /// Valore booleano che indica se l'aereo è in assetto verticale.
    /// </summary>
    public bool Vertical;

    /// <summary>
    /// Valore booleano che indica se l'aereo ha l'arpione visibile.
    /// </summary>
    public bool HookVisible;

    /// <summary>
    /// Valore booleano che indica la visibilità della sonda per rifornimento in volo.
    /// </summary>
    public bool RefuelVisible;

    /// <summary>
    /// Stato del carrello dell'aereo.
    /// </summary>
    public eGearState GearState;

    /// <summary>
    /// Valore booleano che indica che l'aereo è agganciato.
    /// </summary>
    public bool Agganciato;

    /// <summary>
    /// Angolo dei motori.
    /// </summary>
    public float EnginesAngle;
    /// <summary>
    /// Angolo delle ali.
    /// </summary>
    public float WingsAngle;
    public float Flaps;
}
