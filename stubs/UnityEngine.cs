// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members that the
// game's scripts call, in 2D, with nothing drawn or heard. Engine.cs runs them as the player does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// Equal when less than about 1e-5 apart, as in Unity
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation about z only, in degrees.</summary>
	public struct Quaternion {
		internal float z;
		public static Quaternion identity { get { return new Quaternion(); } }
		/// <summary>
		/// Only the z part of the axis is kept here, unlike Unity, which rotates about any axis.
		/// </summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis) { return new Quaternion { z = angle * axis.z }; }
	}

	public struct Bounds {
		public Vector3 center, size;
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float deltaTime, time, realtimeSinceStartup, timeScale = 1;
		public static int frameCount;
	}

	public static class Screen {
		public static int width = 640, height = 1136, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { Android, WindowsPlayer }

	public static class Application {
		public static int targetFrameRate = -1;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "";
		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.next = name; }
	}

	public static class QualitySettings {
		internal static int level;
		public static int vSyncCount = 1, antiAliasing = 2, shadowCascades = 1;
		public static float shadowDistance = 40;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class Input {
		internal static bool down;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return down && button == 0; }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Resources {
		/// <summary>Reads a text asset from the Resources folder beside the build; null if there is none.</summary>
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Reads a loose .txt file from disk, where Unity loads assets packed into the build.
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	public class Object {
		public string name;

		public static Object Instantiate(Object original) {
			GameObject clone = Engine.Clone((GameObject)original, null);
			clone.name += "(Clone)";
			Engine.Wake(clone, true);
			return clone;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			// Destroying a component does nothing in this stub, while Unity removes the component.
			if(obj is GameObject) Engine.doomed.Add((GameObject)obj);
		}
	}

	public class TextAsset : Object { public string text; }
	public class AudioClip : Object { }
	public class Material { public Vector2 mainTextureOffset; }
	public class Coroutine { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GameObject : Object {
		internal bool active = true, inScene;
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		/// <summary>Awake and OnEnable run at once, as on an object added at run time.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(c is MonoBehaviour) Engine.Wake(this, false);
			return c;
		}
		public T GetComponent<T>() {
			foreach(Component c in components) if(c is T) return (T)(object)c;
			return default(T);
		}
		public bool CompareTag(string tag) { return this.tag == tag; }
		public void SetActive(bool value) {
			if(active == value) return;
			if(!value) Engine.Sleep(this);
			active = value;
			if(value) Engine.Wake(this, true);
		}
		/// <summary>The active object of that name in the scene.</summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() {
			T c = GetComponent<T>();
			foreach(Transform child in transform.children) if(c == null) c = child.GetComponentInChildren<T>();
			return c;
		}
		public T GetComponentInParent<T>() {
			T c = GetComponent<T>();
			return c == null && transform.parent != null ? transform.parent.GetComponentInParent<T>() : c;
		}
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
	}

	/// <summary>Position, rotation about z and scale, local to the parent.</summary>
	public class Transform : Component {
		internal float angle;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>Keeps the local values.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
			}
		}
		internal float worldAngle { get { return angle + (parent == null ? 0 : parent.worldAngle); } }
		public Vector3 localEulerAngles {
			get { return new Vector3(0, 0, ((angle % 360) + 360) % 360); }
			set { angle = value.z; }
		}
		public Quaternion rotation {
			get { return new Quaternion { z = worldAngle }; }
			set { angle = value.z - (parent == null ? 0 : parent.worldAngle); }
		}
		public Vector3 lossyScale {
			get {
				Vector3 p = parent == null ? Vector3.one : parent.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}
		public Vector3 TransformPoint(Vector3 p) {
			Vector3 q = localPosition + Turn(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), angle);
			return parent == null ? q : parent.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 q = Turn((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition, -angle);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}
		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += Turn(translation, worldAngle); }
		/// <summary>
		/// The x and y angles are ignored here; Unity applies all three.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { angle += zAngle; }
		public void Rotate(Vector3 eulerAngles) { angle += eulerAngles.z; }

		internal static Vector3 Turn(Vector3 v, float degrees) {
			double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
	}

	/// <summary>A unit quad scaled by its transform.</summary>
	public class Renderer : Behaviour {
		Material shared;
		public int sortingOrder;
		public Material material { get { return shared ?? (shared = new Material()); } }
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds { center = transform.position, size = new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0) };
			}
		}
	}

	public class TextMesh : Component { public string text = ""; }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		public int oneShots;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots++; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5, nearClipPlane = 0.3f;
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main {
			get { return Engine.objects.Where(o => o.CompareTag("MainCamera") && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		float unit { get { return 2 * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Collision2D { public GameObject gameObject; }

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		internal abstract bool Contains(Vector2 point);
		internal bool live { get { return enabled && gameObject.inScene && gameObject.activeInHierarchy; } }

		internal bool Overlaps(Collider2D other) {
			CircleCollider2D circle = this as CircleCollider2D ?? other as CircleCollider2D;
			Collider2D rest = circle == this ? other : this;
			// Two boxes never overlap here, unlike Unity, which reports box-to-box contacts.
			if(circle == null) return false;
			Vector3 c = circle.transform.position;
			if(rest is CircleCollider2D) {
				Vector3 d = rest.transform.position - c;
				float r = circle.worldRadius + ((CircleCollider2D)rest).worldRadius;
				return d.x * d.x + d.y * d.y < r * r;
			}
			// The circle's centre in the box's turned frame, against its nearest point of the box
			BoxCollider2D box = (BoxCollider2D)rest;
			Vector3 p = Transform.Turn(c - box.transform.position, -box.transform.worldAngle), s = box.transform.lossyScale;
			float hx = Math.Abs(box.size.x * s.x) / 2, hy = Math.Abs(box.size.y * s.y) / 2;
			float dx = p.x - Mathf.Clamp(p.x, -hx, hx), dy = p.y - Mathf.Clamp(p.y, -hy, hy);
			return dx * dx + dy * dy < circle.worldRadius * circle.worldRadius;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override bool Contains(Vector2 point) {
			Vector3 d = (Vector3)point - transform.position;
			return d.x * d.x + d.y * d.y <= worldRadius * worldRadius;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override bool Contains(Vector2 point) {
			Vector3 p = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return Math.Abs(p.x) <= size.x / 2 && Math.Abs(p.y) <= size.y / 2;
		}
	}

	public static class Physics2D {
		/// <summary>With a zero direction, gives the collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			// The direction is ignored and only the origin point is tested, unlike Unity, which
			// casts along the direction.
			return new RaycastHit2D { collider = Engine.Colliders().FirstOrDefault(c => c.Contains(origin)) };
		}
	}
}
