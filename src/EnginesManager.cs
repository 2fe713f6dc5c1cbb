/*
 * Finds every Engine under this object on Awake and combines them into aircraft-wide power
 * figures, or sets the same requested power on all of them.
 */
using UnityEngine;

public class EnginesManager : MonoBehaviour {

	public struct EnginePowerResult
	{
		public float powerFactor;
		public float powerBalance;
	}

	Engine[] engines;

	void Awake()
	{
		engines = GetComponentsInChildren<Engine>();
	}

	public EnginePowerResult getPowerFactor()
	{
		EnginePowerResult enginePR = new EnginePowerResult();

		enginePR.powerFactor = 0.0f;
		enginePR.powerBalance = 0.0f;

		// With no fuel left, both result fields stay at zero.
		if(Level.ActiveLevel.ActiveAircraft.FuelLeft > 0)
		{
			foreach(Engine engine in engines)
			{
				float power = engine.getResultPower();
				// The balance is a weighted sum and is not averaged, unlike powerFactor.
				enginePR.powerBalance += engine.balanceFactor * power;
				enginePR.powerFactor += power;
			}
			// For two engines giving 0.8 and 0.4, powerFactor is 0.6.
			enginePR.powerFactor /= engines.Length;
		}

		return enginePR;
	}

	public float getAveragePowerRequested()
	{
		float powerRequested = 0.0f;
		foreach(Engine engine in engines)
		{
			powerRequested += engine.requestPower;
		}
		powerRequested /= engines.Length;

		return powerRequested;
	}

	//FI: Forza Impostazione Potenza
	public void setAveragePowerRequested(float requestPower)
	{
		foreach(Engine engine in engines)
		{
			// Every engine receives the same request, whatever its balanceFactor.
			engine.requestPower = requestPower;

		}
	}

	public Engine this[int key]
	{
		get {return engines[key]; }
	}
}
