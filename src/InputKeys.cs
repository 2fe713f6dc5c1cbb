using UnityEngine;

/// <summary>
/// The keyboard keys of the flight controls.
/// </summary>
public static class InputKeys
{
	public static KeyCode KeyThrottleUp = KeyCode.W;
	public static KeyCode KeyThrottleDown = KeyCode.S;
	// Flaps up moves the flaps slider toward its top (fewer flaps), flaps down toward 40.
	public static KeyCode KeyFlapsUp = KeyCode.E;
	public static KeyCode KeyFlapsDown = KeyCode.Q;
	public static KeyCode KeyGear = KeyCode.G;
	// Held, full airbrake; pressed, it also fires the launch button.
	public static KeyCode KeyBrake = KeyCode.Space;
	public static KeyCode KeyRadar = KeyCode.R;
	public static KeyCode KeyVertical = KeyCode.V;
	public static KeyCode KeyWings = KeyCode.X;

	// The stick, read by InputManager when the input is the keyboard.
	public static KeyCode KeyStickForward = KeyCode.UpArrow;
	public static KeyCode KeyStickBack = KeyCode.DownArrow;
	public static KeyCode KeyStickLeft = KeyCode.LeftArrow;
	public static KeyCode KeyStickRight = KeyCode.RightArrow;
}
