// Stand-in for the Unity engine, not Unity's code: the player loop that host/ drives, and the
// engine services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		// The live scene objects, in the order they were made.
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		// The GUI label clicked and the button pressed in the coming frame.
		public static string click, button;
		public static bool quit;
		internal static readonly List<Object> doomed = new List<Object>();
		internal static int levelToLoad;
		static Action<int> buildScene;

		// Builds scene 0 of the scenes that buildScene makes, with the saved PlayerPrefs.
		public static void Start(Action<int> scenes, int levelCount) {
			objects.Clear();
			axes.Clear();
			doomed.Clear();
			GUI.drawn.Clear();
			AudioSource.played.Clear();
			click = button = null;
			quit = false;
			levelToLoad = -1;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Screen.showCursor = true;
			PlayerPrefs.Load();
			buildScene = scenes;
			Application.levelCount = levelCount;
			Application.loadedLevel = 0;
			buildScene(0);
		}

		// One frame: Start for new behaviours, the contacts the host delivers, then Update, LateUpdate
		// and OnGUI; at its end, destroys and a scene load.
		public static void Frame(Action contacts = null) {
			Time.deltaTime = 0.02f * Time.timeScale;
			foreach(MonoBehaviour behaviour in Behaviours().Where(b => !b.started)){
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			contacts?.Invoke();
			GUI.drawn.Clear();
			foreach(string message in new[] { "Update", "LateUpdate", "OnGUI" }){
				foreach(MonoBehaviour behaviour in Behaviours().Where(b => b.started)){
					Send(behaviour, message);
				}
			}
			click = button = null;
			Flush();
			if(levelToLoad >= 0){
				Load(levelToLoad);
				Flush();
			}
		}

		// Sends a message to every behaviour of an object, as Unity does for physics events.
		public static void Send(GameObject target, string message, params object[] args) {
			foreach(MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList()){
				Send(behaviour, message, args);
			}
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		// Finds the method by name, public or private; one without parameters takes none.
		static void Send(MonoBehaviour behaviour, string message, params object[] args) {
			if(!behaviour.enabled || behaviour.destroyed) return;
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null) return;
			try {
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
			}
			catch(TargetInvocationException e){
				Console.Error.WriteLine(behaviour.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		static void Flush() {
			foreach(Object obj in doomed){
				if(obj is GameObject gameObject){
					gameObject.destroyed = true;
					objects.Remove(gameObject);
				}
				else if(obj is Component component){
					component.destroyed = true;
					component.gameObject.components.Remove(component);
				}
			}
			doomed.Clear();
		}

		static void Load(int level) {
			levelToLoad = -1;
			doomed.AddRange(objects.Where(g => !g.kept));
			Flush();
			GUI.drawn.Clear();
			Application.loadedLevel = level;
			buildScene(level);
			foreach(GameObject gameObject in objects.ToList()){
				Send(gameObject, "OnLevelWasLoaded", level);
			}
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static int levelCount { get; internal set; }
		public static bool isWebPlayer => false;

		// Loads at the end of the frame.
		public static void LoadLevel(int index) {
			Engine.levelToLoad = index;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width => 1024;
		public static int height => 768;
		public static bool showCursor = true;
	}

	public static class Input {
		public static bool GetButtonDown(string buttonName) => Engine.button == buttonName;
		public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out float value) ? value : 0;
	}

	// Saved as lines of key=value in PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt(string key) => prefs.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Load() {
			prefs.Clear();
			if(!File.Exists(file)) return;
			foreach(string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2)){
				prefs[pair[0]] = int.Parse(pair[1]);
			}
		}
	}
}
