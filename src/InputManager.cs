/*
 * Gives other scripts one static reference, set in Awake, to the four on-screen buttons and their
 * shared ButtonState.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	public static InputManager manager;

	public InputButton btnA;
	public InputButton btnD;
	public InputButton btnSwap;
	public InputButton btnW;

	void Awake()
	{
		manager = this;
	}

	public enum ButtonState {
		None = 0,
		PressedDown = 1,
		Released = 2,
		Held = 3,
	}
}
