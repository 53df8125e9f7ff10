// Stand-in for the Unity engine's Transform (engine stand-in; no engine runs here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_localPosition = Vector3.zero;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Vector3 position
		{
			get { return (object)m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = (object)m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		// World scale, ignoring rotation.
		public Vector3 lossyScale { get { return (object)m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

		// Setting the parent keeps the world position, rotation and scale (Unity 4 behaviour).
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				// Unlike Unity, nothing here refuses this transform itself or one of its
				// descendants as the new parent.
				if (ReferenceEquals(value, m_parent)) return;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if ((object)value != null && value.m_gameObject.m_asset && !m_gameObject.m_asset)
				{
					Reparent(value);
					EngineHost.MakeAsset(m_gameObject);
				}
				else EngineHost.ChangeActive(m_gameObject, () => Reparent(value));
				position = pos;
				rotation = rot;
				Vector3 ps = (object)m_parent == null ? Vector3.one : m_parent.lossyScale;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}

		void Reparent(Transform value)
		{
			if ((object)m_parent != null) m_parent.m_children.Remove(this);
			m_parent = value;
			if ((object)value != null) value.m_children.Add(this);
		}

		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index) { return m_children[index]; }

		// A direct child's name, or a path of names separated by '/'.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_children)
					if (c.name == part) { next = c; break; }
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}

		// Over a copy of the children, so the loop may reparent or destroy them.
		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

		internal Vector3 TransformPoint(Vector3 v)
		{
			Vector3 r = m_localPosition + m_localRotation * Vector3.Scale(v, m_localScale);
			return (object)m_parent == null ? r : m_parent.TransformPoint(r);
		}

		internal Vector3 InverseTransformPoint(Vector3 v)
		{
			if ((object)m_parent != null) v = m_parent.InverseTransformPoint(v);
			Vector3 r = Quaternion.Inverse(m_localRotation) * (v - m_localPosition);
			return new Vector3(Div(r.x, m_localScale.x), Div(r.y, m_localScale.y), Div(r.z, m_localScale.z));
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
	}
}
