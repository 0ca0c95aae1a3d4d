// A plain stand-in for the Unity engine, which cannot be had here and is not rebuilt. It holds only what
// src/ and the example use: a static world of GameObjects, a clock, coroutines, delayed destroys, the
// host's touches and keys, sphere raycasts and a record of what OnGUI draws. Rotations stay identity; the
// host turns a transform by setting its forward. Sounds played, objects made and destroyed and levels
// asked for are written to the console as short lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public Vector3 normalized { get { return this * (1 / (float)Math.Sqrt (Dot (this, this))); } }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode { None, Escape }
	public enum ScaleMode { StretchToFill }
	public enum AndroidActivityIndicatorStyle { Large }

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) { }
	}

	public class Object
	{
		public string name;
		bool destroyed;
		internal static List<KeyValuePair<float, Object>> toDestroy = new List<KeyValuePair<float, Object>> ();

		// A destroyed object counts as false, as in "if (GameObject.Find (...))".
		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original, clone = new GameObject (from.name + "(Clone)");
			clone.tag = from.tag;
			clone.activeSelf = from.activeSelf;
			clone.components.Clear ();
			foreach (Component component in from.components) {
				// The copy is shallow, so a cloned Animation shares its clip states with the
				// original; Unity gives each clone its own.
				Component copy = (Component)component.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Console.WriteLine ("made " + clone.name);
			return clone;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			toDestroy.Add (new KeyValuePair<float, Object> (Time.time + t, obj));
			// With no delay the object is destroyed right away, while Unity waits until the end of
			// the current frame.
			if (t <= 0)
				Host.destroyDue ();
		}

		internal void destroy ()
		{
			destroyed = true;
			GameObject.all.Remove (this as GameObject);
			Console.WriteLine ("destroyed " + name);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			AddComponent<Transform> ();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)GetComponent (typeof (Transform)); } }
		public Animation animation { get { return (Animation)GetComponent (typeof (Animation)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent (typeof (Rigidbody)); } }
		public Camera camera { get { return (Camera)GetComponent (typeof (Camera)); } }

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new ()
		{
			Screen.constructing = true;
			T component = new T ();
			Screen.constructing = false;
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public Component GetComponent (Type type) { return components.Find (type.IsInstanceOfType); }

		public static GameObject Find (string name) { return all.Find (o => o.activeSelf && o.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// A plain field that rotation never changes, unlike Unity's forward, which is derived from
		/// the rotation.
		/// </summary>
		public Vector3 forward = new Vector3 (0, 0, 1);
		/// <summary>
		/// Returns the direction unchanged; Unity rotates it by the transform's rotation.
		/// </summary>
		public Vector3 TransformDirection (Vector3 direction) { return direction; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) { Host.resume (routine); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time;
	}

	// Unity refuses the screen's size to a component's constructor, which runs while the scene loads.
	public static class Screen
	{
		internal static bool constructing;
		static int w, h;
		public static int width { get { return size (w); } set { w = value; } }
		public static int height { get { return size (h); } set { h = value; } }

		static int size (int value)
		{
			if (constructing)
				throw new InvalidOperationException ("Screen is not allowed to be called from a MonoBehaviour constructor; call it in Start.");
			return value;
		}
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float speed = 1, length, end;
		public int layer;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public AnimationState this [string name] { get { return states [name]; } }
		public void AddClip (AnimationClip clip, string newName) { states [newName] = new AnimationState { length = clip.length }; }
		/// <summary>
		/// Only sets when the clip ends; unlike Unity's Play, it does not stop other clips on the
		/// same layer, so they can still report playing.
		/// </summary>
		public void Play (string name) { states [name].end = Time.time + states [name].length / states [name].speed; }
		public void CrossFade (string name, float fadeLength) { Play (name); }
		public bool IsPlaying (string name) { return states [name].end > Time.time; }

		public bool isPlaying {
			get {
				foreach (string name in states.Keys)
					if (IsPlaying (name))
						return true;
				return false;
			}
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject o = GameObject.all.Find (g => g.activeSelf && g.tag == "MainCamera");
				return o ? o.camera : null;
			}
		}

		// Only the centre of the view is asked for: a ray along the camera's forward.
		public Ray ViewportPointToRay (Vector3 position) { return new Ray (transform.position, transform.forward); }
	}

	public class Collider : Component { }
	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class CharacterController : Collider { }

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (GameObject o in GameObject.all) {
				// Only sphere colliders are tested, with a radius not scaled by the transform, so
				// a CharacterController is never hit, unlike in Unity.
				SphereCollider sphere = (SphereCollider)o.GetComponent (typeof (SphereCollider));
				if (!o.activeSelf || sphere == null)
					continue;
				Vector3 toCentre = o.transform.position - ray.origin;
				float along = Vector3.Dot (toCentre, ray.direction);
				float aside = Vector3.Dot (toCentre, toCentre) - along * along, radius2 = sphere.radius * sphere.radius;
				float distance = along - (float)Math.Sqrt (radius2 - aside);
				if (along >= 0 && aside <= radius2 && distance < nearest) {
					nearest = distance;
					hitInfo.collider = sphere;
					hitInfo.point = ray.origin + ray.direction * distance;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force;
		public void AddForce (Vector3 force) { this.force = this.force + force; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine ("sound " + clip.name); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class GUIText : Behaviour { }

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static List<KeyValuePair<Texture, Rect>> drawn = new List<KeyValuePair<Texture, Rect>> ();
		public static void DrawTexture (Rect position, Texture image) { drawn.Add (new KeyValuePair<Texture, Rect> (image, position)); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) { DrawTexture (position, image); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();
		public static string GetString (string key) { return values.ContainsKey (key) ? (string)values [key] : ""; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static int GetInt (string key) { return values.ContainsKey (key) ? (int)values [key] : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		/// <summary>
		/// Does nothing here, while Unity writes the preferences to disk.
		/// </summary>
		public static void Save () { }
	}

	public static class Resources
	{
		// Reads a PNG from the Resources folder beside the program; its header holds width and height.
		public static Object Load (string path, Type systemTypeInstance)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] png = File.ReadAllBytes (file);
			return new Texture { name = path, width = bigEndian (png, 16), height = bigEndian (png, 20) };
		}

		static int bigEndian (byte[] bytes, int at) { return bytes [at] << 24 | bytes [at + 1] << 16 | bytes [at + 2] << 8 | bytes [at + 3]; }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Application
	{
		// The level last asked for; nothing is loaded.
		public static int loadedLevel = -1;
		public static void LoadLevel (int index) { loadedLevel = index; Console.WriteLine ("load level " + index); }
	}

	public static class Handheld
	{
		public static bool isIndicatorOn;
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator () { isIndicatorOn = true; Console.WriteLine ("activity indicator"); }
	}

	/// <summary>
	/// What Unity itself does for the game: runs frames and coroutines, and clears the world for a new scene.
	/// </summary>
	public static class Host
	{
		static List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>> ();

		// Runs the coroutine to its next yield; a WaitForSeconds holds it until that time on the clock.
		internal static void resume (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add (new KeyValuePair<float, IEnumerator> (Time.time + (wait == null ? 0 : wait.seconds), routine));
			}
		}

		internal static void destroyDue ()
		{
			foreach (KeyValuePair<float, Object> due in Object.toDestroy.FindAll (d => d.Key <= Time.time)) {
				Object.toDestroy.Remove (due);
				if (due.Value)
					due.Value.destroy ();
			}
		}

		public static void frame (float deltaTime)
		{
			Time.time += deltaTime;
			KeyValuePair<float, IEnumerator>[] started = waiting.ToArray ();
			call ("Update");
			foreach (KeyValuePair<float, IEnumerator> routine in started) {
				if (routine.Key <= Time.time) {
					waiting.Remove (routine);
					resume (routine.Value);
				}
			}
			destroyDue ();
			GUI.drawn.Clear ();
			call ("OnGUI");
		}

		// Unity calls Update and OnGUI by name on each enabled behaviour of an active object.
		static void call (string method)
		{
			foreach (GameObject o in GameObject.all.ToArray ())
				foreach (Component component in o.components.ToArray ())
					if (o.activeSelf && component is MonoBehaviour && ((MonoBehaviour)component).enabled) {
						// Type.GetMethod with a name alone finds only public methods, so a private
						// Update or OnGUI is not called here, although Unity calls those too.
						MethodInfo info = component.GetType ().GetMethod (method);
						if (info != null)
							info.Invoke (component, BindingFlags.DoNotWrapExceptions, null, null, null);
					}
		}

		public static void reset ()
		{
			GameObject.all.Clear ();
			Object.toDestroy.Clear ();
			waiting.Clear ();
			PlayerPrefs.values.Clear ();
			Time.time = 0;
			Input.touches = new Touch[0];
			Input.keyDown = KeyCode.None;
			Application.loadedLevel = -1;
			Handheld.isIndicatorOn = false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
