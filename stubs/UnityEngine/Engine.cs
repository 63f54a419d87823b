// A plain stand-in for the Unity engine, which is the host and is not rebuilt. It holds only what
// the scripts of src/ call, plus the host side (Scene, Input.SetKeys, Input.SetTouches) that the
// example and the tests use to build a scene and play its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host side: the objects of the current scene and the frame that plays them.</summary>
	public static class Scene
	{
		public const float FixedDeltaTime = 0.02f;
		public static readonly List<GameObject> Objects = new List<GameObject>();

		/// <summary>Starts again from an empty scene with no input.</summary>
		public static void Clear()
		{
			Objects.Clear();
			Application.loadedLevelName = null;
			Input.SetKeys();
			Input.EndFrame();
		}

		/// <summary>Plays one frame: Start once a script, FixedUpdate, the physics step, Update.</summary>
		public static void Play()
		{
			Each(o => { foreach (var script in o.Scripts().Where(s => !s.started)) { script.started = true; script.Call("Start", null); } });
			Each(o => o.SendMessage("FixedUpdate"));
			Each(o => { var body = o.GetComponent<Rigidbody2D>(); if (body != null) o.transform.position += (Vector3)body.velocity * FixedDeltaTime; });
			Each(o => o.SendMessage("Update"));
			Input.EndFrame();
		}

		// An object that an earlier call unloaded or hid plays no more of the frame.
		static void Each(Action<GameObject> play)
		{
			foreach (var o in Objects.ToArray())
				if (o.activeSelf && Objects.Contains(o))
					play(o);
		}
	}

	public class GameObject
	{
		readonly List<Component> components = new List<Component>();
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject()
		{
			transform = AddComponent<Transform>();
			Scene.Objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>Calls the named method, private or public, on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in Scripts())
				script.Call(methodName, value);
		}

		internal IEnumerable<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>().ToArray();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) => Debug.Log(message);

		internal void Call(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 right => new Vector3((float)Math.Cos(Angle), (float)Math.Sin(Angle));
		public Vector3 up => new Vector3(-(float)Math.Sin(Angle), (float)Math.Cos(Angle));
		double Angle => rotation.eulerAngles.z * Math.PI / 180;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// The mass is 1.
		public void AddForce(Vector2 force) => velocity = (Vector3)velocity + (Vector3)force * Scene.FixedDeltaTime;
	}

	public class Collider2D : Component { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class GUITexture : Component
	{
		public Color color;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) =>
			screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
			&& screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
	}

	public class GUIText : Component
	{
		public string text;
	}

	public struct RaycastHit2D
	{
		internal bool hit;
		public static implicit operator bool(RaycastHit2D h) => h.hit;
	}

	public static class Physics2D
	{
		/// <summary>Hits the box of a BoxCollider2D on an active object of the mask's layers, unless the ray starts inside it.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
		{
			foreach (var o in Scene.Objects)
			{
				var box = o.GetComponent<BoxCollider2D>();
				if (box == null || !o.activeSelf || (layerMask & 1 << o.layer) == 0)
					continue;
				var scale = o.transform.localScale;
				float cx = o.transform.position.x + box.offset.x * scale.x, hx = box.size.x * Math.Abs(scale.x) / 2;
				float cy = o.transform.position.y + box.offset.y * scale.y, hy = box.size.y * Math.Abs(scale.y) / 2;
				if (Math.Abs(origin.x - cx) < hx && Math.Abs(origin.y - cy) < hy)
					continue;
				float near = 0, far = distance;
				if (Slab(origin.x, direction.x, cx, hx, ref near, ref far) && Slab(origin.y, direction.y, cy, hy, ref near, ref far))
					return new RaycastHit2D { hit = true };
			}
			return new RaycastHit2D();
		}

		// Narrows the ray's span [near, far] to where it lies between the box's two sides on one axis.
		static bool Slab(float origin, float direction, float centre, float half, ref float near, ref float far)
		{
			if (direction == 0)
				return Math.Abs(origin - centre) <= half;
			float t1 = (centre - half - origin) / direction, t2 = (centre + half - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		static Touch[] touches = new Touch[0];

		/// <summary>Host side: the keys held from the coming frame on.</summary>
		public static void SetKeys(params KeyCode[] keys) => held = new HashSet<KeyCode>(keys);

		/// <summary>Host side: the touches of the coming frame alone.</summary>
		public static void SetTouches(params Touch[] frameTouches) => touches = frameTouches;

		internal static void EndFrame()
		{
			before = new HashSet<KeyCode>(held);
			touches = new Touch[0];
		}

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Unloads the current scene's objects; the named scene is the engine's and is not built here.</summary>
		public static void LoadLevel(string name)
		{
			Scene.Objects.Clear();
			loadedLevelName = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		// The editor's scene view is not rebuilt, so a ray is drawn nowhere.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
