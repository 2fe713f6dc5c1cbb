using UnityEngine;

/// <summary>
/// Quality choices that follow QualitySettings' level (0 fastest .. 5 fantastic).
/// </summary>
public static class QualitySet
{
    /// <summary>
    /// Hard realtime shadows from level 3 (Good) up.
    /// </summary>
    public static bool RealtimeShadows
    {
        get { return QualitySettings.GetQualityLevel() >= 3; }
    }

    /// <summary>
    /// Material set Quality_0 for levels 0-1, Quality_1 for 2-3, Quality_2 for 4-5.
    /// </summary>
    public static int MaterialsLevel
    {
        get { return QualitySettings.GetQualityLevel() / 2; }
    }

    /// <summary>
    /// 0 (projector shadow) below level 2, 1 (HD blob shadow) from level 2 up.
    /// </summary>
    public static int BlobShadowLevel
    {
        get { return QualitySettings.GetQualityLevel() < 2 ? 0 : 1; }
    }
}
