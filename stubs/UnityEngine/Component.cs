// Stand-in for the Unity engine's Component and Behaviour base classes (engine stand-in; no engine runs here).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return (object)m_gameObject == null ? null : m_gameObject.transform; } }

		public override string name
		{
			get { return (object)m_gameObject == null ? base.name : m_gameObject.name; }
			set { if ((object)m_gameObject == null) base.name = value; else m_gameObject.name = value; }
		}

		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		// Unity 4 shortcut properties.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

		// Called once the component is attached to its object (before any message).
		internal virtual void OnAttached() { }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		// Turning a script on or off sends OnEnable / OnDisable while its object is active.
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if ((object)mb == null || (object)m_gameObject == null) return;
				if (value) EngineHost.Wake(mb);
				else EngineHost.Sleep(mb);
			}
		}
	}
}
