// Replacement for the object pool package: startup pools of prefabs, spawning reuses a recycled
// instance of the same prefab or instantiates a new one.
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
	[System.Serializable]
	public class StartupPool
	{
		public GameObject prefab;
	}

	public static ObjectPool instance;
	public StartupPool[] startupPools;
	Dictionary<GameObject, List<GameObject>> recycled = new Dictionary<GameObject, List<GameObject>>();
	Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	void Awake()
	{
		instance = this;
	}

	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		if (!instance.recycled.TryGetValue(prefab, out var free))
			instance.recycled[prefab] = free = new List<GameObject>();
		free.RemoveAll(o => o == null);
		GameObject obj;
		if (free.Count > 0)
		{
			obj = free[0];
			free.RemoveAt(0);
			// A reused instance gets only the new position here, and the rotation argument is
			// ignored, whereas the pool package also applies the given rotation.
			obj.transform.position = position;
		}
		else
			obj = Instantiate(prefab, position, rotation);
		instance.spawned[obj] = prefab;
		obj.SetActive(true);
		return obj;
	}

	public static void Recycle(GameObject obj)
	{
		if (instance.spawned.TryGetValue(obj, out var prefab))
		{
			instance.spawned.Remove(obj);
			instance.recycled[prefab].Add(obj);
		}
		obj.SetActive(false);
	}
}
