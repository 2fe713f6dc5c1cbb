/// <summary>Called by TimeDestroyer when its object is destroyed.</summary>
public delegate void OnDestroyed ();
