/*
 * Drives the game from standard input. Begin builds scene 0 and runs its first frame. Do turns
 * each command into Engine's shared input fields and runs frames, or, for show, reads the live
 * scene back as text. Clicks and presses last one frame, since Engine.Frame clears them, while
 * axis values stay until they are set again. A number that fails to parse prints a notice, and the
 * loop goes on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the part of the Unity player: starts the game on scene 0, runs frames of 0.02 s, takes
/// typed commands from standard input (keyboard, mouse and contacts) and prints the screen as text.
/// </summary>
public static class Program {

	public static void Main() {
		Begin();
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null){
			try {
				Console.Write(Do(line));
			}
			catch(FormatException){
				Console.WriteLine("not a number: " + line);
			}
		}
	}

	// Loads scene 0 and shows its first frame.
	public static void Begin() {
		// Twenty is the count of scenes 0 to 19 that Scenes.Build makes, and it is what
		// Application.levelCount reports.
		Engine.Start(Scenes.Build, 20);
		// This frame runs Start and the first OnGUI, so GUI.drawn already holds the menu before
		// any command.
		Engine.Frame();
	}

	// Runs one typed command and returns what it prints.
	public static string Do(string line) {
		// Splitting into at most two parts keeps a label with spaces whole: "click Move Camera
		// with Mouse?" gives click and "Move Camera with Mouse?".
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch(words[0]){
			case "click":
				Engine.click = rest;
				Engine.Frame();
				return "";
			case "press":
				Engine.button = rest;
				Engine.Frame();
				return "";
			case "axis":
				// An axis name can hold a space, so the value is whatever follows the last one:
				// "Mouse X 1" sets "Mouse X" to 1. No frame runs here.
				int cut = rest.LastIndexOf(' ');
				if(cut < 0) return "axis NAME VALUE\n";
				Engine.axes[rest.Substring(0, cut)] = float.Parse(rest.Substring(cut + 1), CultureInfo.InvariantCulture);
				return "";
			case "wait":
				// Each frame is 0.02 s of play, so "wait 0.36" runs 18 frames. The count ignores
				// Time.timeScale, so while paused the frames still run, each with a deltaTime of
				// zero.
				for(int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / 0.02f); frames > 0 && !Engine.quit; frames--){
					Engine.Frame();
				}
				return "";
			case "touch":
				return Contact(rest, "OnCollisionEnter");
			case "leave":
				return Contact(rest, "OnCollisionExit");
			case "break":
				GameObject joint = GameObject.Find(rest);
				if(joint == null) return "nothing is named " + rest + "\n";
				Engine.Frame(() => Engine.Send(joint, "OnJointBreak", 1f));
				return "";
			case "show":
				return Show();
			case "":
				return "";
			default:
				return "commands: click LABEL, press BUTTON, axis NAME VALUE, wait SECONDS, touch NAME, leave NAME, break NAME, show\n";
		}
	}

	// The player touches or leaves an object: a touch is a trigger on the object and a collision on both.
	static string Contact(string name, string message) {
		GameObject other = GameObject.Find(name);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(other == null || player == null) return "nothing is named " + name + "\n";
		// Contacts run inside the frame, after Start and before Update. Anything they destroy or
		// load takes effect at the frame's end.
		Engine.Frame(() => {
			if(message == "OnCollisionEnter"){
				Engine.Send(other, "OnTriggerEnter", player.GetComponent<Collider>());
			}
			Engine.Send(other, message, new Collision());
			Engine.Send(player, message, new Collision());
		});
		return "";
	}

	// The texts of the GUITexts shown.
	public static string[] Texts() => Engine.objects.Select(g => g.GetComponent<GUIText>()).Where(t => t != null && t.enabled).Select(t => t.text).ToArray();

	static string Show() {
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("scene " + Application.loadedLevel);
		screen.AppendLine("gui: " + string.Join("  ", GUI.drawn));
		screen.AppendLine("texts: " + string.Join(" | ", Texts()));
		GameObject go = GameObject.Find("Go!");
		if(go != null){
			screen.AppendLine("Go! " + (go.GetComponent<MeshRenderer>().enabled ? "shown" : "hidden"));
		}
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player != null){
			screen.AppendLine("player " + player.name + " at " + player.transform.position + (player.rigidbody != null ? ", velocity " + player.rigidbody.velocity : ""));
		}
		screen.AppendLine("camera at " + Camera.mainCamera.transform.position);
		scoreHolder score = GameObject.FindGameObjectWithTag("scoreHolder")?.GetComponent<scoreHolder>();
		if(score != null){
			screen.AppendLine(FormattableString.Invariant($"deaths {score.deaths}, time {score.time:0.00}"));
		}
		GameObject music = GameObject.FindGameObjectWithTag("musicPlayer");
		screen.AppendLine(FormattableString.Invariant($"time scale {Time.timeScale}, volume {AudioListener.volume}, music {(music != null ? music.GetComponent<AudioSource>().volume.ToString(CultureInfo.InvariantCulture) : "none")}, cursor {(UnityEngine.Screen.showCursor ? "shown" : "hidden")}"));
		screen.AppendLine("objects: " + string.Join(", ", Engine.objects.GroupBy(g => g.name).Select(g => g.Key + (g.Count() > 1 ? " x" + g.Count() : ""))));
		screen.AppendLine("sounds: " + string.Join(", ", AudioSource.played));
		// Clearing here makes each show list only the sounds played since the one before.
		AudioSource.played.Clear();
		screen.AppendLine("saved: " + (File.Exists("PlayerPrefs.txt") ? string.Join(", ", File.ReadAllLines("PlayerPrefs.txt")) : "nothing"));
		return screen.ToString();
	}
}
