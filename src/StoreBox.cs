using UnityEngine;

/// <summary>
/// A store entry (prefab Menu/StoreItem): shows a scenario pack or bundle with its localized
/// title and text; a click on the entry asks StoreManager to buy it.
/// </summary>
public class StoreBox : MonoBehaviour
{
    public UILabel LblTitle;
    public UILabel LblDescription;

    private string productID = string.Empty;

    /// <summary>
    /// The title's key is the product ID ("Canyon", "CanyonArtic"), or "fullversion" for the
    /// full-version bundle; the text's key is the lower-cased title key + "desc" ("canyondesc").
    /// </summary>
    public void LoadItem(string productID, bool isBundle)
    {
        this.productID = productID;
        string key = isBundle ? "fullversion" : productID;
        LblTitle.text = Localization.Get(key);
        LblDescription.text = Localization.Get(key.ToLower() + "desc");
    }

    /// <summary>
    /// NGUI click on the entry's own button.
    /// </summary>
    void OnClick()
    {
        StoreManager.instance.PurchaseProduct(productID);
    }
}
