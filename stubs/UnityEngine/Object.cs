// Stand-in for the Unity engine, not Unity's code: objects and components, with only the members
// that the game's scripts, MouseOrbit and host/ use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		bool alive => !destroyed && !(this is Component c && c.gameObject.destroyed);

		// A destroyed object, or a component of one, compares equal to null.
		public static bool operator ==(Object a, Object b) {
			if((object)a == null) return (object)b == null || !b.alive;
			if((object)b == null) return !a.alive;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Only a GameObject can be passed here: a component fails the cast and throws
		/// InvalidCastException. In Unity, instantiating a component clones its whole object and
		/// returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).Clone();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = ((GameObject)original).Clone();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";

		// A new object joins the scene; the host takes prefabs back out of Engine.objects.
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public ConstantForce constantForce => GetComponent<ConstantForce>();

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag).ToArray();

		// Copies every component with its fields; references to this object's own parts are
		// pointed at the copy's parts.
		internal GameObject Clone() {
			// Components are copied field by field as they are, started flag included. A copy of a
			// live object whose behaviours have started therefore gets no Start call, unlike in
			// Unity. Fields holding lists are shared with the original rather than copied as Unity
			// copies them.
			GameObject clone = new GameObject(name + "(Clone)") { tag = tag };
			clone.components.Clear();
			Dictionary<Object, Object> own = new Dictionary<Object, Object> { [this] = clone };
			foreach(Component component in components){
				Component copy = component.Copy();
				clone.components.Add(copy);
				own[component] = copy;
			}
			foreach(Component copy in clone.components){
				for(Type type = copy.GetType(); type != typeof(Object); type = type.BaseType){
					foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
						if(field.GetValue(copy) is Object part && own.TryGetValue(part, out Object mine)){
							field.SetValue(copy, mine);
						}
					}
				}
			}
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public ConstantForce constantForce => gameObject.constantForce;
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public enum Space { Self, World }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Transform target) {
			if(target != null) LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		// Turns about an axis through its own origin; the angle is in radians.
		public void RotateAround(Vector3 axis, float angle) {
			rotation = rotation.Turned(axis, angle);
		}
	}
}
