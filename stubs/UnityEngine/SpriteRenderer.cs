// Stand-in for the Unity engine's SpriteRenderer: holds the sprite and colour shown (engine stand-in; nothing is drawn).
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;

		// The sprite's box (its pixels at its pixels-per-unit) placed by the transform.
		public override Bounds bounds
		{
			get { return sprite == null ? base.bounds : ToWorld(sprite.bounds); }
		}
	}
}
