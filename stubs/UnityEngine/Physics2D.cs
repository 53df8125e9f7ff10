// Stand-in for the Unity engine's 2D physics: Physics2D queries, colliders, Rigidbody2D, LayerMask (engine stand-in; no engine runs here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Physics2D
	{
		public const int kDefaultRaycastLayers = -5;   // every layer but "Ignore Raycast"

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = kDefaultRaycastLayers)
		{
			RaycastHit2D[] hits = RaycastAll(origin, direction, distance, layerMask);
			return hits.Length > 0 ? hits[0] : new RaycastHit2D();
		}

		// Against the boxes of active, enabled colliders; a zero direction is a point test. Nearest first, then lowest z.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = kDefaultRaycastLayers)
		{
			List<KeyValuePair<float, RaycastHit2D>> hits = new List<KeyValuePair<float, RaycastHit2D>>();
			float len = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			float dx = len > 1e-6f ? direction.x / len : 0f, dy = len > 1e-6f ? direction.y / len : 0f;
			foreach (GameObject go in EngineHost.s_objects.ToArray())
			{
				if (((1 << go.layer) & layerMask) == 0 || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
				{
					Collider2D col = c as Collider2D;
					if ((object)col == null || !col.enabled) continue;
					float minX, minY, maxX, maxY, t0 = 0f, t1 = distance;
					col.Box(out minX, out minY, out maxX, out maxY);
					if (!Slab(origin.x, dx, minX, maxX, ref t0, ref t1) || !Slab(origin.y, dy, minY, maxY, ref t0, ref t1)) continue;
					RaycastHit2D hit = new RaycastHit2D();
					hit.collider = col;
					hit.point = new Vector2(origin.x + dx * t0, origin.y + dy * t0);
					hit.distance = t0;
					hits.Add(new KeyValuePair<float, RaycastHit2D>(go.transform.position.z, hit));
				}
			}
			hits.Sort((a, b) => a.Value.distance != b.Value.distance ? a.Value.distance.CompareTo(b.Value.distance) : a.Key.CompareTo(b.Key));
			return hits.ConvertAll(h => h.Value).ToArray();
		}

		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b) { float s = a; a = b; b = s; }
			t0 = Math.Max(t0, a);
			t1 = Math.Min(t1, b);
			return t0 <= t1;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider ? collider.transform : null; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		// World box: a unit box around the object, times its scale.
		internal virtual void Box(out float minX, out float minY, out float maxX, out float maxY)
		{
			WorldBox(new Vector2(0f, 0f), new Vector2(1f, 1f), out minX, out minY, out maxX, out maxY);
		}

		internal void WorldBox(Vector2 center, Vector2 size, out float minX, out float minY, out float maxX, out float maxY)
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float cx = p.x + center.x * s.x, cy = p.y + center.y * s.y;
			float hx = Math.Abs(size.x * s.x) / 2f, hy = Math.Abs(size.y * s.y) / 2f;
			minX = cx - hx; maxX = cx + hx; minY = cy - hy; maxY = cy + hy;
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
		public Vector2 center { get; set; }

		// Added next to a sprite, the box takes the sprite's box, as in the editor.
		internal override void OnAttached()
		{
			SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();
			if (sr && sr.sprite)
			{
				Bounds b = sr.sprite.bounds;
				size = b.size;
				center = b.center;
			}
		}

		internal override void Box(out float minX, out float minY, out float maxX, out float maxY)
		{
			WorldBox(center, size, out minX, out minY, out maxX, out maxY);
		}
	}

	public sealed class PolygonCollider2D : Collider2D
	{
	}

	public sealed class Rigidbody2D : Component
	{
		// Moves the transform in each fixed step; no gravity.
		public Vector2 velocity { get; set; }
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> s_layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};

		// Built-in names as in the engine; any other name gets the next user layer (8, 9, ...) at its first use.
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (!s_layers.TryGetValue(layerName, out layer))
			{
				layer = 8 + s_layers.Count - 5;
				s_layers[layerName] = layer;
			}
			return layer;
		}
	}

	public class Collision
	{
	}

	public class Collision2D
	{
	}
}
