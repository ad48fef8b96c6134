// A plain stand-in for the Unity engine's Time, Debug, Random and PlayerPrefs, not the engine:
// only the members this project calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		// The host sets it.
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	// Values are kept as text. Save writes every key to one file in the working folder, which is
	// read back at first use.
	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";
		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = File.Exists (FileName) ? File.ReadAllLines (FileName).Select (l => l.Split ('\t'))
						.ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
				}
				return prefs;
			}
		}

		public static int GetInt (string key)
		{
			int value;
			int.TryParse (GetString (key), out value);
			return value;
		}

		public static string GetString (string key)
		{
			return HasKey (key) ? Prefs [key] : "";
		}

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value.ToString ();
		}

		public static void SetString (string key, string value)
		{
			Prefs [key] = value;
		}

		public static bool HasKey (string key)
		{
			return Prefs.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			prefs = new Dictionary<string, string> ();
		}

		public static void Save ()
		{
			File.WriteAllLines (FileName, Prefs.Select (p => p.Key + "\t" + p.Value));
		}
	}
}
