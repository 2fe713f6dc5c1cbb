using UnityEngine;

/// <summary>
/// Shows one scenario of a menu at a time. The shown scenario's ID is stored under the
/// "Scenario" pref, which the campaign and free-flight views play; a stored ID this slide does
/// not hold falls back to its first scenario.
/// </summary>
public class SlideScenario : MonoBehaviour
{
    public ScenarioMenu[] Scenarios;

    private int current;

    void OnEnable()
    {
        string id = PlayerPrefs.GetString("Scenario", "Islands");
        int index = 0;
        for (int i = 0; i < Scenarios.Length; i++)
        {
            if (Scenarios[i].ScenarioID == id)
            {
                index = i;
            }
        }
        Show(index);
    }

    public void Next()
    {
        Show((current + 1) % Scenarios.Length);
    }

    public void Previous()
    {
        Show((current + Scenarios.Length - 1) % Scenarios.Length);
    }

    private void Show(int index)
    {
        current = index;
        for (int i = 0; i < Scenarios.Length; i++)
        {
            Scenarios[i].gameObject.SetActive(i == current);
        }
        PlayerPrefs.SetString("Scenario", Scenarios[current].ScenarioID);
        Scenarios[current].CheckActive();
    }
}
