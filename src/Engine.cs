using UnityEngine;

public class Engine : MonoBehaviour {

	/// <summary>
	/// Each table is indexed by (int)EngineState, so it must keep six entries in enum order;
	/// reordering EngineState breaks all of them.
	/// </summary>
	private float[] EngineStateMultiplier = {0f, 0f, 1.0f, 1.0f, 0f, 0f};
	private float[] EngineMinRotationMultiplier = {0f, 0.2f, 1.0f, 1.0f, 0f, 0f};
	/// <summary>
	/// Index 5 (Fired) also sets the temperature scale used by getCurrentTempFactor and
	/// getTempScale.
	/// </summary>
	private float[] EngineTempMultiplier = {0f, 1f, 1.0f, 4, 0f, 7};	//Non rompere questi valori
	private float[] EngineTempVelocity = {0.1f, 0.2f, 1f, 0.1f, 0.1f, 1f};

	private const float maxPSI = 0.6f; 
	private const float normalTemp = 120.0f;
	private const float limitTemp = 300.0f;

	private EngineState state = EngineState.Started;

	/// <summary>
	/// Stati del motore: usati per la potenza, la rotazione e la temperatura.
	/// La rotazione del motore è gestita interamente in script a mano.
	/// </summary>
	[HideInInspector]
	public enum EngineState {
		Off,
		Starting,
		Started,
		Inefficient,
		Broken,
		Fired
	}

	//setting del motore
	public Transform fan;		//la ventola che si deve girare
	public Vector3 axis = Vector3.forward;		//giusto il suo asse di rotazione
	public float maxRPM = 5000; // RPM al massimo della Power impostata all'inizio della partita
	public float minRPM = 1500; // RPM quando è spento
	public float balanceFactor;   //fattore di bilancio della potenza. E' settata da inspector. Il suo valore 
								//impatta tutto il sistema di bilanciamento del playeranimation. Deve essere sempre maggiore di 1 
								//se il motore che stiamo istanziando è sotto l'ala. E' minore di 1 se il motore è attaccato alla fusoliera
	public float currentTemp;	//temperatura al momento corrente del motore

	//questi game objects contengono il fumo e fiamme. Devono solo essere attivati/disattivati. 
	//Niente di più. Ci pensa da sè la ztech a creare i particelli e la scia.
	private GameObject FireEffect;
	private GameObject SmokeEffect;

	[HideInInspector]
	public float requestPower;	//la potenza richiesta al motore

	private float currentRotation;

	[HideInInspector]
	public float efficency = 1.0f;

	public void FireEngine()
	{
		// Each call toggles the fire, so a second call puts it out and returns the engine to
		// Started.
		FireEffect.SetActive(!FireEffect.activeSelf);
		// Efficiency stays zero even after the fire is put out; only BrokeEngine restores it.
		state = (FireEffect.activeSelf)?EngineState.Fired:EngineState.Started;
		efficency = 0;
	}

	public void BrokeEngine()
	{
		SmokeEffect.SetActive(!SmokeEffect.activeSelf);
		// Fire outranks smoke: while burning, the state stays Fired whatever the smoke does.
		state = (FireEffect.activeSelf)?EngineState.Fired:(SmokeEffect.activeSelf)?EngineState.Inefficient:EngineState.Started;
		// Toggling smoke off restores full efficiency, also undoing the zero left by FireEngine.
		efficency = SmokeEffect.activeSelf ? 0.3f : 1;
	}

	void Awake ()
	{
		// Both children must exist under these exact names, or Awake throws.
		FireEffect = transform.FindChild("Engine_Fire").gameObject;
		SmokeEffect = transform.FindChild("Engine_Smoke").gameObject;

	}

	public float getResultPower()
	{
		// Only Started and Inefficient give power; Off, Starting, Broken and Fired yield zero.
		return requestPower * efficency * EngineStateMultiplier[(int) state];
	}

	public float getCurrenOil()
	{
		return  efficency;
	}

	public float getCurrentPSI()
	{
		// Lost efficiency raises the reading: at efficiency 0.3 and full rotation this gives 0.6 +
		// 0.28 = 0.88.
		return (Mathf.Clamp01(currentRotation / maxRPM) * maxPSI + 0.39999998f*(1-efficency)) * EngineStateMultiplier[(int) state];
	}

	public float getCurrentTempFactor()
	{
		// Reads 1.0 at 840 degrees, the Fired goal temperature (120 * 7).
		return currentTemp / (normalTemp * EngineTempMultiplier[(int) EngineState.Fired]);
	}

	public float getTempScale()
	{
		return normalTemp * EngineTempMultiplier[(int) EngineState.Fired];
	}

	void Start () {

		currentRotation = minRPM;
	}

	void Update () {
		
		if(!fan) return;

		var tempGoal = normalTemp * EngineTempMultiplier[(int) state];
		// Low efficiency pushes the approach rate toward the state multiplier, so a burning engine
		// heats up up to seven times faster.
		currentTemp = Mathf.Lerp(currentTemp, tempGoal, Time.deltaTime * Mathf.Lerp( EngineTempMultiplier[(int) state], 1,  efficency));

		// At full request a Started engine aims at maxRPM + minRPM, e.g. 6500; Starting aims only
		// at 0.2 * minRPM.
		currentRotation = Mathf.Lerp(currentRotation, requestPower*EngineStateMultiplier[(int) state]*maxRPM + minRPM * EngineMinRotationMultiplier[(int) state] , Time.deltaTime);

		//Rotating RPM effect
		fan.Rotate(axis * Time.deltaTime * currentRotation * 60);

	}
}
