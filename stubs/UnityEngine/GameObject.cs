// Stand-in for the Unity engine's GameObject (engine stand-in; no engine runs here).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active = true, m_asset, m_keep;
		Transform m_transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			EngineHost.s_objects.Add(this);
			m_transform = new Transform();
			Attach(m_transform);
		}

		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
		/// the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get { return m_active && ((object)m_transform.m_parent == null || m_transform.m_parent.m_gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			EngineHost.ChangeActive(this, () => m_active = value);
		}

		// Unity 4 shortcut properties.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			return c;
		}

		// The type is found by name in the loaded assemblies (the game's or the engine's).
		public Component AddComponent(string className)
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(className) ?? asm.GetType("UnityEngine." + className);
				if (t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return AddComponent(t);
			}
			Debug.LogError("AddComponent: no component class named '" + className + "'");
			return null;
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			if (c is MonoBehaviour) EngineHost.InitSerialized(c);
			m_components.Add(c);
			c.OnAttached();
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) EngineHost.Wake(mb);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Depth first from this object; only active objects count unless includeInactive.
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.Subtree(this))
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
					if (c is T) found.Add((T)c);
			}
			return found.ToArray();
		}

		// Calls the method on every script of this object; a missing receiver is logged.
		public void SendMessage(string methodName) { SendMessage(methodName, null, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }

		void SendMessage(string methodName, object value, bool hasArg)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour && !c.m_destroyed) received |= EngineHost.Send((MonoBehaviour)c, methodName, value, hasArg);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// A name, or a path of names separated by '/' (a leading '/' means from a root); active objects only.
		public static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineHost.s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.m_parent;
					if ((object)t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!fromRoot || (object)t.m_parent == null)) return go;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag simply matches nothing and gives null here, unlike Unity, which throws
		/// for a tag not defined in the project.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.s_objects.ToArray())
				if (!go.m_destroyed && go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}
}
