using UnityEngine;
using System;
using UnityEngine.UI;

public class dailyMission : MonoBehaviour {
	public static dailyMission Instance;

	public Text textTime;

	void Awake()
	{
		Instance = this;
	}

	// Today's UTC day, counted from 1 January of year 1; "missionDay" keeps the day of the last reset.
	private int today()
	{
		return (int)(DateTime.UtcNow.Ticks / TimeSpan.TicksPerDay);
	}

	// On a new UTC day, sets the quests, their progress and the points back to 0.
	public void checkTimeReset()
	{
		if (PlayerPrefs.GetInt ("missionDay") < today ()) {
			for (int i = 0; i < 3; i++) {
				PlayerPrefs.SetInt (Stamina.Instance.Quest [i], 0);
				PlayerPrefs.SetInt (UIQuest.Instance.questCount [i], 0);
			}
			Stamina.Instance.resetPoint ();
			PlayerPrefs.SetInt ("missionDay", today ());
			PlayerPrefs.Save ();
		}
	}

	// The time left until the reset, at the UTC midnight after the kept day.
	public void changeText()
	{
		TimeSpan x = new DateTime ((PlayerPrefs.GetInt ("missionDay") + 1) * TimeSpan.TicksPerDay).Subtract (DateTime.UtcNow);
		textTime.text = x.Hours.ToString("00") + " : " + x.Minutes.ToString("00") + " : " + x.Seconds.ToString("00");
	}
}
