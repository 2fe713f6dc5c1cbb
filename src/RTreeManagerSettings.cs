using UnityEngine;

/// <summary>
/// Tree imposter pool size and the distance past which imposters are given back, by quality
/// level (0 = fastest: no imposters).
/// </summary>
public static class RTreeManagerSettings
{
	static readonly int[] poolSizes = { 0, 100, 200, 400, 700, 1000 };
	static readonly float[] offDistances = { 1500, 2000, 2500, 3000, 3500, 4000 };

	public static int TreesPoolSize {
		get { return poolSizes [level (poolSizes.Length)]; }
	}

	public static float OffDistance {
		get { return offDistances [level (offDistances.Length)]; }
	}

	static int level (int count)
	{
		return Mathf.Clamp (QualitySettings.GetQualityLevel (), 0, count - 1);
	}
}
