// Stand-in for the Unity engine: only the members that src/, example/ and tests/ call.
// The scene is the list GameObject.scene; example/ runs its frames.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		protected const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public string name;
		// Objects given to Destroy, with the time they go.
		public static Dictionary<Object, float> destroying = new Dictionary<Object, float>();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t) { destroying[obj] = Time.time + t; }
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// This object's components of type T, then its children's.
		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		// Calls the named method, public or not, on each component that has it.
		public void SendMessage(string methodName, object value = null) {
			foreach (var c in components.ToArray()) {
				var m = c.GetType().GetMethod(methodName, any);
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component {
		// Coroutines not yet ended; the engine steps them once a frame.
		public static List<IEnumerator> coroutines = new List<IEnumerator>();

		public void StartCoroutine(string methodName) {
			var routine = (IEnumerator)GetType().GetMethod(methodName, any).Invoke(this, null);
			if (routine.MoveNext())
				coroutines.Add(routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent) { parent.children.Add(this); }
		// Nothing here turns, so the move is not rotated.
		public void Translate(float x, float y, float z) { position = new Vector3(position.x + x, position.y + y, position.z + z); }
	}

	public class Renderer : Component { public Material material; }

	public class Collider : Component { public bool enabled = true; }

	public class Animator : Component {
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Component {
		// The clip last played, until the engine has heard it.
		public AudioClip played;
		public void PlayOneShot(AudioClip clip) { played = clip; }
	}

	public class AudioClip : Object {}

	public class Material : Object {}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion {}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Time { public static float deltaTime, time; }

	public enum KeyCode { None, Escape }

	public static class Input {
		// The key held down this frame, set by the engine.
		public static KeyCode down;
		public static bool GetKeyDown(KeyCode key) => key == down;
	}

	public static class Application {
		// The level asked for, loaded by the engine at the end of the frame.
		public static string loading;
		public static bool quit;
		public static void LoadLevel(string name) { loading = name; }
		public static void Quit() { quit = true; }
	}

	public static class Gizmos {
		public static Color color;
		public static List<string> drawn = new List<string>();
		public static void DrawSphere(Vector3 center, float radius) { drawn.Add("sphere " + center + " r" + radius); }
		public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add("wire sphere " + center + " r" + radius); }
	}

	// Kept between runs in PlayerPrefs.txt in the working folder, a "key=value" line each.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		// Read on first use; a key's last line wins.
		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (var l in File.ReadAllLines(file).Where(l => l.Contains('=')))
							values[l.Split('=')[0].Trim()] = l.Split('=')[1].Trim();
				}
				return values;
			}
		}

		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static void SetInt(string key, int value) { SetString(key, "" + value); }
		public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : "";

		public static void SetString(string key, string value) {
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() {
			values = new Dictionary<string, string>();
			File.Delete(file);
		}
	}
}
