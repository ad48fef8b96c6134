/*
 * Runs the daily popup, which has two tabs: a seven-slot daily login bonus that writes its rewards
 * to PlayerPrefs, and a daily mission tab whose quest buttons, point bar and reward boxes are
 * refreshed from PlayerPrefs. Claim progress is kept in the DAYCOUNT key and the claim time in the
 * lastDay key as a UTC string. checkDailyBonus reads both keys to decide whether clam may pay out,
 * and clam writes both back. While the countdown text is visible, FixedUpdate counts down to the
 * next midnight after lastDay and calls checkDailyBonus once that time passes, which opens the
 * claim button again.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Stamina : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the latest instance, so other scripts can reach the popup without a
	/// reference.
	/// </summary>
	public static Stamina Instance;

	public GameObject popDaily;
	public GameObject popOutStamina;

	public GameObject btnClam;
	public GameObject popDailyBonus;
	public GameObject popDailymission;
	public GameObject btndailymission,btndailybonus;
	public GameObject imadailymission,imadailybonus;
	public GameObject[] box;
	public Image[] imalock;
	public Image[] day;
	public RectTransform partical;
	public Text textPoint;
	public Image line2;
	public Animator[] animbox;

	public string[] Quest;
	/// <summary>
	/// Claims made in the current cycle, 0 to 7. It is loaded from DAYCOUNT in one branch of
	/// checkDailyBonus and advanced by clam.
	/// </summary>
	private int dayCount = 0;
	private DateTime lastDay,nextDay;
	/// <summary>
	/// Time left until, or passed since, the lastDay midnight; FixedUpdate and checkDailyBonus both
	/// reuse it.
	/// </summary>
	public TimeSpan x;
	public Text textCDBonus; 
	public bool canGetBonus;

	void Awake ()
	{
		Instance = this;
	}

	void Start () 
	{

		checkDailyBonus();
	}

	void FixedUpdate ()
	{
		if (textCDBonus.gameObject.activeInHierarchy) 
		{
			// Reparsed on every physics step because clam or checkDailyBonus may rewrite lastDay.
			// The time of day is dropped so the wait always ends at the next midnight; for
			// example, a claim stored at 14:30 shows 09 : 30 : 00 at 14:30 UTC the same day.
			lastDay = Convert.ToDateTime (PlayerPrefs.GetString ("lastDay"));
			lastDay = new DateTime (lastDay.Year, lastDay.Month, lastDay.Day,0,0,0);
			nextDay = lastDay.Add (new TimeSpan (1, 0, 0, 0));
			x = nextDay.Subtract (DateTime.UtcNow);
			textCDBonus.text = x.Hours.ToString("00") + " : " + x.Minutes.ToString("00") + " : " + x.Seconds.ToString("00");
			// Once midnight passes, checkDailyBonus finds a full day since lastDay, shows the
			// claim button and hides this text, which stops the countdown.
			if (x <= TimeSpan.Zero) {
				this.checkDailyBonus ();
			}
		}
	}

	public void clam()
	{
		// canGetBonus blocks a second claim until checkDailyBonus grants another one.
		if (canGetBonus) {
			// Marks the slot being claimed before dayCount advances; dayCount 0 marks slot 0,
			// dayCount 6 marks slot 6, and dayCount 7, after a week, marks slot 0 again.
			imalock [dayCount % 7].gameObject.SetActive (true);
			dayCount++;
			// Wraps after a full week: the seventh claim leaves 7, and the next claim turns 8 into
			// 1, so the cycle restarts with the day-one reward.
			if (dayCount > 7) {
				dayCount = 1;
			}
			PlayerPrefs.SetInt ("DAYCOUNT", dayCount);
			Debug.Log (dayCount);
			PlayerPrefs.Save ();
			// The reward follows the new count: odd days add skip-level items (1, 1, 2), even days
			// add gold (500, 1000, 2000), and day seven grants a pet.
			switch (dayCount) 
			{
			case 1:
				PlayerPrefs.SetInt ("skiplevel", PlayerPrefs.GetInt ("skiplevel") + 1);
				PlayerPrefs.Save ();
				imalock [0].gameObject.SetActive (true);
				break;
			case 2:
				PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 500);
				PlayerPrefs.Save ();
				imalock [1].gameObject.SetActive (true);
				break;
			case 3:
				PlayerPrefs.SetInt ("skiplevel", PlayerPrefs.GetInt ("skiplevel") + 1);
				PlayerPrefs.Save ();
				imalock [2].gameObject.SetActive (true);
				break;
			case 4:
				PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 1000);
				PlayerPrefs.Save ();
				imalock [3].gameObject.SetActive (true);
				break;
			case 5:
				PlayerPrefs.SetInt ("skiplevel", PlayerPrefs.GetInt ("skiplevel") + 2);
				PlayerPrefs.Save ();
				imalock [4].gameObject.SetActive (true);
				break;
			case 6:
				PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 2000);
				PlayerPrefs.Save ();
				imalock [5].gameObject.SetActive (true);
				break;
			case 7:
				// Random.Range with ints excludes 100, so it gives 0..99; values 51..99 set PetI and
				// 0..50 set PetF.
				if (UnityEngine.Random.Range (0, 100) > 50) {
					PlayerPrefs.SetInt ("PetI", 2);
				} else {
					PlayerPrefs.SetInt ("PetF", 2);
				}
				PlayerPrefs.Save ();
				imalock [6].gameObject.SetActive (true);
				break;
			default:
				break;
			}
				
			// Locks the claim until a new day and stores the claim time that FixedUpdate then
			// counts down from.
			canGetBonus = false;
			btnClam.SetActive (false);
			textCDBonus.gameObject.SetActive (true);
			PlayerPrefs.SetString ("lastDay", DateTime.UtcNow.ToString ());
			PlayerPrefs.Save ();
		}
	}

	public void DailyBounus()
	{
		popDaily.SetActive (true);
		// The popup opens on the mission tab, so that tab's data is refreshed right away.
		this.btnDailymission ();
	}

	public void btnDailybonus()
	{
		popDailymission.SetActive (false);
		popDailyBonus.SetActive (true);
		btndailybonus.SetActive (false);
		btndailymission.SetActive (true);
		imadailybonus.SetActive (true);
		imadailymission.SetActive (false);
		// Rechecking here keeps the claim button and particle marker current whenever the bonus
		// tab is shown.
		this.checkDailyBonus ();

	}

	public void btnDailymission()
	{
		popDailymission.SetActive (true);
		popDailyBonus.SetActive (false);
		btndailybonus.SetActive (true);
		btndailymission.SetActive (false);
		imadailybonus.SetActive (false);
		imadailymission.SetActive (true);
		// Quest texts and states are updated before checkQuest reads them. checkBoxqua runs before
		// checkAnimHopQua because the animation test reads whether each box is still shown.
		UIQuest.Instance.UpdateQuestE ();
		UIQuest.Instance.UpdateQuestH ();
		UIQuest.Instance.UpdateQuestN ();
		dailyMission.Instance.checkTimeReset ();
		this.checkQuest ();
		this.checkPoint ();
		dailyMission.Instance.changeText ();
		dailyMission.Instance.checkTimeReset ();
		this.checkBoxqua ();
		this.checkAnimHopQua ();
	}

	public void xdaily()
	{
		popDaily.SetActive (false);
	}

	public void BuyStamina()
	{
		// Opens the shop and passes 4 to btnShopSelect; buyGold and buyItemSkip do the same with 3
		// and 1.
		buttonStartGame.Instance.Shop ();
		shopController.SC.btnShopSelect(4);
	}
	public void xOutStamina()
	{
		popOutStamina.SetActive (false);
	}
	public void okOutStamina()
	{
		buttonStartGame.Instance.noThank ();
		buttonStartGame.Instance.noThank ();
		this.BuyStamina ();
		popOutStamina.SetActive (false);
	}
	public void buyGold()
	{
		buttonStartGame.Instance.Shop ();
		shopController.SC.btnShopSelect (3);
	}
	public void buyItemSkip()
	{
		buttonStartGame.Instance.Shop ();
		shopController.SC.btnShopSelect (1);
	}
	private void checkQuest()
	{
		// Each of the first three Quest keys holds 0 for not done (Go button), 1 for ready to
		// claim (Claim button) or 2 for cleared (clear label). Any other value leaves the buttons
		// as they are.
		for (int i = 0; i < 3; i++) {
			if (PlayerPrefs.GetInt (Quest [i]) == 0) {
				UIQuest.Instance.btnClaim [i].SetActive (false);
				UIQuest.Instance.btnGo [i].SetActive (true);
				UIQuest.Instance.textClear [i].SetActive (false);
			} else if (PlayerPrefs.GetInt (Quest [i]) == 1) {
				UIQuest.Instance.btnClaim [i].SetActive (true);
				UIQuest.Instance.btnGo [i].SetActive (false);
				UIQuest.Instance.textClear [i].SetActive (false);
			} else if (PlayerPrefs.GetInt (Quest [i]) == 2) {
				UIQuest.Instance.btnClaim [i].SetActive (false);
				UIQuest.Instance.btnGo [i].SetActive (false);
				UIQuest.Instance.textClear [i].SetActive (true);
			}
		}
	}
	public void checkPoint()
	{
		textPoint.text = string.Empty + PlayerPrefs.GetInt ("point");
		// The cast keeps the division in floats, so the bar fills over 50 points: 25 points gives
		// 0.5, and 50 or more fills it.
		line2.fillAmount = (float)PlayerPrefs.GetInt ("point") / 50;
	}
	public void checkBoxqua()
	{
		for (int i = 0; i < 4; i++) {
			// A boxQua value of 0 means the box is still unclaimed and stays visible; any other
			// value hides it.
			if (PlayerPrefs.GetInt ("boxQua" + i) == 0) {
				box [i].SetActive (true);
			} else
				box [i].SetActive (false);
		}
	}
	public void checkDailyBonus()
	{
		// There are three paths: no lastDay yet (first run), a stored lastDay with no claims, and
		// a stored count where the wait is judged by whole days since the lastDay midnight.
		if (PlayerPrefs.HasKey ("lastDay")) 
		{
			// With no claim made yet, the bonus is always open and lastDay is moved to now.
			if (PlayerPrefs.GetInt ("DAYCOUNT") == 0) {
				canGetBonus = true;
				PlayerPrefs.SetString ("lastDay", DateTime.UtcNow.ToString ());
				PlayerPrefs.Save ();
				popDaily.SetActive (true);
				popDailymission.SetActive (false);
				popDailyBonus.SetActive (true);
				btndailybonus.SetActive (false);
				btndailymission.SetActive (true);
				imadailybonus.SetActive (true);
				imadailymission.SetActive (false);
				partical.anchoredPosition = day [PlayerPrefs.GetInt ("DAYCOUNT")].rectTransform.anchoredPosition;
				btnClam.SetActive (true);
				textCDBonus.gameObject.SetActive (false);
			} 
			else {
				lastDay = Convert.ToDateTime (PlayerPrefs.GetString ("lastDay"));
				lastDay = new DateTime (lastDay.Year, lastDay.Month, lastDay.Day,0,0,0);
				x = DateTime.UtcNow.Subtract (lastDay);
				dayCount = PlayerPrefs.GetInt ("DAYCOUNT");
				Debug.Log (x.TotalDays);
				// Because the count starts at midnight, a claim made late in the evening becomes
				// available again just after midnight, not a full 24 hours later.
				if ( x.TotalDays >= 1) {
					canGetBonus = true;
					btnClam.SetActive (true);
					textCDBonus.gameObject.SetActive (false);
					// Marks the next slot to claim; a count of 7 wraps to slot 0.
					partical.anchoredPosition = day [PlayerPrefs.GetInt ("DAYCOUNT") % 7].rectTransform.anchoredPosition;
				} else {
					canGetBonus = false;
					// Marks the slot just claimed. The count is not 0 here, so counts 1 to 7 give
					// indexes 0 to 6.
					partical.anchoredPosition = day [PlayerPrefs.GetInt ("DAYCOUNT")-1].rectTransform.anchoredPosition;
					btnClam.SetActive (false);
					textCDBonus.gameObject.SetActive (true);
				}
				PlayerPrefs.Save ();
			}
		} 
		else {
			PlayerPrefs.SetString ("lastDay", DateTime.UtcNow.ToString ());
			PlayerPrefs.SetInt ("DAYCOUNT", 0);
			PlayerPrefs.Save ();

			popDaily.SetActive (true);
			popDailymission.SetActive (false);
			popDailyBonus.SetActive (true);
			btndailybonus.SetActive (false);
			btndailymission.SetActive (true);
			imadailybonus.SetActive (true);
			imadailymission.SetActive (false);
			canGetBonus = true;
			btnClam.SetActive (true);
			textCDBonus.gameObject.SetActive (false);
			partical.anchoredPosition = day [PlayerPrefs.GetInt ("DAYCOUNT")].rectTransform.anchoredPosition;
		}
		// Marks every slot below the dayCount field as claimed; for example, 3 marks slots 0, 1
		// and 2. It never clears a mark.
		for (int i = 0; i < imalock.Length; i++) {
			if (i < dayCount) {
				imalock [i].gameObject.SetActive (true);
			}
		}
	}

	public void checkAnimHopQua()
	{
		// Thresholds of 8, 15, 30 and 45 points start each box's animation, but only while that
		// box is visible; nothing here turns an animation off.
		if (PlayerPrefs.GetInt ("point") >= 8 && box[0].activeInHierarchy) {
			animbox [0].enabled = true;
		}
		if (PlayerPrefs.GetInt ("point") >= 15 && box[1].activeInHierarchy) {
			animbox [1].enabled = true;
		}
		if (PlayerPrefs.GetInt ("point") >= 30 && box[2].activeInHierarchy) {
			animbox [2].enabled = true;
		}
		if (PlayerPrefs.GetInt ("point") >= 45 && box[3].activeInHierarchy) {
			animbox [3].enabled = true;
		}
	}
	/// <summary>
	/// Clears the point total and sets all four boxes back to unclaimed, so checkBoxqua will show
	/// them again.
	/// </summary>
	public void resetPoint()
	{
		PlayerPrefs.SetInt ("point", 0);
		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt ("boxQua" + i, 0);
		}
	}
}
