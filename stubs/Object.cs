// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour): plain C#
// objects that the frame loop in Engine.cs drives. Not Unity: no native engine sits behind them.
using System.Collections.Generic;
using Host;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, since the cast throws for any other Object;
			// Unity also accepts a component, clones its whole object and returns the copied
			// component.
			GameObject copy = Clone((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				// Fields are copied shallowly, so references into the original hierarchy still
				// point at the originals; Unity remaps such references to the copies.
				Component component = (Component)c.MemberwiseClone();
				component.gameObject = copy;
				copy.components.Add(component);
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add((obj, Time.time + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			obj.DestroyNow();
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy)
					continue;
				if (go is T)
					found.Add(go as T);
				foreach (Component c in go.components)
					if (c is T)
						found.Add(c as T);
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		/// <summary>What this object's OnGUI drew in the last frame.</summary>
		public readonly List<Drawing> drawn = new List<Drawing>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName)
		{
			Message(methodName, null, true);
		}

		public void SendMessage(string methodName, object value)
		{
			Message(methodName, new object[] { value }, true);
		}

		internal void Message(string methodName, object[] args, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName, args))
					received = true;
			if (!received && requireReceiver)
				Engine.Error("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the method by name after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
