/*
 * Once a Player or PlayerIce object enters this trigger, enemyFall1 moves down two units per
 * second every frame, and nothing resets it.
 */
using UnityEngine;

public class TriggerEF : MonoBehaviour {
	public static TriggerEF TEF;

	public bool fall;
	public GameObject enemyFall1;

	void Awake()
	{
		TEF = this;
	}

	void Start () {
	
	}
	
	void Update () {
		if (this.fall && enemyFall1 != null) {
			enemyFall1.transform.position += new Vector3 (0, -2f, 0) * Time.deltaTime;
		}
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerIce") {
			fall = true;
		} 
	}
}
