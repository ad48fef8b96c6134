/*
 * Checks the daily bonus, mission and shop popups by calling Stamina's public handlers on a fresh
 * scene, with days, counts and points seeded through PlayerPrefs before Begin or between calls.
 * Countdown texts are checked against the real UTC clock.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StaminaTests : SceneTest
{
	private Stamina stamina { get { return scene.stamina; } }
	/// <summary>
	/// The time one day ago, stored as text in the current culture's default format.
	/// </summary>
	private static string yesterday { get { return DateTime.UtcNow.AddDays (-1).ToString (); } }

	// "HH : MM : SS" against the time left until the next UTC midnight.
	private static void ShowsTimeToMidnight (Text text)
	{
		// The string overload splits on the whole " : " separator, giving hours, minutes and
		// seconds.
		int[] part = text.text.Split (" : ").Select (int.Parse).ToArray ();
		TimeSpan left = DateTime.UtcNow.Date.AddDays (1) - DateTime.UtcNow;
		// Two seconds either way covers the clock moving between the text being set and this
		// check, and the seconds it drops.
		Assert.InRange ((left - new TimeSpan (part [0], part [1], part [2])).TotalSeconds, -2, 2);
	}

	[Fact]
	public void FirstRunClaimsDay1OnceThenCountsDown ()
	{
		scene.Begin ();
		// With empty prefs the claim button is visible and the highlight is on day 1, at x 0.
		Assert.True (stamina.btnClam.activeInHierarchy);
		Assert.Equal (0, stamina.partical.anchoredPosition.x);
		stamina.clam ();
		// A second claim in the same day must add nothing: skiplevel and DAYCOUNT both stay at 1.
		stamina.clam ();
		Assert.Equal (1, PlayerPrefs.GetInt ("skiplevel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("DAYCOUNT"));
		Assert.True (stamina.imalock [0].gameObject.activeSelf && !stamina.btnClam.activeSelf);
		scene.Frame ();
		ShowsTimeToMidnight (stamina.textCDBonus);
	}

	[Fact]
	public void LaterRunOpensTheClaimOnANewDayElseCountsDown ()
	{
		PlayerPrefs.SetInt ("DAYCOUNT", 2);
		PlayerPrefs.SetString ("lastDay", yesterday);
		scene.Begin ();
		Assert.True (stamina.btnClam.activeSelf);
		// With DAYCOUNT 2 and the last claim yesterday, the highlight is at x 200, the third icon.
		Assert.Equal (200, stamina.partical.anchoredPosition.x);
		PlayerPrefs.SetString ("lastDay", DateTime.UtcNow.ToString ());
		stamina.btnDailybonus ();
		Assert.False (stamina.btnClam.activeSelf);
		// With the last claim now today, reopening the tab hides the claim and puts the highlight
		// on the second icon, x 100.
		Assert.Equal (100, stamina.partical.anchoredPosition.x);
	}

	[Fact]
	public void AWeekGivesEachRewardAndTheEighthClaimIsDay1Again ()
	{
		scene.Begin ();
		for (int day = 0; day < 8; day++) {
			PlayerPrefs.SetString ("lastDay", yesterday);
			stamina.btnDailybonus ();
			// The highlight runs 0, 100 … 600 for days 1 to 7, and on the eighth claim it is back
			// at 0.
			Assert.Equal (100 * (day % 7), stamina.partical.anchoredPosition.x);
			stamina.clam ();
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("DAYCOUNT"));
		// The sums over all eight claims, the eighth paying day 1 again.
		Assert.Equal (1 + 1 + 2 + 1, PlayerPrefs.GetInt ("skiplevel"));
		Assert.Equal (3500, PlayerPrefs.GetInt ("gold"));
		Assert.Equal (2, PlayerPrefs.GetInt ("PetI") + PlayerPrefs.GetInt ("PetF"));
	}

	[Fact]
	public void TabsSwitchAndTheCrossCloses ()
	{
		scene.Begin ();
		stamina.DailyBounus ();
		Assert.True (stamina.popDailymission.activeInHierarchy && !stamina.popDailyBonus.activeSelf);
		stamina.btnDailybonus ();
		Assert.True (stamina.popDailyBonus.activeSelf && !stamina.popDailymission.activeSelf);
		stamina.xdaily ();
		Assert.False (stamina.popDaily.activeSelf);
	}

	[Fact]
	public void MissionsShowQuestsPointsAndBoxesAndStartAgainOnANewDay ()
	{
		scene.Begin ();
		stamina.btnDailymission ();
		PlayerPrefs.SetInt ("QuestECount", 3);
		// QuestH set to 2 makes the hard row show its clear text; QuestECount 3 reaches the easy
		// target of 3, so that row offers a claim, while the normal row, with no progress, shows
		// Go.
		PlayerPrefs.SetInt ("QuestH", 2);
		PlayerPrefs.SetInt ("QuestHCount", 10);
		PlayerPrefs.SetInt ("point", 20);
		PlayerPrefs.SetInt ("boxQua0", 1);
		stamina.btnDailymission ();
		UIQuest quest = scene.uiQuest;
		Assert.True (quest.btnClaim [0].activeSelf && quest.btnGo [1].activeSelf && quest.textClear [2].activeSelf);
		// 20 points give the bar a fill of 0.4.
		Assert.Equal ("20 0.4", stamina.textPoint.text + " " + stamina.line2.fillAmount);
		// Box 0 is opened, box 1 reached 15 points, box 2 waits for 30.
		Assert.False (stamina.box [0].activeSelf);
		Assert.Equal (new[] { false, true, false, false }, stamina.animbox.Select (a => a.enabled));
		ShowsTimeToMidnight (scene.mission.textTime);
		// Moving missionDay back one day makes checkTimeReset see a new day: it zeroes every quest
		// and count, resets the points and stores today.
		PlayerPrefs.SetInt ("missionDay", PlayerPrefs.GetInt ("missionDay") - 1);
		stamina.btnDailymission ();
		// After the reset every row shows Go again, box 0 is back and the points read 0.
		Assert.True (quest.btnGo [0].activeSelf && quest.btnGo [2].activeSelf && stamina.box [0].activeSelf);
		Assert.Equal ("0", stamina.textPoint.text);
	}

	[Fact]
	public void ShopAndOutOfStaminaOpenTheAskedPage ()
	{
		scene.Begin ();
		stamina.buyGold ();
		// buyGold shows the shop popup on page 3, so that page is active in the hierarchy too.
		Assert.True (scene.shop.page [3].activeInHierarchy && !scene.shop.page [0].activeSelf);
		stamina.buyItemSkip ();
		Assert.True (scene.shop.page [1].activeSelf && !scene.shop.page [3].activeSelf);
		stamina.xOutStamina ();
		Assert.False (stamina.popOutStamina.activeSelf);
		// Shown again because xOutStamina closed it.
		stamina.popOutStamina.SetActive (true);
		stamina.okOutStamina ();
		Assert.False (stamina.popOutStamina.activeSelf || scene.startGame.popOffer.activeSelf);
		// okOutStamina closes both popups and opens the shop on page 4.
		Assert.True (scene.shop.page [4].activeSelf && !scene.shop.page [1].activeSelf);
	}
}
