using UnityEngine;
using UnityEngine.UI;

public class UIQuest : MonoBehaviour {
	public static UIQuest Instance;

	// One entry per quest row: 0 easy, 1 normal, 2 hard.
	public GameObject[] btnClaim;
	public GameObject[] btnGo;
	public GameObject[] textClear;
	public Text[] textQuest;
	// PlayerPrefs keys of the progress that gameplay raises, and the count each row needs.
	public string[] questCount;
	public int[] questTarget;

	void Awake()
	{
		Instance = this;
	}

	public void UpdateQuestE()
	{
		this.updateQuest (0);
	}

	public void UpdateQuestN()
	{
		this.updateQuest (1);
	}

	public void UpdateQuestH()
	{
		this.updateQuest (2);
	}

	// Shows "done/target"; a quest not yet done (0) is done (1) once its target is reached.
	private void updateQuest(int i)
	{
		int done = PlayerPrefs.GetInt (questCount [i]);
		textQuest [i].text = done + "/" + questTarget [i];
		if (done >= questTarget [i] && PlayerPrefs.GetInt (Stamina.Instance.Quest [i]) == 0) {
			PlayerPrefs.SetInt (Stamina.Instance.Quest [i], 1);
			PlayerPrefs.Save ();
		}
	}
}
