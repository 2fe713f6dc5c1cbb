using UnityEngine;

public enum EasingType
{
	Quadratic
}

/// <summary>
/// Easing curves on 0..1. EaseIn bends the value toward 0 (0.5 gives 0.25 with Quadratic); EaseOut
/// is its inverse, so EaseOut(EaseIn(x)) is x again.
/// </summary>
public static class Easing
{
	public static float EaseIn(float linearStep, EasingType type)
	{
		return Mathf.Pow(linearStep, Power(type));
	}

	public static float EaseOut(float linearStep, EasingType type)
	{
		return Mathf.Pow(linearStep, 1f / Power(type));
	}

	private static float Power(EasingType type)
	{
		switch (type)
		{
			case EasingType.Quadratic:
			default:
				return 2f;
		}
	}
}
