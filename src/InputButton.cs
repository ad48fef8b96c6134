using UnityEngine;

// An on-screen button; the UI's pointer events call OnPointerDown and OnPointerUp.
public class InputButton : MonoBehaviour {
	public InputManager.ButtonState CurrentState;

	public void OnPointerDown()
	{
		CurrentState = InputManager.ButtonState.PressedDown;
	}

	public void OnPointerUp()
	{
		CurrentState = InputManager.ButtonState.Released;
	}

	// Once every Update of the frame has seen the press or release.
	void LateUpdate()
	{
		if (CurrentState == InputManager.ButtonState.PressedDown) {
			CurrentState = InputManager.ButtonState.Held;
		} else if (CurrentState == InputManager.ButtonState.Released) {
			CurrentState = InputManager.ButtonState.None;
		}
	}
}
