/*
 * Drives a one-time tutorial by showing the step objects in order as the player moves, swaps, uses
 * the W button and brings the counters on KCblueText to zero. The tutorial key in PlayerPrefs is 1
 * while the tutorial runs and 2 once it is finished. Start hides the swap and W buttons during the
 * tutorial, and Update reveals them as the steps are reached.
 */
using UnityEngine;

public class Tutorial01 : MonoBehaviour {
	public static Tutorial01 Instance;

	public GameObject[] step;
	/// <summary>
	/// Each flag makes its step change happen once, even while a button stays held over many
	/// frames. All flags start false in every scene.
	/// </summary>
	private bool endstep1,endstep2,endstep3,endstep4,endstep5;

	void Awake()
	{
		Instance = this;
	}

	void Start () {
		endstep1 = false;
		endstep2 = false;
		endstep3 = false;
		endstep4 = false;
		endstep5 = false;
		// A first run stores 1, so the tutorial begins.
		if (!PlayerPrefs.HasKey ("tutorial")) {
			PlayerPrefs.SetInt ("tutorial", 1);
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.GetInt ("tutorial") == 1) {
			step [0].SetActive (true);
			InputManager.manager.btnSwap.gameObject.SetActive (false);
			InputManager.manager.btnW.gameObject.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("tutorial") == 2) {
			step [0].SetActive (false);
			InputManager.manager.btnSwap.gameObject.SetActive (true);
			InputManager.manager.btnW.gameObject.SetActive (true);
		}
	}

	void Update () {
		// Nothing runs once the key is 2; step five sets that value, so later scenes skip the
		// tutorial.
		if (PlayerPrefs.GetInt ("tutorial") == 1) {
			if (InputManager.manager.btnA.CurrentState == InputManager.ButtonState.Held || InputManager.manager.btnA.CurrentState == InputManager.ButtonState.PressedDown
				|| InputManager.manager.btnD.CurrentState == InputManager.ButtonState.Held || InputManager.manager.btnD.CurrentState == InputManager.ButtonState.PressedDown) {
				if (!endstep1) {
					step [0].SetActive (false);
					step [1].SetActive (true);
					endstep1 = true;
				}
			}
			if (KCblueText.Instance.kcBl == 0 || KCblueText.Instance.kcRe == 0) {
				if (!endstep2) {
					step [1].SetActive (false);
					step [2].SetActive (true);
					endstep2 = true;
					InputManager.manager.btnSwap.gameObject.SetActive (true);
				}
			} 
			if (InputManager.manager.btnSwap.CurrentState == InputManager.ButtonState.Held || InputManager.manager.btnSwap.CurrentState == InputManager.ButtonState.PressedDown) {
				// Requiring endstep2 keeps this step from firing before the swap button has been
				// shown.
				if ( !endstep3 && endstep2) {
					step [2].SetActive (false);
					step [3].SetActive (true);
					endstep3 = true;
					InputManager.manager.btnW.gameObject.SetActive (true);
				}
			} 
			if (InputManager.manager.btnW.CurrentState == InputManager.ButtonState.Held || InputManager.manager.btnW.CurrentState == InputManager.ButtonState.PressedDown) {
				if (!endstep4 && endstep3) {
					step [3].SetActive (false);
					step [4].SetActive (true);
					endstep4 = true;
				}
			}
			// Both counters at 0 finish the tutorial; this check does not look at the earlier
			// flags.
			if (KCblueText.Instance.kcBl == 0 && KCblueText.Instance.kcRe == 0) {
				if (!endstep5) {
					step [4].SetActive (false);
					step [5].SetActive (true);
					endstep5 = true;
					PlayerPrefs.SetInt ("tutorial", 2);
					PlayerPrefs.Save ();
				}
			}
		}
	}

	public enum ButtonState {
		None = 0,
		PressedDown = 1,
		Released = 2,
		Held = 3,
	}
}
