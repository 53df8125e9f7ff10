/// <summary>
/// One entry of OGameScene.m_listToSpawn: a prefab name under Resources and how many copies to pool.
/// </summary>
[System.Serializable]
public class OObjectSpawnInfo
{
	public string objectToSpawn;
	public int objectCount;
}
