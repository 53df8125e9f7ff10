// Stand-in for the Unity engine's Material: keeps the values set on it (engine stand-in; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; } = Vector2.zero;

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetFloat(string propertyName, float value) { m_floats[propertyName] = value; }
		public float GetFloat(string propertyName)
		{
			float v;
			return m_floats.TryGetValue(propertyName, out v) ? v : 0;
		}

		public void SetColor(string propertyName, Color value) { m_colors[propertyName] = value; }
		public Color GetColor(string propertyName)
		{
			Color c;
			// An unset color gives white in this stub; Unity reads the shader's default value
			// instead.
			return m_colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}
	}
}
