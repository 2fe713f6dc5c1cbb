using UnityEngine;

/// <summary>
/// An aircraft of the catalogue. ID matches the model names in the menu and Master.Aircraft;
/// StoreItemID is the scenario pack that brings it (empty when free).
/// </summary>
public class AircraftItem
{
    public string ID;
    public string Name;
    public string Details;
    public string StoreItemID;
}
