// Stand-in for the Unity engine's Sprite: a rectangle of a texture (engine stand-in; nothing is drawn).
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		// Pivot in pixels from the rectangle's lower left corner.
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100;

		Sprite() { }

		// pivot is normalized (0..1 of the rectangle), as callers pass it.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsToUnits = 100)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.pixelsPerUnit = pixelsToUnits;
			return s;
		}

		// The box in the sprite's own units, around its pivot.
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
				Vector3 center = new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit, 0);
				return new Bounds(center, size);
			}
		}
	}
}
