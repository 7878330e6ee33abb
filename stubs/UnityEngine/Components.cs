// Stand-in for the Unity engine, not Unity's code: the components, GUI and audio that the game's
// scripts and host/ use. There is no rendering and no collision solving: the host shows state as
// text and delivers contacts itself.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		// The Camera on the object tagged "MainCamera".
		public static Camera mainCamera => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public enum ForceMode { Force, VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			velocity += Change(force, mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) {
			angularVelocity += Change(torque, mode);
		}

		// VelocityChange adds the vector as it is; Force adds it over this frame's time, less for more mass.
		Vector3 Change(Vector3 vector, ForceMode mode) => mode == ForceMode.VelocityChange ? vector : vector / mass * Time.deltaTime;
	}

	public class ConstantForce : Behaviour {
		public Vector3 force;
	}

	public class Collider : Component {
	}

	public class Collision {
	}

	public class MeshRenderer : Behaviour {
	}

	public class Texture : Object {
	}

	public class GUITexture : Behaviour {
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		// What was played, by source and clip, for the host's screen.
		public static readonly List<string> played = new List<string>();
		public float volume = 1;

		public void Play() {
			played.Add(name);
		}

		public void PlayOneShot(AudioClip clip) {
			played.Add(name + ": " + clip.name);
		}
	}

	// Records what was drawn in this frame and answers the click that the host delivered.
	public static class GUI {
		public static readonly List<string> drawn = new List<string>();
		public static Color color;

		public static void DrawTexture(Rect position, Texture image) {
			drawn.Add(image.name + " " + color.a.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("[" + text + "]");
			return Engine.click == text;
		}

		public static bool Toggle(Rect position, bool value, string text) {
			if(Engine.click == text) value = !value;
			drawn.Add((value ? "[x] " : "[ ] ") + text);
			return value;
		}
	}
}
