// Stand-in for the Unity engine's objects: game objects in the loaded scene, their components and
// transforms. Only what the game's scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

		// Clones a game object with its children and components into the scene; references inside
		// the clone point at the clone's own objects, and the clone's behaviours wake.
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = ((GameObject)original).Clone(null, map);
			foreach (var c in map.Values)
				for (var t = c.GetType(); c is Component && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(Host.Fields))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mine))
							f.SetValue(c, mine);
			foreach (var c in map.Values)
				if (c is MonoBehaviour b && !Host.building)
					Host.Call(b, "Awake");
			return copy;
		}

		internal Object Copy() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		public string name;
		bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			scene.Add(this);
		}

		public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = Add(new T());
			if (c is MonoBehaviour && !Host.building)
				Host.Call(c, "Awake");
			return c;
		}

		// Calls the named method on every component that has one, as the host does for a collision.
		public void SendMessage(string method, object value = null)
		{
			foreach (var c in components.ToArray())
				Host.Call(c, method, value);
		}

		T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.Attach(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (var c in components)
				if (!(c is Transform))
				{
					var k = (Component)c.Copy();
					if (k is MonoBehaviour b)
						b.started = false;
					copy.Add(k);
					map[c] = k;
				}
			foreach (var child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Camera camera => gameObject.GetComponent<Camera>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Host.Run(routine);
		public static void print(object message) => System.Console.Error.WriteLine(message);
	}

	// Position and rotation relative to the parent; scale is not kept.
	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		Transform p;
		internal List<Transform> children = new List<Transform>();

		internal void Attach(Transform parent)
		{
			p?.children.Remove(this);
			p = parent;
			p?.children.Add(this);
		}

		public Transform parent
		{
			get => p;
			set { var pos = position; var rot = rotation; Attach(value); position = pos; rotation = rot; }
		}
		public Vector3 position
		{
			get => p ? p.TransformPoint(localPosition) : localPosition;
			set => localPosition = p ? Quaternion.Inverse(p.rotation) * (value - p.position) : value;
		}
		public Quaternion rotation
		{
			get => p ? p.rotation * localRotation : localRotation;
			set => localRotation = p ? Quaternion.Inverse(p.rotation) * value : value;
		}
		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}
		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}
		public Vector3 up => rotation * Vector3.up;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
	}

	public class Camera : Component
	{
		public float farClipPlane = 1000f;
		public float fieldOfView = 60f;
	}

	// A flat image on the screen: its transform's x and y are fractions of the screen.
	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Color color;

		public Rect GetScreenRect()
		{
			var at = transform.position;
			return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// Holds the values the physics would set; the stand-in has no physics of its own.
	public class WheelCollider : Component
	{
		public Vector3 center;
		public float radius, suspensionDistance, rpm, steerAngle;
	}

	public class Collision
	{
		public Collision(GameObject other) => gameObject = other;
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	// The stand-in's world is flat ground at y = 0.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			direction = direction.normalized;
			float along = direction.y < 0 && origin.y >= 0 ? origin.y / -direction.y : float.PositiveInfinity;
			hit = new RaycastHit { point = origin + direction * along };
			return along <= maxDistance;
		}
	}

	public class Font : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
}
