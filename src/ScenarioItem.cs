using UnityEngine;

/// <summary>
/// A scenario of the catalogue: its ID (also its localization key) and the scene it plays in.
/// </summary>
public class ScenarioItem
{
    public string ID;
    public string Level;
}
