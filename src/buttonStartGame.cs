/*
 * Holds, through a static Instance set in Awake, click handlers that show the shop popup or hide
 * the offer.
 */
using UnityEngine;

public class buttonStartGame : MonoBehaviour {
	public static buttonStartGame Instance;

	public GameObject popShop;
	public GameObject popOffer;

	void Awake()
	{
		Instance = this;
	}

	public void Shop()
	{
		popShop.SetActive (true);
	}

	public void noThank()
	{
		popOffer.SetActive (false);
	}
}
