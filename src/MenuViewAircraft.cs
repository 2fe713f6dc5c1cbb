/*
 * Shows the selected aircraft on the aircraft screen with its name, details and matching 3D model.
 * When that aircraft is not yet available it also shows a store button, which passes its store
 * item to the "More" view through static fields.
 */
using UnityEngine;
using System.Linq;

public class MenuViewAircraft : MenuView 
{
	public UILabel LblAircraftTitle;
	public UILabel LblAircraftDetails;
	public GameObject[] Aircrafts;
	public GameObject BtnStore;
	
	public override void InitView()
	{
		base.InitView();
		
		Main.GetComponentInChildren<RotateAR1>().Reset();
		Main.GetComponentInChildren<RotateAR1>().transform.localEulerAngles = new Vector3(0,90,0);
		
		// Master.Aircraft must match an ID in Master.Aircrafts, otherwise First throws.
		var selAircraft = Master.Aircrafts.First(a=>a.ID==Master.Aircraft);
		LblAircraftTitle.text = selAircraft.Name;
		LblAircraftDetails.text = selAircraft.Details;
		
		foreach (var go in Aircrafts)
		{
			go.SetActive(selAircraft.ID==go.name);
		}
		
		if (!Master.AircraftsAvailable.Any(a=>a.ID==Master.Aircraft))
		{
			BtnStore.SetActive(true);
		}
		else{
			BtnStore.SetActive(false);
		}
	}
	
	public void Home()
	{
		MenuMaster.instance.LoadView("Home");
	}
	
	public void StoreClick()
	{
		var selAircraft = Master.Aircrafts.First(a=>a.ID==Master.Aircraft);
		
		MenuViewMore.SourceMenu = "Aircraft";
		MenuViewMore.ProductID = selAircraft.StoreItemID;
		
		MenuMaster.instance.LoadView("More");
	}
}
