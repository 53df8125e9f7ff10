// Stand-in for the Unity engine's Object base class and the SerializeField attribute (engine stand-in; no engine runs here).
using System;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		// A destroyed object compares equal to null and converts to false, as in the engine.
		public static implicit operator bool(Object exists) { return (object)exists != null && !exists.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null) return (object)b == null || b.m_destroyed;
			if ((object)b == null) return a.m_destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && m_destroyed); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return EngineHost.Clone(original, false, default(Vector3), default(Quaternion)); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineHost.Clone(original, true, position, rotation); }

		// Deferred to the end of the frame.
		public static void Destroy(Object obj) { EngineHost.DestroyLater(obj); }

		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if ((object)go != null) go.m_keep = true;
		}

		// The first object of that type on an active, live (non-asset) object.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) return go;
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
