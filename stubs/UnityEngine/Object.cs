// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only what the game's scripts call. Loop.cs runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(GameObject obj, float t = 0f) { Loop.Destroy(obj, t); }

		/// <summary>Clones a GameObject with its components and children into the running scene.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var copy = ((GameObject)(Object)original).Clone(null);
			Loop.Awaken(copy);
			return copy as T;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (var g in Loop.objects)
			{
				var c = g.activeInHierarchy ? g.GetComponent<T>() : null;
				if (c) return c;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method of that name after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { Loop.invokes.Add(new Loop.Pending { owner = this, method = methodName, time = time }); }
		public void StartCoroutine(IEnumerator routine) { Loop.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Loop.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Loop.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Loop.Awaken(this);
			return c;
		}

		/// <summary>The first component of type T, or of a type derived from it.</summary>
		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			return default;
		}

		/// <summary>Calls the named method on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var c in components.ToArray())
				received |= c is MonoBehaviour && Loop.Call(c, methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name)
		{
			foreach (var g in Loop.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			var all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Loop.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			foreach (var c in components)
			{
				if (c is Transform) continue;
				var k = c.Copy();
				k.gameObject = copy;
				k.awoken = k.started = false;
				copy.components.Add(k);
			}
			foreach (var child in transform.children) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	/// <summary>Positions and rotations are kept in world space; a parent's move does not carry its children.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Turns by the Euler angles, in degrees, about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
