// The start: builds the scene, sends Awake and Start, runs a first frame, then reads standard
// input to its end, one user action and one frame a line, and prints what a player would see.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Time.deltaTime = 0.02f;
		Scene scene = new Scene ();
		scene.Begin ();
		scene.Frame ();
		Show (scene);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length > 0) {
				int frames = Act (scene, word);
				for (int i = 0; i < frames; i++) {
					scene.Frame ();
				}
				Show (scene);
			}
		}
	}

	// Does one user action and gives the number of frames to run after it.
	private static int Act (Scene scene, string[] word)
	{
		switch (word [0]) {
		case "press":
		case "release":
			GameObject button = scene.objects.Find (o => o.name == "btn" + word [1] && o.transform.parent == scene.input.transform
				&& o.activeInHierarchy);
			if (button == null) {
				Console.WriteLine ("no visible button " + word [1]);
			} else {
				button.SendMessage (word [0] == "press" ? "OnPointerDown" : "OnPointerUp");
			}
			return 1;
		case "enter":
			GameObject other = new GameObject ("other");
			other.tag = word [1];
			scene.trigger.gameObject.SendMessage ("OnTriggerEnter2D", other.AddComponent<Collider2D> ());
			return 1;
		case "kcBl":
		case "kcRe":
			typeof (KCblueText).GetField (word [0]).SetValue (scene.counters, int.Parse (word [1]));
			return 1;
		case "move":
			scene.mirror.transform.localPosition = new Vector3 (float.Parse (word [1]), 0, 0);
			return 1;
		case "frames":
			return int.Parse (word [1]);
		case "pref":
			// Stands in for gameplay: a PlayerPrefs int, or the rest of the line as a string.
			string value = string.Join (" ", word.Skip (2));
			int number;
			if (int.TryParse (value, out number)) {
				PlayerPrefs.SetInt (word [1], number);
			} else {
				PlayerPrefs.SetString (word [1], value);
			}
			PlayerPrefs.Save ();
			return 1;
		}
		// A click: the public handler of that name, as a UI button's OnClick calls it.
		MonoBehaviour script = scene.scripts.Find (s => s.GetType ().GetMethod (word [0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (script == null) {
			Console.WriteLine ("unknown word: " + word [0]);
		} else if (word.Length > 1) {
			script.gameObject.SendMessage (word [0], int.Parse (word [1]));
		} else {
			script.gameObject.SendMessage (word [0]);
		}
		return 1;
	}

	private static void Show (Scene scene)
	{
		Stamina s = scene.stamina;
		Console.WriteLine ("active: " + string.Join (" ", scene.objects.Where (o => o.activeInHierarchy).Select (o => o.name)));
		Text[] texts = { s.textCDBonus, s.textPoint, scene.mission.textTime };
		foreach (Text text in texts.Concat (scene.uiQuest.textQuest).Where (t => t.gameObject.activeInHierarchy)) {
			Console.WriteLine ("  " + text.gameObject.name + ": " + text.text);
		}
		Console.WriteLine ("  highlight: " + s.partical.anchoredPosition.x + "," + s.partical.anchoredPosition.y + "  bar: " + s.line2.fillAmount
			+ "  animating: " + string.Join (" ", s.animbox.Where (a => a.enabled && a.gameObject.activeInHierarchy).Select (a => a.gameObject.name)));
		Console.WriteLine ("  mirror: " + Angle (scene.mirror.guong) + " " + Angle (scene.mirror.guong2)
			+ "  enemy y: " + scene.trigger.enemyFall1.transform.position.y.ToString ("0.00"));
		string[] keys = { "tutorial", "DAYCOUNT", "lastDay", "skiplevel", "gold", "PetI", "PetF", "point", "missionDay" };
		Console.WriteLine ("  prefs: " + string.Join ("  ", keys.Concat (s.Quest).Concat (scene.uiQuest.questCount)
			.Concat (Enumerable.Range (0, 4).Select (i => "boxQua" + i)).Where (PlayerPrefs.HasKey)
			.Select (k => k + "=" + PlayerPrefs.GetString (k))));
	}

	// Degrees about Z, from -180 to 180.
	private static string Angle (GameObject o)
	{
		float z = o.transform.rotation.eulerAngles.z;
		return (z > 180 ? z - 360 : z).ToString ("0.00");
	}
}
