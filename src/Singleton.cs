using UnityEngine;

/// <summary>
/// Instance finds the live component of type T, or makes a GameObject named like T with one. It is
/// not kept across scene loads: a destroyed instance compares equal to null, so it is found or made
/// again.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_instance;
	
	public static T Instance
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = FindObjectOfType(typeof(T)) as T;
				if(m_instance == null)
				{
					GameObject obj = new GameObject();
					obj.name = typeof(T).Name;
					m_instance = obj.AddComponent<T>();
				}
			}
			return m_instance;
		}
	}
}
