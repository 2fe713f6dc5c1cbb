/*
 * Scenario page driven by CheckActive. If the scenario is Training or appears in
 * Master.ScenariosAvailable, it re-runs OnEnable on every BaseBox below it, inactive ones
 * included, so each box refreshes its lock state. Otherwise it disables the UIButton on each of
 * its six button objects.
 */
using UnityEngine;
using System.Linq;

public class ScenarioMenu : MonoBehaviour
{
	public string ScenarioID;
	
	public GameObject Btn1;
	public GameObject Btn2;
	public GameObject Btn3;
	public GameObject Btn4;
	public GameObject Btn5;
	public GameObject Btn6;
	
	public void CheckActive()
	{
		if (ScenarioID == "Training" || Master.ScenariosAvailable.Any(a => a.ID == ScenarioID))
		{
			foreach(BaseBox box in GetComponentsInChildren<BaseBox>(true))
			{
				box.OnEnable();
			}
		}
		else
		{
			Btn1.GetComponent<UIButton>().isEnabled = false;
			Btn2.GetComponent<UIButton>().isEnabled = false;
			Btn3.GetComponent<UIButton>().isEnabled = false;
			Btn4.GetComponent<UIButton>().isEnabled = false;
			Btn5.GetComponent<UIButton>().isEnabled = false;
			Btn6.GetComponent<UIButton>().isEnabled = false;
		}
	}
}
