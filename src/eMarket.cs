using UnityEngine;

/// <summary>
/// The store the build is sold in (Master.Market); its lower-cased name goes into list URLs.
/// </summary>
public enum eMarket
{
    APPLE,
    GOOGLE,
    AMAZON,
    MAC
}
