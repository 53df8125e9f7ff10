using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools inactive copies of prefabs loaded from Resources (folder + name), kept under the object
/// found at the parent path and keyed by the prefab name. Spawn3D activates an idle copy (making one
/// more when all are in use); ResetAll puts every copy back.
/// </summary>
public class OObjectMgr : Singleton<OObjectMgr>
{
	private Dictionary<string, GameObject> m_prefabs = new Dictionary<string, GameObject>();
	private Dictionary<string, List<GameObject>> m_pools = new Dictionary<string, List<GameObject>>();
	
	public void AddNewObject(string objectName, uint count, string parentPath)
	{
		AddNewObject(objectName, string.Empty, count, parentPath);
	}
	
	/// <summary>
	/// Adding a name again adds count more copies to its pool.
	/// </summary>
	public void AddNewObject(string objectName, string folder, uint count, string parentPath)
	{
		GameObject prefab = Resources.Load(folder + objectName) as GameObject;
		if(prefab == null)
		{
			Singleton<OLogMgr>.Instance.logError("OObjectMgr: no prefab at " + folder + objectName);
			return;
		}
		m_prefabs[objectName] = prefab;
		if(!m_pools.ContainsKey(objectName))
		{
			m_pools[objectName] = new List<GameObject>();
		}
		GameObject parent = GameObject.Find(parentPath);
		for(uint i = 0; i < count; i++)
		{
			AddCopy(objectName, parent != null ? parent.transform : null);
		}
	}
	
	public GameObject Spawn3D(string objectName, Vector3 position)
	{
		List<GameObject> pool = m_pools[objectName];
		GameObject spawned = null;
		foreach(GameObject copy in pool)
		{
			if(copy != null && !copy.activeSelf)
			{
				spawned = copy;
				break;
			}
		}
		if(spawned == null)
		{
			spawned = AddCopy(objectName, pool[0].transform.parent);
		}
		spawned.transform.position = position;
		spawned.SetActive(true);
		return spawned;
	}
	
	public void ResetAll()
	{
		foreach(List<GameObject> pool in m_pools.Values)
		{
			foreach(GameObject copy in pool)
			{
				if(copy != null)
				{
					copy.SetActive(false);
				}
			}
		}
	}
	
	private GameObject AddCopy(string objectName, Transform parent)
	{
		GameObject copy = Instantiate(m_prefabs[objectName]) as GameObject;
		copy.name = objectName;
		copy.transform.parent = parent;
		copy.SetActive(false);
		m_pools[objectName].Add(copy);
		return copy;
	}
}
