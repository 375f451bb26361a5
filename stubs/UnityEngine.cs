// Stand-in for the Unity engine, which does not run here: only the members that the game's
// scripts, the example and the tests call. No rendering, physics or audio; the example plays the
// Unity player's part (scenes, Awake, Start, Update, input).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Anything with a name: game objects and materials.
	/// </summary>
	public class Object {
		public string name;
	}

	/// <summary>
	/// An object of the loaded scene with its components. Every game object made since
	/// Application.loadedLevel was last set belongs to the scene that Find searches.
	/// </summary>
	public class GameObject : Object {

		internal static List<GameObject> scene = new List<GameObject> ();

		private List<Component> components = new List<Component> ();

		public string tag = "Untagged";

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// The first active object of the scene with this name, or null.
		/// </summary>
		public static GameObject Find (string name)
		{
			return scene.Find (o => o.activeSelf && o.name == name);
		}

		public void SendMessage (string methodName)
		{
			Send (methodName, new object[0]);
		}

		public void SendMessage (string methodName, object value)
		{
			Send (methodName, new object[] { value });
		}

		/// <summary>
		/// Calls the method, private too, on each component that has it with these arguments.
		/// </summary>
		private void Send (string methodName, object[] args)
		{
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ()
					.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length == args.Length);
				if (method != null)
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	/// <summary>
	/// A part of a game object.
	/// </summary>
	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// A script component.
	/// </summary>
	public class MonoBehaviour : Component {

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Where a game object stands.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
	}

	/// <summary>
	/// A point in the scene.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// Draws its game object with a material.
	/// </summary>
	public class Renderer : Component {
		public Material material;
	}

	/// <summary>
	/// A material, named after its file under Resources.
	/// </summary>
	public class Material : Object {
	}

	/// <summary>
	/// A game object's shape for contacts and triggers.
	/// </summary>
	public class Collider : Component {
	}

	/// <summary>
	/// A contact with another game object.
	/// </summary>
	public class Collision {
		public GameObject gameObject;
	}

	/// <summary>
	/// Loads materials from the Resources folder beside the running program.
	/// </summary>
	public static class Resources {

		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".mat");
			return File.Exists (file) ? new Material { name = Path.GetFileName (path) } : null;
		}
	}

	/// <summary>
	/// Saved settings, kept in memory, read from PlayerPrefs.txt in the working directory on first
	/// use and written there by Save, one key=value a line.
	/// </summary>
	public static class PlayerPrefs {

		private const string FileName = "PlayerPrefs.txt";

		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string> ();
					if (File.Exists (FileName)) {
						foreach (string line in File.ReadAllLines (FileName)) {
							string[] pair = line.Split ('=', 2);
							if (pair.Length == 2)
								prefs [pair [0]] = pair [1];
						}
					}
				}
				return prefs;
			}
		}

		public static int GetInt (string key)
		{
			int.TryParse (GetString (key), out int value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value.ToString ();
		}

		public static string GetString (string key)
		{
			return Prefs.TryGetValue (key, out string value) ? value : string.Empty;
		}

		public static void SetString (string key, string value)
		{
			Prefs [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (FileName, Prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll ()
		{
			prefs = new Dictionary<string, string> ();
		}
	}

	/// <summary>
	/// The running program: its scene, links and quitting.
	/// </summary>
	public static class Application {

		private static int level;

		/// <summary>
		/// Set when a scene is loaded; the objects of the scene before are gone for Find.
		/// </summary>
		public static int loadedLevel {
			get { return level; }
			set {
				level = value;
				GameObject.scene.Clear ();
			}
		}

		/// <summary>
		/// Raised by Quit, after PlayerPrefs are saved; the example ends its run.
		/// </summary>
		public static event Action quitting;

		public static void LoadLevel (string name)
		{
			Console.WriteLine ("Application.LoadLevel: " + name);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("Application.OpenURL: " + url);
		}

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			quitting?.Invoke ();
		}
	}

	/// <summary>
	/// Keys; only Escape is read.
	/// </summary>
	public enum KeyCode {
		Escape
	}

	/// <summary>
	/// Keyboard input: keyReleased is set by the example for the frame in which that key goes up.
	/// </summary>
	public static class Input {

		public static KeyCode? keyReleased;

		public static bool GetKeyUp (KeyCode key)
		{
			return keyReleased == key;
		}
	}

	/// <summary>
	/// Game time; a timeScale of 0 stands for a paused game. Each frame of the example stands for
	/// a sixtieth of a second.
	/// </summary>
	public static class Time {
		public static float timeScale = 1f;

		public static float deltaTime => timeScale / 60f;
	}

	/// <summary>
	/// Sound output; no sound is played here.
	/// </summary>
	public static class AudioListener {
		public static bool pause;
	}
}

namespace UnityEngine.UI {

	/// <summary>
	/// A text on the screen.
	/// </summary>
	public class Text : Component {
		public string text;
	}
}
