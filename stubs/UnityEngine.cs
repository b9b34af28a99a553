// Stand-in for the Unity engine, not the engine: only the members src/ and the start call. It keeps a scene,
// runs its frames, clones and destroys objects, maps an orthographic camera and answers input set by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { Q, W, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton19 }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion { }

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red = new Color { r = 1, a = 1 }, white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public class Transform { public Vector3 position; }

	public class GameObject {
		public string name;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Unlike Unity, the clone keeps the original's name without "(Clone)", ignores the
		/// rotation and gets member-wise copies of the components.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name);
			clone.transform.position = position;
			clone.components.AddRange(original.components.Select(c => c.CopyTo(clone)));
			Engine.scene.Add(clone);
			return clone;
		}

		/// <summary>
		/// Removes the object at once, where Unity delays destruction until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(GameObject obj) { Engine.scene.Remove(obj); }
	}

	// Not an engine type: the host's side, the running scene and its frame.
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void Reset() {
			scene.Clear();
			started.Clear();
			Input.keysDown.Clear();
			Input.axes.Clear();
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			started.IntersectWith(behaviours);
			foreach (MonoBehaviour b in behaviours.Where(started.Add)) Call(b, "Start");
			foreach (MonoBehaviour b in behaviours) Call(b, "Update");
			Input.keysDown.Clear();
		}

		static void Call(MonoBehaviour behaviour, string method) {
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5, pixelWidth = 1600, pixelHeight = 900;

		/// <summary>
		/// Gives the first camera in the scene, where Unity picks the one tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 centre = transform.position;
			float halfWidth = orthographicSize * pixelWidth / pixelHeight;
			return new Vector3(centre.x + (2 * p.x / pixelWidth - 1) * halfWidth,
				centre.y + (2 * p.y / pixelHeight - 1) * orthographicSize, centre.z + p.z);
		}
	}

	public static class Input {
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// An unknown axis gives 0 here, where Unity throws; GetAxis is also not smoothed here as
		/// it is in Unity.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
	}

	public static class Time { public static float deltaTime; }

	public static class Debug { public static void Log(object message) { Console.Error.WriteLine(message); } }
}

namespace UnityEngine.UI {
	public class Image : Component { public Color color; }
}
