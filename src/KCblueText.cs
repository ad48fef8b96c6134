using UnityEngine;

public class KCblueText : MonoBehaviour {
	public static KCblueText Instance;

	// The blue and red counters, set in the scene and lowered by gameplay; the tutorial waits on them.
	public int kcBl;
	public int kcRe;

	void Awake()
	{
		Instance = this;
	}
}
