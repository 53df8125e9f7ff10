// Stand-in for the Unity engine's Texture2D: keeps its pixels (engine stand-in; nothing is drawn).
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		Color[] m_pixels;

		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			m_pixels = new Color[width * height];
		}

		// Row by row from the lower left corner.
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < width && y >= 0 && y < height) m_pixels[y * width + x] = color;
		}
		public Color GetPixel(int x, int y)
		{
			return x >= 0 && x < width && y >= 0 && y < height ? m_pixels[y * width + x] : Color.clear;
		}
		public void Apply() { }
	}
}
