// Stand-in for the Unity engine's Camera (engine stand-in; no engine runs here): orthographic mapping from Screen.width/height.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public Color backgroundColor { get; set; }
		public float pixelHeight { get { return Screen.height; } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.s_objects.ToArray())
				{
					if (go.m_destroyed || go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera cam = go.GetComponent<Camera>();
					if (cam && cam.enabled) return cam;
				}
				return null;
			}
		}

		// Screen pixels (origin bottom left) to world units; z is the distance from the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float unit = orthographicSize / (Screen.height / 2f);
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float pixels = (Screen.height / 2f) / orthographicSize;
			return new Vector3(Screen.width / 2f + (position.x - c.x) * pixels, Screen.height / 2f + (position.y - c.y) * pixels, position.z - c.z);
		}
	}
}
