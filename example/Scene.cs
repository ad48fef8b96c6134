// The engine's part: one scene built in code, every script on named objects and its fields wired
// as the inspector would, and the frames that the engine runs. No art: blank objects.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// Every object made through Add, in creation order; Begin and Frame message them in that
	/// order, and Program lists active names from it. Objects made elsewhere, such as the collider
	/// of the enter action, get no frames.
	/// </summary>
	public readonly List<GameObject> objects = new List<GameObject> ();
	/// <summary>
	/// Only components made by Script; Program's Act runs the first one whose type declares the
	/// typed public method.
	/// </summary>
	public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
	public Stamina stamina;
	public UIQuest uiQuest;
	public dailyMission mission;
	public buttonStartGame startGame;
	public shopController shop;
	public InputManager input;
	public Tutorial01 tutorial;
	public KCblueText counters;
	public TiaController mirror;
	public TriggerEF trigger;

	public Scene ()
	{
		// The daily popup opens on the bonus tab; stamina has just run out and an offer is shown.
		Stamina s = stamina = Script<Stamina> ("Stamina");
		s.Quest = new[] { "QuestE", "QuestN", "QuestH" };
		s.popOutStamina = Add ("popOutStamina");
		GameObject pop = s.popDaily = Add ("popDaily");
		GameObject bonus = s.popDailyBonus = Add ("popDailyBonus", pop);
		s.day = new Image[7];
		s.imalock = new Image[7];
		for (int i = 0; i < 7; i++) {
			s.day [i] = UI<Image> ("day" + (i + 1), bonus);
			// Icons sit 100 apart, so day n is at x 100·(n-1): day 3 is at 200, the value the
			// tests compare the highlight with.
			s.day [i].rectTransform.anchoredPosition = new Vector2 (100 * i, 0);
			s.imalock [i] = UI<Image> ("lock" + (i + 1), s.day [i].gameObject, false);
		}
		s.partical = UI<Image> ("partical", bonus).rectTransform;
		s.btnClam = Add ("btnClam", bonus);
		s.textCDBonus = UI<Text> ("textCDBonus", bonus);
		// The missions tab starts hidden, so its children (quest rows, points, boxes, textTime)
		// are inactive in the hierarchy: they get no frames and Show skips their texts until the
		// tab opens.
		GameObject missions = s.popDailymission = Add ("popDailymission", pop, false);
		s.btndailybonus = Add ("btndailybonus", pop, false);
		s.btndailymission = Add ("btndailymission", pop);
		s.imadailybonus = Add ("imadailybonus", pop);
		s.imadailymission = Add ("imadailymission", pop, false);

		UIQuest q = uiQuest = Script<UIQuest> ("UIQuest");
		q.questCount = new[] { "QuestECount", "QuestNCount", "QuestHCount" };
		// Targets pair with the questCount keys by index: easy needs 3, normal 5, hard 10.
		q.questTarget = new[] { 3, 5, 10 };
		q.textQuest = new Text[3];
		q.btnGo = new GameObject[3];
		q.btnClaim = new GameObject[3];
		q.textClear = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject row = Add ("quest" + i, missions);
			q.textQuest [i] = UI<Text> ("textQuest" + i, row);
			q.btnGo [i] = Add ("btnGo" + i, row);
			q.btnClaim [i] = Add ("btnClaim" + i, row);
			q.textClear [i] = Add ("textClear" + i, row);
		}
		s.textPoint = UI<Text> ("textPoint", missions);
		s.line2 = UI<Image> ("line2", missions);
		s.box = new GameObject[4];
		s.animbox = new Animator[4];
		for (int i = 0; i < 4; i++) {
			s.box [i] = Add ("box" + i, missions);
			s.animbox [i] = s.box [i].AddComponent<Animator> ();
			// Box animations start off; Show lists only the enabled ones.
			s.animbox [i].enabled = false;
		}
		mission = Script<dailyMission> ("dailyMission");
		mission.textTime = UI<Text> ("textTime", missions);

		startGame = Script<buttonStartGame> ("buttonStartGame");
		startGame.popOffer = Add ("popOffer");
		startGame.popShop = Add ("popShop", null, false);
		shop = Script<shopController> ("shopController");
		shop.page = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Only page 0 starts shown, inside a hidden shop popup.
			shop.page [i] = Add ("shopPage" + i, startGame.popShop, i == 0);
		}

		input = Script<InputManager> ("InputManager");
		// The buttons are children of the InputManager object; Program finds them there by the
		// name btn plus a letter for press and release.
		input.btnA = Script<InputButton> ("btnA", input.gameObject);
		input.btnD = Script<InputButton> ("btnD", input.gameObject);
		input.btnSwap = Script<InputButton> ("btnSwap", input.gameObject);
		input.btnW = Script<InputButton> ("btnW", input.gameObject);
		tutorial = Script<Tutorial01> ("Tutorial01");
		tutorial.step = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// All tutorial steps start hidden; the tests read the step as the index of the active
			// one.
			tutorial.step [i] = Add ("step" + i, tutorial.gameObject, false);
		}
		counters = Script<KCblueText> ("KCblueText");
		counters.kcBl = counters.kcRe = 3;

		mirror = Script<TiaController> ("Mirror");
		mirror.angle = 30;
		mirror.guong = Add ("guong", mirror.gameObject);
		mirror.guong2 = Add ("guong2", mirror.gameObject);
		trigger = Script<TriggerEF> ("TriggerEF");
		trigger.enemyFall1 = Add ("enemyFall1");
		// The enemy starts at world y 5, and its fall is measured from there.
		trigger.enemyFall1.transform.position = new Vector3 (0, 5, 0);
	}

	private GameObject Add (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		// Parenting comes first; the parent setter keeps the world position, which is the origin
		// for a new object.
		go.SetActive (active);
		objects.Add (go);
		return go;
	}

	private T Script<T> (string name, GameObject parent = null) where T : MonoBehaviour, new()
	{
		T script = Add (name, parent).AddComponent<T> ();
		scripts.Add (script);
		return script;
	}

	/// <summary>
	/// The RectTransform goes on first and replaces the plain Transform, keeping its parent, so the
	/// cast in Image.rectTransform finds it; without it that property gives null.
	/// </summary>
	private T UI<T> (string name, GameObject parent, bool active = true) where T : Behaviour, new()
	{
		GameObject go = Add (name, parent, active);
		go.AddComponent<RectTransform> ();
		return go.AddComponent<T> ();
	}

	public void Begin ()
	{
		// Awake goes to every object, inactive ones too, before any Start, so every static
		// Instance is set before one Start reads another script's.
		objects.ForEach (o => o.SendMessage ("Awake"));
		objects.ForEach (o => o.SendMessage ("Start"));
	}

	// One frame, to every active object.
	public void Frame ()
	{
		// Each message reaches all active objects before the next one is sent, and activity is
		// checked again for each message, so InputButton's LateUpdate moves a press on only after
		// every Update has seen it.
		foreach (string message in new[] { "Update", "LateUpdate", "FixedUpdate" }) {
			objects.FindAll (o => o.activeInHierarchy).ForEach (o => o.SendMessage (message));
		}
	}
}
