// A plain stand-in for the Unity engine, only what the scripts call: each collider a ball of
// radius 0.5, the ground y = 0, a frame (PlayerLoop.Frame) 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public record struct Quaternion(Vector3 eulerAngles) {
		public static Quaternion identity;
		public static Quaternion Euler(float x, float y, float z) => new(new(x, y, z));
	}

	public record struct Ray(Vector3 origin, Vector3 direction);

	public struct RaycastHit {
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public record struct Rect(float x, float y, float width, float height);

	public enum Space { Self }
	public enum KeyCode { Escape }

	public class Object {
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var clone = (GameObject)original.MemberwiseClone();
			clone.Components = original.Components.Select(c => (Component)c.MemberwiseClone()).ToList();
			clone.Components.ForEach(c => c.gameObject = clone);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			GameObject.Scene.Add(clone);
			return clone;
		}
		/// <summary>
		/// Removes the object at once, where Unity destroys it only after the current update loop.
		/// </summary>
		public static void Destroy(GameObject obj) => GameObject.Scene.Remove(obj);
		public static Object FindObjectOfType(Type type) => GameObject.Scene.SelectMany(o => o.Components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object {
		public static List<GameObject> Scene = new();
		public string tag = "Untagged";
		public bool Started;
		public List<Component> Components = new();
		public GameObject() { AddComponent<Transform>(); Scene.Add(this); }
		public Transform transform => GetComponent<Transform>();
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			Components.Add(c);
			return c;
		}
		public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Gives null for an undefined tag too, where Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Scene.Find(o => o.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		// Public or not; a method without parameters gets no value.
		public void SendMessage(string methodName, object value = null) {
			foreach (var c in gameObject.Components) {
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
	}

	public class Collider : Component { }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 forward => TransformDirection(new(0, 0, 1));
		public Vector3 TransformDirection(Vector3 v) {
			float x = rotation.eulerAngles.x * MathF.PI / 180, y = rotation.eulerAngles.y * MathF.PI / 180;
			float z = v.y * MathF.Sin(x) + v.z * MathF.Cos(x);
			return new(v.x * MathF.Cos(y) + z * MathF.Sin(y), v.y * MathF.Cos(x) - v.z * MathF.Sin(x), z * MathF.Cos(y) - v.x * MathF.Sin(y));
		}
		/// <summary>
		/// relativeTo is ignored and the angles just add, unlike Unity, which turns about the local
		/// axes for Space.Self.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo) => rotation.eulerAngles += new Vector3(x, y, z);
		public void LookAt(Transform target) {
			var d = target.position - position;
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
		}
	}

	public class CharacterController : Collider {
		public bool isGrounded => transform.position.y == 0;
		public void Move(Vector3 motion) {
			var p = transform.position + motion;
			if (Physics.Colliders().Any(c => c != this && (c.transform.position - p).magnitude < 1))
				p = transform.position + new Vector3(0, motion.y, 0);
			p.y = Math.Max(p.y, 0);
			transform.position = p;
		}
	}

	public static class Physics {
		public static IEnumerable<Collider> Colliders() => GameObject.Scene.SelectMany(o => o.Components.OfType<Collider>());
		// A ray passes through the ball it starts in.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			foreach (var c in Colliders()) {
				var l = c.transform.position - ray.origin;
				float along = l.x * ray.direction.x + l.y * ray.direction.y + l.z * ray.direction.z;
				float enter = along - MathF.Sqrt(0.25f - l.magnitude * l.magnitude + along * along);
				if (enter >= 0 && enter <= maxDistance) {
					maxDistance = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Time {
		public static float timeScale = 1, time;
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Screen {
		public const int width = 800, height = 600;
	}

	public static class Input {
		public static Vector3 mousePosition = new(Screen.width / 2, Screen.height / 2, 0);
		public static HashSet<string> Down = new();
		public static Dictionary<string, float> Axes = new();
		public static bool GetMouseButtonDown(int button) => Down.Contains("mouse" + button);
		public static bool GetKeyDown(KeyCode key) => Down.Contains(key.ToString());
		/// <summary>
		/// Down is cleared each frame, so this is true only in the frame of the press, not while
		/// held as in Unity.
		/// </summary>
		public static bool GetButton(string buttonName) => Down.Contains(buttonName);
		public static float GetAxis(string axisName) => Axes.GetValueOrDefault(axisName);
	}

	public record WaitForSeconds(float seconds);

	public static class GUI {
		public static int Drawn, Clicked;
		public static bool Button(Rect position, string text) {
			Console.WriteLine($"[{++Drawn}] {text}");
			return Drawn == Clicked;
		}
	}

	public static class Application {
		public static bool HasQuit;
		public static void Quit() => HasQuit = true;
	}

	public static class PlayerLoop {
		public static Action<string> BuildScene;
		public static string SceneToLoad;
		static List<(IEnumerator Routine, float Wake)> Waiting = new();

		public static void Resume(IEnumerator routine) {
			if (routine.MoveNext())
				Waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void Call(string method) {
			foreach (var o in GameObject.Scene.ToList()) {
				if (!o.Started)
					o.transform.SendMessage("Start");
				o.Started = true;
				o.transform.SendMessage(method);
			}
		}

		/// <summary>
		/// FixedUpdate runs once per frame after Update, and not at all at timeScale 0, where Unity
		/// runs it before Update and as often as its fixed timestep needs.
		/// </summary>
		public static void Frame() {
			Call("Update");
			if (Time.timeScale != 0)
				Call("FixedUpdate");
			Time.time += Time.deltaTime;
			foreach (var w in Waiting.FindAll(w => w.Wake <= Time.time)) {
				Waiting.Remove(w);
				Resume(w.Routine);
			}
			Call("OnGUI");
			Input.Down.Clear();
			GUI.Drawn = GUI.Clicked = 0;
			if (SceneToLoad != null) {
				GameObject.Scene.Clear();
				Waiting.Clear();
				BuildScene(SceneToLoad);
				SceneToLoad = null;
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) => PlayerLoop.SceneToLoad = sceneName;
	}
}
