// Stand-in for the Unity engine's Renderer: holds what would be drawn (engine stand-in; nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_material;

		public bool enabled { get; set; } = true;
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }

		// Each renderer gets its own material on first use, as the engine does.
		public Material material
		{
			get { if (m_material == null) m_material = new Material(); return m_material; }
			set { m_material = value; }
		}

		// World-space box of what is drawn; a renderer with nothing to draw has a zero box at its position.
		public virtual Bounds bounds { get { return ToWorld(new Bounds(Vector3.zero, Vector3.zero)); } }

		// Turns a box in the object's own space into a world axis-aligned box (scale, rotation, position).
		protected Bounds ToWorld(Bounds local)
		{
			Vector3 scale = Vector3.one;
			for (Transform t = transform; t != null; t = t.parent)
				scale = Vector3.Scale(scale, t.localScale);
			Quaternion rot = transform.rotation;
			Vector3 pos = transform.position;
			Vector3 e = local.extents;
			Vector3 lo = Vector3.zero, hi = Vector3.zero;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
				Vector3 p = pos + rot * Vector3.Scale(corner, scale);
				if (i == 0) { lo = p; hi = p; continue; }
				lo = new Vector3(Mathf.Min(lo.x, p.x), Mathf.Min(lo.y, p.y), Mathf.Min(lo.z, p.z));
				hi = new Vector3(Mathf.Max(hi.x, p.x), Mathf.Max(hi.y, p.y), Mathf.Max(hi.z, p.z));
			}
			return new Bounds((lo + hi) * 0.5f, hi - lo);
		}
	}
}
