// Stand-in for the Unity engine's MeshRenderer (engine stand-in; nothing is drawn).
namespace UnityEngine
{
	public sealed class MeshRenderer : Renderer
	{
		// With a TextMesh on the object, the box is an estimate of the text's size: a line is one
		// em high (characterSize * fontSize / 10, font size 16 when 0), a character 0.6 em wide, placed by the anchor.
		public override Bounds bounds
		{
			get
			{
				TextMesh text = GetComponent<TextMesh>();
				if (text == null || string.IsNullOrEmpty(text.text))
					return base.bounds;
				string[] lines = text.text.Split('\n');
				int cols = 0;
				foreach (string line in lines)
					cols = line.Length > cols ? line.Length : cols;
				float em = text.characterSize * (text.fontSize > 0 ? text.fontSize : 16) / 10f;
				float w = cols * 0.6f * em, h = lines.Length * em;
				int col = (int)text.anchor % 3, row = (int)text.anchor / 3;
				Vector3 center = new Vector3((1 - col) * w / 2, (row - 1) * h / 2, 0);
				return ToWorld(new Bounds(center, new Vector3(w, h, 0)));
			}
		}
	}
}
