// The engine's part: builds each level's scene, runs a frame a typed line, prints what is seen and heard.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Prime31;

/// <summary>
/// Holds the state that Main, Load, Frame, Run and Show share: the level name, the sounds heard
/// since the last line, the static scene list and the pending coroutines.
/// </summary>
public static class Engine {
	/// <summary>
	/// Seconds per simulated frame, so "wait 1" gives Round(1 / 0.1) = 10 frames and "wait 4.8"
	/// gives 48.
	/// </summary>
	public const float frame = 0.1f;
	public static string level;
	// The sounds played since the last typed line, "object: clip".
	public static List<string> heard = new List<string>();

	/// <summary>
	/// Prints the lobby once, then the scene after each line, stopping when a component calls
	/// Application.Quit or input ends.
	/// </summary>
	static void Main() {
		Load("robby");
		Console.Write(Show());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Run(line);
			Console.Write(Show());
		}
	}

	/// <summary>
	/// Returns the earliest-created object with that name, or null when none matches.
	/// </summary>
	public static GameObject Find(string name) => GameObject.scene.Find(o => o.name == name);

	// An object named after its script; each sound field gets a clip of its name and a source.
	static T Add<T>(string name = null) where T : Component, new() {
		// Unless a name is given, the object takes the type's name, so typed lines address it as
		// "Skin_Script ...".
		var c = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
		// Each public AudioClip field gets a clip named after the field, so a played clip reads as
		// "Skin_Script: click_error" in heard.
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip))) {
			f.SetValue(c, new AudioClip { name = f.Name });
			// All clip fields share one AudioSource, added on the first clip; objects without clip
			// fields have no source and are never heard.
			if (c.audio == null)
				c.gameObject.AddComponent<AudioSource>();
		}
		return c;
	}

	/// <summary>
	/// Names run prefix0 to prefix(count-1), e.g. part0..part5; drawn ones get a Renderer whose
	/// material stays null until a script sets it.
	/// </summary>
	static GameObject[] Objects(string prefix, int count, bool drawn) =>
		Enumerable.Range(0, count).Select(i => drawn ? Add<Renderer>(prefix + i).gameObject : new GameObject(prefix + i)).ToArray();

	/// <summary>
	/// Material index matches the saved skin number: skin=2 is worn as "skin2".
	/// </summary>
	static Material[] Skins() => Enumerable.Range(0, 4).Select(i => new Material { name = "skin" + i }).ToArray();

	static UILabel Label(Component c) => c.gameObject.AddComponent<UILabel>();

	public static void Load(string name) {
		level = name;
		// Cleared before building, so the request that led here is not loaded again when this
		// load's first frame ends.
		Application.loading = null;
		// Drops the previous level's objects and coroutines; Time.time keeps running across loads.
		GameObject.scene.Clear();
		MonoBehaviour.coroutines.Clear();
		switch (name) {
		case "robby":
			Add<Set_Data>().skinhave = new[] { true, false, false, false };
			var robby = Add<Robby_Script>();
			robby.ef_element = Objects("element", 4, false);
			robby.ele_max = 4;
			robby.gold_text = Add<UILabel>("gold_text");
			robby.UI_NORMAL = new GameObject("UI_NORMAL");
			robby.UI_EXIT = new GameObject("UI_EXIT");
			Add<ADMOB_MAIN>();
			var score = Add<label_score>();
			score.thislabel = Label(score);
			break;
		case "skin":
			var skin = Add<Skin_Script>();
			skin.playermat = Skins();
			skin.maxskinnum = 4;
			skin.playerob = Objects("part", 6, true);
			skin.lockimg = new GameObject("lockimg");
			skin.buyob = new GameObject("buyob");
			break;
		case "upgrade":
			var upgrade = Add<Upgrade_Script>();
			upgrade.healthlv = Add<UILabel>("healthlv");
			upgrade.price_upgrade = Add<UILabel>("price_upgrade");
			upgrade.hpbar = Add<UISlider>("hpbar");
			upgrade.form_upgrade = new GameObject("form_upgrade");
			break;
		case "game":
			var wear = Add<Set_Skin>();
			wear.playermat = Skins();
			wear.playerob = Objects("part", 6, true);
			var qulity = Add<Qulity>();
			qulity.mat_high = new Material { name = "high" };
			qulity.mat_low = new Material { name = "low" };
			qulity.botob = Objects("bot", 4, true);
			qulity.shineeffect = new GameObject("shineeffect");
			Add<HP_BAR_SACLE>();
			var way = Add<WaypointCam>().transform;
			// Each point is parented under the WaypointCam object; z is 10 times the child count
			// after adding, so point0, point1 and point2 sit at 10, 20 and 30.
			foreach (var point in Objects("point", 3, false)) {
				point.transform.SetParent(way);
				point.transform.position = new Vector3(0, 0, 10 * way.children.Count);
			}
			var enemy = Add<Enemy>();
			enemy.hp = 10;
			enemy.speed = 2;
			enemy.thiscollider = enemy.gameObject.AddComponent<Collider>();
			enemy.thisani = enemy.gameObject.AddComponent<Animator>();
			enemy.transform.position = new Vector3(0, 0, 30);
			// A prefab, kept out of the scene.
			enemy.ob_gold = new GameObject("gold");
			// Taken out of the scene so it gets no messages and is not shown; copies from
			// Instantiate named "gold(Clone)" do join the scene.
			GameObject.scene.Remove(enemy.ob_gold);
			Add<FULLAD_GAME>();
			break;
		}
		// Only the skin and upgrade levels show gold through a label_gold.
		if (name == "skin" || name == "upgrade") {
			var gold = Add<label_gold>();
			gold.thislabel = Label(gold);
		}
		// A snapshot, so objects created during Awake or Start miss this pass; every object gets
		// Awake before any gets Start.
		var objects = GameObject.scene.ToArray();
		foreach (var message in new[] { "Awake", "Start", "OnDrawGizmos" })
			foreach (var o in objects)
				o.SendMessage(message);
		// The first frame runs before anything is drawn.
		Frame();
	}

	public static void Frame() {
		// Time advances before Update, so code in a frame already sees the new time.
		Time.deltaTime = frame;
		Time.time += frame;
		// Hidden objects get no Update.
		foreach (var o in GameObject.scene.ToArray().Where(o => o.activeSelf))
			o.SendMessage("Update");
		// Coroutines step after all Updates; one whose MoveNext returns false is dropped.
		MonoBehaviour.coroutines.RemoveAll(c => !c.MoveNext());
		// Escape counts for a single frame's Updates.
		Input.down = KeyCode.None;
		// Only a source's latest clip per frame is reported, then cleared so it is heard once.
		foreach (var source in GameObject.scene.Select(o => o.GetComponent<AudioSource>()).Where(a => a?.played != null)) {
			heard.Add(source.gameObject.name + ": " + source.played.name);
			source.played = null;
		}
		// Destroy(o, 5) at time t removes o at the first frame end where Time.time reaches t + 5.
		GameObject.scene.RemoveAll(o => UnityEngine.Object.destroying.TryGetValue(o, out float t) && t <= Time.time);
		// Loading at the end lets the rest of the frame finish on the old scene.
		if (Application.loading != null)
			Load(Application.loading);
	}

	// One typed line: a message to an object, Escape held down, or a wait.
	public static void Run(string line) {
		// Cleared per line, so Show reports only this line's sounds and gizmos.
		heard.Clear();
		Gizmos.drawn.Clear();
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		// A blank line still runs one frame.
		if (words.Length == 0) {}
		else if (words[0] == "escape")
			Input.down = KeyCode.Escape;
		else if (words[0] == "wait")
			frames = (int)Math.Round(float.Parse(words[1]) / frame);
		else if (words.Length < 2 || Find(words[0]) == null)
			Console.WriteLine("no such object or message: " + line);
		else
			Find(words[0]).SendMessage(words[1], words.Length > 2 ? (object)int.Parse(words[2]) : null);
		// Messages are delivered before the frames; frames stop early once quit is set.
		for (int i = 0; i < frames && !Application.quit; i++)
			Frame();
	}

	/// <summary>
	/// One line per object in scene order, adding only non-default details, then sounds, ad state,
	/// waypoints, gizmos and quit; newlines in label text print as \n.
	/// </summary>
	public static string Show() {
		var s = "[" + level + "]\n";
		foreach (var o in GameObject.scene) {
			var t = o.transform;
			s += "  " + o.name + (o.activeSelf ? "" : " (hidden)")
				+ (o.GetComponent<UILabel>() is UILabel label ? " text \"" + label.text.Replace("\n", "\\n") + "\"" : "")
				+ (o.GetComponent<UISlider>() is UISlider slider ? " value " + slider.value : "")
				+ (o.renderer != null ? " material " + o.renderer.material?.name : "")
				+ (t.localScale.Equals(new Vector3(1, 1, 1)) ? "" : " scale " + t.localScale)
				+ (t.position.Equals(new Vector3()) ? "" : " position " + t.position)
				+ "\n";
		}
		foreach (var sound in heard)
			s += "  sound " + sound + "\n";
		if (AdMobAndroid.banner != null)
			s += "  banner ad " + AdMobAndroid.banner + "\n";
		if (AdMobAndroid.shown > 0)
			s += "  interstitial ads shown " + AdMobAndroid.shown + "\n";
		if (WaypointCam.waypoints != null)
			s += "  waypoints" + string.Concat(WaypointCam.waypoints.Select(w => " " + w.gameObject.name + w.position)) + "\n";
		foreach (var gizmo in Gizmos.drawn)
			s += "  gizmo " + gizmo + "\n";
		return s + (Application.quit ? "quit\n" : "");
	}
}
