using UnityEngine;

public class shopController : MonoBehaviour {
	public static shopController SC;

	public GameObject[] page;

	void Awake()
	{
		SC = this;
	}

	/// <summary>
	/// Shows shop page n and hides the others.
	/// </summary>
	public void btnShopSelect(int n)
	{
		for (int i = 0; i < page.Length; i++) {
			page [i].SetActive (i == n);
		}
	}
}
